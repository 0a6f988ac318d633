/*
 * Shows the details of one plan in labelled rows. CarregarDados picks the source from the Intent.
 * With a PlanoID above zero, it reads the user's own plan from InfoMeuPlanoDb when
 * Usuario.cartaoInformado accepts the NumCartao extra, and otherwise reads the plan with that id
 * from InfoPlanoDb. A missing id or record leaves an empty InfoPlano. The segmentation and
 * coverage rows are hidden when their values are empty.
 */
using System;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using NorraVan.Database;
using NorraVan.Model;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Guia Médico - Mais Info Plano")]
    public class GuiaMedico_MaisInfoPlano : Android.App.Activity
    {
        Button btnVoltar;
        
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GuiaMedico_MaisInfoPlano_Activity);
            ActionBar.Hide();

            btnVoltar = FindViewById<Button>(Resource.Id.btnVoltarBot);
            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += (object sender, EventArgs e) =>
                {
                    this.Finish();
                };
            }

            ImageButton btnMenu = FindViewById<ImageButton>(Resource.Id.btnMenu);
            if (btnMenu != null)
            {
                btnMenu.Click += (object sender, EventArgs e) =>
                {
                    Intent nextActivity = new Intent(this, typeof(MainActivity));
                    nextActivity.AddFlags(ActivityFlags.ClearTop);
                    this.StartActivity(nextActivity);
                };
            }

            CarregarDados();
        } //OnCreate

        private void CarregarDados()
        {
            // PlanoID defaults to 0 when absent, which skips both lookups and leaves every field
            // blank.
            int planoId = Intent.GetIntExtra("PlanoID", 0);
            string nrCartao = Intent.GetStringExtra("NumCartao");

            InfoPlano infoPlano = new InfoPlano();
            if (planoId > 0)
            {
                if (Usuario.cartaoInformado(nrCartao))
                {
                    // In this branch planoId is not used; GetItemMeuPlano takes no arguments.
                    InfoMeuPlanoDb db = new InfoMeuPlanoDb();
                    infoPlano = db.GetItemMeuPlano();
                }
                else
                {
                    InfoPlanoDb db = new InfoPlanoDb();
                    infoPlano = db.GetItem(planoId);
                }
                // A null from either lookup becomes an empty InfoPlano, so the assignments below
                // need no null checks.
                if (infoPlano == null) { infoPlano = new InfoPlano(); }
            }

            FindViewById<TextView>(Resource.Id.row_detail2).Text = infoPlano.TpContratacao;
            FindViewById<TextView>(Resource.Id.row_detail3).Text = infoPlano.NoContrato;
            FindViewById<TextView>(Resource.Id.row_detail4).Text = infoPlano.NrRegistro_ANS;
            // Null becomes an empty string here, and the same test further down hides the whole
            // row.
            FindViewById<TextView>(Resource.Id.row_detail5).Text = string.IsNullOrEmpty(infoPlano.TpSegmentacao) ? "" : infoPlano.TpSegmentacao;
            FindViewById<TextView>(Resource.Id.row_detail6).Text = string.IsNullOrEmpty(infoPlano.TpAbrangencia) ? "" : infoPlano.TpAbrangencia;
            FindViewById<TextView>(Resource.Id.row_detail7).Text = infoPlano.TpSituacao;

            if (string.IsNullOrEmpty(infoPlano.TpSegmentacao)) { FindViewById<LinearLayout>(Resource.Id.relLayout5).Visibility = ViewStates.Gone; }
            if (string.IsNullOrEmpty(infoPlano.TpAbrangencia)) { FindViewById<LinearLayout>(Resource.Id.relLayout6).Visibility = ViewStates.Gone; }
        }
    }
}
