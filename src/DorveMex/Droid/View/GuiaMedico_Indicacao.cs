/*
 * Collects a referral form with the sender's name and e-mail, the friend's name and e-mail, and
 * comments, then sends it through GuiaMedicoWApi. OnCreate wires the buttons, clears the fields
 * and prefills the sender's name from the RemetIndic extra. Enviar validates the fields in a fixed
 * order and stops at the first failure, showing its message in txvMensagem. With a valid form it
 * checks connectivity, disables Enviar and hides Voltar while sending, and restores both when the
 * send task completes. The card number and the referred name and address come from the NumCartao,
 * NomeIndic and EnderIndic extras.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using NorraVan.Model;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Guia Médico - Indicação")]
    public class GuiaMedico_Indicacao : Android.App.Activity
    {
        Button btnVoltar;
        Button btnEnviar;
        EditText edtNome;
        EditText edtNomeAmigo;
        EditText edtEmail;
        EditText edtEmailAmigo;
        EditText edtComentarios;
        /// <summary>
        /// Shared status line for validation errors, progress and the send result; touching a name
        /// or e-mail field clears it.
        /// </summary>
        TextView txvMensagem;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.GuiaMedico_Indicacao_Activity);
            ActionBar.Hide();

            btnVoltar = FindViewById<Button>(Resource.Id.btnVoltarBot);
            btnEnviar = FindViewById<Button>(Resource.Id.btnEnviarIndicacao);

            if (btnEnviar != null)
            {
                btnEnviar.Click += (object sender, EventArgs e) =>
                {
                    Enviar();
                };
            }

            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += (object sender, EventArgs e) =>
                {
                    this.Finish();
                };
            }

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

            //Inicializações
            edtNome = FindViewById<EditText>(Resource.Id.edtNome);
            edtNomeAmigo = FindViewById<EditText>(Resource.Id.edtNomeAmigo);
            edtEmail = FindViewById<EditText>(Resource.Id.edtEmail);
            edtEmailAmigo = FindViewById<EditText>(Resource.Id.edtEmailAmigo);
            edtComentarios = FindViewById<EditText>(Resource.Id.edtComentarios);
            // The name is prefilled only when the calling screen passed a non-empty sender name;
            // otherwise the field starts empty.
            if (!string.IsNullOrEmpty(this.Intent.GetStringExtra("RemetIndic"))) { edtNome.Text = this.Intent.GetStringExtra("RemetIndic"); }
            else { edtNome.Text = ""; }
            edtEmail.Text = "";
            edtNomeAmigo.Text = "";
            edtEmailAmigo.Text = "";
            edtComentarios.Text = "";

            //Quando a caixa de texto recebe foco, a mensagem será zerada
            edtNome.Touch += (sender, e) =>
            {
                txvMensagem.Text = "";
                e.Handled = false;
            };
            edtEmail.Touch += (sender, e) =>
            {
                txvMensagem.Text = "";
                e.Handled = false;
            };
            edtNomeAmigo.Touch += (sender, e) =>
            {
                txvMensagem.Text = "";
                e.Handled = false;
            };
            edtEmailAmigo.Touch += (sender, e) =>
            {
                txvMensagem.Text = "";
                e.Handled = false;
            };

            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";
        } //OnCreate

        private void Enviar()
        {
            // Scrolls the form to its end before any message is written.
            ScrollView sclViewModelos = (ScrollView)FindViewById(Resource.Id.scrollModelosView);
            sclViewModelos.FullScroll(FocusSearchDirection.Down);

            //Validar entradas
            if (string.IsNullOrEmpty(edtNome.Text) || (edtNome.Text.Trim().Equals("")))
            {
                txvMensagem.Text = "Informe seu nome!";
                return;
            }
            // The length is taken after trimming, so " A " counts as 1 character and is rejected.
            if (edtNome.Text.Trim().Length < 2)
            {
                txvMensagem.Text = Geral.MENS_NOME_MINIMO(2);
                return;
            }
            if (string.IsNullOrEmpty(edtEmail.Text) || (edtEmail.Text.Trim().Equals("")))
            {
                txvMensagem.Text = "Informe seu e-mail!";
                return;
            }
            if (!Geral.ValidarEmail(edtEmail.Text))
            {
                txvMensagem.Text = "E-mail inválido!";
                return;
            }
            if (string.IsNullOrEmpty(edtNomeAmigo.Text) || (edtNomeAmigo.Text.Trim().Equals("")))
            {
                txvMensagem.Text = "Informe o nome de seu amigo!";
                return;
            }
            if (edtNomeAmigo.Text.Trim().Length < 2)
            {
                txvMensagem.Text = Geral.MENS_NOME_MINIMO(2) + " (amigo)";
                return;
            }
            if (string.IsNullOrEmpty(edtEmailAmigo.Text) || (edtEmailAmigo.Text.Trim().Equals("")))
            {
                txvMensagem.Text = "Informe o e-mail de seu amigo!";
                return;
            }
            if (!Geral.ValidarEmail(edtEmailAmigo.Text))
            {
                txvMensagem.Text = "E-mail de seu amigo inválido!";
                return;
            }


            try
            {
                // Both buttons are disabled before the request starts so the form can't be sent
                // twice while one is pending. Every exit path below turns them back on.
                txvMensagem.Text = "Enviando ...";
                btnEnviar.Enabled = false;
                btnVoltar.Enabled = false;
                btnVoltar.Visibility = ViewStates.Gone;

                // Without a connection the buttons are restored and the method returns without
                // calling the service.
                if (!NorraVan.Service.AndroidUtil.temConexaoInternet(this))
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    btnEnviar.Enabled = true;
                    btnVoltar.Enabled = true;
                    btnVoltar.Visibility = ViewStates.Visible;
                    return;
                }

                String cartao = this.Intent.GetStringExtra("NumCartao");
                String nomeIndic = this.Intent.GetStringExtra("NomeIndic");
                String enderIndic = this.Intent.GetStringExtra("EnderIndic");
                var gMedWapi = new NorraVan.Service.GuiaMedicoWApi(cartao);
                // All texts are trimmed. The continuation runs when the task completes, whether it
                // succeeded or faulted, and reads the outcome from isEnvioIndicOk rather than from
                // the task itself.
                gMedWapi.EnviarIndicacao(edtNome.Text.Trim(), edtEmail.Text.Trim(), edtNomeAmigo.Text.Trim(), edtEmailAmigo.Text.Trim(), edtComentarios.Text.Trim(), nomeIndic, enderIndic).ContinueWith((t) =>
                {
                    string mensagem = "Indicação envidada!";
                    if (gMedWapi.isEnvioIndicOk())
                    {
                        //Zerar informações do amigo, para evitar reenvios
                        edtNomeAmigo.Text = "";
                        edtEmailAmigo.Text = "";
                    }
                    else { mensagem = "Houve uma falha no envio. Tente mais tarde."; }
                    btnEnviar.Enabled = true;
                    btnVoltar.Enabled = true;
                    btnVoltar.Visibility = ViewStates.Visible;
                    txvMensagem.Text = mensagem;
                }, TaskContinuationOptions.ExecuteSynchronously);
            }
            catch (Exception ex)
            {
                btnEnviar.Enabled = true;
                btnVoltar.Enabled = true;
                btnVoltar.Visibility = ViewStates.Visible;
                txvMensagem.Text = "";
                Toast tMens = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                tMens.SetGravity(GravityFlags.Center, 0, 0);
                tMens.Show();
            }
        } //Enviar
    }
}
