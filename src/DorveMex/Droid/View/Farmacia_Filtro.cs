/*
 * Searches pharmacy products by name. The screen checks that the trimmed text has at least 3
 * characters and that the device is online, then queries FarmaciaWApi with the card number from
 * the intent. On a hit, the local FarmaciaDb table is replaced with the results and Farmacia_Lista
 * is opened with the card number and the search text. The search text survives activity recreation
 * through instance state. The search button is disabled while a request is pending and enabled
 * again when it completes or fails.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using NorraVan.Model;
using NorraVan.Database;
using NorraVan.Service;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Farmácia - Pesquisa")]
    public class Farmacia_Filtro : Activity
    {
        private EditText edtNomeItem;
        private TextView txvMensagem;
        private Button btnPesquisar;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Farmacia_Filtro);

            ActionBar.Hide();

            edtNomeItem = FindViewById<EditText>(Resource.Id.edtNomeItem);
            edtNomeItem.Text = "";
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";

            btnPesquisar = FindViewById<Button>(Resource.Id.btnPesq);
            if (btnPesquisar != null)
            {
                btnPesquisar.Click += (sender, e) =>
                {
                    this.Continuar();
                };
            }

            ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltar);
            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += (sender, e) =>
                {
                    this.Finish();
                };
            }
            ImageButton btnInicio = FindViewById<ImageButton>(Resource.Id.btnInicio);
            if (btnInicio != null)
            {
                btnInicio.Click += (sender, e) =>
                {
                    Intent it = new Intent(this, typeof(MainActivity));
                    it.AddFlags(ActivityFlags.ClearTop);
                    this.StartActivity(it);
                };
            }

            // Keeps the soft keyboard closed when the screen opens, even though the screen has an
            // edit field.
            this.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            // Clears the message left by the last search when the user comes back from the list
            // screen.
            txvMensagem.Text = "";
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Saved under "nome" and read back in OnRestoreInstanceState, so a rotation keeps the
            // typed text.
            outState.PutString("nome", edtNomeItem.Text);

            // always call the base implementation!
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            string s = savedState.GetString("nome");
            // An empty or missing saved value leaves the field as OnCreate set it.
            if (!string.IsNullOrEmpty(s))
            {
                edtNomeItem.Text = s;
            }
        }

        private void Continuar()
        {
            try
            {
                // Trimming happens before the length check, so "  ab " becomes "ab" (length 2) and
                // is rejected with the minimum-length message.
                string nome = edtNomeItem.Text.Trim();
                // Validando a quantidade de caracteres para pesquisar no banco
                if (nome.Length < 3)
                {
                    this.txvMensagem.Text = Geral.MENS_NOME_MINIMO(3);
                    return;
                }

                txvMensagem.Text = "Pesquisando ...";
                // Disabled before the request so repeated taps cannot start parallel searches that
                // overwrite the same table.
                btnPesquisar.Enabled = false;

                bool isInternet = AndroidUtil.temConexaoInternet(this);
                if (!isInternet)
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    btnPesquisar.Enabled = true;
                    return;
                }

                string numCartao = Intent.GetStringExtra("NumCartao");
                var farWapi = new FarmaciaWApi(numCartao);

                // The continuation runs on a background thread, so all of its view work, including
                // reading the result count, is posted with RunOnUiThread.
                farWapi.SelecionarProdutos(numCartao, nome).ContinueWith((t) =>
                {
                    this.RunOnUiThread(() =>
                    {
                        int numProdutos = farWapi.getNumeroProdutos();
                        // A negative count is treated as a failed request and zero as no match;
                        // only a positive count reaches the list and database steps.
                        if (numProdutos < 0)
                        {
                            txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
                        }
                        else if (numProdutos == 0)
                        {
                            txvMensagem.Text = "Nenhum item foi selecionado.";
                        }
                        else
                        {
                            List<Farmacia> lstProdutos = farWapi.getListaProdutos();

                            // Reaching the configured maximum is taken to mean the results were
                            // cut off, so a toast warns the user; the truncated list is still
                            // saved and shown.
                            if (lstProdutos.Count >= Geral.NUM_MAXIMO_PROD_FARMACIA)
                            {
                                string s = "Atenção! O resultado da pesquisa foi limitado a ### itens.".Replace("###", Geral.NUM_MAXIMO_PROD_FARMACIA.ToString());

                                Toast t1 = Toast.MakeText(this, s, ToastLength.Long);
                                t1.SetGravity(GravityFlags.Center, 0, 0);
                                t1.Show();
                            }

                            try
                            {
                                // Delete, ID reset, then bulk insert: Farmacia_Lista receives only
                                // the card and the name, and the table holds only this search's
                                // results.
                                FarmaciaDb db = new FarmaciaDb();
                                db.DeleteAll();
                                db.ReinciaID();
                                db.InsertAll(lstProdutos.ToArray());

                                Intent it = new Intent(this, typeof(Farmacia_Lista));
                                it.PutExtra("NumCartao", numCartao);
                                // Passes the text as typed, untrimmed, while the search itself
                                // used the trimmed value.
                                it.PutExtra("NomeItem", edtNomeItem.Text);
                                this.StartActivity(it);
                            }
                            catch (Exception e)
                            {
                                btnPesquisar.Enabled = true;
                                Toast t1 = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                                t1.SetGravity(GravityFlags.Center, 0, 0);
                                t1.Show();
                            }
                        }
                        // Runs after every branch of the count check, so a successful search also
                        // re-enables the button for when the user returns.
                        btnPesquisar.Enabled = true;
                    });
                }, TaskContinuationOptions.AttachedToParent);
            }
            catch (Exception e)
            {
                btnPesquisar.Enabled = true;
                Toast t1 = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                t1.SetGravity(GravityFlags.Center, 0, 0);
                t1.Show();
            }
        }
    }
}
