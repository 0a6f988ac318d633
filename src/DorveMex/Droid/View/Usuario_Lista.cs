/*
 * Lists the stored cards from UsuarioDb by name and opens Usuario_Edicao, either with no extras
 * from the add button or with the tapped card's ID. CarregarDados builds the items and a new
 * UsuarioScreenAdapter on create and again on restart, so the list is rebuilt on returning from
 * the edit screen. An empty store yields one placeholder row with ID -1; it shows a hint, hides
 * the card line and ignores taps.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using NorraVan.Model;
using NorraVan.Database;
using Android.Content;
using System.Linq;
using Android.Views;

namespace DorveMex.Droid.View
{
    using View = Android.Views.View;

    [Activity(Label = "")]
    public class Usuario_Lista : ListActivity
    {
        /// <summary>
        /// The same list the adapter shows; OnListItemClick indexes it by position.
        /// </summary>
        private List<Usuario> items;
        private UsuarioDb usrDb = new UsuarioDb();
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Usuario_Lista);

            ActionBar.Hide();

            //Relacionar os controles
            ImageButton btnAdd = FindViewById<ImageButton>(Resource.Id.AddCartao);
            ImageButton btnHome = FindViewById<ImageButton>(Resource.Id.btnHome);
            if (btnAdd != null)
                btnAdd.Click += (sender, e) => {
                    var usuarioEdicao = new Intent(this, typeof(Usuario_Edicao));
                    this.StartActivity(usuarioEdicao);
                };
            if (btnHome != null)
                btnHome.Click += (sender, e) => {
                    var screen = new Intent(this, typeof(MainActivity));
                    screen.AddFlags(ActivityFlags.ClearTop);
                    this.StartActivity(screen);
                };
            CarregarDados();
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            CarregarDados();
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            var selectedUsuario = items[position];
            // The placeholder row opens nothing.
            if (selectedUsuario.ID < 0)
                return;

            var detalhesUsuario = new Intent(this, typeof(Usuario_Edicao));
            // Only the ID is passed, which sets this call apart from the add button's, which sends
            // no extras.
            detalhesUsuario.PutExtra("ID", selectedUsuario.ID);
            this.StartActivity(detalhesUsuario);
        }

        private void CarregarDados(){
            items = usrDb.GetItemsPorNome().ToList();
            if (items.Count <= 0)
            {
                Usuario usuarioVazio = new Usuario();
                usuarioVazio.Nome = "Clique no botão + para incluir um cartão";
                usuarioVazio.ID = -1;
                items.Add(usuarioVazio);
            }
            // A new adapter on each load, pointing at this same items list.
            ListAdapter = new UsuarioScreenAdapter(this, items);
        }
    }

    public class UsuarioScreenAdapter : BaseAdapter<Usuario>
    {
        List<Usuario> items;
        Activity context;
        public UsuarioScreenAdapter(Activity context, List<Usuario> items)
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        public override Usuario this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.Usuario_LinhaLista, null);

            view.FindViewById<TextView>(Resource.Id.campoNome).Text = item.Nome;
            view.FindViewById<TextView>(Resource.Id.campoNumCartao).Text = "Cartão: " + item.NumCartaoFmt + "\nValidade: " + item.ValidadeFmt;

            // The placeholder's ID of -1 hides the card and validity line.
            if (item.ID < 0)
                view.FindViewById<TextView>(Resource.Id.campoNumCartao).Visibility = ViewStates.Gone;
            else
                view.FindViewById<TextView>(Resource.Id.campoNumCartao).Visibility = ViewStates.Visible;

            return view;
        }
    }
}
