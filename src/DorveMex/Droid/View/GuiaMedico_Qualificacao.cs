/*
 * Shows a provider's accreditations and indicators, received as ten boolean Intent extras, in up
 * to four slots. CarregarDados checks the flags in a fixed order and passes a running slot count
 * through setTexto, which fills the next free slot for each true flag. The final count then
 * decides which row containers stay visible.
 */
using NorraVan.Service;
using DorveMex.Droid.View;
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;

namespace DorveMex.Droid.View
{
	[Activity (Label = "Guia Médico - Qualificacao")]			
	public class GuiaMedico_Qualificacao : Activity
	{
		private Button btnVoltar = null;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.GuiaMedico_Qualificacao);
			ActionBar.Hide();
			btnVoltar = FindViewById<Button>(Resource.Id.Geral_btnVoltar);
			btnVoltar.Visibility = ViewStates.Visible;
			if (btnVoltar != null)
			{
				btnVoltar.Click += delegate
				{
					this.Finish();
				};
			}
			ImageButton btnBackMenu = FindViewById<ImageButton>(Resource.Id.Geral_btnBackMenu);
			if (btnBackMenu != null)
			{
				btnBackMenu.Click += delegate
				{
					Intent itnodMenu = new Intent(this, typeof(MainActivity));
					itnodMenu.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(itnodMenu);
				};
			}
			//Carregar informações
			this.CarregarDados();
		}

		private void CarregarDados()
		{
			bool dicq = this.Intent.GetBooleanExtra("Acred_DICQ", false);
			bool cba = this.Intent.GetBooleanExtra("Acred_CBA", false);
			bool iqg = this.Intent.GetBooleanExtra("Acred_IQG", false);
			bool ona = this.Intent.GetBooleanExtra("Acred_ONA", false);
			bool palC = this.Intent.GetBooleanExtra("Acred_PALC", false);
			bool e = this.Intent.GetBooleanExtra("Indic_E", false);
			bool n = this.Intent.GetBooleanExtra("Indic_N", false);
			bool p = this.Intent.GetBooleanExtra("Indic_P", false);
			bool q = this.Intent.GetBooleanExtra("Indic_Q", false);
			bool r = this.Intent.GetBooleanExtra("Indic_R", false);

			// Number of slots filled so far. Each setTexto call returns the updated count, so the
			// call order sets the order on screen. Example: with only CBA and ONA true, CBA takes
			// slot 1, ONA takes slot 2, and the count ends at 2.
			int colunaAtual = 0;
			colunaAtual = this.setTexto(dicq, Resource.Drawable.ico_guiamed_dicq, Resource.String.lblGuiaMedQualDicq, Resource.String.lblGuiaMedQualDicqDesc, colunaAtual);
			colunaAtual = this.setTexto(cba, Resource.Drawable.ico_guiamed_cba, Resource.String.lblGuiaMedQualCba, Resource.String.lblGuiaMedQualCbaDesc, colunaAtual);
			colunaAtual = this.setTexto(iqg, Resource.Drawable.ico_guiamed_iqg, Resource.String.lblGuiaMedQualIqg, Resource.String.lblGuiaMedQualIqgDesc, colunaAtual);
			colunaAtual = this.setTexto(ona, Resource.Drawable.ico_guiamed_ona, Resource.String.lblGuiaMedQualOna, Resource.String.lblGuiaMedQualOnaDesc, colunaAtual);
			colunaAtual = this.setTexto(palC, Resource.Drawable.ico_guiamed_palc, Resource.String.lblGuiaMedQualPalc, Resource.String.lblGuiaMedQualPalcDesc, colunaAtual);
			colunaAtual = this.setTexto(e, Resource.Drawable.ico_guiamed_e, Resource.String.lblGuiaMedQualE, Resource.String.lblGuiaMedQualEDesc, colunaAtual);
			colunaAtual = this.setTexto(n, Resource.Drawable.ico_guiamed_n, Resource.String.lblGuiaMedQualN, Resource.String.lblGuiaMedQualNDesc, colunaAtual);
			colunaAtual = this.setTexto(p, Resource.Drawable.ico_guiamed_p, Resource.String.lblGuiaMedQualP, Resource.String.lblGuiaMedQualPDesc, colunaAtual);
			colunaAtual = this.setTexto(q, Resource.Drawable.ico_guiamed_q, Resource.String.lblGuiaMedQualQ, Resource.String.lblGuiaMedQualQDesc, colunaAtual);
			colunaAtual = this.setTexto(r, Resource.Drawable.ico_guiamed_r, Resource.String.lblGuiaMedQualR, Resource.String.lblGuiaMedQualRDesc, colunaAtual);

			//Linha / Coluna
			FindViewById<LinearLayout>(Resource.Id.linLinha1).Visibility = (colunaAtual >= 1 ? ViewStates.Visible : ViewStates.Gone);
			// Each container is shown only when at least as many slots were filled as its number.
			// A count of 2 shows linLinha1 and linLinha2 and hides 3 and 4. When every flag is
			// false, all four are hidden.
			FindViewById<LinearLayout>(Resource.Id.linLinha2).Visibility = (colunaAtual >= 2 ? ViewStates.Visible : ViewStates.Gone);
			FindViewById<LinearLayout>(Resource.Id.linLinha3).Visibility = (colunaAtual >= 3 ? ViewStates.Visible : ViewStates.Gone);
			FindViewById<LinearLayout>(Resource.Id.linLinha4).Visibility = (colunaAtual >= 4 ? ViewStates.Visible : ViewStates.Gone);
		}

		/// <summary>
		/// Returns coluna unchanged when the flag is false or coluna is above 4; otherwise it
		/// increments coluna and fills that slot. Traced from 4 with a true flag, the value becomes
		/// 5, no branch matches, and 5 is returned; later calls then return 5 unchanged, and
		/// CarregarDados still sees a count of at least 4.
		/// </summary>
		private int setTexto(bool usarImagem, int imageResourceId, int cabResourceId, int textoResourceId, int coluna)
		{
			if (!usarImagem || coluna > 4)
			{
				return coluna;
			}

			coluna++;
			// Slot n writes the views with suffix n, all named under Linha1. For example, slot 3
			// fills imgLinha1Col3, txvLinha1Cab3 and txvLinha1Desc3.
			if (coluna == 1)
			{
				//Imagem, Titulo e Texto
				FindViewById<ImageView>(Resource.Id.imgLinha1Col1).SetImageResource(imageResourceId);
				// The heading and description come from string resources, so the words shown
				// follow the device's resource configuration.
				FindViewById<TextView>(Resource.Id.txvLinha1Cab1).Text = this.Resources.GetString(cabResourceId);
				FindViewById<TextView>(Resource.Id.txvLinha1Desc1).Text = this.Resources.GetString(textoResourceId);
			}
			else if (coluna == 2)
			{
				//Imagem, Titulo e Texto
				FindViewById<ImageView>(Resource.Id.imgLinha1Col2).SetImageResource(imageResourceId);
				FindViewById<TextView>(Resource.Id.txvLinha1Cab2).Text = this.Resources.GetString(cabResourceId);
				FindViewById<TextView>(Resource.Id.txvLinha1Desc2).Text = this.Resources.GetString(textoResourceId);
			}
			else if (coluna == 3)
			{
				//Imagem, Titulo e Texto
				FindViewById<ImageView>(Resource.Id.imgLinha1Col3).SetImageResource(imageResourceId);
				FindViewById<TextView>(Resource.Id.txvLinha1Cab3).Text = this.Resources.GetString(cabResourceId);
				FindViewById<TextView>(Resource.Id.txvLinha1Desc3).Text = this.Resources.GetString(textoResourceId);
			}
			else if (coluna == 4)
			{
				//Imagem, Titulo e Texto
				FindViewById<ImageView>(Resource.Id.imgLinha1Col4).SetImageResource(imageResourceId);
				FindViewById<TextView>(Resource.Id.txvLinha1Cab4).Text = this.Resources.GetString(cabResourceId);
				FindViewById<TextView>(Resource.Id.txvLinha1Desc4).Text = this.Resources.GetString(textoResourceId);
			}

			return coluna;
		}
	}
}
