/*
 * Final pre-scheduling screen: it reports whether the request was sent, based on the
 * Geral.prop_MensErro extra. After a success it also shows a contact phone found by getTelefone.
 * The VersaoSimp extra marks the simplified three-step flow; it changes the title and decides
 * where Voltar goes.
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
using System.Linq;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Pré-Agendamento 4 / 4")]
    public class ExamePreAgend_Confirmacao : Activity
    {
        TextView Telefone;
        Button btnVoltar;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ExamePreAgend_Confirmacao);

            ActionBar.Hide();

            Telefone = FindViewById<TextView>(Resource.Id.txvTelefone);
            Telefone.Text = "";

            // The simplified flow has three steps instead of four, so the title is replaced.
            if (Intent.GetBooleanExtra("VersaoSimp", false))
            {
                FindViewById<TextView>(Resource.Id.txvTitulo).Text = "Pré-Agendamento 3/3";
            }

            string mensagem = Intent.GetStringExtra(Geral.prop_MensErro);

            // A non-empty error message means the send failed: it is shown with the failure texts,
            // and the contact phone lines are hidden.
            if (!string.IsNullOrEmpty(mensagem))
            {
                FindViewById<TextView>(Resource.Id.txvMensagem1).Text = Geral.MENS_ENVIO_PRE_AGEND_ERRO;
                FindViewById<TextView>(Resource.Id.txvMensagem2).Text = Geral.MENS_ENVIO_PRE_AGEND_DETALHES(mensagem);

                FindViewById<TextView>(Resource.Id.txvMensagem3).Visibility = ViewStates.Gone;
                Telefone.Visibility = ViewStates.Gone;
            }
            else
            {
                FindViewById<TextView>(Resource.Id.txvMensagem1).Text = Geral.MENS_ENVIO_PRE_AGEND_OK;
                FindViewById<TextView>(Resource.Id.txvMensagem2).Text = Geral.MENS_ENVIO_PRE_AGEND_OK_CONTATO;
                FindViewById<TextView>(Resource.Id.txvMensagem3).Visibility = ViewStates.Visible;
                Telefone.Visibility = ViewStates.Visible;
                // Passing an empty string makes getTelefone look the phone up in the database.
                Telefone.Text = getTelefone("");
            }

            btnVoltar = FindViewById<Button>(Resource.Id.btnVoltar);
            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += delegate {
                    Voltar();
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
        }

        protected override void OnRestart()
        {
            base.OnRestart();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            Voltar();
        }

        private void Voltar()
        {
            // The simplified flow returns to MainActivity, and the full flow returns to
            // ExamePreAgend_Inicio. ClearTop closes the step screens stacked above the target.
            if (Intent.GetBooleanExtra("VersaoSimp", false))
            {
                var activity = new Intent(this, typeof(MainActivity));
                activity.AddFlags(ActivityFlags.ClearTop);
                StartActivity(activity);
            }
            else
            {
                var activity = new Intent(this, typeof(ExamePreAgend_Inicio));
                activity.AddFlags(ActivityFlags.ClearTop);
                StartActivity(activity);
            }
        }

        /// <summary>
        /// Recupera o telefone de contato sobre o serviço de agendamento de exames
        /// </summary>
        public static string getTelefone(string telefone)
        {
            // The database is searched only when the input is empty; any other value is returned
            // unchanged.
            if (telefone == "")
            {
                var UnidadeAtendTelefoneDb = new UnidadeAtendTelefoneDb();
                var items = UnidadeAtendTelefoneDb.GetAllItems().ToList();
                if (items != null && items.Count > 0)
                {
                    foreach (UnidadeAtendTelefone ut in items)
                    {
                        // The match ignores case and takes the first service whose name contains
                        // both "agenda" and "exame"; for example, "Agendamento de Exames" matches.
                        if ((ut.Servico.ToLower().Contains("agenda")) && (ut.Servico.ToLower().Contains("exame")))
                        {
                            telefone = ut.Telefone;
                            break;
                        }
                    }
                }
            }

            // When no service matched, or the matched entry had an empty phone, the fixed default
            // number is returned.
            if (telefone == "")
            {
                telefone = "(00) 5555-0100";
            }

            return telefone;
        }

    }
}
