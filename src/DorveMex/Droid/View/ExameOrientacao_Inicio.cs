/*
 * Searches for exams by name, match mode (contains or starts with) and exam type. Continuar checks
 * the name length for the chosen mode, checks the connection, maps the radio buttons to one-letter
 * codes and starts ExameOrientacaoWApi.SelecionarExames. Its continuation replaces the local
 * ExameOrientacaoDb table with the returned list and then opens ExameOrientacao_Lista. txvMensagem
 * shows status and error text. btnPesquisar is disabled while a search runs and enabled again when
 * it ends or fails. Only the typed name survives an instance-state save and restore.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using NorraVan.Database;
using NorraVan.Model;
using Android.Views;
using NorraVan.Service;

namespace DorveMex.Droid.View
{
    [Activity(Label = "")]
    public class ExameOrientacao_Inicio : Activity
    {
        /// <summary>
        /// Looked up once in OnCreate; Continuar and the state callbacks read them afterwards.
        /// </summary>
        EditText edtNome;
        TextView txvMensagem;
        Button btnPesquisar;

        RadioButton rbtnExameLaborat;
        RadioButton rbtnExameImagem;
        RadioButton rbtnExameTodos;

        /// <summary>
        /// Match mode: Contem needs at least 3 characters and sends "C"; IniciaCom needs at least 1
        /// and sends "I".
        /// </summary>
        RadioButton rbtnContem;
        RadioButton rbtnIniciaCom;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ExameOrientacao_Screen_Inicio);
            ActionBar.Hide();   

            //FindViewById
            edtNome = FindViewById<EditText>(Resource.Id.edtNome);
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            // The status line starts empty and later shows progress or error text.
            txvMensagem.Text = "";

            rbtnExameLaborat = FindViewById<RadioButton>(Resource.Id.rbtnExameLaborat);
            rbtnExameImagem = FindViewById<RadioButton>(Resource.Id.rbtnExameImagem);
            rbtnExameTodos = FindViewById<RadioButton>(Resource.Id.rbtnExameTodos);

            rbtnContem = FindViewById<RadioButton>(Resource.Id.rbtnContem);
            rbtnIniciaCom = FindViewById<RadioButton>(Resource.Id.rbtnIniciaCom);
            
            // Botao Pesquisar
            btnPesquisar = FindViewById<Button>(Resource.Id.btnPesquisar);
            if (btnPesquisar != null)
            {
                btnPesquisar.Click += (sender, e) =>
                {
                    Continuar();
                };
            }

            // Botao voltar para home screen
            ImageButton btnHome = FindViewById<ImageButton>(Resource.Id.imgVoltarHome);
            if (btnHome != null)
            {
                btnHome.Click += (sender, e) => {
                    Intent it = new Intent(this, typeof(MainActivity));
                    // With ClearTop, an existing MainActivity in the task is brought back and the
                    // activities above it are closed, instead of a new copy being stacked.
                    it.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(it);
                };
            }

            // Teclado so aparece com o click
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Clears the text left by the previous search when the user returns to this screen.
            txvMensagem.Text = "";
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Only the typed name is written, under "nome", which OnRestoreInstanceState reads
            // back.
            outState.PutString("nome", edtNome.Text);
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            string nome = savedState.GetString("nome");
            // A missing or empty saved name leaves the field as it is.
            if (!string.IsNullOrEmpty(nome))
                edtNome.Text = nome;
        }

        private void Continuar()
        {
            try
            {
                // Validation returns before the button is disabled. For example, "ab" (2
                // characters) fails under Contem but passes under IniciaCom.
                if (rbtnContem.Checked && edtNome.Text.Length < 3) { txvMensagem.Text = txvMensagem.Text = Geral.MENS_NOME_MINIMO(3); return; }
                else if (rbtnIniciaCom.Checked && edtNome.Text.Length < 1) { txvMensagem.Text = txvMensagem.Text = Geral.MENS_NOME_MINIMO(1); return; }

                txvMensagem.Text = "Pesquisando ...";
                btnPesquisar.Enabled = false;

                // The button is already disabled at this point, so this early return must enable
                // it again.
                if (!AndroidUtil.temConexaoInternet(this))
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    btnPesquisar.Enabled = true;
                    return;
                }

                ExameOrientacaoWApi examWapi = new ExameOrientacaoWApi();

                // The defaults are "C" and "T". For example, IniciaCom with Imagem checked sends
                // "I" as the match code and "I" as the type code.
                string tipoPesq = "C";
                if (rbtnIniciaCom.Checked) tipoPesq = "I";

                string tipoExame = "T";
                if (rbtnExameImagem.Checked) tipoExame = "I";
                if (rbtnExameLaborat.Checked) tipoExame = "L";                

                // The continuation runs once the web call finishes, whether or not it succeeded.
                // The outcome is read from examWapi, not from the task t.
                examWapi.SelecionarExames(edtNome.Text, tipoPesq, tipoExame).ContinueWith(t =>
                {
                    if (!examWapi.isListaExameOk())
                    {
                        txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
                    }
                    else
                    {
                        if (examWapi.getNumeroExames() == 0)
                        {
                            txvMensagem.Text = "Nenhum item foi selecionado.";
                        }
                        else
                        {
                            var list = examWapi.getListaExames();

                            #region Atualizar o banco local

                            try
                            {
                                ExameOrientacaoDb dbo = new ExameOrientacaoDb();
                                // The table is emptied and its ID sequence restarted before the
                                // insert, so it holds only this search's rows when
                                // ExameOrientacao_Lista opens.
                                dbo.DeleteAll();
                                dbo.ReinciaID();
                                dbo.InsertAll(list.ToArray());

                                var intent = new Intent(this, typeof(ExameOrientacao_Lista));
                                StartActivity(intent);
                            }
                            catch (System.Exception ex)
                            {
                                // If the database step fails, the list screen is not opened and
                                // the error appears as a centered long toast.
                                btnPesquisar.Enabled = true;
                                var toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                                toast.SetGravity(GravityFlags.Center, 0, 0);
                                toast.Show();
                            }

                            #endregion
                        }
                    }

                    // Reached after each branch above, including the "no items" and failure
                    // messages, so the user can search again.
                    btnPesquisar.Enabled = true;
                }, TaskContinuationOptions.ExecuteSynchronously);
            }
            catch (System.Exception ex)
            {
                // Handles exceptions raised before or while starting the search; the button is
                // enabled again here too.
                btnPesquisar.Enabled = true;
                var toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
            }
        }
    }
}
