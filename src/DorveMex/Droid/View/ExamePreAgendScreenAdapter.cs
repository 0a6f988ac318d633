/*
 * Adapts a list of pre-scheduled exams for an expandable list. Each exam is a group row with its
 * name, an expand indicator and a cancel button. Each group has exactly one child row, which shows
 * the exam's two doctors. The cancel click calls Cancelar on the hosting activity, so the adapter
 * must be built with an ExamePreAgend_Lista. Both kinds of row are inflated anew on each call.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using NorraVan.Model;

namespace DorveMex.Droid.View
{
    using View = Android.Views.View;
    /// <summary>
    /// Adapter simples para armazenar os exames, com o detalhamento dos pré-agendados.
    /// </summary>
    public class ExamePreAgendScreenAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Indexed directly by group position; the constructor stores the caller's list reference.
        /// </summary>
        List<ExamePreAgend> items;
        /// <summary>
        /// Used to inflate rows. It is also cast to ExamePreAgend_Lista as the receiver of cancel
        /// clicks.
        /// </summary>
        Activity context;

        public ExamePreAgendScreenAdapter(Activity context, List<ExamePreAgend> items)
        {
            this.context = context;
            this.items = items;
        }

        /// <summary>
        /// Alimentar os dados de cada linha dos Exames do pré-agendamento.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            ExamePreAgend grpItem = items[groupPosition];

            // A fresh layout per call means the Click handler below is attached to a new button
            // each time and does not pile up on a reused view.
            View exameLayout = context.LayoutInflater.Inflate(Resource.Layout.ExamePreAgend_Screen_Item, null);

            ImageButton imgBtn = exameLayout.FindViewById<ImageButton>(Resource.Id.imgCancelar);
            // A non-focusable button inside a list row lets the row still receive taps to expand
            // and collapse, while the button handles its own clicks.
            imgBtn.Focusable = false;
            imgBtn.FocusableInTouchMode = false;
            imgBtn.Clickable = true;
            // The lambda captures this row's exam, so Cancelar gets the exam that was tapped.
            imgBtn.Click += (sender, args) => { ((ExamePreAgend_Lista)context).Cancelar(grpItem); };

            exameLayout.FindViewById<TextView>(Resource.Id.txvNome).Text = grpItem.Nome;
            ImageView imgIndicador = exameLayout.FindViewById<ImageView>(Resource.Id.imgIndicador);

            // The indicator image follows the group's expanded state.
            if (isExpanded)            
                imgIndicador.SetImageResource(Resource.Drawable.Cima_Velho2);
            else
                imgIndicador.SetImageResource(Resource.Drawable.Baixo_Velho2);

            return exameLayout;
        }

        /// <summary>
        /// Alimentar os dados dos Médicos para cada exame do pré-agendamento.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // There is a single child per exam, so only groupPosition chooses the data.
            ExamePreAgend item = items[groupPosition];

            View medicosLayout = context.LayoutInflater.Inflate(Resource.Layout.ExamePreAgend_Screen_SubItem, null);

            medicosLayout.FindViewById<TextView>(Resource.Id.txvNomeMedico1).Text = "Médico 1:  " + item.NomeMedico1;
            medicosLayout.FindViewById<TextView>(Resource.Id.txvNomeMedico2).Text = "Médico 2:  " + item.NomeMedico2;

            return medicosLayout;
        }

        public override bool HasStableIds
        {
            get { return true; }
        }

        /// <summary>
        /// IDs are the exams' row IDs, so they stay with the exam when an earlier one is removed.
        /// </summary>
        public override long GetGroupId(int groupPosition)
        {
            return items[groupPosition].ID;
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
            // With one child per group, childPosition and thus the ID is always 0.
            return childPosition;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // Each exam has exactly one detail row: the doctors view.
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
