/*
 * Adds or edits a locally stored user identified by a card number typed in five parts. An ID extra
 * above zero loads the existing user into the fields. `Autenticar` sends the joined number to a
 * web API; on success it shows the name and validity and, through `HabilitarSalvar(true)`, locks
 * the fields and enables Save. `Salvar` rebuilds the user from the fields and the displayed
 * validity text, validates it, and stores it; Delete removes an existing user. The `autenticado`
 * and `tentouAutenticar` flags drive which fields are cleared on touch, and `autenticado` is kept
 * across activity recreation.
 */
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using NorraVan.Database;
using NorraVan.Model;
using NorraVan.Service;

namespace DorveMex.Droid.View {
    [Activity(Label = "Usuário")]

    public class Usuario_Edicao : Activity {
        /// <summary>
        /// Zero means a new user; above zero it is the stored user's ID, used for loading, saving
        /// and deleting.
        /// </summary>
        private int idUsuario;
        /// <summary>
        /// Always set through `HabilitarSalvar`; saved in instance state so authentication is
        /// redone after recreation.
        /// </summary>
        private bool autenticado;
        /// <summary>
        /// Set on the first Authenticate press; from then on, touching a field clears it while Save
        /// is still disabled.
        /// </summary>
        private bool tentouAutenticar;
        private EditText edtNumCart1;
        private EditText edtNumCart2;
        private EditText edtNumCart3;
        private EditText edtNumCart4;
        private EditText edtNumCart5;
        private TextView txvNome;
        private TextView txvValidade;
        private TextView txvMensagem;
        private Button btnAutenticar;
        private Button btnSalvar;
        private Button btnExcluir;

        protected override void OnCreate (Bundle bundle) {
            base.OnCreate (bundle);
            SetContentView(Resource.Layout.Usuario_Edicao);
            ActionBar.Hide ();

            btnAutenticar = FindViewById<Button>(Resource.Id.btnAutenticar);
            btnSalvar = FindViewById<Button>(Resource.Id.btnSalvar);
            btnExcluir = FindViewById<Button>(Resource.Id.btnExcluir);
            ImageButton btnLogo = FindViewById<ImageButton> (Resource.Id.btnLogo);
            edtNumCart1 = FindViewById<EditText>(Resource.Id.edtNumCart1);
            edtNumCart2 = FindViewById<EditText>(Resource.Id.edtNumCart2);
            edtNumCart3 = FindViewById<EditText>(Resource.Id.edtNumCart3);
            edtNumCart4 = FindViewById<EditText>(Resource.Id.edtNumCart4);
            edtNumCart5 = FindViewById<EditText>(Resource.Id.edtNumCart5);
            txvNome = FindViewById<TextView>(Resource.Id.txvNome);
            txvValidade = FindViewById<TextView>(Resource.Id.txvValidade);
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);

            txvNome.Text = " ";
            txvValidade.Text = " ";
            // The first part is prefilled; because "0018" has nonzero digits, touching it does not
            // clear it unless an authentication attempt has left Save disabled.
            edtNumCart1.Text = "0018";

