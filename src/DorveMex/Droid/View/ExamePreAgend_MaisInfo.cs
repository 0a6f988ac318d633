/*
 * Lets the user pick up to two doctors for a pre-scheduled exam and saves the choice locally
 * through ExamePreAgendDb. Doctor names and codes arrive as parallel string-array extras,
 * "NomeMedico1" and "CodMedico1". CarregarCombos fills both spinners from one adapter that starts
 * with a blank entry. getNomeMedico and getCodMedico read each selection, and the code lookup is
 * shifted by one to skip the blank. Continuar rejects choosing the same doctor twice, saves the
 * record, and opens ExamePreAgend_Lista with the beneficiary's contact extras.
 */
using System;
using System.Linq;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using System.Collections.Generic;

using NorraVan.Model;
using NorraVan.Service;
using NorraVan.Database;


namespace DorveMex.Droid.View
{
	[Activity (Label = "") ]			
	public class ExamePreAgend_MaisInfo : Activity
	{
		private TextView txvMensagem;
		private Spinner spnMedico1;
		private Spinner spnMedico2;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.ExamePreAgend_MaisInfo);
			ActionBar.Hide ();

			spnMedico1 = FindViewById<Spinner> (Resource.Id.spnSolExamePreAgend_Medico1);
			spnMedico2 = FindViewById<Spinner> (Resource.Id.spnSolExamePreAgend_Medico2);
			txvMensagem = FindViewById<TextView> (Resource.Id.txvMensagemConsultaExameOriDetalhes);
			txvMensagem.Text = "";

			var nomeExame = Intent.GetStringExtra ("Nome");
			if (nomeExame != null) {
				FindViewById<TextView> (Resource.Id.NomeExame).Text = nomeExame;
			}

			// Botao Voltar:
			var btnVoltar = FindViewById<ImageButton> (Resource.Id.btnSolExamePreAgend_Voltar);
			if (btnVoltar != null) {
				btnVoltar.Click += (sender, e) => {
					Finish();
				};
			}

			// Botao Continuar:
			var btnContinuar = FindViewById<Button> (Resource.Id.btnSolExamePreAgend_Confirmar);
			if (btnContinuar != null) {
				btnContinuar.Click += (sender, e) => {
					Continuar();
				};
			}

			// Botao Home
			var btnHome = FindViewById<ImageButton> (Resource.Id.btnSair);
			if (btnHome != null) {
				btnHome.Click += (sender, e) => {
					Intent home = new Intent (this, typeof(MainActivity));
					home.AddFlags(ActivityFlags.ClearTop);
					StartActivity (home);
				};
			}

			CarregarCombos ();
		}

		/// <summary>
		/// Clears a leftover "Pesquisando ..." or error message when the screen returns after being
		/// stopped.
		/// </summary>
		protected override void OnRestart ()
		{
			base.OnRestart ();
			txvMensagem.Text = "";
		}

		/// <summary>
		/// The "NomeMedico1" extra must be present, since ToList is called on it. Both spinners
		/// share one adapter, so spinner position i matches name i-1 and code i-1, and position 0
		/// means "no doctor".
		/// </summary>
		private void CarregarCombos()
		{
			List<string> listaNomeMedico = new List<string>();
			listaNomeMedico.Add ("");
			listaNomeMedico.AddRange (Intent.GetStringArrayListExtra ("NomeMedico1").ToList ());

			ListaNomes_Adapter adapter1 = new ListaNomes_Adapter (this, Resource.Layout.ListaMedicos_Spinner, listaNomeMedico);
			adapter1.SetDropDownViewResource (Resource.Layout.ListaMedicos_Spinner);
			this.spnMedico1.Adapter = adapter1;
			this.spnMedico2.Adapter = adapter1;
		}

		/// <summary>
		/// opcao 2 reads the second spinner, and any other value reads the first. The blank first
		/// entry keeps Count at least 1, so the name comes from the adapter at the selected
		/// position.
		/// </summary>
		private string getNomeMedico(int opcao)
		{
			ListaNomes_Adapter adaptador = (ListaNomes_Adapter) spnMedico1.Adapter;
			int posicao = this.spnMedico1.SelectedItemPosition;
			if (opcao == 2) {
				adaptador = (ListaNomes_Adapter) spnMedico2.Adapter;
				posicao = this.spnMedico2.SelectedItemPosition;
			}

			if (adaptador.Count > 0) {
				return adaptador.GetDados (posicao);
			} else {
				return "";
			}
		}

		private string getCodMedico(int opcao)
		{
			int posicao = this.spnMedico1.SelectedItemPosition;
			if (opcao == 2) {
				posicao = this.spnMedico2.SelectedItemPosition;
			}
			// For example, position 3 gives code index 2. The blank at position 0 gives -1, which
			// the range check turns into "".
			posicao--; // Retira a primeira opção "" do combo
			List<string> listaCodMedico = new List<string>();
			listaCodMedico = Intent.GetStringArrayListExtra ("CodMedico1").ToList ();
			if ((listaCodMedico != null) && (posicao >= 0) && (posicao < listaCodMedico.Count)) {
				return listaCodMedico.ElementAt (posicao);
			} else {
				return "";
			}
		}

		/// <summary>
		/// Returns true after moving to the list, and false on a duplicate doctor or an exception.
		/// The click handler ignores this value.
		/// </summary>
		private bool Continuar()
		{
			try
			{
				txvMensagem.Text = "Pesquisando ...";

				ExamePreAgend examePreAgend = new ExamePreAgend ();
				ExamePreAgendDb db = new ExamePreAgendDb ();

				examePreAgend.Codigo = Intent.GetStringExtra("Codigo");
				examePreAgend.Nome = Intent.GetStringExtra("Nome");
				examePreAgend.CodMedico1 = this.getCodMedico(1);
				examePreAgend.NomeMedico1 = this.getNomeMedico(1);
				examePreAgend.CodMedico2 = this.getCodMedico(2);
				examePreAgend.NomeMedico2 = this.getNomeMedico(2);

				// Only a non-empty duplicate code is rejected. Two blanks, or a second doctor with
				// the first left blank, are accepted.
				if ((!examePreAgend.CodMedico1.Equals("")) && ( examePreAgend.CodMedico1.Equals(examePreAgend.CodMedico2))) {
					txvMensagem.Text = Geral.MENS_ENVIO_PRE_AGEND_ERRO_MEDICO;
					return false;
				}

				// The record is saved before navigating. If saving throws, the catch shows a toast
				// and the user stays on this screen.
				db.SaveItem(examePreAgend);

				Intent novaActiviy = new Intent (this, typeof(ExamePreAgend_Lista));
				novaActiviy.PutExtra ("NumCartao", Intent.GetStringExtra("NumCartao"));
				novaActiviy.PutExtra ("NmBeneficiario", Intent.GetStringExtra("NmBeneficiario"));
				novaActiviy.PutExtra ("NrTelefone", Intent.GetStringExtra("NrTelefone"));
				novaActiviy.PutExtra ("NrCelular", Intent.GetStringExtra("NrCelular"));				
				novaActiviy.PutExtra ("CdEmail", Intent.GetStringExtra("CdEmail"));
				StartActivity (novaActiviy);
				// Closing this screen means Back from the list does not return here.
				Finish ();

			}
			catch (Exception exc)
			{
				var toast = Toast.MakeText(this, "Erro: " + exc.Message, ToastLength.Long);
				toast.SetGravity(GravityFlags.Center, 0, 0);
				toast.Show();
				return false;
			}
			return true;
		}

	}
}
