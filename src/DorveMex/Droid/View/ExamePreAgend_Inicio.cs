/*
 * Shows the start screen of the pre-scheduling flow with the action bar hidden: the continue
 * button opens ExamePreAgend_Ciencia and the home icon returns to MainActivity. Each handler is
 * attached only if the layout holds that view, so a missing view leaves that action off instead of
 * failing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Pré-Agendamento - Início")]
    public class ExamePreAgend_Inicio : Activity
    {
        private Button btnContinuar;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ExamePreAgend_Inicio);
            this.ActionBar.Hide();

            btnContinuar = FindViewById<Button>(Resource.Id.btn_Prosseguir);
            if (btnContinuar != null)
            {
                btnContinuar.Click += (sender, e) =>
                {
                    Intent tela_Ciencia = new Intent(this, typeof(ExamePreAgend_Ciencia));
                    StartActivity(tela_Ciencia);
                };
            }

            // Chamada de Tela
            ImageButton btnHome = FindViewById<ImageButton>(Resource.Id.imgb_iconeHome);
            if (btnHome != null)
            {
                btnHome.Click += (sender, e) =>
                {

                    Intent tela_Home = new Intent(this, typeof(MainActivity));
                    // ClearTop closes the activities stacked above an existing MainActivity in the
                    // task instead of adding another screen on top.
                    tela_Home.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(tela_Home);
                };
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();

        }
    }
}
