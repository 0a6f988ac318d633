/*
 * Shows a list of exam guidance entries read from the local database and, when one is tapped,
 * fetches that exam's details from a web API and opens ExameOrientacao_Detalhes with them.
 * OnCreate sets up the views and runs CarregarDados on a pool thread, while OnRestart runs it
 * again on the UI thread. CarregarDados replaces the shared items list and hands that same list to
 * ExameOrientacaoScreenAdapter on the UI thread. OnListItemClick indexes items by the tapped
 * position, so the list and the adapter must stay in step. The isCarregando flag lets one detail
 * request run at a time; it is cleared in the request's continuation, on the no-connection path
 * and in the catch block.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorraVan.Service;
using System.Threading.Tasks;
using System.Threading;
using Android.Content;
using NorraVan.Model;
using NorraVan.Database;
using System.Collections.Generic;
using System.Linq;

namespace DorveMex.Droid.View
{
    [Activity(Label = "")]
    public class ExameOrientacao_Lista : ListActivity
    {
        /// <summary>
        /// Rows shown by the adapter and read by OnListItemClick; when the database returns nothing
        /// it holds one placeholder entry with ID -1.
        /// </summary>
        List<NorraVan.Model.ExameOrientacao> items;
        /// <summary>
        /// Set while a detail request is pending so further taps are ignored until the request's
        /// continuation or an error path clears it.
        /// </summary>
        bool isCarregando;
        ProgressBar prbConsulta;
        TextView txvMensagem;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ExameOrientacao_Lista);

            ActionBar.Hide();

            ListView.FastScrollAlwaysVisible = true;
            ListView.FastScrollEnabled = true;

            prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
            // Invisible keeps the bar's space in the layout; CarregarDados shows it while loading
            // and sets it to Gone afterwards.
            prbConsulta.Visibility = ViewStates.Invisible;
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);

            // The message panel stays hidden until an item is tapped and a detail request starts.
            FindViewById<LinearLayout>(Resource.Id.lnMensagem).Visibility = ViewStates.Gone;

            // The image button with id btnPesquisar serves as the back button on this screen and
            // just finishes the activity.
            var btnVoltar = FindViewById<ImageButton>(Resource.Id.btnPesquisar);
            if (btnVoltar != null)
            {
                btnVoltar.Click += (object sender, EventArgs e) =>
                {
                    Finish();
                };
            }

            var btnVoltarHome = FindViewById<ImageButton>(Resource.Id.btnTopBarHome);
            if (btnVoltarHome != null)
            {
                btnVoltarHome.Click += (object sender, EventArgs e) =>
                {
                    var activity2 = new Intent(this, typeof(MainActivity));
                    // With ClearTop, an existing MainActivity in the task is brought forward and
                    // the activities above it are closed.
                    activity2.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(activity2);
                };
            }


            // Loading on a pool thread keeps the database read off the UI thread; CarregarDados
            // posts its view changes back with RunOnUiThread.
            ThreadPool.QueueUserWorkItem(o => CarregarDados());
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            txvMensagem.Text = "";
            FindViewById<LinearLayout>(Resource.Id.lnMensagem).Visibility = ViewStates.Gone;

            // Here CarregarDados runs on the UI thread, so the database read blocks it and the
            // RunOnUiThread blocks inside run at once.
            CarregarDados();
        }

        void CarregarDados()
        {
            RunOnUiThread(() => { prbConsulta.Visibility = ViewStates.Visible; });

            // Used only as the placeholder row when the table is empty.
            var item = new NorraVan.Model.ExameOrientacao();

            var exameDb = new NorraVan.Database.ExameOrientacaoDb();
            // ToList builds a new list on each load, and the adapter created below keeps a
            // reference to this same list.
            items = exameDb.GetAllItems().ToList();

            // An empty result gets one row with ID -1 and a message as its name, so the screen
            // shows text instead of a blank list; taps on it are ignored.
            if (items.Count <= 0)
            {
                item.ID = -1;
                item.Nome = "Nenhuma informação encontrada.";
                items.Add(item);
            }

            RunOnUiThread(() =>
            {
                // A new adapter is created on each load so the ListView picks up the replaced
                // list.
                ListAdapter = new ExameOrientacaoScreenAdapter(this, items);
                prbConsulta.Visibility = ViewStates.Gone;
            });
        }

        protected override void OnListItemClick(ListView l, Android.Views.View v, int position, long id)
        {
            NorraVan.Model.ExameOrientacao item = items[position];
            // Negative IDs mark the placeholder row, which has no details to fetch.
            if (item.ID < 0)
            {
                return;
            }

            // A tap while a request is already pending is dropped, which prevents two detail
            // screens from opening.
            if (isCarregando)
            {
                return;
            }
            else
            {
                isCarregando = true;
            }

            try
            {
                txvMensagem.Text = "Pesquisando ...";
                prbConsulta.Visibility = ViewStates.Visible;
                FindViewById<LinearLayout>(Resource.Id.lnMensagem).Visibility = ViewStates.Visible;

                // Without a connection the request is not sent; the message stays visible and the
                // flag is cleared so the user can tap again.
                if (!AndroidUtil.temConexaoInternet(this))
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    prbConsulta.Visibility = ViewStates.Gone;
                    isCarregando = false;
                    return;
                }


                var examWapi = new ExameOrientacaoWApi();
                // SelecionarDetalhes catches its own errors and reports them through
                // isDetalheExameOk, so every request runs to completion and reaches this block.
                examWapi.SelecionarDetalhes(item.CodExame, item.CodTipoExame).ContinueWith((t) => RunOnUiThread(() =>
                {
                    // The continuation runs on a pool thread, so the view changes and the activity
                    // start go through RunOnUiThread.
                    if (!examWapi.isDetalheExameOk())
                    {
                        txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
                    }
                    else
                    {
                        // A successful call that found zero exams only shows a message and opens
                        // no screen.
                        if (examWapi.getNumeroExames() == 0)
                        {
                            txvMensagem.Text = "Nenhum item foi selecionado.";
                        }
                        else
                        {
                            NorraVan.Model.ExameOrientacao exame = examWapi.getDetalhesExame();

                            // Nome and CodExame come from the tapped list entry, and the other
                            // extras come from the details returned by the API.
                            var activity1 = new Intent(this, typeof(ExameOrientacao_Detalhes));
                            activity1.PutExtra("Nome", item.Nome);
                            activity1.PutExtra("CodExame", item.CodExame);
                            activity1.PutExtra("Orientacoes", exame.Orientacoes);
                            activity1.PutExtra("LocalColeta", exame.LocalColeta);
                            activity1.PutExtra("DiaHoraAgend", exame.DiaHoraAtend);
                            activity1.PutExtra("PrecisaAgendam", exame.PrecisaAgendam);
                            activity1.PutExtra("PrecisaAutoriz", exame.PrecisaAutoriz);
                            activity1.PutExtra("Ativo", exame.Ativo);
                            activity1.PutExtra("Observacoes", exame.Observacoes);
                            activity1.PutExtra("PaginaMaisInfo", exame.PaginaMaisInfo);
                            StartActivity(activity1);
                        }
                    }

                    prbConsulta.Visibility = ViewStates.Gone;
                    isCarregando = false;

                }), TaskContinuationOptions.OnlyOnRanToCompletion);


            }
            catch (System.Exception ex)
            {
                // Hides the panel and clears the flag so the list can be tapped again, then
                // reports the error in a centered toast.
                txvMensagem.Text = "";
                prbConsulta.Visibility = ViewStates.Gone;
                FindViewById<LinearLayout>(Resource.Id.lnMensagem).Visibility = ViewStates.Gone;

                isCarregando = false;

                Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Short);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
            }

        }

    }


    /// <summary>
    /// Binds the items list to rows that show each entry's Nome.
    /// </summary>
    public class ExameOrientacaoScreenAdapter : BaseAdapter<NorraVan.Model.ExameOrientacao>
    {
        List<NorraVan.Model.ExameOrientacao> items;
        Activity context;
        public ExameOrientacaoScreenAdapter(Activity context, List<NorraVan.Model.ExameOrientacao> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            // The row ID is the position itself, so the id passed to OnListItemClick matches its
            // position.
            return position;
        }
        public override NorraVan.Model.ExameOrientacao this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {

            NorraVan.Model.ExameOrientacao item = items[position];
            Android.Views.View view = convertView;
            // Reuses a recycled row when the ListView supplies one and inflates a new row only
            // when convertView is null.
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.ExameOrientacao_Lista_Item, null);

            view.FindViewById<TextView>(Resource.Id.txvDescrExame).Text = item.Nome;

            return view;
        }
    }

}
