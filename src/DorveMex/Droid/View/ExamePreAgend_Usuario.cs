/*
 * Runs one step of an exam pre-scheduling flow: the user picks one of three ways to identify
 * themselves, may be authenticated by card number through a web API, and then confirms contact
 * data before moving on. The radio buttons call HabilitarNumCartao, which first wipes any earlier
 * authentication through LimparAutorizacao, then rebuilds the spinner of registered cards and
 * shows or hides the five card-number fields. Autenticar stores the filtered card number in this
 * activity's Intent under "NumCartao", queries the API and, on success, fills the contact fields
 * and unlocks them with HabilitarContinuar(true). Continuar validates those fields, clears the
 * stored exams and forwards the card number and contact data to the next screen, whose type
 * depends on the "VersaoSimp" extra.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using System.Threading.Tasks;
using NorraVan.Database;
using NorraVan.Model;

using NorraVan.Service;

namespace DorveMex.Droid.View
{
    /// <summary>
    /// The Label is the activity's declared title, but the action bar is hidden in OnCreate and the
    /// visible title is written to the layout's own title view instead, reading 1/3 in the
    /// single-screen variant.
    /// </summary>
    [Activity(Label = "Pré-Agendamento 2 / 4")]
    public class ExamePreAgend_Usuario : Activity
    {
        /// <summary>
        /// The five card-number parts. The Autenticar button converts each part to an int, and any
        /// text change in them discards the current authentication.
        /// </summary>
        EditText edtNumCart1, edtNumCart2, edtNumCart3, edtNumCart4, edtNumCart5;
        /// <summary>
        /// Container for the five card-number fields. It is made visible only in mode 2, "Outro
        /// Cartão".
        /// </summary>
        LinearLayout grpNumCartao;
        /// <summary>
        /// Contact fields filled by a successful authentication. They stay hidden, disabled and
        /// without an input type until HabilitarContinuar(true) runs.
        /// </summary>
        EditText edtNomeUsuario, edtTelefone, edtCelular, edtEmail;

        /// <summary>
        /// Footer line for progress, error and validation messages. It is cleared on every mode
        /// change and when the activity restarts.
        /// </summary>
        TextView txvMensagem;

        /// <summary>
        /// Lists registered users in mode 1. Picking an entry whose name is not blank starts
        /// authentication at once, with no button press.
        /// </summary>
        Spinner spnNumCartao;
        RadioButton rbtn_CartaoCad, rbtn_OutroCartao, rbtn_NaoDaldaren;
        /// <summary>
        /// Enabled only in mode 2. Autenticar disables it during a request and re-enables it
        /// afterwards only if it was enabled before the request.
        /// </summary>
        ImageButton btnAutenticar;
        /// <summary>
        /// Its Enabled state also serves as the "authenticated" signal that LimparCampo reads.
        /// </summary>
        Button btnContinuar;
        /// <summary>
        /// Backing list for the spinner adapter. It is replaced on every HabilitarNumCartao call
        /// and left empty outside mode 1.
        /// </summary>
        List<Usuario> items;
        /// <summary>
        /// Set to true by the first press of the Autenticar button and not cleared anywhere in this
        /// class. LimparCampo uses it to clear a card field on touch after an attempt that did not
        /// unlock Continuar.
        /// </summary>
        bool tentouAutenticar = false;

        /// <summary>
        /// Source of the registered users that mode 1 loads into the spinner, ordered by name.
        /// </summary>
        UsuarioDb usrDb = new UsuarioDb();

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ExamePreAgend_Usuario);
            this.ActionBar.Hide();

            // Verificar se está na versão com uma única tela
            bool modoSimples = this.Intent.GetBooleanExtra("VersaoSimp", false);
            string texto = "Pré-Agendamento 2/4";
            if (modoSimples) texto = "Pré-Agendamento 1/3";

            // Título
            var title = FindViewById<TextView>(Resource.Id.title);
            title.Text = texto;

            // Mensagem de Rodapé
            txvMensagem = FindViewById<TextView>(Resource.Id.rdp_txv_Mensagem);

            // Tipo de Cartão
            // RadioButtons
            rbtn_CartaoCad = FindViewById<RadioButton>(Resource.Id.rdp_rbtn_CartaoCad);
            rbtn_OutroCartao = FindViewById<RadioButton>(Resource.Id.rdp_rbtn_OutroCartao);
            rbtn_NaoDaldaren = FindViewById<RadioButton>(Resource.Id.rdp_rbtn_NaoDaldaren);
            // Each radio-button handler is attached only if its view exists in the layout. The
            // card-number EditTexts further down are used without such checks.
            if (rbtn_CartaoCad != null)
            {
                rbtn_CartaoCad.Click += delegate
                {
                    // The mode numbers 1 to 3 follow the parameter description of
                    // HabilitarNumCartao; any other value disables every input.
                    HabilitarNumCartao(1);
                };
            }
            if (rbtn_OutroCartao != null)
            {
                rbtn_OutroCartao.Click += delegate
                {
                    HabilitarNumCartao(2);
                };
            }
            if (rbtn_NaoDaldaren != null)
            {
                rbtn_NaoDaldaren.Click += delegate
                {
                    HabilitarNumCartao(3);
                };
            }
            // Spinner (Cartões Cadastrados)
            spnNumCartao = FindViewById<Spinner>(Resource.Id.rdp_spn_NumCartao);
            if (spnNumCartao != null)
            {
                spnNumCartao.ItemSelected += (sender, e) =>
                {
                    Spinner spinner = (Spinner)sender;
                    // This cast works because HabilitarNumCartao always installs a
                    // CartaoCad_Adapter, even when it installs an empty one.
                    CartaoCad_Adapter adp = (CartaoCad_Adapter)spnNumCartao.Adapter;
                    string numCartaoFmt = adp.GetDados(e.Position).NumCartaoFmt;
                    // The placeholder entry has Nome " ", which trims to empty, so selecting it
                    // never authenticates.
                    if ( !string.IsNullOrEmpty(adp.GetDados(e.Position).Nome.Trim()) ) Autenticar(numCartaoFmt);
                };
            }
            // Num.Cartão
            grpNumCartao = FindViewById<LinearLayout>(Resource.Id.rdp_lyt_NumCartao);
            edtNumCart1 = FindViewById<EditText>(Resource.Id.rdp_edt_NumCartao1);
            edtNumCart2 = FindViewById<EditText>(Resource.Id.rdp_edt_NumCartao2);
            edtNumCart3 = FindViewById<EditText>(Resource.Id.rdp_edt_NumCartao3);
            edtNumCart4 = FindViewById<EditText>(Resource.Id.rdp_edt_NumCartao4);
            edtNumCart5 = FindViewById<EditText>(Resource.Id.rdp_edt_NumCartao5);
            
            edtNumCart1.InputType = InputTypes.Null; //impede typing
            edtNumCart2.InputType = InputTypes.Null; //impede typing
            edtNumCart3.InputType = InputTypes.Null; //impede typing
            edtNumCart4.InputType = InputTypes.Null; //impede typing
            edtNumCart5.InputType = InputTypes.Null; //impede typing
            // Any change, including text set from code such as the "0018" prefill or the clearing
            // done by LimparCampo, calls LimparAutorizacao. Authentication data therefore does not
            // survive an edit of the number.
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
            // Leaving Handled false lets the EditText still take focus and place the cursor after
            // LimparCampo has run.
            edtNumCart1.Touch += (sender, e) =>
            {
                LimparCampo(edtNumCart1);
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
            
            // Dados do Usuário
            edtNomeUsuario = FindViewById<EditText>(Resource.Id.rdp_edt_NomeUsuario);
            edtTelefone = FindViewById<EditText>(Resource.Id.rdp_edt_Telefone);
            edtCelular = FindViewById<EditText>(Resource.Id.rdp_edt_Celular);
            edtEmail = FindViewById<EditText>(Resource.Id.rdp_edt_Email);
            
            // Botões

            btnAutenticar = FindViewById<ImageButton>(Resource.Id.rdp_btn_Autenticar);
            if (btnAutenticar != null)
            {
                btnAutenticar.Click += delegate
                {
                    tentouAutenticar = true;
                    
                    Usuario usr = new Usuario();
                    // Convert.ToInt32 throws on non-numeric text and returns 0 for null. An empty
                    // field counts as 0 too, since this code runs before Autenticar's try block.
                    usr.numCart1 = string.IsNullOrEmpty(edtNumCart1.Text) ? 0 : Convert.ToInt32(edtNumCart1.Text);
                    usr.numCart2 = string.IsNullOrEmpty(edtNumCart2.Text) ? 0 : Convert.ToInt32(edtNumCart2.Text);
                    usr.numCart3 = string.IsNullOrEmpty(edtNumCart3.Text) ? 0 : Convert.ToInt32(edtNumCart3.Text);
                    usr.numCart4 = string.IsNullOrEmpty(edtNumCart4.Text) ? 0 : Convert.ToInt32(edtNumCart4.Text);
                    usr.numCart5 = string.IsNullOrEmpty(edtNumCart5.Text) ? 0 : Convert.ToInt32(edtNumCart5.Text);

                    // The five integer parts are combined into the formatted number by the Usuario
                    // model, and Autenticar filters it again before use.
                    Autenticar(usr.NumCartaoFmt);
                };
            }
            btnContinuar = FindViewById<Button>(Resource.Id.rdp_btn_Continuar);
            if (btnContinuar != null)
            {
                btnContinuar.Click += delegate
                {
                    this.Continuar();
                };
            }
            // Botão Menu
            ImageButton btn_Menu = FindViewById<ImageButton>(Resource.Id.rdp_btn_Menu);
            if (btn_Menu != null)
            {
                btn_Menu.Click += (sender, e) => 
                {
                    var intent = new Intent(this, typeof(MainActivity));
                    // ClearTop returns to an existing MainActivity and closes the activities above
                    // it in the back stack, this one included.
                    intent.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(intent);
                };
            }

            // Mode 0 matches none of the branches. It hides the spinner and card fields, disables
            // Autenticar and, through LimparAutorizacao, hides the contact fields and disables
            // Continuar, so nothing can proceed until a radio button is chosen.
            HabilitarNumCartao(0);
            // Manter o teclado oculto ao abrir a tela
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }
        protected override void OnRestart()
        {
            base.OnRestart();
            // Clears the message left from before the user navigated away, such as an error from
            // the next screen's step.
            txvMensagem.Text = "";
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // The checked radio button is saved as 1 to 3; the start-up state where nothing is
            // checked is saved as 0, which restores nothing.
            int opcao = 0;
            if (rbtn_CartaoCad.Checked) opcao = 1;
            else if (rbtn_OutroCartao.Checked) opcao = 2;
            else if (rbtn_NaoDaldaren.Checked) opcao = 3;
            outState.PutInt("opcao", opcao);
            if (opcao == 1)
            {
                // Saves the selected user's name rather than the spinner position, because the
                // list is rebuilt from the database when the state is restored.
                CartaoCad_Adapter adp = (CartaoCad_Adapter)spnNumCartao.Adapter;
                string nome = adp.GetDados(spnNumCartao.SelectedItemPosition).Nome;
                outState.PutString("nome", nome);
            }
            base.OnSaveInstanceState(outState);
        }
        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);
            // A value of 0, or a missing key, leaves the screen in the start-up state built by
            // OnCreate.
            int opcao = savedState.GetInt("opcao", 0);
            if (opcao != 0)
            {
                if (opcao == 1) rbtn_CartaoCad.Checked = true;
                else if (opcao == 2) rbtn_OutroCartao.Checked = true;
                else if (opcao == 3) rbtn_NaoDaldaren.Checked = true;
                // This call rebuilds the spinner and clears the contact fields, so the
                // authenticated data is recovered below. Mode 1 reselects the entry, which
                // re-authenticates through ItemSelected, and mode 2 presses Autenticar again. In
                // mode 3 the contact fields come back empty.
                HabilitarNumCartao(opcao);
                if (opcao == 1)
                {
                    // Verificar se o Nome encontra no Numero de Cartaõ
                    string nome = savedState.GetString("nome");
                    if (!string.IsNullOrEmpty(nome))
                    {
                        CartaoCad_Adapter adp = (CartaoCad_Adapter)spnNumCartao.Adapter;
                        for (int i = 0; i < adp.Count; i++)
                        {
                            // The first entry with an equal name wins. If no entry matches, the
                            // spinner keeps its default selection.
                            if (adp.GetDados(i).Nome.Equals(nome))
                            {
                                spnNumCartao.SetSelection(i);
                                break;
                            }
                        }
                    }
                }
                else if (opcao == 2)
                {
                    // Verificar se o número de cartão aoutro usuário for preenchido corretamente
                    // (an empty field counts as 0)
                    if ((!string.IsNullOrEmpty(edtNumCart4.Text) && Convert.ToInt32(edtNumCart4.Text) > 0) ||
                        (!string.IsNullOrEmpty(edtNumCart5.Text) && Convert.ToInt32(edtNumCart5.Text) > 0))
                    {
                        // Re-authenticates only when part 4 or 5 is above zero. For example, the
                        // "0018" prefill with all other parts empty does not trigger a request.
                        btnAutenticar.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Habilitar a Compo de Número do Cartão
        /// </summary>
        /// <param name="opcao">1=Cartão Cadastrado
        ///                     2=Outro Cartão
        ///                     3=Não sou Daldaren</param>
        private void HabilitarNumCartao(int opcao)
        {
            bool habCartaoCad = false;
            bool habOutroCartao = false;

            txvMensagem.Text = "";
            LimparAutorizacao();

            if (opcao == 1) habCartaoCad = true;
            else if (opcao == 2) habOutroCartao = true;
            else if (opcao == 3) HabilitarContinuar(true);

            if (habCartaoCad)
            {
                spnNumCartao.Visibility = ViewStates.Visible;
                spnNumCartao.Enabled = true;
                // Carregar combo de números de cartões
                items = new List<Usuario>();
                Usuario usr0 = new Usuario();
                usr0.Nome = " ";
                // Atribuir a validade = data atual + 10 dias
                usr0.Validade = DateTime.Today.AddDays(10);
                items.Add(usr0); // Com o Nome em branco
                items.AddRange(usrDb.GetItemsPorNome().ToList<Usuario>()); // Os demais
                // A count of 2 means exactly one registered user. The placeholder is removed so
                // that user is the selected entry and, having a name, authenticates without a tap.
                // Example: one user gives [blank, A], which becomes [A]; no users leaves [blank];
                // three users keep all four entries.
                if (items.Count == 2) items.RemoveAt(0); // Remover o branco
            }
            else
            {
                spnNumCartao.Visibility = ViewStates.Gone;
                spnNumCartao.Enabled = false;
                items = new List<Usuario>(); // sem itens
            }
            // A new adapter is installed in every mode, so entries from an earlier mode 1
            // disappear when another mode is chosen.
            CartaoCad_Adapter adp = new CartaoCad_Adapter(this, Resource.Layout.list_exames_layout, items);
            adp.SetDropDownViewResource(Resource.Layout.list_exames_layout);
            spnNumCartao.Adapter = adp;

            if (habOutroCartao)
            {
                grpNumCartao.Visibility = ViewStates.Visible;
                edtNumCart1.Enabled = true;
                edtNumCart2.Enabled = true;
                edtNumCart3.Enabled = true;
                edtNumCart4.Enabled = true;
                edtNumCart5.Enabled = true;

                // A numeric input type replaces the Null type set in OnCreate, which lets the
                // keyboard appear for these fields only in this mode.
                edtNumCart1.InputType = InputTypes.ClassNumber;
                edtNumCart2.InputType = InputTypes.ClassNumber;
                edtNumCart3.InputType = InputTypes.ClassNumber;
                edtNumCart4.InputType = InputTypes.ClassNumber;
                edtNumCart5.InputType = InputTypes.ClassNumber;

                edtNumCart1.SetTextAppearance(this, Resource.Style.Align_Left);
                edtNumCart2.SetTextAppearance(this, Resource.Style.Align_Left);
                edtNumCart3.SetTextAppearance(this, Resource.Style.Align_Left);
                edtNumCart4.SetTextAppearance(this, Resource.Style.Align_Left);
                edtNumCart5.SetTextAppearance(this, Resource.Style.Align_Left);

                btnAutenticar.Enabled = true;
                // Prefills part 1 when it is empty or only zeros. Example: "0000" becomes "" after
                // Replace, so it is reset to "0018", while "1234" is kept. Setting the text also
                // fires AfterTextChanged.
                if (string.IsNullOrEmpty(edtNumCart1.Text))
                    edtNumCart1.Text = "0018";
                else if (edtNumCart1.Text.Replace("0", "").Equals(String.Empty))
                    edtNumCart1.Text = "0018";
            }
            else
            {
                grpNumCartao.Visibility = ViewStates.Gone;
                edtNumCart1.Enabled = false;
                edtNumCart2.Enabled = false;
                edtNumCart3.Enabled = false;
                edtNumCart4.Enabled = false;
                edtNumCart5.Enabled = false;

                edtNumCart1.SetTextAppearance(this, Resource.Style.Align_Left_Disabled);
                edtNumCart2.SetTextAppearance(this, Resource.Style.Align_Left_Disabled);
                edtNumCart3.SetTextAppearance(this, Resource.Style.Align_Left_Disabled);
                edtNumCart4.SetTextAppearance(this, Resource.Style.Align_Left_Disabled);
                edtNumCart5.SetTextAppearance(this, Resource.Style.Align_Left_Disabled);

                btnAutenticar.Enabled = false;
            }
        }
        private void HabilitarContinuar(bool habilitar)
        {
            if (habilitar)
            {
                btnContinuar.Enabled = true;
                edtNomeUsuario.InputType = InputTypes.ClassText | InputTypes.TextVariationPersonName;
                edtTelefone.InputType = InputTypes.ClassPhone;
                edtCelular.InputType = InputTypes.ClassPhone;
                edtEmail.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;

                // The name is editable in mode 3, or when authentication returned no name.
                // Otherwise it is locked to show the API's name, which works because Autenticar
                // writes the name before calling this.
                if (rbtn_NaoDaldaren.Checked || edtNomeUsuario.Text == null || edtNomeUsuario.Text.Trim() == String.Empty)
                {
                    edtNomeUsuario.Enabled = true;
                    edtNomeUsuario.SetTextAppearance(this, Resource.Style.Align_Left);
                }
                else
                {
                    edtNomeUsuario.Enabled = false;
                    edtNomeUsuario.SetTextAppearance(this, Resource.Style.Align_Left_Disabled);   
                }
                edtTelefone.Enabled = true;
                edtCelular.Enabled = true;
                edtEmail.Enabled = true;
                edtNomeUsuario.Visibility = Android.Views.ViewStates.Visible;
                edtTelefone.Visibility = Android.Views.ViewStates.Visible;
                edtCelular.Visibility = Android.Views.ViewStates.Visible;
                edtEmail.Visibility = Android.Views.ViewStates.Visible;
                return;
            }
            else
            {
                // Giving the fields InputTypes.Null and hiding them keeps the keyboard and input
                // away until an authentication or mode 3 reopens them.
                btnContinuar.Enabled = false;
                edtNomeUsuario.InputType = InputTypes.Null;
                edtTelefone.InputType = InputTypes.Null;
                edtCelular.InputType = InputTypes.Null;
                edtEmail.InputType = InputTypes.Null;
                edtNomeUsuario.Enabled = false;
                edtTelefone.Enabled = false;
                edtCelular.Enabled = false;
                edtEmail.Enabled = false;
                edtNomeUsuario.Visibility = Android.Views.ViewStates.Gone;
                edtTelefone.Visibility = Android.Views.ViewStates.Gone;
                edtCelular.Visibility = Android.Views.ViewStates.Gone;
                edtEmail.Visibility = Android.Views.ViewStates.Gone;
            }
        }
        private void LimparAutorizacao()
        {
            string numCartaoFmt = "";
            // Blanking the "NumCartao" extra means Continuar forwards an empty card number unless
            // a later Autenticar call stores a new one. This runs on every mode change and every
            // card-field edit.
            Intent.PutExtra("NumCartao", numCartaoFmt);
            edtNomeUsuario.Text = "";
            edtTelefone.Text = "";
            edtCelular.Text = "";
            edtEmail.Text = "";
            HabilitarContinuar(false);
        }
        private void LimparCampo(EditText campo)
        {
            // Example: touching "0000" clears it. "0018" is cleared only after an attempt when
            // Continuar is still disabled, because the attempt failed or is still running.
            // Clearing fires AfterTextChanged, which discards the authorization.
            if ( (campo.Text.Length > 0 && campo.Text.Replace("0", "").Length == 0) ||
                 (tentouAutenticar && !btnContinuar.Enabled) )
            {
                campo.Text = "";
                InputMethodManager im =
                    (InputMethodManager)this.GetSystemService(Context.InputMethodService);
                // Because the card fields start with InputTypes.Null, the keyboard is requested
                // explicitly after the field has been emptied.
                im.ShowSoftInput(campo, ShowFlags.Implicit);
                campo.RequestFocus();
            }
        }
        private void Autenticar(string numCartaoFmt)
        {
            // Saves the button state so it can be restored as it was. In mode 1 the button is
            // disabled, so an authentication started from the spinner leaves it disabled.
            bool sitBotao = btnAutenticar.Enabled;
            try
            {
                txvMensagem.Text = "Executando a Autenticação ...";
                btnAutenticar.Enabled = false;
                LimparAutorizacao();
                // With no connection, the method returns before any request is made, shows the
                // message and restores the button.
                if (!AndroidUtil.temConexaoInternet(this))
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    if (sitBotao) btnAutenticar.Enabled = true;
                    return;
                }

                // The filtered number, not the formatted one, is stored in the Intent for
                // Continuar and sent to the API.
                string numCartao = Usuario.filtrar(numCartaoFmt);
                Intent.PutExtra("NumCartao", numCartao);
                var examWapi = new ExamePreAgendWApi(numCartao);
                // The continuation runs when SelecionarBeneficiario completes.
                // ExecuteSynchronously asks that it run on the thread that completes the task
                // instead of being scheduled separately.
                examWapi.SelecionarBeneficiario().ContinueWith((t) =>
                {
                    // Either check failing produces the same generic message, and the contact
                    // fields stay hidden.
                    if (!examWapi.isBeneficiarioValido() || 
                        !examWapi.isBeneficarioOk())
                    {
                        txvMensagem.Text = "Não foi possível realizar a autenticação. Tente mais tarde.";
                    }
                    else
                    {
                        Beneficiario benef = examWapi.getBeneficiario();
                        // consistirPreAgendamento returns null when the beneficiary may
                        // pre-schedule, and otherwise returns a message that is shown in the
                        // footer.
                        string msg = benef.consistirPreAgendamento();
                        if (msg != null)
                        {
                            txvMensagem.Text = msg;
                        }
                        else
                        {
                            // The fields are filled before HabilitarContinuar(true), which decides
                            // from the name whether that field stays editable.
                            edtNomeUsuario.Text = benef.NmBeneficiario;
                            edtTelefone.Text = benef.NrTelefone;
                            edtCelular.Text = benef.NrCelular;
                            edtEmail.Text = benef.CdEmail;
                            txvMensagem.Text = "";
                            HabilitarContinuar(true);
                        }
                    }
                    if (sitBotao) btnAutenticar.Enabled = true;
                }, TaskContinuationOptions.ExecuteSynchronously);
            }
            catch (Exception ex)
            {
                // Handles exceptions raised while this method runs, such as from the connectivity
                // check or from starting the request. It shows the error in a centered toast,
                // restores the button and sets the footer message.
                Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
                if (sitBotao) btnAutenticar.Enabled = true;
                txvMensagem.Text = "Ocorreu um erro na Autenticação";
            }
        }
        /// <summary>
        /// Consistir as informações prestadas pelo usuário
        /// </summary>
        /// <returns>Retorn o status da consistência</returns>
        private bool Continuar()
        {
            try
            {
                // Consistir os campos da tela
                txvMensagem.Text = "";
                // consistirDados returns null when the contact data is valid. Otherwise the
                // message is shown with a "CORRIGIR: " prefix, nothing stored is touched and the
                // screen stays open.
                string msg = Beneficiario.consistirDados(edtNomeUsuario.Text,
                                                         edtTelefone.Text,
                                                         edtCelular.Text,
                                                         edtEmail.Text);
                if (msg != null)
                {
                    txvMensagem.Text = "CORRIGIR: " + msg;
                    return false;
                }

                // Apagar os exames para inciar um novo agendamento
                var preAgDb = new ExamePreAgendDb();
                // Stored exams are deleted and the ID numbering restarted only after validation
                // passes, so the next screen begins a new scheduling.
                preAgDb.DeleteAll();

                // Reiniciar a numeração do novo agendamento
                preAgDb.ReinciaID();

                // Verificar se está na versão com uma única tela
                if (this.Intent.GetBooleanExtra("VersaoSimp", false))
                {
                    Intent intent = new Intent(this, typeof(ExamePreAgend_Simp_Obs));
                    // Reads the card number saved by Autenticar. It is empty in mode 3 or if a
                    // mode change or field edit followed the authentication.
                    string numCartao = Intent.GetStringExtra("NumCartao");
                    intent.PutExtra("NumCartao", numCartao);
                    intent.PutExtra("NmBeneficiario", edtNomeUsuario.Text);
                    intent.PutExtra("NrTelefone", edtTelefone.Text);
                    intent.PutExtra("NrCelular", edtCelular.Text);
                    intent.PutExtra("CdEmail", edtEmail.Text);
                    StartActivity(intent);
                }
                else
                {
                    Intent intent = new Intent(this, typeof(ExamePreAgend_Adicionar));
                    string numCartao = Intent.GetStringExtra("NumCartao");
                    intent.PutExtra("NumCartao", numCartao);
                    intent.PutExtra("NmBeneficiario", edtNomeUsuario.Text);
                    intent.PutExtra("NrTelefone", edtTelefone.Text);
                    intent.PutExtra("NrCelular", edtCelular.Text);
                    intent.PutExtra("CdEmail", edtEmail.Text);
                    StartActivity(intent);
                }
            }
            catch (Exception ex)
            {
                // Errors while clearing the stored exams or starting the next activity are shown
                // in a toast, and the method reports failure.
                Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
                return false;
            }
            // True means the data passed validation and the next activity was started.
            return true;
        }
    }
}
