/*
 * Adapts a unit's services for an expandable list. Each service is a group row with its name and
 * an expand indicator, and has exactly one child row with up to seven schedule texts. Rows reuse
 * convertView when the list supplies one, so each text and visibility is set again on every call.
 * Group IDs are list positions.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System;
using NorraVan.Model;

namespace DorveMex.Droid.View
{
    using View = Android.Views.View;
    /// <summary>
    /// Adapter simples para armazenar os servicos das unidades.
    /// </summary>
    public class UnidadeAtend_ConsultaScreenAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Indexed directly by group position; an empty list gives an empty services list.
        /// </summary>
        List<UnidadeAtendServico> items;
        /// <summary>
        /// Only used to inflate rows.
        /// </summary>
        Activity context;

        public UnidadeAtend_ConsultaScreenAdapter(Activity context, List<UnidadeAtendServico> items)
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// Alimentar os dados de cada linha dos serviços da unidade.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var item = items[groupPosition];
            
            // Reusing convertView avoids inflating a layout per row. A reused view keeps the
            // values of the service it last showed, so the name and indicator are always reset
            // below.
            var view = convertView;

            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.UnidadeAtend_Screen_Item, null);
            view.FindViewById<TextView>(Resource.Id.txvNome).Text = item.Servico;

            // Botao Indicador
            ImageView imgIndicador = view.FindViewById<ImageView>(Resource.Id.imgIndicador);
            if (isExpanded)
                imgIndicador.SetImageResource(Resource.Drawable.Cima_Velho2);
            else
                imgIndicador.SetImageResource(Resource.Drawable.Baixo_Velho2);
            
            return view;
        }

        /// <summary>
        /// Alimentar os horários de cada serviço da unidade.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // Each service has a single child, so only groupPosition selects the data.
            var item = items[groupPosition];
            
            var view = convertView;

            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.UnidadeAtend_Screen_SubItem, null);
            // Horario1 to Horario7 go into the seven text views in layout order.
            view.FindViewById<TextView>(Resource.Id.txvDias1a3).Text = item.Horario1;
            view.FindViewById<TextView>(Resource.Id.txvDias3a5).Text = item.Horario2;
            view.FindViewById<TextView>(Resource.Id.txvDias5a7).Text = item.Horario3;
            view.FindViewById<TextView>(Resource.Id.txvDomings).Text = item.Horario4;
            view.FindViewById<TextView>(Resource.Id.txvFeriados).Text = item.Horario5;
            view.FindViewById<TextView>(Resource.Id.txvObservacao).Text = item.Horario6;
            view.FindViewById<TextView>(Resource.Id.txvObs2).Text = item.Horario7;

            // Horario3 to Horario7 are hidden when null or empty and made visible otherwise. The
            // else branch matters because a reused view may have been hidden for another service.
            // The first two lines' visibility is never changed.
            view.FindViewById<TextView>(Resource.Id.txvDias5a7).Visibility = String.IsNullOrEmpty(item.Horario3) ? ViewStates.Gone : ViewStates.Visible; ;
            view.FindViewById<TextView>(Resource.Id.txvDomings).Visibility = String.IsNullOrEmpty(item.Horario4) ? ViewStates.Gone : ViewStates.Visible; ;
            view.FindViewById<TextView>(Resource.Id.txvFeriados).Visibility = String.IsNullOrEmpty(item.Horario5) ? ViewStates.Gone : ViewStates.Visible; ;
            view.FindViewById<TextView>(Resource.Id.txvObservacao).Visibility = String.IsNullOrEmpty(item.Horario6) ? ViewStates.Gone : ViewStates.Visible; ;
            view.FindViewById<TextView>(Resource.Id.txvObs2).Visibility = String.IsNullOrEmpty(item.Horario7) ? ViewStates.Gone : ViewStates.Visible; ;

            return view;
        }

        public override bool HasStableIds
        {
            get { return true; }
        }

        public override long GetGroupId(int groupPosition)
        {
            // The group ID is the position in items.
            return groupPosition;
        }

        public override int GroupCount
        {
            get { return items.Count; }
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
            // Each service has one detail row holding all its schedule lines.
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
    }
}
