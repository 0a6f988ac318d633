/*
 * Shows lists of model objects in Android spinners. Spinner_Adapter keeps the activity, a row
 * layout id and the item list, and serves the count, the items and the row views from that list.
 * Each subclass only says which text stands for one item. GetView inflates or reuses a row and
 * writes that text into the row's TextView with id txvItem, so every layout given to these
 * adapters must contain that id.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using NorraVan.Model;

namespace DorveMex.Droid.View
{
    using View = Android.Views.View;

    /// <summary>
    /// Adapter dos Spinners: cada linha é o layout informado, com o texto do item em txvItem.
    /// </summary>
    public abstract class Spinner_Adapter<T> : BaseAdapter<T>
    {
        /// <summary>
        /// Only its LayoutInflater is used, to build rows in GetView.
        /// </summary>
        Activity context;
        int layout;
        /// <summary>
        /// Held by reference, not copied, so items the caller later adds or removes show up in
        /// Count and GetView.
        /// </summary>
        List<T> items;

        protected Spinner_Adapter(Activity context, int layout, List<T> items) : base()
        {
            this.context = context;
            this.layout = layout;
            this.items = items;
        }

        /// <summary>
        /// The text written into txvItem for one item; each subclass picks which of the item's
        /// fields make it up.
        /// </summary>
        protected abstract String Texto(T item);

        // The drop-down rows are drawn by GetView with the item layout, so the resource is not kept.
        public void SetDropDownViewResource(int resource) { }

        /// <summary>
        /// Same lookup as the indexer; a position outside 0..Count-1 throws
        /// ArgumentOutOfRangeException from List&lt;T&gt;.
        /// </summary>
        public T GetDados(int position) { return items[position]; }

        public override T this[int position] { get { return items[position]; } }

        public override int Count { get { return items.Count; } }

        /// <summary>
        /// The id is just the position, so it stays with an item only while the list order does not
        /// change.
        /// </summary>
        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled convertView already holds the layout, so only its text is replaced.
            // Passing null as the root means the row layout's own layout params are dropped when
            // it is inflated.
            View view = convertView ?? context.LayoutInflater.Inflate(layout, null);
            // For example, a Bairro_Adapter item whose Nome is "Centro" gives the row text
            // "Centro".
            view.FindViewById<TextView>(Resource.Id.txvItem).Text = Texto(items[position]);
            return view;
        }
    }

    public class ListaNomes_Adapter : Spinner_Adapter<String>
    {
        public ListaNomes_Adapter(Activity context, int layout, List<String> items) : base(context, layout, items) { }
        /// <summary>
        /// Each string is shown exactly as it is.
        /// </summary>
        protected override String Texto(String item) { return item; }
    }

    public class CartaoCad_Adapter : Spinner_Adapter<Usuario>
    {
        public CartaoCad_Adapter(Activity context, int layout, List<Usuario> items) : base(context, layout, items) { }
        // The screens put a placeholder with a blank name first, which shows as a blank row.
        protected override String Texto(Usuario item) { return String.IsNullOrWhiteSpace(item.Nome) ? "" : item.Nome + " - " + item.NumCartaoFmt; }
    }

    public class CodigoDesc_Adapter : Spinner_Adapter<CodigoDesc>
    {
        public CodigoDesc_Adapter(Activity context, int layout, List<CodigoDesc> items) : base(context, layout, items) { }
        /// <summary>
        /// Only the description is shown; Codigo stays in the item, where GetDados can reach it.
        /// </summary>
        protected override String Texto(CodigoDesc item) { return item.Descricao; }
    }

    public class InfoPlano_Adapter : Spinner_Adapter<InfoPlano>
    {
        public InfoPlano_Adapter(Activity context, int layout, List<InfoPlano> items) : base(context, layout, items) { }
        protected override String Texto(InfoPlano item) { return item.NomePlano; }
    }

    public class Cidade_Adapter : Spinner_Adapter<Cidade>
    {
        public Cidade_Adapter(Activity context, int layout, List<Cidade> items) : base(context, layout, items) { }
        protected override String Texto(Cidade item) { return item.Nome; }
    }

    public class Bairro_Adapter : Spinner_Adapter<Bairro>
    {
        public Bairro_Adapter(Activity context, int layout, List<Bairro> items) : base(context, layout, items) { }
        protected override String Texto(Bairro item) { return item.Nome; }
    }

    public class Especialidade_Adapter : Spinner_Adapter<Especialidade>
    {
        public Especialidade_Adapter(Activity context, int layout, List<Especialidade> items) : base(context, layout, items) { }
        protected override String Texto(Especialidade item) { return item.Nome; }
    }

    public class AreaAtuacao_Adapter : Spinner_Adapter<AreaAtuacao>
    {
        public AreaAtuacao_Adapter(Activity context, int layout, List<AreaAtuacao> items) : base(context, layout, items) { }
        protected override String Texto(AreaAtuacao item) { return item.Nome; }
    }
}
