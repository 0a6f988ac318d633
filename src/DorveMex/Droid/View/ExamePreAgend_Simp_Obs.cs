/*
 * Second step of the simplified pre-scheduling flow: collects the best contact time and optional
 * notes and sends them with the beneficiary data received in the intent extras. When the send
 * completes it opens ExamePreAgend_Confirmacao with VersaoSimp set and an error message, which is
 * empty when the send succeeded. Continuar validates the input, checks the connection and disables
 * itself while the request is in flight.
 */
using DorveMex.Droid.View;
using System;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Content;
using NorraVan.Model;
using NorraVan.Service;
using NorraVan.Database;
using System.Linq;
using System.Threading.Tasks;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Pré-Agendamento 2 / 3")]
    public class ExamePreAgend_Simp_Obs : Activity
    {
        TextView txvMensagem, txvMelhorHorario, txvObservacoes;
        Button btnContinuar;
        ProgressBar prbConsulta;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ExamePreAgend_Simp_Obs);

            ActionBar.Hide();
            
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";

            txvMelhorHorario = FindViewById<TextView>(Resource.Id.txvMelhorHorario);
            txvMelhorHorario.Text = "";

            txvObservacoes = FindViewById<TextView>(Resource.Id.txvObservacoes);
            txvObservacoes.Text = "";

            prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
            // Hidden until a send starts.
            prbConsulta.Visibility = ViewStates.Gone;

            btnContinuar = FindViewById<Button>(Resource.Id.btnContinuar);
            if (btnContinuar != null)
            {
                btnContinuar.Click += delegate {
                    Continuar();
                };
            }

            var btnVoltarHome = FindViewById<ImageButton>(Resource.Id.btnTopBarHome);
            if (btnVoltarHome != null)
            {
                btnVoltarHome.Click += (object sender, EventArgs e) =>
                {
                    var activity2 = new Intent(this, typeof(MainActivity));
                    activity2.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(activity2);
                };
            }

            var btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltar);
            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += delegate {
                    // Back only finishes this screen and returns to the previous step.
                    Finish();
                };
            }
            
            // Editing the contact time clears any earlier validation or status message.
            txvMelhorHorario.AfterTextChanged += (sender, e) =>
            {
                txvMensagem.Text = "";
            };

            // FocusChange fires both when the field gains focus and when it loses it, and each
            // event flips lnMelhorHorario between visible and gone.
            txvMelhorHorario.FocusChange += (sender, e) =>
            {
                if (FindViewById(Resource.Id.lnMelhorHorario).Visibility == ViewStates.Visible)
                {
                    FindViewById(Resource.Id.lnMelhorHorario).Visibility = ViewStates.Gone;
                }
                else
                {
                    FindViewById(Resource.Id.lnMelhorHorario).Visibility = ViewStates.Visible;
                }
            };

            // Flips lnObservacoes the same way on each gain or loss of focus.
            txvObservacoes.FocusChange += (sender, e) =>
            {
                if (FindViewById(Resource.Id.lnObservacoes).Visibility == ViewStates.Visible)
                {
                    FindViewById(Resource.Id.lnObservacoes).Visibility = ViewStates.Gone;
                }
                else
                {
                    FindViewById(Resource.Id.lnObservacoes).Visibility = ViewStates.Visible;
                }
            };
            
            Window.SetSoftInputMode(SoftInput.AdjustPan | SoftInput.StateHidden);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Only the status message is saved, so it reappears after the activity is recreated.
            outState.PutString("mensagem", txvMensagem.Text);

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            string mensagem = savedState.GetString("mensagem");
            // GetString returns null when nothing was saved, and that is shown as an empty
            // message.
            if (mensagem == null)
            {
                mensagem = "";
            }

            txvMensagem.Text = mensagem;
        }

        private void Continuar()
        {
            // Scrolls to the bottom so the status message below the fields is in view.
            FindViewById<ScrollView>(Resource.Id.scvConteudo).FullScroll(FocusSearchDirection.Down);

            // A value made only of spaces counts as missing.
            if (string.IsNullOrEmpty(txvMelhorHorario.Text) || (txvMelhorHorario.Text.Trim().Equals("")))
            {
                txvMensagem.Text = "Informe o melhor horário para contato!";
                return;
            }

            try
            {
                txvMensagem.Text = "Finalizando o Pré-Agendamento ...";
                prbConsulta.Visibility = ViewStates.Visible;
                // Disabled during the send to avoid duplicate requests; every exit path below
                // enables it again.
                btnContinuar.Enabled = false;

                if (!AndroidUtil.temConexaoInternet(this))
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    prbConsulta.Visibility = ViewStates.Gone;
                    btnContinuar.Enabled = true;
                    return;
                }


                var preAgDb = new ExamePreAgendDb();
                var exames = preAgDb.GetItemsPorNome().ToList();


                // Beneficiary data passed on from the previous step; a missing extra reads as
                // null.
                string NmBeneficiario = Intent.GetStringExtra("NmBeneficiario");
                string NrTelefone = Intent.GetStringExtra("NrTelefone");
                string NrCelular = Intent.GetStringExtra("NrCelular");
                string CdEmail = Intent.GetStringExtra("CdEmail");
                string ArquivoCaminho = Intent.GetStringExtra("ArquivoCaminho");
                string NumCartao = Intent.GetStringExtra("NumCartao");
                
                // The API object is built with the card number, and the same instance is asked for
                // the send status afterwards.
                var examWapi = new ExamePreAgendWApi(NumCartao);
                examWapi.EnviarSolicitacao_Simp(txvMelhorHorario.Text, txvObservacoes.Text, NmBeneficiario, NrTelefone, NrCelular, CdEmail).ContinueWith((t) => RunOnUiThread(() =>
                {
                    string mensagem = "";
                    if (!examWapi.isEnvioSolicOk())
                    {
                        // On failure the text from getFaseEnvio becomes the error message; an
                        // empty string tells the confirmation screen that the send succeeded.
                        mensagem = examWapi.getFaseEnvio();
                    }

                    var activity = new Intent(this, typeof(ExamePreAgend_Confirmacao));
                    activity.PutExtra(Geral.prop_MensErro, mensagem);
                    activity.PutExtra("VersaoSimp", true);
                    StartActivity(activity);

                    prbConsulta.Visibility = ViewStates.Gone;
                    // The continuation runs on a pool thread, so these view updates go through
                    // RunOnUiThread. EnviarSolicitacao_Simp catches its own errors and reports them
                    // through isEnvioSolicOk, so every send reaches this block.
                    btnContinuar.Enabled = true;

                }), TaskContinuationOptions.OnlyOnRanToCompletion);

            }
            catch (System.Exception ex)
            {
                // Handles exceptions thrown before the request is handed off, such as in the
                // database read or while starting the send.
                prbConsulta.Visibility = ViewStates.Gone;
                btnContinuar.Enabled = true;
                Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Short);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
            }


        }
    }
}
