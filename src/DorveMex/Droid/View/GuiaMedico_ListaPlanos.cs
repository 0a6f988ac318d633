/*
 * Lists the stored plans from InfoPlanoDb sorted by ANS registration number. OnCreate and
 * OnRestart both queue CarregarDados on a pool thread. CarregarDados shows a searching state
 * through RunOnUiThread, reads and sorts the records, and hands the list to ExibirDados on the UI
 * thread. ExibirDados installs a GuiaMedico_ListaPlanos_ScreenAdapter and hides the progress and
 * message views. Errors are shown as a centered toast and clear the searching state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

using NorraVan.Model;
using NorraVan.Database;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Guia Médico - Lista Planos")]
    public class GuiaMedico_ListaPlanos : Android.App.ListActivity
    {
		ProgressBar prbConsulta;
        TextView txvMensagem;
		
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.GuiaMedico_ListaPlanos_Activity);
			ActionBar.Hide();

			prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
			prbConsulta.Visibility = ViewStates.Invisible;
			//Inicializações
			txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
			txvMensagem.Text = "";

			ImageButton btnMenu = FindViewById<ImageButton>(Resource.Id.btnMenu);
			if (btnMenu != null)
			{
				btnMenu.Click += (object sender, EventArgs e) =>
				{
					Intent nextActivity = new Intent(this, typeof(MainActivity));
					nextActivity.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(nextActivity);
				};
			}

			//Botão Voltar
			var btnVoltarBot = FindViewById<ImageButton>(Resource.Id.btnVoltarBot);
			btnVoltarBot.Visibility = ViewStates.Visible;
			if (btnVoltarBot != null)
			{
				btnVoltarBot.Click += (object sender, EventArgs e) =>
				{
					this.Finish();
				};
			}

			//Carregar Dados. Leitura por thread.
            System.Threading.ThreadPool.QueueUserWorkItem(o => CarregarDados(false));
		}

		protected override void OnRestart()
		{
			base.OnRestart();
			txvMensagem.Text = "";
			// On return to the screen the data is reloaded on a pool thread too, so the database read
			// does not block the UI thread.
			System.Threading.ThreadPool.QueueUserWorkItem(o => CarregarDados(true));
		}

		/// <summary>
		/// The list is rebuilt from the database on every call, so coming back to the screen picks
		/// up any changes.
		/// </summary>
		void CarregarDados(bool usarDb)
		{
			// Runs on a pool thread, so the UI is touched only through RunOnUiThread here.
			this.RunOnUiThread(() => { prbConsulta.Visibility = ViewStates.Visible; txvMensagem.Visibility = ViewStates.Visible; txvMensagem.Text = "Pesquisando ..."; });
			try
			{
				List<InfoPlano> lista = new List<InfoPlano>();
				var dbInfoPlano = new InfoPlanoDb();
				// Records are sorted by NrRegistro_ANS as text, so "10" comes before "9".
				lista.AddRange(dbInfoPlano.GetAllItems().ToList().OrderBy(o => o.NrRegistro_ANS));
				// An empty table yields a single blank InfoPlano, so the list shows one empty row
				// instead of nothing.
				if (lista.Count == 0) { lista.Add(new InfoPlano()); }
                this.RunOnUiThread(() => { ExibirDados(lista); });
			}
			catch (Exception ex)
			{
				this.RunOnUiThread(() =>
				{
					Toast tMens = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
					tMens.SetGravity(GravityFlags.Center, 0, 0);
					tMens.Show();

					prbConsulta.Visibility = ViewStates.Gone;
					txvMensagem.Text = "";
				});
			}
		}

		/// <summary>
		/// Runs on the UI thread. It replaces the adapter each time, so a reload rebuilds the whole
		/// list.
		/// </summary>
		void ExibirDados(List<InfoPlano> lista)
		{
			if (lista == null)
			{
				prbConsulta.Visibility = ViewStates.Gone;
				txvMensagem.Text = "Nenhuma informação encontrada.";
				return;
			}

			this.ListAdapter = new GuiaMedico_ListaPlanos_ScreenAdapter(this, lista);

			prbConsulta.Visibility = ViewStates.Gone;
			txvMensagem.Text = "";
			txvMensagem.Visibility = ViewStates.Gone;
		}
    }
    
}
