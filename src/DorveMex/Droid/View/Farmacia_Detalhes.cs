/*
 * Shows the details of one pharmacy unit (address, phone, opening hours and the user's card line)
 * and offers buttons to call, open a map, open Farmacia_Novidades or go home. OnCreate wires the
 * buttons and queues CarregarDados(false) on a thread-pool thread. OnRestart queues
 * CarregarDados(true), which tries the local database first. CarregarDados takes the unit and its
 * services from the local database or the web API, falling back from one source to the other, and
 * hands both to PreencherDados on the UI thread. PreencherDados fills the views and stores the
 * phone and map address in fields that the call and map buttons read when tapped.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using NorraVan.Service;
using NorraVan.Model;
using NorraVan.Database;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Farmácia - Detalhes")]
    public class Farmacia_Detalhes : Activity
    {
        private ProgressBar prbConsulta;
        private TextView txvMensagem;

        /// <summary>
        /// Both fields stay null until PreencherDados first runs, so the call and map buttons pass
        /// null to AndroidUtil if tapped before any load finishes.
        /// </summary>
        private String enderecoMapa;
        private string telefone;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Farmacia_Detalhes);

            ActionBar.Hide();

            prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
            // Invisible rather than Gone keeps the bar's space in the layout, so the screen does
            // not shift when CarregarDados shows it.
            prbConsulta.Visibility = ViewStates.Invisible;

            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";

            Button btnVoltar = FindViewById<Button>(Resource.Id.btnVoltar);
            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += (sender, e) =>
                {
                    Finish();
                };
            }

            ImageButton btnLigar = FindViewById<ImageButton>(Resource.Id.btnLigar);
            if (btnLigar != null)
            {
                btnLigar.Click += (sender, e) =>
                {
                    AndroidUtil.chamarPhone(this, telefone);
                };
            }

            ImageButton btnMapa = FindViewById<ImageButton>(Resource.Id.btnMapa);
            if (btnMapa != null)
            {
                btnMapa.Click += (sender, e) =>
                {
                    AndroidUtil.chamarMap(this, enderecoMapa);
                };
            }

            Button btnNovidades = FindViewById<Button>(Resource.Id.btnLoja);
            if (btnNovidades != null)
            {
                btnNovidades.Click += (sender, e) =>
                {
                    Intent it = new Intent(this, typeof(Farmacia_Novidades));
                    this.StartActivity(it);
                };
            }

            ImageButton btnInicio = FindViewById<ImageButton>(Resource.Id.btnInicio);
            if (btnInicio != null)
            {
                btnInicio.Click += (sender, e) =>
                {
                    Intent it = new Intent(this, typeof(MainActivity));
                    // ClearTop finishes every activity above an existing MainActivity, returning
                    // to it instead of stacking a new copy on top.
                    it.AddFlags(ActivityFlags.ClearTop);
                    this.StartActivity(it);
                };
            }

            // With false and a connection, CarregarDados skips the local database and goes
            // straight to the web API. The load runs off the UI thread because it does database
            // and network reads.
            ThreadPool.QueueUserWorkItem(o => this.CarregarDados(false));
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            // Runs on a background thread as well, so the database read does not block the UI
            // thread.
            ThreadPool.QueueUserWorkItem(o => this.CarregarDados(true)); // Buscando no banco de dados
        }

        /// <summary>
        /// Source choice, traced. Offline: the local database is read, and the data is shown only
        /// if the unit exists with at least one service; otherwise the "no internet" message is
        /// shown. Online with usarDb false: the web API is called directly. Online with usarDb
        /// true: the local database is tried first, and the web API is called only if the unit or
        /// its services are missing.
        /// </summary>
        private void CarregarDados(bool usarDb)
        {
            // Hides the data panel and card line while searching, so values from an earlier load
            // are not shown next to the spinner.
            this.RunOnUiThread(() =>
            {
                txvMensagem.Visibility = ViewStates.Visible;
                txvMensagem.Text = "Pesquisando ...";
                prbConsulta.Visibility = ViewStates.Visible;

                this.FindViewById<LinearLayout>(Resource.Id.linDados).Visibility = ViewStates.Gone;
                this.FindViewById<TextView>(Resource.Id.txvUsuario).Visibility = ViewStates.Gone;
            });

            try
            {
                UnidadeAtend unid = new UnidadeAtend();
                List<UnidadeAtendServico> listaServ = new List<UnidadeAtendServico>();

                UnidadeAtendDb unidDb = new UnidadeAtendDb();
                UnidadeAtendServicoDb servDb = new UnidadeAtendServicoDb();

                // The unit code comes from a constant on UnidadeAtend, not from the intent, so
                // this screen always loads that same unit.
                String codUnidade = UnidadeAtend.COD_UNID_FARMACIA.ToString(); // CÓDIGO HARD-CODED!!!

                bool isInternet = AndroidUtil.temConexaoInternet(this);
                if (!isInternet || usarDb) // False - Tem conexão ou True - Desconectado usar Banco Local
                {
                    unid = unidDb.GetItemPorCodUnidade(codUnidade);
                    if (unid != null)
                    {
                        listaServ = servDb.GetItemsPorCodUnidade(codUnidade).ToList();
                        // A unit with no stored services counts as incomplete. When online,
                        // control falls through to the web API.
                        if (listaServ.Count > 0)
                        {
                            this.RunOnUiThread(() =>
                            {
                                this.PreencherDados(unid, listaServ);
                            });
                            return;
                        }
                    }
                    if (!isInternet)
                    {
                        this.RunOnUiThread(() =>
                        {
                            txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                        });
                        return;
                    }
                }

                // Caso não tenha no Banco Local, busca no WS
                UnidadeAtendWApi uniWapi = new UnidadeAtendWApi();
                // The continuation runs once the request task ends and checks the unit and the
                // services separately, so one can come from the web and the other from the local
                // database. The catch below covers only the code that runs before this method
                // returns; the continuation runs later, on another thread.
                uniWapi.SelecionarCompletoUnidade(codUnidade).ContinueWith((t) =>
                {
                    if (uniWapi.isUnidadeOk())
                    {
                        unid = uniWapi.getUnidadeAtend();
                    }
                    else
                    {
                        // The web API did not deliver the unit, so the local copy is used. Without
                        // it the load ends here with an error message.
                        unid = unidDb.GetItemPorCodUnidade(codUnidade);
                        if (unid == null)
                        {
                            this.RunOnUiThread(() =>
                            {
                                txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
                            });
                            return;
                        }
                    }
                    if (uniWapi.isServicosOk())
                    {
                        listaServ = uniWapi.getListaServicos();
                    }
                    else
                    {
                        // Same fallback for the services: an empty local list ends the load with
                        // the error message instead of showing a unit with no hours.
                        listaServ = servDb.GetItemsPorCodUnidade(codUnidade).ToList();
                        if (listaServ.Count <= 0)
                        {
                            this.RunOnUiThread(() =>
                            {
                                txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
                            });
                            return;
                        }
                    }

                    this.RunOnUiThread(() =>
                    {
                        this.PreencherDados(unid, listaServ);
                    });
                }, TaskContinuationOptions.AttachedToParent);
            }
            catch (Exception e)
            {
                this.RunOnUiThread(() =>
                {
                    Toast t = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();

                    prbConsulta.Visibility = ViewStates.Gone;
                    txvMensagem.Text = "";
                });
            }
        }

        /// <summary>
        /// Touches views, so it must run on the UI thread; CarregarDados always calls it through
        /// RunOnUiThread. The card number comes from the "NumCartao" extra and is formatted only
        /// for display.
        /// </summary>
        private void PreencherDados(UnidadeAtend unid, List<UnidadeAtendServico> listaServ)
        {
            txvMensagem.Text = "";
            txvMensagem.Visibility = ViewStates.Gone;
            prbConsulta.Visibility = ViewStates.Gone;
            string numCartao = Intent.GetStringExtra("NumCartao");

            numCartao = Usuario.formatar(numCartao);
            this.FindViewById<TextView>(Resource.Id.txvUsuario).Text = "Cartão: " + numCartao + " - Data: " + DateTime.Today.ToString("dd/MM/yy");

            telefone = unid.Telefone1;
            enderecoMapa = AndroidUtil.getEnderecoMapa(unid.Logradouro, unid.Bairro, unid.Cidade);

            string horario1 = "";
            string horario2 = "";
            string horario3 = "";
            if (listaServ != null)
            {
                // Only the first service's three hour lines are used; the loop breaks after one
                // item. An empty or null list leaves all three strings empty.
                foreach (UnidadeAtendServico serv in listaServ)
                {
                    horario1 = serv.Horario1;
                    horario2 = serv.Horario2;
                    horario3 = serv.Horario3;
                    break;
                }
            }

            this.FindViewById<TextView>(Resource.Id.txvEndereco).Text = unid.LogradouroCompl;
            this.FindViewById<TextView>(Resource.Id.txvBairro).Text = unid.Bairro;
            this.FindViewById<TextView>(Resource.Id.txvEndCid).Text = unid.CepCidade;
            this.FindViewById<TextView>(Resource.Id.txvTelefones).Text = unid.Telefone1;
            this.FindViewById<TextView>(Resource.Id.txvHorarios1).Text = horario1;
            this.FindViewById<TextView>(Resource.Id.txvHorarios2).Text = horario2;
            this.FindViewById<TextView>(Resource.Id.txvHorarios3).Text = horario3;
            // The third hours line is collapsed when it is empty, so a unit with two hour lines
            // leaves no blank row.
            this.FindViewById<TextView>(Resource.Id.txvHorarios3).Visibility = string.IsNullOrEmpty(horario3) ? ViewStates.Gone : ViewStates.Visible;

            this.FindViewById<LinearLayout>(Resource.Id.linDados).Visibility = ViewStates.Visible;

            // The card line is hidden when the value from Usuario.filtrar has no character other
            // than '0'. For example, "000000" becomes "" after Replace, whose length is 0, so the
            // view is set to Gone.
            if (Usuario.filtrar(numCartao).Replace("0", "").Length == 0)
                this.FindViewById<TextView>(Resource.Id.txvUsuario).Visibility = ViewStates.Gone;
            else
                this.FindViewById<TextView>(Resource.Id.txvUsuario).Visibility = ViewStates.Visible;
        }
    }
}
