/*
 * Shows pharmacy items in an expandable list: each group row shows an item's name and expands into
 * one child row with its active ingredient, two prices and optional notes. OnCreate and OnRestart
 * queue CarregarDados on a thread-pool thread. CarregarDados reads the card number from the
 * launching intent, loads the items from FarmaciaDb and hands the list to FarmaciaScreenAdapter
 * through RunOnUiThread. The progress bar is visible only while a load runs. The adapter renders
 * straight from the list it receives, indexing it by group position.
 */
using System;
using System.Linq;
using Android.App;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorraVan.Database;
using NorraVan.Model;

namespace DorveMex.Droid.View
{
    [Activity(Label = "")]
    public class Farmacia_Lista : ExpandableListActivity
    {
        /// <summary>
        /// Filled on the pool thread in CarregarDados and then passed to the adapter; a new list
        /// replaces it on every load.
        /// </summary>
        List<Farmacia> items;
        ProgressBar prbConsulta;
        TextView txvDadosConsulta;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Farmacia_Lista);
            ActionBar.Hide();

            // Keeps the fast-scroll thumb shown even when the list is idle, which helps with long
            // item lists.
            ExpandableListView.FastScrollAlwaysVisible = true;

            prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
            // Starts invisible; CarregarDados shows it while loading and sets it to Gone once the
            // adapter is attached.
            prbConsulta.Visibility = ViewStates.Invisible;

            txvDadosConsulta = FindViewById<TextView>(Resource.Id.txvDadosConsulta);

            ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltar);
            if (btnVoltar != null)
            {
                btnVoltar.Click += (sender, e) =>
                {
                    this.Finish();
                };
            }

            ImageButton btnHome = FindViewById<ImageButton>(Resource.Id.btnHome);
            if (btnHome != null)
            {
                btnHome.Click += (sender, e) =>
                {
                    var intent = new Intent(this, typeof(MainActivity));
                    // ClearTop brings an existing MainActivity in the task to the front and
                    // finishes the activities above it, rather than stacking a new copy.
                    intent.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(intent);
                };
            }

            // The database read runs off the UI thread, so every view change inside CarregarDados
            // has to be posted through RunOnUiThread.
            System.Threading.ThreadPool.QueueUserWorkItem(o => CarregarDados());
        }

        /// <summary>
        /// Reloads the list whenever the activity comes back from being stopped, so the list is
        /// rebuilt from the database, on a pool thread as in OnCreate.
        /// </summary>
        protected override void OnRestart()
        {
            base.OnRestart();
            System.Threading.ThreadPool.QueueUserWorkItem(o => CarregarDados());
        }

        void CarregarDados()
        {
            string numCartao = this.Intent.GetStringExtra("NumCartao");
            numCartao = NorraVan.Model.Usuario.formatar(numCartao);

            // Views may only be touched on the UI thread, so the progress bar and the header text
            // are posted from the worker; the header joins the formatted card number with today's
            // date as dd/MM/yy.
            RunOnUiThread(() => { 
                prbConsulta.Visibility = ViewStates.Visible;
                txvDadosConsulta.Text = "Cartão: " + numCartao + " - Data: " + DateTime.Today.ToString("dd/MM/yy");
            });          

            var filtroNome = this.Intent.GetStringExtra("NomeItem");

            var item = new Farmacia();
            var itemDb = new FarmaciaDb();

            items = itemDb.GetItemsPorNome().ToList();
            // An empty result still yields one group: a placeholder with ID -1 whose name is a "no
            // information" message, so the list never appears blank.
            if (items.Count <= 0)
            {
				item.ID = -1;
				item.NomeItem = "Nenhuma informação encontrada.";
                items.Add(item);
            }

            // Setting a new adapter replaces the previous one, which is how the reload from
            // OnRestart refreshes the list.
            RunOnUiThread(() => { 
                SetListAdapter (new FarmaciaScreenAdapter (this, items));
                prbConsulta.Visibility = ViewStates.Gone;
            });
        }
    }


    /// <summary>
    /// Maps each Farmacia to one group with exactly one child; both row views read the item
    /// directly from the list by group position rather than through GetGroup or GetChild.
    /// </summary>
    public class FarmaciaScreenAdapter : BaseExpandableListAdapter
    {
        List<Farmacia> items;
        Activity context;

        public FarmaciaScreenAdapter(Activity context, List<Farmacia> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        public override Android.Views.View GetGroupView(int groupPosition, bool isExpanded, Android.Views.View convertView, ViewGroup parent)
        {
			var item = items[groupPosition];

            // A non-null convertView is a recycled row; reusing it avoids inflating, so every
            // field must be set again below.
            Android.Views.View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.Farmacia_Lista_Pai, null);

            view.FindViewById<TextView>(Resource.Id.txvDados).Text = item.NomeItem;

            //Change arrow image
            ImageView imgExpandCollapse = view.FindViewById<ImageView>(Resource.Id.btnMaisInfo);
            // The radio drawables mark the expanded state: checked while the group is open,
            // unchecked while closed.
            if (isExpanded)
                imgExpandCollapse.SetImageResource(Resource.Drawable.botao_radio_marcado);
            else
                imgExpandCollapse.SetImageResource(Resource.Drawable.botao_radio_desmarcado);

            return view; 
        }

        public override Android.Views.View GetChildView(int groupPosition, int childPosition, bool isLastChild, Android.Views.View convertView, ViewGroup parent)
        {            
            var item = items[groupPosition];

            Android.Views.View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.Farmacia_Lista_Filho, null);

            view.FindViewById<TextView>(Resource.Id.txvPrincipioAtivo).Text = "Princípio Ativo:  " + item.PrincipioAtivo; 
            view.FindViewById<TextView>(Resource.Id.txvPrecoAVista).Text = Geral.getMoeda(item.PrecoAVista);
            view.FindViewById<TextView>(Resource.Id.txvPrecoConvenio).Text = Geral.getMoeda(item.PrecoConvenio);
            view.FindViewById<TextView>(Resource.Id.txvObservacoes).Text = item.observacoes;

            // The notes row collapses when the notes are null or empty; the Visible branch is
            // needed because a recycled view may have been hidden for an earlier item.
            view.FindViewById<TextView>(Resource.Id.txvObservacoes).Visibility = String.IsNullOrEmpty(item.observacoes) ? ViewStates.Gone : ViewStates.Visible;
            return view;
        }

        public override bool HasStableIds
        {
            get { return true; }
        }

        #region implemented abstract members of ExpandableListAdapter

        /// <summary>
        /// Group ids and child ids are simply their positions.
        /// </summary>
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override int GroupCount
        {
            get
            {
                return items.Count;
            }
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // Every group has exactly one child, the details row.
            return 1; 
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        #endregion
    }
}
