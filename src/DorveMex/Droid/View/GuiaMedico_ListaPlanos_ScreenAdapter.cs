/*
 * Binds a list of InfoPlano to GuiaMedico_ListaPlanos_RowItem rows, writing contract name, ANS
 * registration, contracting type and situation into four text views. A row is inflated only when
 * the list passes in no recycled view.
 */
using System.Collections.Generic;

using Android.Widget;
using Android.Views;
using Android.App;

using NorraVan.Model;

namespace DorveMex.Droid.View
{
    public class GuiaMedico_ListaPlanos_ScreenAdapter : BaseAdapter<InfoPlano>
    {
        /// <summary>
        /// The caller's list is kept as given; Count and the indexer read it directly.
        /// </summary>
        List<InfoPlano> items;
        Activity context;

        public GuiaMedico_ListaPlanos_ScreenAdapter(Activity context, List<InfoPlano> items)
            : base()
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// The id is the row position, so ids change if the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override InfoPlano this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            var item = items[position];
            Android.Views.View view = convertView;
            // A recycled row already holds the four text views, and all four are overwritten
            // below, so no text from its previous item remains.
            if (view == null) // no view to re-use, create new
                view = context.LayoutInflater.Inflate(Resource.Layout.GuiaMedico_ListaPlanos_RowItem, null);

            view.FindViewById<TextView>(Resource.Id.row_header).Text = item.NoContrato; //coluna1
            view.FindViewById<TextView>(Resource.Id.row_detail).Text = item.NrRegistro_ANS; //coluna2
            view.FindViewById<TextView>(Resource.Id.row_detail2).Text = item.TpContratacao; //coluna3
            view.FindViewById<TextView>(Resource.Id.row_detail3).Text = item.TpSituacao; //coluna4

            return view;
        }
    }

}
