/*
 * Shows the details of one exam, all taken from the launching Intent's string extras, and can
 * download a PDF from the address in the "PaginaMaisInfo" extra and open it in an external viewer.
 * OnCreate hides the progress widgets, wires the buttons and calls CarregarDados, which fills the
 * text views and collapses the "read more" row when there is no address. MaisInfo shows progress,
 * checks connectivity, starts the download through ExameOrientacaoWApi, and in a continuation
 * opens the saved file and restores the controls.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.Net;

using NorraVan.Service;


namespace DorveMex.Droid.View
{

	[Activity (Label = "Exame Orientação - Detalhes")]			
	public class ExameOrientacao_Detalhes : Activity
	{
		private ProgressBar prbConsulta;
		private TextView txvMensagem;
		private Button btnMaisInfo;
		/// <summary>
		/// Download address set by CarregarDados, where a missing extra becomes ""; MaisInfo passes
		/// it to BaixarArquivo.
		/// </summary>
		private String paginaMaisInfo;


		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.ExameOrientacao_Detalhes);
			ActionBar.Hide ();

			prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
			// The progress bar and the status row stay hidden until MaisInfo shows them.
			prbConsulta.Visibility = ViewStates.Gone;
			txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagemConsultaExameOriDetalhes);
			FindViewById<LinearLayout>(Resource.Id.linConsultaExameOriDetalhes).Visibility = ViewStates.Gone;

			// Botao Leia + sobre o exame:
			btnMaisInfo = FindViewById<Button> (Resource.Id.btnMaisInfoExameOriDetalhes);
			if (btnMaisInfo != null) {
				btnMaisInfo.Click += (sender, e) => {
					MaisInfo();
				};
			}

			// Botao Voltar:
			var btnVoltar = FindViewById<Button> (Resource.Id.btnVoltarExameOriDetalhes);
			btnVoltar.Visibility = ViewStates.Gone;
			if (btnVoltar != null) {
				btnVoltar.Click += (sender, e) => {
					Voltar();
				};
			}

			// Botao Home
			var btnHome = FindViewById<ImageButton> (Resource.Id.btnSair);
			if (btnHome != null) {
				btnHome.Click += (sender, e) => {
					Intent home = new Intent (this, typeof(MainActivity));
					// With ClearTop, an existing MainActivity in the task is brought forward and
					// the activities above it are closed, so no second copy is stacked.
					home.AddFlags(ActivityFlags.ClearTop);
					StartActivity (home);
				};
			}

			CarregarDados ();
		}

		/// <summary>
		/// The flag extras "PrecisaAgendam", "PrecisaAutoriz" and "Ativo" must be present, because
		/// Equals is called on them directly. "S" becomes "Sim" and "N" becomes "Não". Any other
		/// value, such as "X", is shown as received.
		/// </summary>
		private void CarregarDados()
		{
			String Nome = Intent.GetStringExtra("Nome");
			String CodigoExame = Intent.GetStringExtra("CodExame");
			String TextoInformativo = Intent.GetStringExtra("Orientacoes");
			String LocalDeColeta = Intent.GetStringExtra("LocalColeta");
			String DiaHoraAgend = Intent.GetStringExtra("DiaHoraAgend"); 
			String Observacoes = Intent.GetStringExtra("Observacoes"); 

			String PrecisaAgendam = Intent.GetStringExtra("PrecisaAgendam");
			if (PrecisaAgendam.Equals("S")) {
				PrecisaAgendam = "Sim";
			}
			if (PrecisaAgendam.Equals("N")) {
				PrecisaAgendam = "Não";
			}

			String PrecisaAutoriz = Intent.GetStringExtra("PrecisaAutoriz");
			if (PrecisaAutoriz.Equals("S")) {
				PrecisaAutoriz = "Sim";
			}
			if (PrecisaAutoriz.Equals("N")) {
				PrecisaAutoriz = "Não";
			}

			String Ativo = Intent.GetStringExtra("Ativo");
			if (Ativo.Equals("S")) {
				Ativo = "Sim";
			}
			if (Ativo.Equals("N")) {
				Ativo = "Não";
			}

			paginaMaisInfo = Intent.GetStringExtra("PaginaMaisInfo");

			// For example, Nome "Glicose" and CodExame "45" display as "Glicose (Código 45)".
			FindViewById<TextView>(Resource.Id.NomeExame).Text = Nome + " (Código " + CodigoExame + ")";
			FindViewById<TextView>(Resource.Id.TextoInformativo).Text = TextoInformativo;
			FindViewById<TextView>(Resource.Id.LocalDeColeta).Text =  LocalDeColeta;
			FindViewById<TextView>(Resource.Id.DiaHoraAgend).Text =  DiaHoraAgend;
			FindViewById<TextView>(Resource.Id.Observacoes).Text =  Observacoes;
			FindViewById<TextView>(Resource.Id.PrecisaAgendamento).Text = PrecisaAgendam;
			FindViewById<TextView>(Resource.Id.PrecisaAutorizacao).Text = PrecisaAutoriz;
			FindViewById<TextView>(Resource.Id.AplicavelProgPreAgendamento).Text = Ativo;

			if (paginaMaisInfo == null) paginaMaisInfo = "";
			// An address made only of spaces counts as empty. Setting the row height to 0 hides
			// the read-more button without removing it.
			if (string.IsNullOrEmpty (paginaMaisInfo.Trim ())) {
				FindViewById<LinearLayout>(Resource.Id.linLeiaMaisExameOriDetalhes).LayoutParameters.Height=0;				
			}

		}

		private void MaisInfo()
		{
			txvMensagem.Text = "Baixando o arquivo ...";
			FindViewById<LinearLayout>(Resource.Id.linConsultaExameOriDetalhes).Visibility = ViewStates.Visible;		
			prbConsulta.Visibility = ViewStates.Visible;
			// The button stays disabled until the download finishes, so a second tap cannot start
			// another download.
			btnMaisInfo.Enabled = false;

			try
			{
				// When offline, the method returns early and leaves the status row visible with
				// the message.
				if (!(AndroidUtil.temConexaoInternet (this)))
				{
					txvMensagem.Text = "Aparelho sem conexão com a Internet!";
					prbConsulta.Visibility = ViewStates.Gone;
					btnMaisInfo.Enabled = true;
					return;
				}

				var houveErro = false;
				var examWapi = new ExameOrientacaoWApi();
				// The file is saved under a fixed name in the download folder, so each download
				// replaces the last one. The continuation runs once the download task ends, and
				// ExecuteSynchronously asks for it to run on the thread that completes the task.
				examWapi.BaixarArquivo(paginaMaisInfo, "Daldaren_Sor_OriExa.pdf", AndroidUtil.getPastaDestinoDownload()).ContinueWith(t =>
					{

						// Success is judged by the service's own flag, not by the task's status.
						if (!examWapi.isArquivoBaixadoOk())
						{
							txvMensagem.Text = "Não foi possível baixar o arquivo. Tente mais tarde.";
							houveErro = true;
						}
						else
						{

							try {
								var arquivo = examWapi.getArquivoBaixado();
								if (File.Exists(arquivo))
								{
									var uri = Android.Net.Uri.FromFile (new Java.IO.File (arquivo));

									// Asks another app to show the local file as application/pdf.
									// If no app can handle it, StartActivity throws, and the catch
									// below shows the "no PDF app" message.
									var intent = new Intent (Intent.ActionView, uri);
									intent.SetDataAndType (uri, "application/pdf");
									StartActivity (intent);
								}
								else
								{
									txvMensagem.Text = "Houve uma falha na abertura do arquivo. Tente mais tarde.";
									houveErro = true;
								}
							} catch {
								txvMensagem.Text = "Não foi possível abrir o arquivo. Verifique se seu aparelho possui App para leitura de arquivo PDF.";
								houveErro = true;															
							}
						}

						// The status row is hidden only on success. On an error its message stays
						// visible.
						if (!houveErro)
						{
							txvMensagem.Text = "";
							FindViewById<LinearLayout>(Resource.Id.linConsultaExameOriDetalhes).Visibility = ViewStates.Gone;
						}

						prbConsulta.Visibility = ViewStates.Gone;
						btnMaisInfo.Enabled = true;

					}, TaskContinuationOptions.ExecuteSynchronously);
			}
			catch (Exception exc)
			{
				prbConsulta.Visibility = ViewStates.Gone;
				txvMensagem.Text = "";
				FindViewById<LinearLayout>(Resource.Id.linConsultaExameOriDetalhes).Visibility = ViewStates.Gone;
				btnMaisInfo.Enabled = true;

				var toast = Toast.MakeText(this, "Erro: " + exc.Message, ToastLength.Long);
				toast.SetGravity(GravityFlags.Center, 0, 0);
				toast.Show();
			}

		}

		/// <summary>
		/// Closes this screen and returns to the activity that launched it.
		/// </summary>
		private void Voltar()
		{
			Finish ();
		}

	}
}
