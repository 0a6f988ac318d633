/*
 * Shows one service unit chosen from a spinner, with two panels switched by radio buttons. The
 * services panel is an expandable list of services and their hours; the contact panel shows the
 * address, up to three phones and a map button. OnCreate starts CarregarUnidades on a thread-pool
 * worker, which fetches the unit list, fills the spinner and loads the first unit through
 * CarregarDados. CarregarDados gets the unit and its services from UnidadeAtendWApi and caches
 * them in UnidadeAtendDb and UnidadeAtendServicoDb. It falls back to those tables when there is no
 * connection or a web call fails. PreencherDados writes the result into the views and into the
 * phone and map fields the buttons use. isCarregando is shared by the worker and the UI thread and
 * makes the spinner ignore selections while loading.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using NorraVan.Database;
using NorraVan.Model;
using System.Collections.Generic;
using Android.Views;
using NorraVan.Service;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DorveMex.Droid.View
{
    [Activity(Label = "")]
    public class UnidadeAtend_Consulta : ExpandableListActivity
    {
        private RadioButton rbtn_Servicos;
        private RadioButton rbtn_Contato;
        private Spinner Nome;
        /// <summary>
        /// Shows progress, errors and "no connection" messages; PreencherDados clears it.
        /// </summary>
        TextView txvMensagem;
        /// <summary>
        /// Set by PreencherDados and read by the map and phone button handlers, so these always
        /// refer to the unit last filled in.
        /// </summary>
        private string enderecoMapa;
        private string telefone1;
        private string telefone2;
        private string telefone3;

        /// <summary>
        /// While true, the spinner's ItemSelected handler ignores selections, so setting a new
        /// adapter does not start a load. It is written from both the worker and the UI thread.
        /// </summary>
        bool isCarregando = true;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.SetContentView(Resource.Layout.UnidadeAtend_Screen_Consulta);
            this.ActionBar.Hide();

            //BASEADO NA CLASSE PAI
            this.ExpandableListView.FastScrollAlwaysVisible = true;

            // FINDVIEWBYID
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";

            rbtn_Servicos = FindViewById<RadioButton>(Resource.Id.rbtn_Servicos);
            rbtn_Contato = FindViewById<RadioButton>(Resource.Id.rbtn_Contato);
            if (rbtn_Servicos != null)
            {
                rbtn_Servicos.Click += (sender, e) =>
                {
                    // Servicos shows the services list and hides the contact frame; Contato does
                    // the opposite.
                    ExibirDados(true);
                };
            }
            if (rbtn_Contato != null)
            {
                rbtn_Contato.Click += (sender, e) =>
                {
                    ExibirDados(false);
                };
            }

            // Combo de nomes das unidades
            this.Nome = FindViewById<Spinner>(Resource.Id.Nome);
            if (Nome != null)
            {
                Nome.ItemSelected += (sender, e) =>
                {
                    if (!isCarregando)
                    {
                        // Maps the selected position to the unit code held by the adapter. The
                        // load asks the web API first (usarDb false).
                        string codUnid = ((CodigoDesc_Adapter)this.Nome.Adapter).GetDados(e.Position).Codigo;
                        CarregarDados(false, codUnid);
                    }
                };
            }

            // Botao fone unid 1
            var btnFone1 = FindViewById<ImageButton>(Resource.Id.imgFone1);
            if (btnFone1 != null)
            {
                btnFone1.Click += (sender, e) =>
                {
                    // Dials whatever number telefone1 held at the last PreencherDados; it may be
                    // null before any unit is shown.
                    AndroidUtil.chamarPhone(this, telefone1);
                };
            }

            // Botao fone unid 2
            var btnFone2 = FindViewById<ImageButton>(Resource.Id.imgFone2);
            if (btnFone2 != null)
            {
                btnFone2.Click += (sender, e) =>
                {
                    AndroidUtil.chamarPhone(this, telefone2);
                };
            }

            // Botao fone unid 3
            var btnFone3 = FindViewById<ImageButton>(Resource.Id.imgFone3);
            if (btnFone3 != null)
            {
                btnFone3.Click += (sender, e) =>
                {
                    AndroidUtil.chamarPhone(this, telefone3);
                };
            }

            // Botao mapa
            var btnMapa = FindViewById<ImageButton>(Resource.Id.imgMapa);
            if (btnMapa != null)
            {
                btnMapa.Click += (sender, e) =>
                {
                    AndroidUtil.chamarMap(this, enderecoMapa);
                };
            }

            // Botao voltar para home screen
            var btnHome = FindViewById<ImageButton>(Resource.Id.imgVoltarHome);
            if (btnHome != null)
            {
                btnHome.Click += (sender, e) => {
                    Intent it = new Intent(this, typeof(MainActivity));
                    it.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(it);
                };
            }

            // The flag is set before the worker starts, so no selection is acted on until the
            // units are loaded. The services panel is shown first.
            isCarregando = true;
            ExibirDados(true);
            // Loading runs off the UI thread, so CarregarUnidades and CarregarDados post their
            // view changes through RunOnUiThread.
            ThreadPool.QueueUserWorkItem(o => CarregarUnidades());
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Clears the status left from the last load when the user comes back.
            txvMensagem.Text = "";
        }

        private void CarregarUnidades()
        {
            RunOnUiThread(() => { txvMensagem.Text = "Pesquisando ..."; });

            try
            {
                // Without a connection only the message is shown; the spinner gets no adapter and
                // no unit is loaded.
                if (!AndroidUtil.temConexaoInternet(this))
                {
                    RunOnUiThread(() => { txvMensagem.Text = "Aparelho sem conexão com a Internet!"; });
                    return;
                }

                isCarregando = true;             

                #region Selecionar os dados

                UnidadeAtendWApi unidAtendWApi = new UnidadeAtendWApi();
                unidAtendWApi.SelecionarListaUnidades().ContinueWith(t =>
                {
                    if (unidAtendWApi.isListaUnidadesOk())
                    {
                        List<CodigoDesc> listaNomeUnid = new List<CodigoDesc>();
                        listaNomeUnid = unidAtendWApi.getListaUnidades();

                        // An empty result gets one placeholder with an empty code. The spinner
                        // then has an item, and codigoNome is empty, which makes CarregarDados
                        // clear the screen and return.
                        if (listaNomeUnid.Count == 0)
                        {
                            listaNomeUnid.Add(new CodigoDesc() { Codigo = "", Descricao = "" });
                        }

                        // The first unit in the list is the one loaded by default.
                        string codigoNome = listaNomeUnid[0].Codigo;

                        try
                        {
                            //-----------Inserir dados na tela-----------------
                            RunOnUiThread(() =>
                            {
                                CodigoDesc_Adapter adapter = new CodigoDesc_Adapter(this, Resource.Layout.Spinner_Item, listaNomeUnid);
                                adapter.SetDropDownViewResource(Resource.Layout.Spinner_Item);

                                Nome.Adapter = adapter;
                                // Clears the previous unit's data from the screen while the new
                                // list is shown.
                                LimparDados(false);
                                // LimparDados clears the flag; it is set again so the ItemSelected
                                // that the new adapter posts does not load the first unit twice.
                                isCarregando = true;
                            });

                            //-----------Atualizar dados --------------
                            isCarregando = true;

                            // The worker pauses one second after posting the adapter change and
                            // before CarregarDados posts its own UI updates.
                            Thread.Sleep(1000);
                            CarregarDados(false, codigoNome);
                        }
                        catch (System.Exception e)
                        {
                            RunOnUiThread(() =>
                            {
                                var toast = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                                toast.SetGravity(GravityFlags.Center, 0, 0);
                                toast.Show();
                            });
                        }
                        finally
                        {
                            // The finally block runs whether or not filling the spinner threw, so
                            // the status is cleared and selections are handled again.
                            RunOnUiThread(() => { txvMensagem.Text = ""; });
                            isCarregando = false;
                        }
                    }
                    else
                    {
                        // On failure the web API's own error text is shown.
                        RunOnUiThread(() => { txvMensagem.Text = unidAtendWApi.getMensErro(); });
                        isCarregando = false;
                    }

                }, TaskContinuationOptions.ExecuteSynchronously);

                #endregion                
            }
            catch (System.Exception e)
            {
                // This runs on the worker thread, so the toast and the view go through
                // RunOnUiThread.
                RunOnUiThread(() =>
                {
                    var toast = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();

                    txvMensagem.Text = "";
                });
                isCarregando = false;
            }
        }

        private void CarregarDados(bool usarDb, string codUnidade)
        {
            // An empty code, as from the placeholder entry, clears the fields, switches to the
            // services panel and enables selections again.
            if (string.IsNullOrEmpty(codUnidade)) { isCarregando = false; RunOnUiThread(() => LimparDados(true)); return; }

            RunOnUiThread(() => 
            {
                // The previous unit's values are cleared before loading, so they are not left on
                // screen under the "Pesquisando ..." message.
                LimparDados(false);
                txvMensagem.Visibility = ViewStates.Visible;
                txvMensagem.Text = "Pesquisando ..."; 
            });

            try
            {
                UnidadeAtend unid = new UnidadeAtend();
                List<UnidadeAtendServico> listaServ = new List<UnidadeAtendServico>();
                UnidadeAtendWApi uniWapi;
                UnidadeAtendDb unidDb = new UnidadeAtendDb();
                UnidadeAtendServicoDb servDb = new UnidadeAtendServicoDb();

                // SEM INTERNET OU USAR DB LOCAL
                if (!AndroidUtil.temConexaoInternet(this) || usarDb )
                {
                    unid = unidDb.GetItemPorCodUnidade(codUnidade);
                    if (unid == null)
                    {
                        RunOnUiThread(() => txvMensagem.Text = "Aparelho sem conexão com a Internet!"); 
                        return;
                    }

                    listaServ = servDb.GetItemsPorCodUnidade(codUnidade).ToList();
                    if (listaServ.Count <= 0)
                    {
                        RunOnUiThread(() => txvMensagem.Text = "Aparelho sem conexão com a Internet!"); 
                        return;
                    }

                    RunOnUiThread(() => 
                    {
                        PreencherDados(unid, listaServ);
                        // PerformClick switches to the services panel through the same handler a
                        // tap would run.
                        rbtn_Servicos.PerformClick();
                    });

                    return;
                }
              
                #region Selecionar os dados

                uniWapi = new UnidadeAtendWApi();
                // The continuation treats the unit and its services separately. Each part comes
                // from the web and is cached when its ok flag is set, or otherwise from the local
                // tables.
                uniWapi.SelecionarCompletoUnidade(codUnidade).ContinueWith(t =>
                {
                    if (uniWapi.isUnidadeOk())
                    {
                        unid = uniWapi.getUnidadeAtend();

                        //------Atualizar Db Unidade------
                        try
                        {
                            // The fetched unit takes the ID of any stored row with the same code
                            // before SaveItem. A unit not stored yet keeps the ID it came with.
                            var dbItem = unidDb.GetItemPorCodUnidade(codUnidade);
                            if (dbItem != null) unid.ID = dbItem.ID;

                            unidDb.SaveItem(unid);
                        }
                        catch (System.Exception e)
                        {
                            // A failure to cache is only reported in a toast; the fetched unit is
                            // still shown.
                            RunOnUiThread(() =>
                            {
                                var toast = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                                toast.SetGravity(GravityFlags.Center, 0, 0);
                                toast.Show();
                            });
                        }

                    }
                    else
                    {
                        // When the web call fails, the cached unit is used instead. If none is
                        // cached, the message is shown and nothing is filled in.
                        unid = unidDb.GetItemPorCodUnidade(codUnidade);
                        if (unid == null)
                        {
                            RunOnUiThread(() => txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.");
                            return;
                        }
                    }

                    if (uniWapi.isServicosOk())
                    {
                        listaServ = uniWapi.getListaServicos();

                        //------Atualizar Db Servicos------
                        try
                        {
                            // Services are replaced per unit: rows for this code are deleted
                            // before the new list is inserted, so cached services of other units
                            // stay.
                            servDb.DeletePorCodUnidade(codUnidade);
                            servDb.InsertAll(listaServ.ToArray());
                        }
                        catch (System.Exception e)
                        {
                            RunOnUiThread(() =>
                            {
                                var toast = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                                toast.SetGravity(GravityFlags.Center, 0, 0);
                                toast.Show();
                            });
                        }
                    }
                    else
                    {
                        // Same fallback as for the unit: cached services, or a message and an
                        // early return when none exist.
                        listaServ = servDb.GetItemsPorCodUnidade(codUnidade).ToList();
                        if (listaServ.Count <= 0)
                        {
                            RunOnUiThread(() => txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.");
                            return;
                        }
                    }


                    // Reached only when both a unit and a service list were found; fills the
                    // screen and returns to the services panel.
                    RunOnUiThread(() =>
                    {
                        PreencherDados(unid, listaServ);
                        rbtn_Servicos.PerformClick();
                    });

                }, TaskContinuationOptions.ExecuteSynchronously);


                #endregion
            }
            catch (System.Exception e)
            {
                RunOnUiThread(() =>
                {
                    var toast = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                    toast.SetGravity(GravityFlags.Center, 0, 0);
                    toast.Show();

                    txvMensagem.Text = "";
                });
                // Clears the flag so the spinner responds again after an exception.
                isCarregando = false;
            }            
        }
        #region Auxiliares

        /// <summary>
        /// Fills the views from a new UnidadeAtend and an empty service list. comClick also
        /// switches to the services panel.
        /// </summary>
        private void LimparDados(bool comClick)
        {
            UnidadeAtend unid = new UnidadeAtend();
            List<UnidadeAtendServico> listaServ = new List<UnidadeAtendServico>();
            PreencherDados(unid, listaServ);
            if (comClick) rbtn_Servicos.PerformClick();
        }

        /// <summary>
        /// Preenche o layout com os valores da coleção passada
        /// </summary>
        private void PreencherDados(UnidadeAtend unid, List<UnidadeAtendServico> listaServ)
        {
            // ENDERECO PARA O MAPA
            if (!string.IsNullOrEmpty(unid.Logradouro))
                this.enderecoMapa = AndroidUtil.getEnderecoMapa(unid.Logradouro, unid.Bairro, unid.Cidade);

            // LINK DOS TELEFONES
            this.telefone1 = unid.Telefone1;
            // The phone fields are overwritten on each fill, so the phone buttons always use the
            // numbers of the unit now on screen.
            this.telefone2 = unid.Telefone2;
            this.telefone3 = unid.Telefone3;
        
            //AJUSTES LAYOUT
            isCarregando = false;
            // Any fill, including LimparDados, clears the flag and enables spinner selections.
            txvMensagem.Text = "";

            // INFORMAR OS DADOS DO ENDERECO
            this.FindViewById<TextView>(Resource.Id.txvLogradouro).Text = unid.LogradouroCompl;
            this.FindViewById<TextView>(Resource.Id.txvBairro).Text = unid.Bairro;
            this.FindViewById<TextView>(Resource.Id.txvCidade).Text = unid.CepCidade;

            // INFORMAR OS TELEFONES
            base.FindViewById<TextView>(Resource.Id.txvFone1).Text = unid.Telefone1;
            base.FindViewById<TextView>(Resource.Id.txvFone2).Text = unid.Telefone2;
            // Rows 2 and 3 below are hidden when their number is null or empty; row 1's visibility
            // is not changed here.
            base.FindViewById<TextView>(Resource.Id.txvFone3).Text = unid.Telefone3;

            // AJUSTES NA VISIBILIDADE DOS TELEFONES
            if (string.IsNullOrEmpty(telefone2))
                this.FindViewById<LinearLayout>(Resource.Id.linha2).Visibility = ViewStates.Gone;
            else
                this.FindViewById<LinearLayout>(Resource.Id.linha2).Visibility = ViewStates.Visible;
            if (string.IsNullOrEmpty(telefone3))
                this.FindViewById<LinearLayout>(Resource.Id.linha3).Visibility = ViewStates.Gone;
            else
                this.FindViewById<LinearLayout>(Resource.Id.linha3).Visibility = ViewStates.Visible;

            // DEFINIR O ADAPTER DO LISTVIEW        
            SetListAdapter(new UnidadeAtend_ConsultaScreenAdapter(this, listaServ));
        }

        /// <summary>
        /// Exibe os dados selecionados e oculta os demais
        /// </summary>
        private void ExibirDados(bool servicos)
        {
            // After each call exactly one of the two panels is visible.
            if (servicos)
            {
                this.FindViewById<LinearLayout>(Resource.Id.listaServico).Visibility = ViewStates.Visible;
                this.FindViewById<LinearLayout>(Resource.Id.fraContato).Visibility = ViewStates.Gone;
            }
            else
            {
                this.FindViewById<LinearLayout>(Resource.Id.fraContato).Visibility = ViewStates.Visible;
                this.FindViewById<LinearLayout>(Resource.Id.listaServico).Visibility = ViewStates.Gone;
            }
        }

        #endregion        
    }
}