            // `Handled = false` lets the EditText still process the touch normally (cursor,
            // keyboard) after `LimparCampo` runs.
            edtNumCart1.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e) {
                LimparCampo(edtNumCart1);
                e.Handled = false;
            };
            edtNumCart2.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e) {
                LimparCampo(edtNumCart2);
                e.Handled = false;
            };
            edtNumCart3.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e) {
                LimparCampo(edtNumCart3);
                e.Handled = false;
            };
            edtNumCart4.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e) {
                LimparCampo(edtNumCart4);
                e.Handled = false;
            };
            edtNumCart5.Touch += delegate(object sender, Android.Views.View.TouchEventArgs e) {
                LimparCampo(edtNumCart5);
                e.Handled = false;
            };

            idUsuario = Intent.GetIntExtra("ID", 0);
            if (idUsuario > 0) {
                Usuario usuario = new Usuario();
                UsuarioDb usuDb = new UsuarioDb();

                usuario = usuDb.GetItem(idUsuario);
                // Parts are zero-padded to 4, 4, 6, 2 and 1 digits; for example `numCart3 = 42`
                // shows as "000042". This gives the fixed-width 17 digits that `Autenticar` joins.
                edtNumCart1.Text = usuario.numCart1.ToString("0000");
                edtNumCart2.Text = usuario.numCart2.ToString("0000");
                edtNumCart3.Text = usuario.numCart3.ToString("000000");
                edtNumCart4.Text = usuario.numCart4.ToString("00");
                edtNumCart5.Text = usuario.numCart5.ToString("0");
                txvNome.Text = usuario.Nome;
                txvValidade.Text = usuario.ValidadeFmt;
            }

            if (btnAutenticar != null) {
                btnAutenticar.Click += delegate {
                    tentouAutenticar = true;
                    Autenticar();
                };
            }
            if (btnSalvar != null) {
                btnSalvar.Enabled = false;
                btnSalvar.Click += delegate {
                    if (Salvar()) {
                        Finish();
                    }
                };
            }
            if (btnExcluir != null) {
                // For a new user the delete button only cancels.
                if (idUsuario == 0) {
                    btnExcluir.Text = "Cancelar";
                }
                btnExcluir.Click += delegate {
                    // Deletion is attempted only for an existing user.
                    if (idUsuario > 0 && Excluir()) {
                        Finish();
                    }
                    Finish();
                };
            }
            if (btnLogo != null) {
                btnLogo.Click += delegate {
                    Intent it = new Intent(this, typeof(MainActivity));
                    it.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(it);
                };
            }

            // Starts with Save disabled and Authenticate enabled, whether the user is new or
            // loaded.
            HabilitarSalvar(false);
            Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        protected override void OnSaveInstanceState(Bundle outState) {
            outState.PutBoolean("autenticado", autenticado);
            base.OnSaveInstanceState(outState);
        }
        protected override void OnRestoreInstanceState(Bundle savedState) {
            base.OnRestoreInstanceState(savedState);
            // A restored authenticated state re-runs `Autenticar` to fetch the name and validity
            // again and relock the fields.
            autenticado = savedState.GetBoolean("autenticado", false);
            if (autenticado) {
                Autenticar();
            }
        }

        /// <summary>
        /// Clears the field when it holds only zeros (e.g. "0000" gives "" after `Replace`, so it
        /// is cleared, while "0018" gives "18" and is not). It also clears after an authentication
        /// attempt while Save is disabled. It then focuses the field and asks for the soft
        /// keyboard.
        /// </summary>
        private void LimparCampo(EditText campo) {
            if (campo.Text.Length > 0 && campo.Text.Replace("0", "").Length == 0
            || tentouAutenticar && !btnSalvar.Enabled) {
                campo.Text = "";

                InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
                imm.ShowSoftInput(campo, ShowFlags.Implicit);

                campo.RequestFocus();
            }
        }
        /// <summary>
        /// Enabling locks all five card fields, so the saved number is the one that was
        /// authenticated; disabling re-enables Authenticate but leaves the field state unchanged.
        /// It always clears the message.
        /// </summary>
        private void HabilitarSalvar(bool habilitar) {
            txvMensagem.Text = "";
            if (habilitar) {
                btnAutenticar.Enabled = false;
                btnSalvar.Enabled = true;
                edtNumCart1.Enabled = false;
                edtNumCart2.Enabled = false;
                edtNumCart3.Enabled = false;
                edtNumCart4.Enabled = false;
                edtNumCart5.Enabled = false;
            } else {
                btnAutenticar.Enabled = true;
                btnSalvar.Enabled = false;
            }
            autenticado = habilitar;
        }
        private void Autenticar() {
            try {
                if (!AndroidUtil.temConexaoInternet(this)) {
                    Toast t = Toast.MakeText(this, "Aparelho sem conexão com a Internet!", ToastLength.Short);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    return;
                }

                // Parts are joined exactly as typed, with no padding here.
                string numCart = edtNumCart1.Text + edtNumCart2.Text + edtNumCart3.Text + edtNumCart4.Text + edtNumCart5.Text;
                btnAutenticar.Enabled = false;
                txvMensagem.Text = "Executando a Autenticação . . .";

                BeneficiarioWApi benWapi = new BeneficiarioWApi(numCart);
                // `QtdCarteirinha` selects the outcome: below zero the lookup failed, zero the
                // card was not authenticated, above zero it succeeded.
                benWapi.BuscaBeneficiario().ContinueWith(t =>
                {
                    Beneficiario ben = benWapi.getBeneficiario();
                    txvNome = FindViewById<TextView>(Resource.Id.txvNome);
                    if (ben.QtdCarteirinha < 0) {
                        Toast t1 = Toast.MakeText(this, "Não foi possível realizar a autenticação!", ToastLength.Long);
                        t1.SetGravity(GravityFlags.Center, 0, 0);
                        t1.Show();
                    }
                    if (ben.QtdCarteirinha == 0) {
                        Toast t1 = Toast.MakeText(this, "Este cartão não foi autenticado!", ToastLength.Long);
                        t1.SetGravity(GravityFlags.Center, 0, 0);
                        t1.Show();
                    }
                    if (ben.QtdCarteirinha > 0) {
                        txvNome.Text = ben.NmBeneficiario;
                        // Written as dd/MM/yyyy because `Salvar` reads the day, month and year
                        // back from fixed positions of this text.
                        txvValidade.Text = ben.DtValCarteirinha.ToString("dd/MM/yyyy");
                        HabilitarSalvar(true);
                    } else {
                        btnAutenticar.Enabled = true;
                        txvMensagem.Text = "";
                    }
                }, TaskContinuationOptions.ExecuteSynchronously);
            } catch (System.Exception e) {
                Toast t = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();
            }
        }

        private bool Salvar() {
            try {
                edtNumCart1 = FindViewById<EditText>(Resource.Id.edtNumCart1);
                edtNumCart2 = FindViewById<EditText>(Resource.Id.edtNumCart2);
                edtNumCart3 = FindViewById<EditText>(Resource.Id.edtNumCart3);
                edtNumCart4 = FindViewById<EditText>(Resource.Id.edtNumCart4);
                edtNumCart5 = FindViewById<EditText>(Resource.Id.edtNumCart5);
                txvNome = FindViewById<TextView>(Resource.Id.txvNome);
                txvValidade = FindViewById<TextView>(Resource.Id.txvValidade);

                Usuario usuario = new Usuario();
                usuario.ID = idUsuario;
                usuario.Nome = txvNome.Text;
                int n = 0;
                // A part that does not parse as an integer leaves that `Usuario` field at its
                // default.
                if (int.TryParse(edtNumCart1.Text, out n)) {
                    usuario.numCart1 = n;
                }
                if (int.TryParse(edtNumCart2.Text, out n)) {
                    usuario.numCart2 = n;
                }
                if (int.TryParse(edtNumCart3.Text, out n)) {
                    usuario.numCart3 = n;
                }
                if (int.TryParse(edtNumCart4.Text, out n)) {
                    usuario.numCart4 = n;
                }
                if (int.TryParse(edtNumCart5.Text, out n)) {
                    usuario.numCart5 = n;
                }
                // Characters 0–1 are the day, 3–4 the month and 6–9 the year, matching the
                // dd/MM/yyyy text set by `Autenticar`; any other text throws here and ends in the
                // error toast.
                int dia  = System.Convert.ToInt32(txvValidade.Text.Substring(0, 2));
                int mes  = System.Convert.ToInt32(txvValidade.Text.Substring(3, 2));
                int ano  = System.Convert.ToInt32(txvValidade.Text.Substring(6, 4));
                usuario.Validade = new System.DateTime(ano, mes, dia);

                UsuarioDb usuDb = new UsuarioDb();
                // `ConsistirItem` returns a message when the user is invalid and null when it may
                // be saved.
                string s = usuDb.ConsistirItem(usuario);
                if (s != null) {
                    Toast t = Toast.MakeText(this, s, ToastLength.Long);
                    t.SetGravity(GravityFlags.Center, 0, 0);
                    t.Show();
                    return false;
                }
                // Marked as authorized before saving; the same `SaveItem` call is used for new and
                // existing IDs.
                usuario.setAutorizado();
                usuDb.SaveItem(usuario);
            } catch (System.Exception e) {
                Toast t = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();
                return false;
            }
            Toast t1 = Toast.MakeText(this, "Dados Salvos!", ToastLength.Short);
            t1.SetGravity(GravityFlags.Center, 0, 0);
            t1.Show();
            return true;
        }
        /// <summary>
        /// Returns false and shows the error when the delete throws; otherwise it confirms with a
        /// short toast.
        /// </summary>
        private bool Excluir() {
            try {
                UsuarioDb usuDb = new UsuarioDb();
                usuDb.DeleteItem(idUsuario);
            } catch (System.Exception e) {
                Toast t = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();
                return false;
            }
            Toast t1 = Toast.MakeText(this, "Dado Excluído!", ToastLength.Short);
            t1.SetGravity(GravityFlags.Center, 0, 0);
            t1.Show();
            return true;
        }
    }
}
