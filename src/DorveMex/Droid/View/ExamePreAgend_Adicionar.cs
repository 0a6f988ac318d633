/*
 * Lets the user search exams by name through a web API and pick one to add to a request kept in a
 * local exam table. A search replaces `items` and builds a new adapter over that same list, so
 * `OnListItemClick` can index `items` by row position. Picking an exam first checks the local
 * table for the same code, then asks the API for the exam's doctors. If doctors come back, it
 * opens `ExamePreAgend_MaisInfo` with them; if not, it stores the exam locally and routes back
 * through `Voltar`. The beneficiary extras received in the starting intent are forwarded unchanged
 * to every screen opened from here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Text;

using NorraVan.Database;
using NorraVan.Model;
using NorraVan.Service;

namespace DorveMex.Droid.View {
    [Activity(Label = "")]

    public class ExamePreAgend_Adicionar : ListActivity {
        /// <summary>
        /// Backing list of the current adapter; every place that replaces it also builds a new
        /// adapter, so row positions and list indexes stay in step.
        /// </summary>
        List<ExamePreAgend> items;
        private RadioButton rbtnContem;
        private RadioButton rbtnIniciaCom;
        private EditText edtNome;
        private ImageButton btnPesquisar;
        private ImageButton btnVoltar;
        private TextView txvMensagem;
        private ProgressBar prbConsulta;

        protected override void OnCreate (Bundle bundle) {
            base.OnCreate (bundle);

            SetContentView (Resource.Layout.ExamePreAgend_Adicionar);

            ActionBar.Hide ();

            // Fast scroll with a permanently visible thumb, for long result lists.
            ListView.FastScrollAlwaysVisible = true;
            ListView.FastScrollEnabled = true;

            rbtnContem = FindViewById<RadioButton>(Resource.Id.rbtnContem);
            rbtnIniciaCom = FindViewById<RadioButton>(Resource.Id.rbtnIniciaCom);
            edtNome = FindViewById<EditText> (Resource.Id.edtNome);
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";
            prbConsulta = FindViewById<ProgressBar>(Resource.Id.prbConsulta);
            prbConsulta.Visibility = ViewStates.Gone;

            // Any edit to the search text empties the list and the message, so results shown
            // always belong to the text in the box; a new search needs the button.
            edtNome.AfterTextChanged += delegate {
                items = new List<ExamePreAgend> ();
                ListAdapter = new ExamePreAgend_AdicionarScreenAdapter (this, items, ListView);
                txvMensagem.Text = "";
            };
            btnPesquisar = FindViewById<ImageButton>(Resource.Id.btnPesquisar);
            if (btnPesquisar != null) {
                btnPesquisar.Click += delegate {
                    CarregarDados();
                };
            }
            // Returns to `MainActivity`; `ClearTop` drops activities above it in the back stack
            // when it is already running.
            ImageButton btnLogo = FindViewById<ImageButton> (Resource.Id.btnLogo);
            if (btnLogo != null) {
                btnLogo.Click += delegate {
                    Intent it = new Intent (this, typeof (MainActivity));
                    it.AddFlags (ActivityFlags.ClearTop);
                    StartActivity (it);
                };
            }
            btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltar);
            btnVoltar.Visibility = ViewStates.Gone;
            if (btnVoltar != null) {
                btnVoltar.Click += delegate {
                    Voltar();
                };
            }

            Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        /// <summary>
        /// Back uses the same routing as `Voltar` instead of simply finishing this screen.
        /// </summary>
        public override void OnBackPressed() {
            Voltar();
        }
        protected override void OnRestart() {
            base.OnRestart();
        }
        /// <summary>
        /// Hides the progress bar that `CarregarMedicos` leaves visible when it opens the next
        /// screen, and restores the prompt if results are still listed.
        /// </summary>
        protected override void OnResume() {
            base.OnResume();
            prbConsulta.Visibility = ViewStates.Gone;
            if (ListView.Count == 0) {
                txvMensagem.Text = "";
            } else {
                txvMensagem.Text = "Selecione um dos Exames abaixo:";
            }
        }
        /// <summary>
        /// Only the search text and the row count are saved, not the results; on restore a count
        /// above zero re-runs the search. The "no result" placeholder counts as one row, so that
        /// search is repeated too.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState) {
            int count = 0;
            if (ListAdapter != null) {
                count = ListAdapter.Count;
            }
            outState.PutString("nome", edtNome.Text);
            outState.PutInt("cont", count);
            base.OnSaveInstanceState(outState);
        }
        protected override void OnRestoreInstanceState(Bundle savedState) {
            base.OnRestoreInstanceState(savedState);

            string s = savedState.GetString("nome");
            if (!string.IsNullOrEmpty(s)) {
                edtNome.Text = s;
            }
            if (savedState.GetInt("cont") > 0) {
                CarregarDados();
            }
        }
        /// <summary>
        /// `position` indexes `items` directly, which holds because the adapter was built over this
        /// same list.
        /// </summary>
        protected override void OnListItemClick(ListView l, Android.Views.View v, int position, long id) {
            ExamePreAgend item;

            item = items[position];
            // The placeholder row added for an empty result has ID -1 and does nothing when
            // clicked.
            if (item.ID < 0) {
                return;
            }
            // Clears the flag the adapter's icon handler sets before it forwards the click here.
            item.setSelecionado(false);

            ExamePreAgendDb examDb = new ExamePreAgendDb();
            // Refuses an exam whose code is already in the local table, so the same exam is never
            // added twice.
            if (examDb.GetItemPorCodExame(item.Codigo) != null) {
                Toast t = Toast.MakeText(this, "Este Exame já foi incluido na solicitação!", ToastLength.Long);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();
                return;
            }

            CarregarMedicos(item.Codigo, item.Nome);
        }

        private void CarregarDados() {
            try {
                // "Contains" needs at least 3 characters and "starts with" at least 1; for example
                // "ab" is rejected in contains mode but accepted in starts-with mode.
                if (rbtnContem.Checked && edtNome.Text.Length < 3) {
                    txvMensagem.Text = txvMensagem.Text = Geral.MENS_NOME_MINIMO(3);
                    return;
                }
                if (rbtnIniciaCom.Checked && edtNome.Text.Length < 1) {
                    txvMensagem.Text = txvMensagem.Text = Geral.MENS_NOME_MINIMO(1);
                    return;
                }
                // Busy state; each exit below (no connection, API reply, exception) turns the
                // progress bar off and re-enables the button.
                txvMensagem.Text = "Pesquisando ...";
                prbConsulta.Visibility = ViewStates.Visible;
                btnPesquisar.Enabled = false;

                if (!AndroidUtil.temConexaoInternet(this)) {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    prbConsulta.Visibility = ViewStates.Gone;
                    btnPesquisar.Enabled = true;
                    return;
                }

                // The card number comes from the intent that started this screen and identifies
                // the beneficiary to the API.
                string numCartao = Intent.GetStringExtra ("NumCartao");
                ExamePreAgendWApi examWapi = new ExamePreAgendWApi(numCartao);

                // Search mode string sent to the API: "contem" by default, "inicia" when the
                // starts-with option is checked.
                string inclusao = "contem";
                if (rbtnIniciaCom.Checked) {
                    inclusao = "inicia";
                }
                // The continuation reads the outcome from `examWapi`'s own state, not from the
                // task result; `ExecuteSynchronously` runs it on the thread that completes the
                // task.
                examWapi.SelecionarExames(edtNome.Text, inclusao).ContinueWith(t =>
                {
                    if (!examWapi.isListaExameOk()) {
                        txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
                    } else {
                        items = examWapi.getListaExames();
                        // An empty result is shown as one placeholder row with ID -1, whose click
                        // and icon are both suppressed by ID checks.
                        if(examWapi.getNumeroExames() == 0) {
                            ExamePreAgend item = new ExamePreAgend();
                            item.ID = -1;
                            items.Add(item);
                            txvMensagem.Text = "Nenhum item foi selecionado.";
                        } else {
                            txvMensagem.Text = "Selecione um dos Exames abaixo:";
                        }
                        ListAdapter = new ExamePreAgend_AdicionarScreenAdapter (this, items, ListView);
                    }
                    prbConsulta.Visibility = ViewStates.Gone;
                    btnPesquisar.Enabled = true;
                }, TaskContinuationOptions.ExecuteSynchronously);
            } catch (Exception e) {
                prbConsulta.Visibility = ViewStates.Gone;
                btnPesquisar.Enabled = true;
                Toast t = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();
            }
        }

        /// <summary>
        /// Also disables the list, so a second row cannot be picked while the doctor lookup for the
        /// first is running.
        /// </summary>
        private void CarregarMedicos(string codExame, string nomeExame) {
            try {
                txvMensagem.Text = "Pesquisando ...";
                prbConsulta.Visibility = ViewStates.Visible;
                btnPesquisar.Enabled = false;
                ListView.Enabled = false;

                if (!AndroidUtil.temConexaoInternet(this)) {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    prbConsulta.Visibility = ViewStates.Gone;
                    btnPesquisar.Enabled = true;
                    ListView.Enabled = true;
                    return;
                }

                string numCartao = Intent.GetStringExtra("NumCartao");
                ExamePreAgendWApi examWapi = new ExamePreAgendWApi(numCartao);

                // The doctor lookup reports through the same `isListaExameOk` and `getListaExames`
                // calls the exam search uses.
                examWapi.SelecionarMedicos(codExame).ContinueWith(t =>
                {
                    if (!examWapi.isListaExameOk()) {
                        txvMensagem.Text = "Não foi possível selecionar os dados. Tente mais tarde.";
                        prbConsulta.Visibility = ViewStates.Gone;
                    } else {
                        Continuar(codExame, nomeExame, examWapi.getListaExames());
                    }
                    // After a lookup that opened the next screen the progress bar stays; OnResume
                    // hides it when the user comes back.
                    btnPesquisar.Enabled = true;
                    ListView.Enabled = true;
                }, TaskContinuationOptions.ExecuteSynchronously);
            } catch (Exception e) {
                prbConsulta.Visibility = ViewStates.Gone;
                btnPesquisar.Enabled = true;
                ListView.Enabled = true;
                txvMensagem.Text = "Selecione um dos Exames abaixo:";
                Toast t = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                t.SetGravity(GravityFlags.Center, 0, 0);
                t.Show();
            }
        }
        /// <summary>
        /// With doctors, sends their codes and names as two parallel lists (same index, same
        /// doctor) plus the beneficiary extras. Without doctors, the exam is saved straight to the
        /// local table and the screen routes back.
        /// </summary>
        private void Continuar(string codExame, string nomeExame, List<ExamePreAgend> medicos) {
            if (medicos != null && medicos.Count > 0) {
                // Lista de medicos
                List<string> codMedico1 = new List<string>();
                List<string> nomeMedico1 = new List<string>();
                foreach (ExamePreAgend item in medicos) {
                    codMedico1.Add(item.CodMedico1);
                    nomeMedico1.Add(item.NomeMedico1);
                }
                Intent it = new Intent(this, typeof(ExamePreAgend_MaisInfo));
                it.PutExtra("Codigo", codExame);
                it.PutExtra("Nome", nomeExame);
                it.PutStringArrayListExtra("CodMedico1", codMedico1);
                it.PutStringArrayListExtra("NomeMedico1", nomeMedico1);
                it.PutExtra("NumCartao", Intent.GetStringExtra("NumCartao"));
                it.PutExtra("NmBeneficiario", Intent.GetStringExtra("NmBeneficiario"));
                it.PutExtra("NrTelefone", Intent.GetStringExtra("NrTelefone"));
                it.PutExtra("NrCelular", Intent.GetStringExtra("NrCelular"));
                it.PutExtra("CdEmail", Intent.GetStringExtra("CdEmail"));
                StartActivity(it);
            } else {
                ExamePreAgend item = new ExamePreAgend();
                ExamePreAgendDb examDb = new ExamePreAgendDb();
                item.Codigo = codExame;
                item.Nome = nomeExame;
                examDb.SaveItem(item);
                Voltar();
            }
        }
        /// <summary>
        /// If the local table holds any exam, opens `ExamePreAgend_Lista` with the beneficiary
        /// extras; otherwise it just finishes and returns to the caller.
        /// </summary>
        private void Voltar() {
            ExamePreAgendDb examDb = new ExamePreAgendDb();
            if (examDb.Count() > 0) {
                Intent it = new Intent(this, typeof(ExamePreAgend_Lista));
                it.PutExtra("NumCartao", Intent.GetStringExtra("NumCartao"));
                it.PutExtra("NmBeneficiario", Intent.GetStringExtra("NmBeneficiario"));
                it.PutExtra("NrTelefone", Intent.GetStringExtra("NrTelefone"));
                it.PutExtra("NrCelular", Intent.GetStringExtra("NrCelular"));
                it.PutExtra("CdEmail", Intent.GetStringExtra("CdEmail"));
                StartActivity(it);
            } else {
                Finish();
            }
        }
    }

    /// <summary>
    /// Shows one row per exam name; item IDs are the row positions.
    /// </summary>
    public class ExamePreAgend_AdicionarScreenAdapter : BaseAdapter<ExamePreAgend> {
        List<ExamePreAgend> items;
        Activity context;
        ListView lista;

        public ExamePreAgend_AdicionarScreenAdapter(Activity context, List<ExamePreAgend> items, ListView lista)
            : base() {
            this.context = context;
            this.items = items;
            this.lista = lista;
        }
        public override long GetItemId(int position) {
            return position;
        }
        public override ExamePreAgend this[int position] {
            get { return items[position]; }
        }
        public override int Count {
            get { return items.Count; }
        }
        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent) {
            ExamePreAgend item = items[position];
            Android.Views.View view = convertView;
            if (view == null) {
                // Handlers and the icon setup run only when a row is first inflated; text and
                // `Tag` are set on every bind below.
                view = context.LayoutInflater.Inflate(Resource.Layout.ExamePreAgend_AdicionarLinha, null);

                ImageButton img = view.FindViewById<ImageButton>(Resource.Id.imgIcone);
                // The icon must not take focus, or the row itself would stop receiving list item
                // clicks.
                img.Focusable = false;
                img.FocusableInTouchMode = false;
                img.Clickable = true;
                // Rows are recycled, so the handler reads the position the view shows now from
                // the icon's Tag, set below on every bind.
                img.Click += delegate(object sender, System.EventArgs args) {
                    int posicao = (int)img.Tag;
                    // Marks the item and routes through the list's item click, so icon taps and
                    // row taps both end in `OnListItemClick`.
                    items[posicao].setSelecionado(true);
                    lista.PerformItemClick(view, posicao, view.Id);
                };

                // The placeholder row (ID -1) gets no icon.
                if (item.ID < 0) {
                    img.Visibility = ViewStates.Gone;
                }
            }
            view.FindViewById<TextView>(Resource.Id.edtNome).Text = item.Nome;
            view.FindViewById<ImageButton>(Resource.Id.imgIcone).Tag = position;

            return view;
        }
    }
}
