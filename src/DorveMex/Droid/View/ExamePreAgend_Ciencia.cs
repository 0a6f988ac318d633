/*
 * First pre-scheduling step: Continuar, which opens ExamePreAgend_Usuario, is enabled only while
 * the acknowledgment checkbox is ticked. The checkbox state is saved as 0 or 1 and, when restored,
 * re-enables the button.
 */
using System;
using Android.App;
using Android.OS;
using Android.Net;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Content;
using NorraVan.Model;
using NorraVan.Service;
using Java.Lang;
using NorraVan.Database;
using DorveMex.Droid.View;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Pré-Agendamento 1 / 4")]
    public class ExamePreAgend_Ciencia : Activity
    {
        CheckBox chkTermoCiencia;
        Button btnContinuar;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ExamePreAgend_Ciencia);

            ActionBar.Hide();

            chkTermoCiencia = FindViewById<CheckBox>(Resource.Id.chkTermoCiencia);
            if (chkTermoCiencia != null)
            {
                chkTermoCiencia.Click += delegate {
                    // Each tap toggles the checkbox, and the button's state follows the new
                    // Checked value.
                    HabilitarContinuar(chkTermoCiencia.Checked);
                };
            }

            btnContinuar = FindViewById<Button>(Resource.Id.btnContinuar);
            if (btnContinuar != null)
            {
                btnContinuar.Click += delegate {
                    var activity = new Intent(this, typeof(ExamePreAgend_Usuario));
                    StartActivity(activity);
                };
            }

            var btnVoltarHome = FindViewById<ImageButton>(Resource.Id.btnTopBarHome);
            if (btnVoltarHome != null)
            {
                btnVoltarHome.Click += (object sender, EventArgs e) =>
                {
                    var activity2 = new Intent(this, typeof(MainActivity));
                    activity2.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(activity2);
                };
            }

            // Continuar starts disabled until the terms are acknowledged.
            HabilitarContinuar(false);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Stores 1 when the box is ticked and 0 otherwise.
            int opcao = 0;
            if (chkTermoCiencia.Checked == true)
            {
                opcao = 1;
            }

            outState.PutInt("opcao", opcao);
            
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            // A missing key reads as 0. Only the value 1 changes anything: it re-enables the
            // button, while 0 leaves it disabled as OnCreate set it.
            int opcao = savedState.GetInt("opcao", 0);
            if (opcao != 0)
            {
                HabilitarContinuar(true);
            }
        }

        private void HabilitarContinuar(bool habilitar)
        {
            btnContinuar.Enabled = habilitar;
        }

    }
}
