/*
 * Lets a user choose which health plan card to use for the medical guide, check that card, and
 * move on to the next screen. Three radio options drive HabilitarNumCartao: a card stored on the
 * device chosen in a spinner, a card typed in five numeric parts, or a third option that enables
 * Continue with no card. Autenticar checks the card, offline against locally installed data and
 * online against a local authorized flag or a web API, and fills the name, card and validity
 * views; only a passing check enables Continue. Continuar then compares the local data version and
 * opens the update, filter or list screen. Any edit to the card parts or change of option clears
 * the result and disables Continue again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;
using Android.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views.InputMethods;

namespace DorveMex.Droid.View
{
    /// <summary>
    /// Screen whose controls are bound in OnCreate; the chosen option and the selected stored card
    /// survive recreation through the saved instance state.
    /// </summary>
    [Activity(Label = "Guia Médico - Início")]
    public class GuiaMedico_Inicio : Activity
    {
        #region Declaração de Variáveis

        //Grupo Número do Cartão
        private EditText edtNumCart1;
        private EditText edtNumCart2;
        private EditText edtNumCart3;
        private EditText edtNumCart4;
        private EditText edtNumCart5;
        /// <summary>
        /// Container of the five card part fields, shown only for the typed-card option.
        /// </summary>
        private LinearLayout grpNumCartao;

        //Grupo Autorizar
        private TextView txvNome;
        private TextView txvCartaoAut;
        private TextView txvValidade;
        private TextView txvMensagem;

        /// <summary>
        /// Lists stored cards; its adapter is rebuilt by every HabilitarNumCartao call and holds
        /// rows only for the stored-card option.
        /// </summary>
        private Spinner spnNumCartao;
        private RadioButton rbtn_CartaoCad;
        private RadioButton rbtn_OutroCartao;
        private RadioButton rbtn_NaoDaldaren;
        private ImageButton btnAutenticar;
        private ImageButton btnAltRedeCredenc;
        private Button btnContinuar;

        /// <summary>
        /// Local store of the user's cards, read by HabilitarNumCartao to fill the spinner;
        /// Autenticar creates its own instance.
        /// </summary>
        private NorraVan.Database.UsuarioDb usrDb = new NorraVan.Database.UsuarioDb();
        /// <summary>
        /// Rows behind the spinner, replaced on every HabilitarNumCartao call.
        /// </summary>
        private List<NorraVan.Model.Usuario> items;
        /// <summary>
        /// True once the authenticate button has been pressed; only that button's click handler
        /// sets it, and nothing in this class clears it.
        /// </summary>
        private bool tentouAutenticar;

        #endregion

        #region Ciclo de Vida da Activity

        /// <summary>
        /// Binds the views and their handlers, then puts the screen in its initial state with no
        /// option chosen. The layout must be set before FindViewById, which otherwise finds no
        /// views.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            //Carrega Tela XML
            SetContentView(Resource.Layout.GuiaMedico_Inicio);

            //Oculta a barra de título
            ActionBar.Hide();

            #region Grupo Número do Cartão

            rbtn_CartaoCad = FindViewById<RadioButton>(Resource.Id.rbtn_CartaoCad);
            rbtn_OutroCartao = FindViewById<RadioButton>(Resource.Id.rbtn_OutroCartao);
            rbtn_NaoDaldaren = FindViewById<RadioButton>(Resource.Id.rbtn_NaoDaldaren);

            if (rbtn_CartaoCad != null)
            {
                // A click on an option rebuilds the card controls for it. Setting Checked in code
                // raises no Click, so OnRestoreInstanceState calls HabilitarNumCartao itself.
                rbtn_CartaoCad.Click += delegate
                {
                    //Habilitar os campos do número do cartão
                    HabilitarNumCartao(1);
                };
           }

            if (rbtn_OutroCartao != null)
            {
                rbtn_OutroCartao.Click += delegate
                {
                    //Habilitar os campos do número do cartão
                    HabilitarNumCartao(2);
                };
            }
            
            if (rbtn_NaoDaldaren != null)
            {
                rbtn_NaoDaldaren.Click += delegate
                {
                    //Habilitar os campos do número do cartão
                    HabilitarNumCartao(3);
                };
            }
            
            //Número do Cartão Cadastrado
            spnNumCartao = FindViewById<Spinner>(Resource.Id.spnNumCartao);
            if (spnNumCartao != null)
            {
                // The placeholder row has a blank name, which trims to empty, so choosing it does
                // not authenticate; any stored card row is authenticated at once with isCadastrado
                // true.
                spnNumCartao.ItemSelected += delegate(object sender, AdapterView.ItemSelectedEventArgs e)
                {
                    Spinner spinner = (Spinner)sender;
                    CartaoCad_Adapter adapter = (CartaoCad_Adapter)spnNumCartao.Adapter;
                    string numCartaoFmt = adapter.GetDados(e.Position).NumCartaoFmt;
                    string nome = adapter.GetDados(e.Position).Nome;
                    // A null name is treated as blank, so such a row is never authenticated.
                    if (nome == null)
                    {
                        nome = "";
                    }

                    if (!String.IsNullOrEmpty(nome.Trim()))
                    {
                        Autenticar(numCartaoFmt, true);
                    }
                };
            }

            //Número do cartão informado pelo usuário
            grpNumCartao = FindViewById<LinearLayout>(Resource.Id.grpNumCartao);
            edtNumCart1 = FindViewById<EditText>(Resource.Id.edtNumCart1);
            edtNumCart2 = FindViewById<EditText>(Resource.Id.edtNumCart2);
            edtNumCart3 = FindViewById<EditText>(Resource.Id.edtNumCart3);
            edtNumCart4 = FindViewById<EditText>(Resource.Id.edtNumCart4);
            edtNumCart5 = FindViewById<EditText>(Resource.Id.edtNumCart5);

            //Sem o comando abaixo, não funciona o Input Type
            edtNumCart1.InputType = Android.Text.InputTypes.Null;
            edtNumCart2.InputType = Android.Text.InputTypes.Null;
            edtNumCart3.InputType = Android.Text.InputTypes.Null;
            edtNumCart4.InputType = Android.Text.InputTypes.Null;
            edtNumCart5.InputType = Android.Text.InputTypes.Null;

            // Any edit to a card part invalidates a previous result and disables Continue,
            // including the default text HabilitarNumCartao writes into part 1.
            edtNumCart1.AfterTextChanged += delegate
            {
                LimparAutorizacao();
            };
            edtNumCart2.AfterTextChanged += delegate
            {
                LimparAutorizacao();
            };
            edtNumCart3.AfterTextChanged += delegate
            {
                LimparAutorizacao();
            };
            edtNumCart4.AfterTextChanged += delegate
            {
                LimparAutorizacao();
            };
            edtNumCart5.AfterTextChanged += delegate
            {
                LimparAutorizacao();
            };
            // Touching a part may empty it for retyping (see LimparCampo); Handled stays false so
            // the field still receives the touch for focus and cursor.
            edtNumCart1.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e)
            {
                LimparCampo(edtNumCart1);
                e.Handled = false;
            };
            edtNumCart2.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e)
            {
                LimparCampo(edtNumCart2);
                e.Handled = false;
            };
            edtNumCart3.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e)
            {
                LimparCampo(edtNumCart3);
                e.Handled = false;
            };
            edtNumCart4.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e)
            {
                LimparCampo(edtNumCart4);
                e.Handled = false;
            };
            edtNumCart5.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e)
            {
                LimparCampo(edtNumCart5);
                e.Handled = false;
            };
            #endregion

            #region Grupo Autorizar
            txvNome = FindViewById<TextView>(Resource.Id.txvNome);
            txvCartaoAut = FindViewById<TextView>(Resource.Id.txvCartaoAut);
            txvValidade = FindViewById<TextView>(Resource.Id.txvValidade);

            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);

            btnAutenticar = FindViewById<ImageButton>(Resource.Id.btnAutenticar);
            btnContinuar = FindViewById<Button>(Resource.Id.btnContinuar);
            btnAltRedeCredenc = FindViewById<ImageButton>(Resource.Id.btnAltRedeCredenc);

            if (btnAutenticar != null)
            {
                btnAutenticar.Click += delegate
                {
                    // Lets LimparCampo empty a touched part while Continue is disabled after a
                    // check has been tried.
                    tentouAutenticar = true;

                    NorraVan.Model.Usuario u = new NorraVan.Model.Usuario();
                    // Convert.ToInt32 throws on empty or non-digit text; such a card is refused
                    // here with a message, as the catch in Autenticar does not cover this handler.
                    try
                    {
                        u.numCart1 = Convert.ToInt32(edtNumCart1.Text);
                        u.numCart2 = Convert.ToInt32(edtNumCart2.Text);
                        u.numCart3 = Convert.ToInt32(edtNumCart3.Text);
                        u.numCart4 = Convert.ToInt32(edtNumCart4.Text);
                        u.numCart5 = Convert.ToInt32(edtNumCart5.Text);
                    }
                    catch (System.Exception)
                    {
                        txvMensagem.Text = "Número do Cartão Inválido!";
                        return;
                    }

                    // The model combines the five parts into NumCartaoFmt; isCadastrado false
                    // skips the stored-card shortcuts in Autenticar.
                    Autenticar(u.NumCartaoFmt, false);
                };
            }
           
            if (btnContinuar != null)
            {
                // Continue starts disabled and is enabled only through HabilitarContinuar, after a
                // passing check or when the third option is chosen.
                btnContinuar.Enabled = false;
                btnContinuar.Click += delegate
                {
                    Continuar();
                };
            }

            if (btnAltRedeCredenc != null)
            {
                btnAltRedeCredenc.Click += delegate
                {
                    // Opens the external page in whatever app handles a view intent, normally the
                    // browser.
                    var uri = Android.Net.Uri.Parse("http://www.cooperativa-saude.example/AlteracaoRedeCredenciada/Rede/");
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                };
            }

            ImageButton btn_Sair = FindViewById<ImageButton>(Resource.Id.img_Menu);

            if (btn_Sair != null)
            {
                btn_Sair.Click += delegate
                {
                    // ClearTop returns to an existing MainActivity instance and closes the
                    // activities above it, this one included.
                    var intent = new Intent(this, typeof(MainActivity));
                    intent.AddFlags(ActivityFlags.ClearTop);

                    StartActivity(intent);
                };
            }
            #endregion

            // Option 0 matches no branch: the spinner and the card parts are hidden, and
            // Authenticate and Continue are disabled.
            HabilitarNumCartao(0);

            // Keeps the keyboard closed on entry; LimparCampo opens it explicitly when a part is
            // emptied.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Drops a status message left from before another screen was shown, such as the
            // progress text set by Continuar.
            txvMensagem.Text = "";
        }

        /// <summary>
        /// Saves the chosen option as 1 to 3 and, for option 1, the name of the selected stored
        /// card so OnRestoreInstanceState can find that row again.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // 0 when no option is checked yet.
            int opcao = 0;
            if (rbtn_CartaoCad.Checked)
            {
                opcao = 1; //Seleciona o cartão do cadastro
            }
            else if (rbtn_OutroCartao.Checked)
            {
                opcao = 2; //Informa outro cartão 
            }
            else if (rbtn_NaoDaldaren.Checked)
            {
                opcao = 3; //Não Daldaren
            }
            outState.PutInt("opcao", opcao);

            if (opcao == 1)
            {
                //Guarda o nome do cartão
                String nome = ((CartaoCad_Adapter)this.spnNumCartao.Adapter).GetDados(spnNumCartao.SelectedItemPosition).Nome;
                // Stored by name; on restore it is matched against the rebuilt list and the first
                // row with that name is selected.
                outState.PutString("nome", nome);
            }

            base.OnSaveInstanceState(outState);

        }

        /// <summary>
        /// Runs after OnCreate, so the views are bound; the base call first restores the views' own
        /// saved state, such as the text in the card parts, before the option is reapplied.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            int opcao = savedState.GetInt("opcao", 0);
            // 0 means no option was checked when saved, and nothing is reapplied.
            if (opcao != 0)
            {
                if (opcao == 1) rbtn_CartaoCad.Checked = true;
                if (opcao == 2) rbtn_OutroCartao.Checked = true;
                if (opcao == 3) rbtn_NaoDaldaren.Checked = true;

                // Rebuilds the spinner or card fields for the option and clears the result; it
                // must run before a stored row is reselected, since it replaces the adapter.
                HabilitarNumCartao(opcao);
                if (opcao == 1)
                {
                    String nome = savedState.GetString("nome");
                    if (!String.IsNullOrEmpty(nome))
                    {
                        CartaoCad_Adapter adapter = ((CartaoCad_Adapter)this.spnNumCartao.Adapter);
                        for (int x = 0; x < adapter.Count; x++)
                        {
                            if (adapter.GetDados(x).Nome.Equals(nome))
                            {
                                // Selecting a different row raises ItemSelected, which
                                // authenticates that card again.
                                spnNumCartao.SetSelection(x);
                                break;
                            }
                        }
                    }
                }
                else if (opcao == 2)
                {
                    // Re-runs authentication after a restore only when part 4 or 5 is non-zero,
                    // that is, holds something besides zeros (an empty part counts as zero).
                    if (edtNumCart4.Text.Replace("0", "").Length > 0 || edtNumCart5.Text.Replace("0", "").Length > 0)
                    {
                        // PerformClick runs the same handler as a tap, including the parse check
                        // and setting tentouAutenticar; HabilitarNumCartao(2) has just enabled the
                        // button.
                        btnAutenticar.PerformClick();
                    }
                }
            }
        }
        #endregion

        #region 1º Grupo - Informar Número do Cartão
        /// <summary>
        /// Shows the controls for option 1 (stored card), 2 (typed card) or 3 (no card) and hides
        /// the others; any other value, such as 0, leaves both groups hidden. Every call clears the
        /// message and the result first, so only option 3 ends with Continue enabled.
        /// </summary>
        private void HabilitarNumCartao(int opcao)
        {
            bool usaCartaoCad = false;
            bool usaOutroCartao = false;

            txvMensagem.Text = "";

            LimparAutorizacao();
            if (opcao == 1) //1 = Cartão Cadastrado
            {
                usaCartaoCad = true;
            }
            else if (opcao == 2) //2 = Outro Cartão
            {
                usaOutroCartao = true;
            }
            else if (opcao == 3) //3 = Não Daldaren
            {
                // Option 3 needs no card, so Continue is enabled at once.
                HabilitarContinuar(true);
            }

            //Cartão Cadastrado
            if (usaCartaoCad)
            {
                spnNumCartao.Visibility = ViewStates.Visible;
                spnNumCartao.Enabled = true;

                // The first row is a placeholder with a blank name, so no card is chosen or
                // authenticated until the user picks one; stored cards follow in the order
                // GetItemsPorNome returns.
                this.items = new List<NorraVan.Model.Usuario>();
                NorraVan.Model.Usuario usuarioVazio = new NorraVan.Model.Usuario();
                usuarioVazio.Nome = " ";
                usuarioVazio.Validade = DateTime.Today.AddDays(10);
                this.items.Add(usuarioVazio);
                this.items.AddRange(usrDb.GetItemsPorNome().ToList());

                // With one stored card the list holds two rows, and the placeholder is dropped so
                // that card is the only row. With no stored card only the placeholder stays; with
                // several, it stays first.
                if (items.Count == 2)
                {
                    items.RemoveAt(0);
                }
            }
            else
            {
                spnNumCartao.Visibility = ViewStates.Gone;
                spnNumCartao.Enabled = false;
                this.items = new List<NorraVan.Model.Usuario>();
            }
            
           // The adapter is replaced on every call; for options other than 1 it is bound to an
           // empty list.
           CartaoCad_Adapter adapter = new CartaoCad_Adapter(this, Resource.Layout.ListRow_CartaoCad, this.items);
           adapter.SetDropDownViewResource(Resource.Layout.ListRow_CartaoCad);
           spnNumCartao.Adapter = adapter;

            //Outro Cartão
            if (usaOutroCartao)
            {
                grpNumCartao.Visibility = ViewStates.Visible;
                edtNumCart1.Enabled = true;
                edtNumCart2.Enabled = true;
                edtNumCart3.Enabled = true;
                edtNumCart4.Enabled = true;
                edtNumCart5.Enabled = true;

                // Switches from the Null input type set in OnCreate to numeric input while this
                // option is active.
                edtNumCart1.InputType = Android.Text.InputTypes.ClassNumber;
                edtNumCart2.InputType = Android.Text.InputTypes.ClassNumber;
                edtNumCart3.InputType = Android.Text.InputTypes.ClassNumber;
                edtNumCart4.InputType = Android.Text.InputTypes.ClassNumber;
                edtNumCart5.InputType = Android.Text.InputTypes.ClassNumber;
                edtNumCart1.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart2.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart3.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart4.SetTextAppearance(this, Resource.Style.editTextEnabled);
                edtNumCart5.SetTextAppearance(this, Resource.Style.editTextEnabled);
                btnAutenticar.Enabled = true;

                //Garantir que o controle edtNumCart1 terá o formato correto
                if (String.IsNullOrEmpty(edtNumCart1.Text))
                {
                    edtNumCart1.Text = "0018";
                }
                else
                {
                    if (edtNumCart1.Text.Replace("0", "").Equals(string.Empty))
                    {
                        edtNumCart1.Text = "0018";
                    }
                }
            }
            else
            {
                // The typed text is kept while hidden, so choosing option 2 again shows it.
                grpNumCartao.Visibility = ViewStates.Gone;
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
        #endregion

        #region 2º Grupo - Autorização / Continuar 
        /// <summary>
        /// Blanks the result views with a single space and disables Continue; getNome trims that
        /// space away.
        /// </summary>
        private void LimparAutorizacao()
        {
            txvNome.Text = " ";
            txvCartaoAut.Text = " ";
            txvValidade.Text = " ";
            HabilitarContinuar(false);
        }
        /// <summary>
        /// Empties a touched part and opens the keyboard on it in two cases: the part holds only
        /// zeros (for example 0000, but not an empty part), or a check was tried and Continue is
        /// disabled. Because &amp;&amp; binds tighter than ||, the Continue test applies only to
        /// the second case.
        /// </summary>
        private void LimparCampo(EditText campo)
        {
            if ( (campo.Text.Length > 0 && campo.Text.Replace("0","").Length == 0) 
                 || (this.tentouAutenticar) && !btnContinuar.Enabled)
            {
                campo.Text = "";

                //O Teclado não é mostrado na activity devido à seleção de texto na edição
                var imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                imm.ShowSoftInput(campo, ShowFlags.Implicit);
                campo.RequestFocus();
                
            }
        }

        private void HabilitarContinuar(bool habilitar)
        {
            btnContinuar.Enabled = habilitar;
        }
        /// <summary>
        /// Checks a card and, when it passes, fills the name, card and validity views and enables
        /// Continue; otherwise the views stay blank and the message view tells why. The formatted
        /// number is reduced with Usuario.filtrar for the lookups. When the web API is called, the
        /// result arrives in a continuation.
        /// </summary>
        private void Autenticar(String numCartaoFmt, bool isCadastrado)
        {
            //Coleta estado do botão para usar no callback
            bool sitBotao = btnAutenticar.Enabled;
            String numCartao = NorraVan.Model.Usuario.filtrar(numCartaoFmt);
            try
            {
               txvMensagem.Text = "Executando a Autenticação ...";
               // Authenticate is disabled during the check; each exit below enables it again only
               // if it was enabled at entry, so for a stored card (option 1, where it is disabled)
               // it stays disabled.
               btnAutenticar.Enabled = false;
               LimparAutorizacao();

                //Coleta os dados o cartão no banco para auxiliar na autenticação offline
               NorraVan.Model.Usuario usr = new NorraVan.Model.Usuario();
               NorraVan.Database.UsuarioDb usrDb = new NorraVan.Database.UsuarioDb();

               // Offline, a stored card shows its saved name and validity when found, but Continue
               // depends only on data for this card already being installed, so a typed card can
               // continue offline with blank result views.
               if (!NorraVan.Service.AndroidUtil.temConexaoInternet(this))
               {
                   //Cenário 1 - Offline: exibe o nome + validade do cartão cadastrado
                   if (isCadastrado)
                   {
                       usr = usrDb.GetItemPorCartao(numCartao);
                       if (usr != null)
                       {
                           txvNome.Text = usr.Nome;
                           txvCartaoAut.Text = numCartaoFmt;
                           txvValidade.Text = usr.ValidadeFmt;
                       }
                   }

                   //Verifica se foram carregados os dados referentes ao número do cartão
                   NorraVan.Database.VersaoDadosDb versaoDb = new NorraVan.Database.VersaoDadosDb();

                   if (versaoDb.PossuiVersaoInstalada(numCartao))
                   {
                       txvMensagem.Text = "";
                       HabilitarContinuar(true);
                   }
                   else
                   {
                       txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                   }

                   if (sitBotao) btnAutenticar.Enabled = true;
                   return;
               }

                // Online, a stored card already marked authorized shows its saved data and skips
                // the web call.
                if (isCadastrado)
                {
                   //Considera guia autorizado na face
                   usr = usrDb.GetItemPorCartao(numCartao);
                   if (usr != null)
                   {
                       if (usr.isAutorizado())
                       {
                           txvNome.Text = usr.Nome;
                           txvCartaoAut.Text = numCartaoFmt;
                           txvValidade.Text = usr.ValidadeFmt;

                           txvMensagem.Text = "";
                           HabilitarContinuar(true);
                           if (sitBotao) btnAutenticar.Enabled = true;
                           return;
                       }
                   }
                }

                //Valida no WEBAPI da Daldaren
                NorraVan.Service.BeneficiarioWApi benWapi = new NorraVan.Service.BeneficiarioWApi(numCartao);

                // The continuation runs when the search completes; ExecuteSynchronously runs it on
                // the thread that completes the task instead of scheduling it separately.
                benWapi.BuscaBeneficiario().ContinueWith(t =>
                {
                    NorraVan.Model.Beneficiario ben = benWapi.getBeneficiario();
                    // A null message means the beneficiary passed the checks. Any text is shown as
                    // the reason for refusal; a failed call or no beneficiary is not authenticated.
                    String msgErro = (t.IsFaulted || ben == null) ? NorraVan.Model.Geral.MENS_AUTENT_NAO_REALIZADA : ben.consistirGuiaMedico();

                    if (msgErro != null)
                    {
                        txvMensagem.Text = msgErro;
                    }
                    else
                    {
                        txvNome.Text = ben.NmBeneficiario;
                        txvCartaoAut.Text = numCartaoFmt;
                        // Validity is shown as day/month/four-digit year.
                        txvValidade.Text = ben.DtValCarteirinha.ToString("dd/MM/yyyy");

                        // A stored card that passes is marked authorized and saved, so later
                        // online checks take the shortcut above.
                        if (isCadastrado)
                        {
                            //Atualiza face autorizada para evitar chamadar online todas as vezes
                            usr = usrDb.GetItemPorCartao(numCartao);
                            if (usr != null)
                            {
                                usr.setAutorizado();
                                usrDb.SaveItem(usr);
                            }
                        }
                        txvMensagem.Text = "";
                        HabilitarContinuar(true);
                    }

                    if (sitBotao) btnAutenticar.Enabled = true;
                }, TaskContinuationOptions.ExecuteSynchronously
                );
            }
            catch (System.Exception ex)
            {
                // Errors raised while checking are shown as a long centered toast plus a generic
                // message; the button is restored as on the other exits.
                Toast msg = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                msg.SetGravity(GravityFlags.Center, 0, 0);
                msg.Show();
                if (sitBotao) btnAutenticar.Enabled = true;
                txvMensagem.Text = "Ocorreu um erro na Autenticação";
            }
        }

        /// <summary>
        /// Opens the next screen for the card last authenticated, read back from the card result
        /// view rather than the input fields. Online, it first fetches the current data version and
        /// opens the update screen when an update is reported or no plan data exists; otherwise
        /// saved favorites choose between the filter and list screens. Returns false when it stops
        /// with a message or an error, true once a screen is started; the click handler ignores the
        /// value.
        /// </summary>
        private bool Continuar()
        {
            try
            {
                txvMensagem.Text = "Verificando a versão do Banco de Dados ...";

                //Filtra o número do cartão
                txvCartaoAut = FindViewById<TextView>(Resource.Id.txvCartaoAut);

                String numCartao =
                    NorraVan.Model.Usuario.filtrar(txvCartaoAut.Text);

                NorraVan.Database.VersaoDadosDb versaoDb = new NorraVan.Database.VersaoDadosDb();

               //Verifica se foram carregados os dados referentes ao número do cartão
               if (!NorraVan.Service.AndroidUtil.temConexaoInternet(this))
               {
                   //Cenário 1 - Offline
                   if (!versaoDb.PossuiVersaoInstalada(numCartao))
                   {
                       txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                       return false;
                   }
               }
               else
               {
                   NorraVan.Service.DaldarenJalteriaMobileWS wsMob =
                       new NorraVan.Service.DaldarenJalteriaMobileWS();

                   //Parâmetros para obter versão do plano
                   String versaoPlano = wsMob.getDados_VersaoDb(NorraVan.Service.EncryptedString.MobileType.android);

                   // The null check runs only online, after the version request.
                   if (numCartao == null)
                   {
                       txvMensagem.Text = "Número do Cartão Inválido!";
                       return false;
                   }

                   //Versão não instalada?
                   bool csvDesatualizado = false;
                   NorraVan.Database.InfoPlanoDb planoDb = new NorraVan.Database.InfoPlanoDb();
                   // An empty plan table forces the update screen even when VerificarAtualizacao
                   // reports no update.
                   if (planoDb.Count() < 1)
                   {
                       csvDesatualizado = true;
                   }

                   if (versaoDb.VerificarAtualizacao(numCartao, versaoPlano) || csvDesatualizado)
                   {
                       // The update screen receives the card and the trimmed name and takes over
                       // from here; the favorites step is skipped.
                       Intent AtbAtuDb = new Intent(this, typeof(GuiaMedico_AtuDb));
                       AtbAtuDb.PutExtra("NumCartao", numCartao);
                       AtbAtuDb.PutExtra("RemetIndic", getNome());

                       StartActivity(AtbAtuDb);
                       return true;
                   }
               }

                //Recupera os favoritos do beneficiário
                txvMensagem.Text = "Pesquisando ...";

                NorraVan.Database.FavoritoDb favDb = new NorraVan.Database.FavoritoDb();
                // With no saved favorites for the card, or when cartaoNaoInformado holds for it,
                // the filter screen opens; otherwise the list opens on the favorites.
                if (favDb.CountItemsPorCartao(numCartao) == 0 || NorraVan.Model.Usuario.cartaoNaoInformado(numCartao))
                {
                    Intent AtbGuiaMedicoFiltro = new Intent(this, typeof(GuiaMedico_Filtro));
                    AtbGuiaMedicoFiltro.PutExtra("NumCartao", numCartao);
                    AtbGuiaMedicoFiltro.PutExtra("RemetIndic", getNome());

                    StartActivity(AtbGuiaMedicoFiltro);
                }
                else
                {
                    NorraVan.Model.InfoPlano infoPlano= new NorraVan.Model.InfoPlano();
                    NorraVan.Database.InfoMeuPlanoDb infPlaDb = new NorraVan.Database.InfoMeuPlanoDb();
                    
                    // When the plan table is empty, a new InfoPlano is used, so its default ID and
                    // contract are sent.
                    if (infPlaDb.Count() > 0)
                    {
                        infoPlano = infPlaDb.GetItemMeuPlano();
                    }

                    Intent AtbGuiaMedicoLista = new Intent(this, typeof(GuiaMedico_Lista));
                    AtbGuiaMedicoLista.PutExtra("NumCartao", numCartao);
                    AtbGuiaMedicoLista.PutExtra("RemetIndic", getNome());

                    //Passa somente as informações do meu plano
                    AtbGuiaMedicoLista.PutExtra("Favorito", true); //Favorito Médico
                    AtbGuiaMedicoLista.PutExtra("PlanoID", infoPlano.ID);
                    AtbGuiaMedicoLista.PutExtra("NoContrato", infoPlano.NoContrato); //Meu Plano
                    
                    StartActivity(AtbGuiaMedicoLista);
                }
            }
            catch (System.Exception ex)
            {
                Toast msg = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
                msg.SetGravity(GravityFlags.Center, 0, 0);
                msg.Show();
                return false;
            }

            return true;
        }
        #endregion

        #region Métodos Auxiliares
        /// <summary>
        /// Name passed as RemetIndic to the next screen: the trimmed text of the name view, so the
        /// single space left by LimparAutorizacao becomes empty, as does null.
        /// </summary>
        private String getNome()
        {
            if (String.IsNullOrEmpty(txvNome.Text))
            {
                return "";
            }
            return txvNome.Text.Trim();
        }
        #endregion
    }
}
