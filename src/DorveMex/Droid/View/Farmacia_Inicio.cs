/*
 * Lets the user pick a pharmacy card, either one read from UsuarioDb and chosen in a spinner or
 * one typed into five numeric fields, authenticates it through FarmaciaWApi, and then opens the
 * medicine or pharmacy screen. HabilitarNumCartao switches between the two modes and rebuilds the
 * spinner; any mode change, edit or new authentication attempt first clears the shown
 * authorization through LimparAutorizacao. Autenticar checks connectivity, asks the web API for
 * the beneficiary and, when consistirFarmacia returns null, shows the name and card and turns the
 * medicine button on. The chosen mode, and for stored cards the beneficiary name, are kept across
 * recreation in the saved-instance bundle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Content.PM;
using Android.Text;
using NorraVan.Database;
using System.Threading.Tasks;
using NorraVan.Model;
using NorraVan.Service;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Farmácia - Início")]
    public class Farmacia_Inicio : Activity
    {
        /// <summary>
        /// The five parts of a typed card number; the authenticate handler parses them as integers
        /// into a Usuario and passes on its NumCartaoFmt.
        /// </summary>
        private EditText edtNumCart1;
        private EditText edtNumCart2;
        private EditText edtNumCart3;
        private EditText edtNumCart4;
        private EditText edtNumCart5;
        private LinearLayout grpNumCartao;

        private TextView txvNome;
        private TextView txvCartaoAut;
        private TextView txvMensagem;
        private Spinner spnNumCartao;
        private RadioButton rbtn_CartaoCad;
        private RadioButton rbtn_OutroCartao;
        private ImageButton btnAutenticar;
        private Button btnMedicam;
        private Button btnFarmacia;

        private UsuarioDb usrDb = new UsuarioDb();
        /// <summary>
        /// Rows of the spinner's current adapter; replaced by HabilitarNumCartao on every mode
        /// change and empty outside the stored-card mode.
        /// </summary>
        private List<Usuario> items;
        /// <summary>
        /// Set by the first tap on the authenticate button and not reset in this class; LimparCampo
        /// uses it to empty a field after an attempt that left the medicine button off.
        /// </summary>
        private bool tentouAutenticar;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Farmacia_Inicio);
            this.ActionBar.Hide();

            rbtn_CartaoCad = FindViewById<RadioButton>(Resource.Id.rbtn_CartaoCad);
            rbtn_OutroCartao = FindViewById<RadioButton>(Resource.Id.rbtn_OutroCartao);
            if (rbtn_CartaoCad != null)
            {
                // Option 1 is the stored-card spinner, 2 the typed number; both handlers go
                // through HabilitarNumCartao, which also drops any earlier authorization.
                rbtn_CartaoCad.Click += (sender, e) =>
                {
                    HabilitarNumCartao(1);
                };
            }
            if (rbtn_OutroCartao != null)
            {

                rbtn_OutroCartao.Click += (sender, e) =>
                {
                    HabilitarNumCartao(2);
                };

            }

            spnNumCartao = FindViewById<Spinner>(Resource.Id.spn_CartaoCadastrado);
            if (spnNumCartao != null)
            {
                spnNumCartao.ItemSelected += (sender, e) =>
                {
                    Spinner spn = (Spinner)sender;
                    CartaoCad_Adapter ctCad = (CartaoCad_Adapter)spnNumCartao.Adapter;
                    string cartao = ctCad.GetDados(e.Position).NumCartaoFmt;

                    // The placeholder row added by HabilitarNumCartao has the name " ", which
                    // trims to empty, so choosing it authenticates nothing.
                    if (!string.IsNullOrEmpty(
                         ctCad.GetDados(e.Position).Nome.Trim()))
                    {
                        Autenticar(cartao);
                    }
                };
            }

            grpNumCartao = FindViewById<LinearLayout>(Resource.Id.LinearLayout_CarteiraDig);
            edtNumCart1 = FindViewById<EditText>(Resource.Id.edt_NumCarteira1);
            edtNumCart2 = FindViewById<EditText>(Resource.Id.edt_NumCarteira2);
            edtNumCart3 = FindViewById<EditText>(Resource.Id.edt_NumCarteira3);
            edtNumCart4 = FindViewById<EditText>(Resource.Id.edt_NumCarteira4);
            edtNumCart5 = FindViewById<EditText>(Resource.Id.edt_NumCarteira5);
            // With no input type the fields accept no typing and open no keyboard until
            // HabilitarNumCartao(2) switches them to ClassNumber.
            edtNumCart1.InputType = InputTypes.Null;
            edtNumCart2.InputType = InputTypes.Null;
            edtNumCart3.InputType = InputTypes.Null;
            edtNumCart4.InputType = InputTypes.Null;
            edtNumCart5.InputType = InputTypes.Null;

            // Any change to a part, including one made by LimparCampo or by the prefill in
            // HabilitarNumCartao, wipes the shown authorization and turns the medicine button off.
            edtNumCart1.AfterTextChanged += (sender, e) =>
            {
                LimparAutorizacao();
            };
            edtNumCart2.AfterTextChanged += (sender, e) =>
            {
                LimparAutorizacao();
            };
            edtNumCart3.AfterTextChanged += (sender, e) =>
            {
                LimparAutorizacao();
            };
            edtNumCart4.AfterTextChanged += (sender, e) =>
            {
                LimparAutorizacao();
            };
            edtNumCart5.AfterTextChanged += (sender, e) =>
            {
                LimparAutorizacao();
            };

            edtNumCart1.Touch += (sender, e) =>
            {
                LimparCampo(edtNumCart1);
                // Handled stays false so the field still takes focus and places the cursor as
                // usual after LimparCampo runs.
                e.Handled = false;
            };
            edtNumCart2.Touch += (sender, e) =>
            {
                LimparCampo(edtNumCart2);
                e.Handled = false;
            };
            edtNumCart3.Touch += (sender, e) =>
            {
                LimparCampo(edtNumCart3);
                e.Handled = false;
            };
            edtNumCart4.Touch += (sender, e) =>
            {
                LimparCampo(edtNumCart4);
                e.Handled = false;
            };
            edtNumCart5.Touch += (sender, e) =>
            {
                LimparCampo(edtNumCart5);
                e.Handled = false;
            };

            txvNome = FindViewById<TextView>(Resource.Id.txv_NomeBenef);
            txvCartaoAut = FindViewById<TextView>(Resource.Id.txv_CartaoAutenticado);
            txvMensagem = FindViewById<TextView>(Resource.Id.txv_Mensagem);

            btnAutenticar = FindViewById<ImageButton>(Resource.Id.imgbtn_Autenticar);
            btnMedicam = FindViewById<Button>(Resource.Id.btn_Medicamentos);
            btnFarmacia = FindViewById<Button>(Resource.Id.btn_Farmacia);
            if (btnAutenticar != null)
            {
                btnAutenticar.Click += (sender, e) =>
                {
                    tentouAutenticar = true;
                    Usuario usr = new Usuario();
                    // Convert.ToInt32 throws on an empty or non-numeric field; such a card is
                    // refused here with a message, as the catch in Autenticar does not cover this
                    // handler.
                    try
                    {
                        usr.numCart1 = Convert.ToInt32(edtNumCart1.Text);
                        usr.numCart2 = Convert.ToInt32(edtNumCart2.Text);
                        usr.numCart3 = Convert.ToInt32(edtNumCart3.Text);
                        usr.numCart4 = Convert.ToInt32(edtNumCart4.Text);
                        usr.numCart5 = Convert.ToInt32(edtNumCart5.Text);
                    }
                    catch (Exception)
                    {
                        txvMensagem.Text = "Número do Cartão Inválido!";
                        return;
                    }
                    Autenticar(usr.NumCartaoFmt);
                };
            }
            if (btnMedicam != null)
            {
                btnMedicam.Click += (sender, e) =>
                {
                    // 1 opens the medicine filter, any other value the pharmacy details; see
                    // Continuar.
                    Continuar(1);
                };
            }
            if (btnFarmacia != null)
            {
                btnFarmacia.Click += (sender, e) =>
                {
                    Continuar(2);
                };
            }

            // Chamada de Tela
            ImageButton btnHome = FindViewById<ImageButton>(Resource.Id.imgb_iconeHome);
            if (btnHome != null)
            {
                btnHome.Click += (sender, e) =>
                {

                    // ClearTop closes the activities stacked above MainActivity instead of adding
                    // another one.
                    Intent tela_Home = new Intent(this, typeof(MainActivity));
                    tela_Home.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(tela_Home);
                };
            }

            // Starts with neither mode chosen: spinner and number group hidden, authenticate and
            // medicine buttons off.
            HabilitarNumCartao(0);

            // The keyboard stays closed when the screen opens; LimparCampo opens it on purpose for
            // the field it empties.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            txvMensagem.Text = "";

        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // 0 means no radio button is checked, the same start state OnCreate sets.
            int opcao = 0;
            if (rbtn_CartaoCad.Checked)
            {
                opcao = 1;
            }
            else if (rbtn_OutroCartao.Checked)
            {
                opcao = 2;
            }

            outState.PutInt("opcao", opcao);

            if (opcao == 1)
            {
                // The beneficiary is saved by name, not by position, because
                // OnRestoreInstanceState rebuilds the adapter from UsuarioDb and then looks the
                // name up.
                CartaoCad_Adapter ctCad = (CartaoCad_Adapter)spnNumCartao.Adapter;
                string nome = ctCad.GetDados(spnNumCartao.SelectedItemPosition).Nome;
                outState.PutString("nome", nome);
            }

            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            // The base call restores the views' own state, such as the text of the five number
            // fields, before the mode is reapplied below.
            base.OnRestoreInstanceState(savedState);


            int opcao = savedState.GetInt("opcao", 0);
            if (opcao != 0)
            {
                if (opcao == 1)
                {
                    rbtn_CartaoCad.Checked = true;
                }
                else if (opcao == 2)
                {
                    rbtn_OutroCartao.Checked = true;
                }


                // Rebuilds the spinner list and field states for the saved mode; in mode 2 the
                // restored first part is kept unless it is empty or all zeros.
                HabilitarNumCartao(opcao);

                if (opcao == 1)
                {
                    var nomeBeneficiario = savedState.GetString("nome");
                    if (!string.IsNullOrEmpty(nomeBeneficiario))
                    {
                        CartaoCad_Adapter ctCad = (CartaoCad_Adapter)spnNumCartao.Adapter;

                        // Selects the first row whose name matches; if none does, the spinner
                        // keeps the adapter's default row.
                        for (int i = 0; i < ctCad.Count; i++)
                        {
                            if (ctCad.GetDados(i).Nome.Equals(nomeBeneficiario))
                            {
                                spnNumCartao.SetSelection(i);
                                break;
                            }
                        }
                    }
                }
                else if (opcao == 2)
                {
                    // Re-authenticates a typed card after restore only if its last two parts are
                    // nonzero (hold something besides zeros; empty counts as zero), on the
                    // assumption that a number was actually entered.
                    if (edtNumCart4.Text.Replace("0", "").Length > 0 || edtNumCart5.Text.Replace("0", "").Length > 0)
                    {
                        // PerformClick runs the same handler as a tap, so parsing,
                        // tentouAutenticar and the invalid-number message all apply.
                        btnAutenticar.PerformClick();
                    }
                }
            }
        }

        // Implementação dos Métodos


        private void HabilitarNumCartao(int opcao)
        {

            // Option 1 maps to the spinner mode and 2 to typed entry; any other value, such as the
            // 0 used at start, hides both. Clearing the message and authorization first means
            // switching modes never leaves an earlier result showing.
            bool cartaoCad = false;
            bool outroCartao = false;

            txvMensagem.Text = "";
            LimparAutorizacao();

            if (opcao == 1)
            {
                cartaoCad = true;
            }
            else if (opcao == 2)
            {
                outroCartao = true;
            }

            if (cartaoCad)
            {
                spnNumCartao.Visibility = Android.Views.ViewStates.Visible;
                spnNumCartao.Enabled = true;

                // A blank placeholder row goes first so that, with several stored cards, none is
                // selected and authenticated by default.
                items = new List<Usuario>();
                Usuario usrDummy = new Usuario();
                usrDummy.Nome = " ";
                usrDummy.Validade = DateTime.Today.AddDays(10);
                items.Add(usrDummy);
                items.AddRange(usrDb.GetItemsPorNome().ToList<Usuario>());

                // Example: one stored user gives [placeholder, user], count 2, so the placeholder
                // is dropped and that user becomes the selected row, whose selection event starts
                // authentication; with zero users only the placeholder remains, with three it
                // stays on top.
                if (items.Count == 2)
                {
                    items.RemoveAt(0);
                }
            }
            else
            {
                spnNumCartao.Visibility = Android.Views.ViewStates.Gone;
                spnNumCartao.Enabled = false;

                items = new List<Usuario>();
            }

            // An adapter is set in every mode, so the spinner holds an empty list when hidden, and
            // OnSaveInstanceState reads it only in mode 1.
            CartaoCad_Adapter adpt = new CartaoCad_Adapter(this, Resource.Layout.Spinner_Item, items);
            adpt.SetDropDownViewResource(Resource.Layout.Spinner_Item);
            spnNumCartao.Adapter = adpt;

            if (outroCartao)
            {
                grpNumCartao.Visibility = Android.Views.ViewStates.Visible;
                edtNumCart1.Enabled = true;
                edtNumCart2.Enabled = true;
                edtNumCart3.Enabled = true;
                edtNumCart4.Enabled = true;
                edtNumCart5.Enabled = true;

                edtNumCart1.InputType = InputTypes.ClassNumber;
                edtNumCart2.InputType = InputTypes.ClassNumber;
                edtNumCart3.InputType = InputTypes.ClassNumber;
                edtNumCart4.InputType = InputTypes.ClassNumber;
                edtNumCart5.InputType = InputTypes.ClassNumber;
                edtNumCart1.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart2.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart3.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart4.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart5.SetTextAppearance(this, Resource.Style.editTextEnabled);

                btnAutenticar.Enabled = true;

                // Prefills the first part: "" becomes 0018, and so does "000" because removing its
                // zeros leaves nothing; "0123" is kept.
                if (string.IsNullOrEmpty(edtNumCart1.Text))
                {
                    edtNumCart1.Text = "0018";
                }
                else if (edtNumCart1.Text.Replace("0", "").Equals(string.Empty))
                {
                    edtNumCart1.Text = "0018";
                }
            }
            else
            {
                grpNumCartao.Visibility = Android.Views.ViewStates.Gone;
                edtNumCart1.Enabled = false;
                edtNumCart2.Enabled = false;
                edtNumCart3.Enabled = false;
                edtNumCart4.Enabled = false;
                edtNumCart5.Enabled = false;
                edtNumCart1.SetTextAppearance(this, Resource.Style.editTextDisabled);
                edtNumCart2.SetTextAppearance(this, Resource.Style.editTextDisabled);
                edtNumCart3.SetTextAppearance(this, Resource.Style.editTextDisabled);
                edtNumCart4.SetTextAppearance(this, Resource.Style.editTextDisabled);
                edtNumCart5.SetTextAppearance(this, Resource.Style.editTextDisabled);

                btnAutenticar.Enabled = false;
            }
        }

        private void LimparAutorizacao()
        {
            // Continuar reads the card label back and refuses it when Usuario.filtrar yields null.
            txvNome.Text = " ";
            txvCartaoAut.Text = " ";
            HabilitarContinuar(false); // Desabilitar os bot´pes
            // AVISO: Não destikvar a mensagem de Relógio pelo LimparAutorizacao.
            // Esta mensagem só é destiva qdo o onRestart ocorre.
        }

        private void LimparCampo(EditText campo)
        {
            // Empties the touched part when it holds only zeros, or when an attempt was made and
            // the medicine button is off. Examples: "0000" loses its zeros to "", length 0, so it
            // is cleared; "0018" becomes "18" and is kept unless an attempt was made and no
            // authorization is showing.
            if ((campo.Text.Length > 0 && campo.Text.Replace("0", "").Length == 0)
                || (tentouAutenticar && !btnMedicam.Enabled))
            {
                campo.Text = "";
                // Opens the keyboard for the emptied field, which the activity otherwise keeps
                // hidden.
                InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                imm.ShowSoftInput(campo, Android.Views.InputMethods.ShowFlags.Implicit);
                campo.RequestFocus();
            }
        }

        private void HabilitarContinuar(bool habilitar)
        {
            // Only the medicine button follows the argument; the pharmacy button is turned on in
            // every call, leaving the card check to Continuar.
            btnMedicam.Enabled = habilitar;
            btnFarmacia.Enabled = true;
        }

        private void Autenticar(string numCartaoFmt)
        {
            // Remembers whether the authenticate button was on, so it is turned back on only then;
            // when called from the spinner in mode 1 it is off and stays off.
            bool sitBotao = btnAutenticar.Enabled;
            // The filtered number is what the web API gets; the formatted one is what the card
            // label shows.
            string cartao = Usuario.filtrar(numCartaoFmt);
            try
            {
                txvMensagem.Text = "Executando a Autenticação ...";
                btnAutenticar.Enabled = false;
                LimparAutorizacao();

                // Without a connection the method stops here, leaving the message and the cleared
                // authorization in place.
                if (!AndroidUtil.temConexaoInternet(this))
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    if (sitBotao) { btnAutenticar.Enabled = true; }
                    return;
                }

                FarmaciaWApi farWapi = new FarmaciaWApi(cartao);
                // The continuation runs with ExecuteSynchronously, on the thread that completes
                // the request, and writes the outcome into the labels: a failed lookup shows a
                // generic message, a non-null result from consistirFarmacia is shown as is, and
                // null counts as acceptance.
                farWapi.SelecionarBeneficiario().ContinueWith((t) =>
                {
                    if (!farWapi.isBeneficarioOk())
                    {
                        txvMensagem.Text = "Não foi possível realizar a autenticação. Tente mais tarde.";
                    }
                    else
                    {
                        Beneficiario usrInseri = farWapi.getBeneficiario();
                        string retorno = usrInseri.consistirFarmacia();
                        if (retorno != null)
                        {

                            txvMensagem.Text = retorno;
                        }
                        else
                        {
                            txvNome.Text = usrInseri.NmBeneficiario;
                            txvCartaoAut.Text = numCartaoFmt;
                            txvMensagem.Text = "";

                            HabilitarContinuar(true);
                        }
                    }

                    if (sitBotao) { btnAutenticar.Enabled = true; }
                }, TaskContinuationOptions.ExecuteSynchronously);
            }
            catch (Exception ex)
            {
                Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
                if (sitBotao) { btnAutenticar.Enabled = true; }
                txvMensagem.Text = "Ocorreu um erro na Autenticação";
            }
        }

        private bool Continuar(int opcao)
        {
            try
            {
                // The label is looked up again and its formatted card filtered back to the plain
                // number sent as the NumCartao extra; a null from Usuario.filtrar stops here with
                // the invalid-card message.
                txvCartaoAut = FindViewById<TextView>(Resource.Id.txv_CartaoAutenticado);
                string numCartao = Usuario.filtrar(txvCartaoAut.Text);
                if (numCartao == null)
                {
                    txvMensagem.Text = "Número do Cartão Inválido!";
                    return false;
                }

                // 1 leads to Farmacia_Filtro; every other value to Farmacia_Detalhes.
                if (opcao == 1)
                {
                    Intent proxTela = new Intent(this, typeof(Farmacia_Filtro));
                    proxTela.PutExtra("NumCartao", numCartao);
                    StartActivity(proxTela);
                }
                else
                {
                    Intent proxTela = new Intent(this, typeof(Farmacia_Detalhes));
                    proxTela.PutExtra("NumCartao", numCartao);
                    StartActivity(proxTela);
                }
            }
            catch (Exception ex)
            {
                Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
                return false;
            }
            // True once the next screen has been started; false after an invalid card or an
            // exception.
            return true;
        }
    }
}
