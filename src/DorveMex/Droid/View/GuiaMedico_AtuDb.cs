/*
 * Brings the local medical-guide database up to date before the guide can be used. The first tap
 * on the "Atualizar" button queues AtualizarDb on a thread-pool thread; RecuperarSalvarDados then
 * downloads plan info, the plan list and the partner list in sequence, each into its own local
 * table. Only when that returns true does AtualizarDb commit the version for the card through
 * VersaoDadosDb and relabel the button "Continuar". A tap on "Continuar" then opens the filter
 * screen or the favourites list. The field fase (0 idle or error, 1 running, 2 done) is saved in
 * instance state, so a recreated activity restarts an unfinished update or shows the finished
 * state.
 */
using System;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;

using NorraVan.Service;
using NorraVan.Model;
using NorraVan.Database;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Guia Médico - Início")]
    public class GuiaMedico_AtuDb : Activity
    {
        private TextView txvMensagem;
        private ProgressBar prbAtualizacao;
        private Button btnContinuar;

        private string numCartao;
        private int totalParceiros;

        /// <summary>
        /// Set to 1 by AtualizarDb; HabilitarContinuar sets it to 2 or 0 when it enables the
        /// button; restored from saved state.
        /// </summary>
        private int fase; // 1 => Em processamento, 2 => Processado com sucesso

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GuiaMedico_AtuDb);

            ActionBar.Hide();

            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "ATENÇÃO!" + "\n\n" +
                "Será necessário atualizar o\nbanco de dados do Guia Médico.\n\n" +
                "Isso pode demorar um pouco.";

            prbAtualizacao = FindViewById<ProgressBar>(Resource.Id.prbAtualizacao);
            prbAtualizacao.Visibility = ViewStates.Invisible;

            numCartao = this.Intent.GetStringExtra("NumCartao");
            // The filtered form is what the web APIs, FavoritoDb and the version commit receive.
            numCartao = Usuario.filtrar(numCartao);

            btnContinuar = FindViewById<Button>(Resource.Id.btnCon);
            // The label doubles as the mode flag: Continuar compares it against "Continuar" to
            // choose between updating and navigating.
            btnContinuar.Text = "Atualizar";
            if (btnContinuar != null)
            {
                btnContinuar.Click += (sender, e) =>
                {
                    // Finish runs only after navigation; in update mode Continuar returns false,
                    // so this screen stays open to show progress.
                    bool success = this.Continuar();
                    if (success)
                    {
                        Finish();
                    }
                };
            }

            ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnInicio);
            if (btnVoltar != null)
            {
                btnVoltar.Click += (sender, e) =>
                {
                    // Returns to MainActivity, finishing the activities above it through ClearTop.
                    Intent it = new Intent(this, typeof(MainActivity));
                    it.AddFlags(ActivityFlags.ClearTop);
                    this.StartActivity(it);
                };
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutInt("fase", this.fase);
            outState.PutString("mensagem", txvMensagem.Text);

            // always call the base implementation!
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            string s = savedState.GetString("mensagem");
            if (s == null)
                s = "";
            txvMensagem.Text = s;

            // Phase 1 means the activity was recreated during an update; the progress bar is reset
            // and the whole update is queued again from the start. Phase 2 restores the finished
            // screen without downloading again.
            this.fase = savedState.GetInt("fase", 0);
            if (this.fase == 1)
            {
                this.prbAtualizacao.Progress = 0;
                this.HabilitarContinuar(false, null);
                ThreadPool.QueueUserWorkItem(o => this.AtualizarDb());
            }
            else if (this.fase == 2)
            {
                this.prbAtualizacao.Visibility = ViewStates.Gone;
                txvMensagem.Text = "Atualização Concluída com sucesso!";
                this.HabilitarContinuar(true, "Continuar");
            }
        }

        /// <summary>
        /// Enabling the button as "Continuar" marks the phase as 2; enabling it otherwise, as
        /// "Atualizar" after an error, marks it as 0, so a recreation offers the update again.
        /// </summary>
        private void HabilitarContinuar(bool habilitar, string texto)
        {
            // Disabling never changes fase; a null texto keeps the current label. Example: after
            // the no-internet path, (true, null) with the label still "Atualizar" sets fase to 0.
            this.btnContinuar.Enabled = habilitar;
            if (texto != null)
                this.btnContinuar.Text = texto;

            if (habilitar)
                this.fase = "Continuar".Equals(texto) ? 2 : 0; // 2 => Processamento com sucesso
        }

        private bool Continuar()
        {
            // Any label other than "Continuar" means the update has not finished yet.
            if (!btnContinuar.Text.Equals("Continuar")) // Atualizar
            {
                // Disabled at once, so a second tap cannot start a second update.
                this.HabilitarContinuar(false, null);
                ThreadPool.QueueUserWorkItem(o => this.AtualizarDb());
                return false;
            }

            txvMensagem.Text = "Pesquisando ...";

            numCartao = Intent.GetStringExtra("NumCartao");
            numCartao = Usuario.filtrar(numCartao);

            FavoritoDb favDb = new FavoritoDb();
            // With no favourites stored for this card, or with no card given, the user goes to the
            // filter screen; otherwise the favourites list opens directly.
            if (favDb.CountItemsPorCartao(numCartao) == 0 || Usuario.cartaoNaoInformado(numCartao))
            {
                Intent it = new Intent(this, typeof(GuiaMedico_Filtro));
                it.PutExtra("NumCartao", numCartao);
                it.PutExtra("RemetIndic", Intent.GetStringExtra("RemetIndic")); // Remetente da intent
                this.StartActivity(it);
            }
            else
            {
                InfoPlano infoPlano = new InfoPlano();
                InfoMeuPlanoDb infoPlanoDb = new InfoMeuPlanoDb();
                // When no plan info is stored, a freshly constructed InfoPlano is passed, so ID
                // and NoContrato carry that object's default values.
                if (infoPlanoDb.Count() > 0)
                {
                    infoPlano = infoPlanoDb.GetItemMeuPlano();
                }
                Intent it = new Intent(this, typeof(GuiaMedico_Lista));
                it.PutExtra("NumCartao", numCartao);
                it.PutExtra("RemetIndic", Intent.GetStringExtra("RemetIndic")); // Remetente da intent
                it.PutExtra("Favorito", true);
                it.PutExtra("PlanoID", infoPlano.ID);
                it.PutExtra("NoContrato", infoPlano.NoContrato);
                this.StartActivity(it);
            }
            return true;
        }

        private bool AtualizarDb()
        {
            try
            {
                // Set before any download, so a save made during the update records it as running
                // and a recreation restarts it.
                this.fase = 1; // Processando

                this.RunOnUiThread(() =>
                {
                    txvMensagem.Text = "Verificando a Conexão ...";
                });

                bool isInternet = AndroidUtil.temConexaoInternet(this);
                if (!isInternet)
                {
                    this.RunOnUiThread(() =>
                    {
                        txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                        // Re-enables the button with its label unchanged, so HabilitarContinuar
                        // sets fase back to 0 and a tap tries again.
                        this.HabilitarContinuar(true, null);
                    });
                    return false;
                }

                this.RunOnUiThread(() =>
                {
                    txvMensagem.Text = "Atualizando ...";
                    this.HabilitarContinuar(false, null);
                    this.prbAtualizacao.Visibility = ViewStates.Visible;
                    this.prbAtualizacao.Progress = 5;
                });

                this.totalParceiros = 0;
                // RecuperarSalvarDados catches and shows its own errors and then returns false;
                // only a download that went through commits the version and shows success.
                this.RecuperarSalvarDados().ContinueWith((t) =>
                {
                    // A false result means RecuperarSalvarDados has already shown its error and
                    // reset the button, so nothing is committed.
                    if (!t.Result)
                        return;

                    VersaoDadosDb dbVersao = new VersaoDadosDb();
                    dbVersao.EfetivarAtualizacao(numCartao);

                    this.RunOnUiThread(() =>
                    {
                        prbAtualizacao.Visibility = ViewStates.Gone;
                        txvMensagem.Text = "Atualização Concluída com sucesso!";
                        this.HabilitarContinuar(true, "Continuar");
                    });
                });
            }
            catch (Exception e)
            {
                this.RunOnUiThread(() =>
                {
                    txvMensagem.Text = "Erro: " + e.Message;
                    this.HabilitarContinuar(true, "Atualizar");
                });
                return false;
            }
            return false;
        }

        /// <summary>
        /// Each continuation throws when its API reports failure; the await rethrows that exception
        /// into the catch, which shows it and restores the "Atualizar" button. Plan info is fetched
        /// only when a card number is given; the plan list and the partners are always fetched.
        /// </summary>
        private async Task<bool> RecuperarSalvarDados()
        {
            try
            {
                InfoPlanoWApi infoPWApi = new InfoPlanoWApi(numCartao);

                if (Usuario.cartaoInformado(numCartao))
                {
                    await infoPWApi.SelecionarInfoMeuPlano().ContinueWith((t) =>
                    {
                        if (!infoPWApi.isInfoPlanoOk())
                            throw new Exception("Não foi possível recuperar as Informações do Meu Plano");

                        InfoPlano infoPlano = infoPWApi.getInfoPlano();
                        if (infoPlano != null)
                        {
                            InfoMeuPlanoDb infoDb = new InfoMeuPlanoDb();
                            // Delete, ID reset, then save: the table ends up holding exactly the
                            // one downloaded plan-info row.
                            infoDb.DeleteAll();
                            infoDb.ReinciaID();
                            infoDb.SaveItem(infoPlano);
                        }
                    }, TaskContinuationOptions.AttachedToParent);
                }

                await infoPWApi.SelecionarPlanos().ContinueWith((t) =>
                {
                    if (!infoPWApi.isListaPlanosOk())
                        throw new Exception("Não foi possível recuperar a Lista de Planos");

                    List<InfoPlano> lstPlanos = infoPWApi.getListaPlanos();
                    if (lstPlanos != null)
                    {
                        InfoPlanoDb infoDb = new InfoPlanoDb();
                        infoDb.DeleteAll();
                        infoDb.ReinciaID();
                        infoDb.InsertAll(lstPlanos.ToArray());
                    }
                }, TaskContinuationOptions.AttachedToParent);

                GuiaMedicoWApi gMedWApi = new GuiaMedicoWApi(numCartao);
                // As with the two above, an exception thrown inside this continuation reaches the
                // catch below through the await.
                await gMedWApi.SelecionarParceiros().ContinueWith((t) =>
                {
                    if (!gMedWApi.isListaParceirosOk())
                        throw new Exception("Não foi possível recuperar a Lista de Parceiros");

                    ParceiroDb parDb = new ParceiroDb();
                    int idaux = 1;
                    int loteBD = 500;
                    int loteMaxWS = 500;
                    int lotes = 100;
                    bool stop = false;
                    int progresso = 0;
                    // Progress per batch comes from the row count left by the previous update. For
                    // example, 1500 rows give 100 / (1500/500 + 2) = 20 per batch, and 200 rows
                    // give 100 / (0 + 2) = 50. At 49500 rows or more the divisor exceeds 100 and
                    // the increment becomes 0.
                    int totalItens = parDb.Count();
                    if (totalItens == 0)
                        totalItens = 1500; // Valor fixo de itens para o progresso ficar estável
                    int incremProgresso = 100 / ((totalItens / loteBD) + 2);
                    // Fetches up to 100 pages of 500 rows each, with start ids 1, 501, 1001 and so
                    // on.
                    for (int i = 0; i < lotes; i++)
                    {
                        Parceiro[] parceiros = gMedWApi.getDados_ParceirosMobile(idaux, loteMaxWS);
                        if (parceiros != null)
                        {
                            // Old partners are deleted only when the first page actually arrives,
                            // so a null first page leaves the previous data in place.
                            if (idaux == 1)
                            {
                                parDb.DeleteAll();
                                parDb.ReinciaID();
                            }
                            parDb.InsertAll(parceiros);
                            // A page shorter than 500 rows is taken as the last one.
                            if (parceiros.Length < loteMaxWS)
                            {
                                stop = true;
                            }
                        }
                        else
                        {
                            stop = true;
                        }

                        progresso = progresso + incremProgresso;
                        if (progresso > 100)
                            progresso = 100;
                        this.RunOnUiThread(() =>
                        {
                            // The lambda captures the variable itself, so it shows whatever value
                            // progresso holds when the UI thread runs it.
                            prbAtualizacao.Progress = progresso;
                        });
                        if (stop)
                        {
                            // A run counts as complete when the pages requested reach the
                            // configured minimum. For example, stopping at i = 2 gives 3 * 500 =
                            // 1500. A lower total is reported as a dropped connection.
                            if (((i + 1) * loteMaxWS) >= Geral.NUM_MINIMO_PARCEIROS)
                            {
                                break; // Quando finalizado de forma correta, não preenche a mensagem
                            }
                            else // Queda por algum motivo, preenche a mensagem
                            {
                                this.RunOnUiThread(() =>
                                {
                                    txvMensagem.Text = "A atualização não foi concluída corretamente, houve queda de conexão.";
                                });
                                break;
                            }
                        }
                        else
                        {
                            idaux = idaux + loteMaxWS;
                        }
                    }
                    // Kept in a field only; the count is not shown on screen.
                    this.totalParceiros = parDb.Count(); // Teste
                });
            }
            catch (Exception e)
            {
                this.RunOnUiThread(() =>
                {
                    txvMensagem.Text = "Erro: " + e.Message;
                    this.HabilitarContinuar(true, "Atualizar");
                });
                return false;
            }
            return true;
        }
    }
}
