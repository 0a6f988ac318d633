/*
 * Collects the period, the flexible-hours flag, the notes and an optional attached medical
 * request, then sends them with every locally stored exam through ExamePreAgendWApi and opens the
 * confirmation screen. The attachment's name and path live as extras on this activity's own
 * Intent. OnActivityResult writes them, Continuar reads the path, and the save/restore pair
 * carries them and the message text across recreation. The attachment comes from
 * ExamePreAgend_Anexo, started with request code 100.
 */
using NorraVan.Database;
using NorraVan.Model;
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
using Android.Provider;
using Android.Net;
using Android.Text;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;

namespace DorveMex.Droid.View
{
	[Activity (Label = "Pré-Agendamento 3 / 4")]			
	public class ExamePreAgend_PedMedico : Activity
	{
		private TextView txvMensagem;
		private TextView txvArquivo;
		private TextView txvObservacoes;
		private Spinner spnPeriodo;
		private CheckBox chkHorarioFlexivel;
		private Button btnContinuar;
		private Button btnAnexar;
		private ProgressBar prbConsulta;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.ExamePreAgend_PedMedico);
			ActionBar.Hide();

			//Iniciar variáveis e layout
			this.txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
			this.txvMensagem.Text = "";
			this.spnPeriodo = FindViewById<Spinner>(Resource.Id.spnPeriodo);
			this.chkHorarioFlexivel = FindViewById<CheckBox>(Resource.Id.chkHorarioFlexivel);
			this.txvArquivo = FindViewById<TextView>(Resource.Id.txvArquivo);
			this.txvArquivo.Text = "";
			this.txvObservacoes = FindViewById<TextView>(Resource.Id.txvObservacoes);
			this.txvObservacoes.Text = "";
			this.prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
			this.prbConsulta.Visibility = ViewStates.Gone;
			this.btnAnexar = FindViewById<Button>(Resource.Id.btnAnexar);
			if (this.btnAnexar != null)
			{
				this.btnAnexar.Click += delegate
				{
					// Solicitação médica
					this.AnexarPedido();
				};
			}
			this.btnContinuar = FindViewById<Button>(Resource.Id.btnContinuar);
			if (this.btnContinuar != null)
			{
				this.btnContinuar.Click += delegate
				{
					// Solicitação médica
					this.Continuar();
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
			ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.Geral_btnVoltar);
			btnVoltar.Visibility = ViewStates.Visible;
			if (btnVoltar != null)
			{
				btnVoltar.Click += delegate
				{
					this.Finish();
				};
			}
			// Keeps the soft keyboard closed when the screen opens, even though the notes field
			// could take focus.
			this.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
			// Carregar dados fixos
			this.CarregarCombos();
		}

		protected override void OnRestart()
		{
			base.OnRestart();
		}

		/// <summary>
		/// Stores the attachment only when txvArquivo shows a name, flagged by opcao 1; with opcao
		/// 0 the restore step skips those keys. The values are read from the Intent extras, so the
		/// path is kept along with the name.
		/// </summary>
		protected override void OnSaveInstanceState(Bundle outState)
		{
			int opcao = 0;
			if (!String.IsNullOrEmpty(this.txvArquivo.Text))
			{
				opcao = 1;
				outState.PutString("arquivo", this.Intent.GetStringExtra("Arquivo"));
				outState.PutString("caminho", this.Intent.GetStringExtra("ArquivoCaminho"));
			}

			outState.PutInt("opcao", opcao);
			outState.PutString("mensagem", this.txvMensagem.Text);
			base.OnSaveInstanceState(outState);
		}

		/// <summary>
		/// Runs after OnCreate has blanked the text views, so the saved values replace the blanks.
		/// Null strings become empty, and the file extras are written back onto the Intent so that
		/// Continuar sends the same path.
		/// </summary>
		protected override void OnRestoreInstanceState(Bundle savedState)
		{
			base.OnRestoreInstanceState(savedState);

			if (savedState.GetInt("opcao", 0) == 1)
			{
				String arq = savedState.GetString("arquivo");
				String cam = savedState.GetString("caminho");
				if (arq == null) { arq = ""; }
				if (cam == null) { cam = ""; }
				this.txvArquivo.Text = arq;
				this.Intent.PutExtra("Arquivo", arq);
				this.Intent.PutExtra("ArquivoCaminho", cam);
			}

			String mens = savedState.GetString("mensagem");
			if (mens == null) { mens = ""; }
			this.txvMensagem.Text = mens;
		}

		/// <summary>
		/// Fills spnPeriodo from the model's period list, using the adapter type that getPeriodo
		/// casts back to.
		/// </summary>
		private void CarregarCombos()
		{ 
			// Períodos
			List<String> itens = new List<String>();
			ExamePreAgend modTemp = new ExamePreAgend();
			itens = modTemp.getListaPeriodos();
			ListaNomes_Adapter local_Adapter = new ListaNomes_Adapter(this, Resource.Layout.Spinner_Dados, itens);
			local_Adapter.SetDropDownViewResource(Resource.Layout.Spinner_Dados);
			this.spnPeriodo.Adapter = local_Adapter;
		}

		/// <summary>
		/// Returns the text at the selected position, or an empty string when the adapter has no
		/// entries; Continuar treats an empty string as no period chosen.
		/// </summary>
		private String getPeriodo()
		{
			ListaNomes_Adapter auxAdapter = (ListaNomes_Adapter)this.spnPeriodo.Adapter;
			if (auxAdapter.Count > 0)
			{
				return auxAdapter.GetDados(this.spnPeriodo.SelectedItemPosition);
			}
			return "";
		}

		private void AnexarPedido()
		{
			Intent intent = new Intent(this, typeof(ExamePreAgend_Anexo));
			StartActivityForResult(intent, 100);
		}

		/// <summary>
		/// Handles only request 100. A non-Ok result, such as the user backing out, sets the shown
		/// name and both extras to empty strings, so a cancelled pick also drops an earlier
		/// attachment.
		/// </summary>
		protected override void OnActivityResult(Int32 requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			String arq = "";
			String cam = "";
			if (requestCode == 100)
			{
				if (resultCode == Result.Ok)
				{
					arq = data.GetStringExtra("Arquivo");
					cam = data.GetStringExtra("ArquivoCaminho");
				}
				this.txvArquivo.Text = arq;
				this.Intent.PutExtra("Arquivo", arq);
				this.Intent.PutExtra("ArquivoCaminho", cam);
			}
		}

		/// <summary>
		/// Checks the period first, then shows progress and disables the button while the send is
		/// pending. When offline it restores the controls and stops. Otherwise it reads all stored
		/// exams and the beneficiary extras, starts the send, and the continuation opens the
		/// confirmation screen. The catch handles only exceptions thrown while starting the send,
		/// not failures inside the task.
		/// </summary>
		private void Continuar()
		{

			String periodo = this.getPeriodo();
			ScrollView scrInfo = FindViewById<ScrollView>(Resource.Id.scvInfo);
			scrInfo.FullScroll(FocusSearchDirection.Down);
			if (string.IsNullOrEmpty(periodo))
			{
				this.txvMensagem.Text = "Informe o período!";
				return;
			}
				
			try
			{
				this.txvMensagem.Text = "Finalizando o Pré-Agendamento ...";
				this.prbConsulta.Visibility = ViewStates.Visible;
				this.btnContinuar.Enabled = false;
				// Verificar se está Online
				if (!AndroidUtil.temConexaoInternet(this))
				{
					this.txvMensagem.Text = "Aparelho sem conexão com a Internet!";
					this.prbConsulta.Visibility = ViewStates.Gone;
					this.btnContinuar.Enabled = true;
					return;
				}

				ExamePreAgendDb odDb = new ExamePreAgendDb();
				List<ExamePreAgend> listaExames = odDb.GetItemsPorNome().ToList();
				String nome = this.Intent.GetStringExtra("NmBeneficiario");
				String telefone = this.Intent.GetStringExtra("NrTelefone");
				String celular = this.Intent.GetStringExtra("NrCelular");
				String email = this.Intent.GetStringExtra("CdEmail");
				String caminhoArq = this.Intent.GetStringExtra("ArquivoCaminho");
				String cartao = this.Intent.GetStringExtra("NumCartao");

				ExamePreAgendWApi odWApi = new ExamePreAgendWApi(cartao);
				// caminhoArq is null when no file was picked or restored, and empty after a
				// cancelled pick.
				odWApi.EnviarSolicitacao(periodo, chkHorarioFlexivel.Checked, txvObservacoes.Text, listaExames, nome, telefone, celular,
					email, caminhoArq, AndroidUtil.getPastaDestinoDownload()).ContinueWith(t =>
					{
						String erro = "";
						if (!odWApi.isEnvioSolicOk())
						{
							// On success the error extra stays empty; on failure it carries the
							// text from getFaseEnvio.
							erro = odWApi.getFaseEnvio();
						}

						Intent intent = new Intent(this, typeof(ExamePreAgend_Confirmacao));
						intent.PutExtra(Geral.prop_MensErro, erro);
						this.StartActivity(intent);

						// The progress bar and button are reset after the confirmation screen is
						// started, so the form can be used again on return.
						this.prbConsulta.Visibility = ViewStates.Gone;
						this.btnContinuar.Enabled = true;
					}, TaskContinuationOptions.ExecuteSynchronously);
			}
			catch (Exception ex)
			{
				this.prbConsulta.Visibility = ViewStates.Gone;
				this.btnContinuar.Enabled = true;

				Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
				toast.SetGravity(GravityFlags.Center, 0, 0);
				toast.Show();
			}
		}
	}
}
