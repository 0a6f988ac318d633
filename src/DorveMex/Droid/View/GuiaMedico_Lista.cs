/*
 * Shows a list of providers, either the favourites of the card passed in the Intent or the result
 * of a query built from the filter extras, and lets the user open a provider's detail screen, the
 * plan info screen, the filter screen or the home screen. CarregarDados fetches the rows through
 * ParceiroDb and adds a placeholder row when nothing is found. It then sets a new
 * GuiaMedicoScreenAdapter and rebuilds the side letter index with updateList. The adapter maps
 * each name's first character to the first row that has it; updateList draws those letters in a
 * vertical strip, and displayListItem turns a touch on the strip into a section and then a row to
 * scroll to. The first load runs on a thread-pool thread, later loads run on restart, and every
 * view change goes through RunOnUiThread.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using NorraVan.Model;
using NorraVan.Database;
using Android.Content;
using System;
using Android.Views;
using System.Linq;
using Android.Graphics;
using System.Threading;

namespace DorveMex.Droid.View
{
    using View = Android.Views.View;

    [Activity(Label = "")]
    public class GuiaMedico_Lista : ListActivity
    {
        /// <summary>
        /// Rows shown by the current adapter, replaced on each CarregarDados run; OnListItemClick
        /// indexes it by position, so it must stay the same list the adapter was given.
        /// </summary>
        private List<Parceiro> items;
        private ProgressBar prbConsulta;
        private TextView txvDadosConsulta;
        private TextView txvPlano;
        private ImageButton btnMaisInfo;
        /// <summary>
        /// One ParceiroDb is kept for the activity's whole life, and each load adds its filter
        /// parameters to this same instance before GetItemsPorNome runs.
        /// </summary>
        private ParceiroDb parcDb = new ParceiroDb();
        private bool toqueIndiceRegistrado; // Touch do índice lateral já registrado

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.GuiaMedico_Lista);

            ActionBar.Hide();

            //Relacionar os controles
            ListView.FastScrollAlwaysVisible = true;
            ListView.FastScrollEnabled = true;

            this.prbConsulta = FindViewById<ProgressBar>(Resource.Id.cpb_Carregando);
            // Hidden until CarregarDados makes it visible at the start of a load, and set to Gone
            // when the load ends.
            this.prbConsulta.Visibility = ViewStates.Invisible;

            this.txvDadosConsulta = FindViewById<TextView>(Resource.Id.textdadosPesquisa);
            this.txvPlano = FindViewById<TextView>(Resource.Id.textPlano);

            this.btnMaisInfo = FindViewById<ImageButton>(Resource.Id.btnMaisInfoPlano);
            // Each button is looked up with a null check, so a layout without that button simply
            // gets no handler.
            if (this.btnMaisInfo != null)
                this.btnMaisInfo.Click += (sender, e) => {
                    var screen = new Intent(this, typeof(GuiaMedico_MaisInfoPlano));
                    screen.PutExtra("NumCartao", Intent.GetStringExtra("NumCartao"));
                    // PlanoID falls back to 0 when absent, the same value for which CarregarDados
                    // hides this button.
                    screen.PutExtra("PlanoID", Intent.GetIntExtra("PlanoID", 0));
                    this.StartActivity(screen);
                };

            ImageButton btnFiltro = FindViewById<ImageButton>(Resource.Id.btnFiltro);
            if (btnFiltro != null)
                btnFiltro.Click += (sender, e) => {
                    var numcartao = Intent.GetStringExtra("NumCartao");
                    var screen = new Intent(this, typeof(GuiaMedico_Filtro));
                    screen.PutExtra("NumCartao", numcartao);
                    screen.PutExtra("RemetIndic", Intent.GetStringExtra("RemetIndic"));
                    this.StartActivity(screen);
                    // This list is finished so it leaves the back stack once the filter screen
                    // opens.
                    this.Finish();
                };

            ImageButton btnHome = FindViewById<ImageButton>(Resource.Id.btnHome);
            if (btnHome != null)
                btnHome.Click += (sender, e) => {
                    var screen = new Intent(this, typeof(MainActivity));
                    // ClearTop closes the activities above MainActivity in the task if it is
                    // already there, instead of stacking another copy on top.
                    screen.AddFlags(ActivityFlags.ClearTop);
                    this.StartActivity(screen);
                };

            // The first load runs off the UI thread, so the query and the two-second pause in
            // CarregarDados don't block the screen while it opens.
            System.Threading.ThreadPool.QueueUserWorkItem(o => CarregarDados(true));
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            // Reloads when the activity returns from being stopped, for example after a detail
            // screen closes; this call runs on the UI thread and has no pause.
            CarregarDados();
        }

        protected override void OnListItemClick(ListView l, View v, int position, long id)
        {
            var numcartao = Intent.GetStringExtra("NumCartao");
            var selectedParceiro = items[position];
            // Rows with a negative ID, such as the empty-result placeholder, open nothing.
            if (selectedParceiro.ID < 0)
                return;

            var detalhesScreen = new Intent(this, typeof(GuiaMedico_Detalhes));
            detalhesScreen.PutExtra("NumCartao", numcartao);
            detalhesScreen.PutExtra("RemetIndic", Intent.GetStringExtra("RemetIndic"));
            // The provider's ID, texts and all ten seal flags are sent as extras, together with
            // this screen's card number and RemetIndic value.
            detalhesScreen.PutExtra("ID", selectedParceiro.ID);
            detalhesScreen.PutExtra("Especialidade", selectedParceiro.Especialidade);
            detalhesScreen.PutExtra("Servico", selectedParceiro.Servico);
            detalhesScreen.PutExtra("Area_De_Atuacao", selectedParceiro.Area_De_Atuacao);
            detalhesScreen.PutExtra("AOURGENCIA_EMERGENCIA", selectedParceiro.AOURGENCIA_EMERGENCIA);
            detalhesScreen.PutExtra("Acred_DICQ", selectedParceiro.Acred_DICQ);
            detalhesScreen.PutExtra("Acred_CBA", selectedParceiro.Acred_CBA);
            detalhesScreen.PutExtra("Acred_IQG", selectedParceiro.Acred_IQG);
            detalhesScreen.PutExtra("Acred_ONA", selectedParceiro.Acred_ONA);
            detalhesScreen.PutExtra("Acred_PALC", selectedParceiro.Acred_PALC);
            detalhesScreen.PutExtra("Indic_E", selectedParceiro.Indic_E);
            detalhesScreen.PutExtra("Indic_N", selectedParceiro.Indic_N);
            detalhesScreen.PutExtra("Indic_P", selectedParceiro.Indic_P);
            detalhesScreen.PutExtra("Indic_Q", selectedParceiro.Indic_Q);
            detalhesScreen.PutExtra("Indic_R", selectedParceiro.Indic_R);
            this.StartActivity(detalhesScreen);
        }

        /// <summary>
        /// Loads the rows and rebuilds the list; it can run on any thread, since every view change
        /// is posted with RunOnUiThread. comPausa is true only for the first load, from OnCreate.
        /// </summary>
        private void CarregarDados(bool comPausa = false){
            //Pegar e exibir as informações do usuario e planos
            var numCartao = Intent.GetStringExtra("NumCartao");
            // When called from the pool thread, this header setup is posted first, so the progress
            // bar shows while the query below runs.
            RunOnUiThread(() =>
            {
                this.prbConsulta.Visibility = ViewStates.Visible;
                this.txvDadosConsulta.Text = "Cartão: " + Usuario.formatar(numCartao) + " " + DateTime.Today.ToString("dd/MM/yy");
                this.txvPlano.Text = "Plano: " + Intent.GetStringExtra("NoContrato");

                //Caso nenhum cartão seja selecionado o campo "Cartão" irá ficar oculto
                if(Usuario.cartaoNaoInformado(numCartao))
                    this.txvDadosConsulta.Visibility = ViewStates.Gone;
                //Caso o plano não tenho nenhuma informação, ocultar o botão para mais informações
                if (Intent.GetIntExtra("PlanoID", 0) == 0)
                    this.btnMaisInfo.Visibility = ViewStates.Gone;
            });

            // The favourites path ignores every filter extra and uses only the card number.
            if (Intent.GetBooleanExtra("Favorito", false))
            {
                items = parcDb.GetItemsFavoritos(numCartao).ToList();
                // Only this path changes the title.
                RunOnUiThread(() => FindViewById<TextView>(Resource.Id.textHome).Text = "Guia Médico - Favoritos");
            }
            else{
                //Adicionar os parâmetros filtrados.
                var cidade = Intent.GetStringExtra("Cidade");
                if (!string.IsNullOrEmpty(cidade) && !cidade.Equals("Todas")) 
                    parcDb.addParam("Cidade", cidade);
                var bairro = Intent.GetStringExtra("Bairro");
                if (!string.IsNullOrEmpty(bairro) && !bairro.Equals("Todos")) 
                    parcDb.addParam("Bairro", bairro);
                // The urgency flag is read here but added after Area_De_Atuacao and only when
                // true, so false means no filter rather than a filter on false.
                var aurgEmerg = Intent.GetBooleanExtra("AOURGENCIA_EMERGENCIA", false);
                var TpPrestador = Intent.GetStringExtra("TpPrestador");
                if (!string.IsNullOrEmpty(TpPrestador) && !TpPrestador.Equals("Todos")) 
                    parcDb.addParam("TpPrestador", TpPrestador);
                var Qualificacao = Intent.GetStringExtra("Qualificacao");
                if (!string.IsNullOrEmpty(Qualificacao) && !Qualificacao.Equals("Todas")) 
                    parcDb.addParam("Qualificacao", Qualificacao);
                var Especialidade = Intent.GetStringExtra("Especialidade");
                if (!string.IsNullOrEmpty(Especialidade) && !Especialidade.Equals("Todas")) 
                    parcDb.addParam("Especialidade", Especialidade);
                var Area_De_Atuacao = Intent.GetStringExtra("Area_De_Atuacao");
                if (!string.IsNullOrEmpty(Area_De_Atuacao) && !Area_De_Atuacao.Equals("Todas")) 
                    parcDb.addParam("Area_De_Atuacao", Area_De_Atuacao);
                if (aurgEmerg) 
                    parcDb.addParam("AOURGENCIA_EMERGENCIA", aurgEmerg);
                var Nome = Intent.GetStringExtra("Nome");
                // Nome is added for any non-empty text; it has no "all" value to skip.
                if (!string.IsNullOrEmpty(Nome)) 
                    parcDb.addParam("Nome", Nome);
                // The query uses the parameters gathered above in this ParceiroDb instance.
                items = parcDb.GetItemsPorNome().ToList();
            }

            // Reorganizar runs only when there are rows, so the placeholder path shows its single
            // row as it stands.
            if (items.Count > 0){
                //Reorganizar os items para colocar uma letra antes do item para colocar no "quick scroll"
                items = Parceiro.Reorganizar(items);
            }
            else{
                // The placeholder's ID of -1 makes OnListItemClick ignore it, but its first
                // character still becomes a section of the index.
                Parceiro parceiroVazio = new Parceiro();
                parceiroVazio.Nome = "Nenhuma informação encontrada.";
                parceiroVazio.ID = -1;
                items.Add(parceiroVazio);
            }

            // A new adapter is built on every load, and its constructor recomputes the section
            // index from the new items.
            RunOnUiThread(() => ListAdapter = new GuiaMedicoScreenAdapter(this, items));
            //Caso não é realize uma pausa, todas as alterações realizadas não serão exibidas.
            if (comPausa) Thread.Sleep(2000);
            // updateList reads the sections of ListAdapter, so it is posted after the adapter is
            // set; both posts run on the UI thread in this order.
            RunOnUiThread(() =>
            {
                //Atualiza a lista de "quick scroll"
                updateList();
                this.prbConsulta.Visibility = ViewStates.Gone;
            });
        }

        //UPDATE QUICKCROLLER
        private void updateList()
        {
            LinearLayout layoutIndex = FindViewById<LinearLayout>(Resource.Id.layoutIndex);
            // Letters from the previous load are cleared before the strip is redrawn.
            layoutIndex.RemoveAllViews();
            var adapter = (GuiaMedicoScreenAdapter)ListAdapter;
            // Only the adapter's section count is used here; with no sections, the strip stays
            // empty.
            int indexListSize = adapter.GetSections().Length;
            if (indexListSize < 1)
                return;

            // preferred number of index items (as index item height approaches the minimum,
            // reduce the number of index items)
            int indexMaxSize = (int)Math.Floor(ListView.Height / 20d);
            // This allows about one letter per 20 pixels of list height; before the list is laid
            // out its height is 0, so the limit is clamped to 1.
            if (indexMaxSize < 1)
                indexMaxSize = 1;

            int tmpIndexListSize = indexListSize;
            // Halves the letter count until it fits; for example, 40 sections in a 600-pixel list
            // give a limit of 30, so 40 becomes 20.
            while (tmpIndexListSize > indexMaxSize)
                tmpIndexListSize /= 2;

            double passo;
            // passo is the step between drawn sections; indexListSize / tmpIndexListSize is
            // integer division before it becomes a double, so 40 / 20 = 2, while 26 sections with
            // a limit of 10 go 26→13→6 and 26 / 6 = 4.
            if (tmpIndexListSize > 0)
                passo = indexListSize / tmpIndexListSize;
            else
                passo = 1;

            // i counts sections from 1, so i - 1 is the section index; with 40 sections and a step
            // of 2, sections 0, 2, …, 38 are drawn, 20 letters in all.
            for (double i = 1; i <= indexListSize; i = i + passo)
            {
                string tmpIndexItem = adapter.GetSection((int)i - 1);
                TextView indexItem = new TextView(this);
                indexItem.Text = tmpIndexItem;
                indexItem.Gravity = GravityFlags.Center;
                indexItem.TextSize = 15;
                indexItem.SetTextColor(new Color(Geral.COR_DALDAREN_R, Geral.COR_DALDAREN_G, Geral.COR_DALDAREN_B));
                // A weight of 1 on each letter shares the strip's height equally among the drawn
                // letters.
                LinearLayout.LayoutParams param = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, 1);
                indexItem.LayoutParameters = param;
                layoutIndex.AddView(indexItem);
            }

            // Registered on the first build only, so one touch runs displayListItem once.
            if (toqueIndiceRegistrado)
                return;
            toqueIndiceRegistrado = true;
            // The touch position goes into the static fields below, and displayListItem reads it
            // right away.
            layoutIndex.Touch += delegate (object sender, View.TouchEventArgs args)
            {
                sideIndexX = args.Event.GetX();
                sideIndexY = args.Event.GetY();
                displayListItem();
            };
        }

        /// <summary>
        /// Static, so these are shared by every instance of this activity; only the index touch
        /// handler writes them.
        /// </summary>
        private static float sideIndexX;
        private static float sideIndexY;
        /// <summary>
        /// Maps a touch on the strip to a row by dividing the strip height by the total section
        /// count, not by the number of letters drawn, so when updateList skipped letters the chosen
        /// section can differ from the letter under the finger.
        /// </summary>
        private void displayListItem()
        {
            LinearLayout layoutIndex = FindViewById<LinearLayout>(Resource.Id.layoutIndex);
            var adapter = (GuiaMedicoScreenAdapter)ListAdapter;

            double indexListSize = adapter.GetSections().Length;
            // For example, a 400-pixel strip with 20 sections gives 20 pixels each, and a touch at
            // y = 130 selects section 6.
            double eachItemHeight = layoutIndex.Height / indexListSize;

            var selectedIndex = (int)(sideIndexY / eachItemHeight);

            // Touches below the last section are ignored; a touch above the strip gives a negative
            // index, which GetSection clamps to 0.
            if (selectedIndex < indexListSize)
            {
                int position = adapter.GetPositionForSection(selectedIndex);
                // Scrolls the list to the first row of the chosen section.
                SetSelection(position);
            }
        }
    }

    //GUIAMEDICO
    public class GuiaMedicoScreenAdapter : BaseAdapter<Parceiro>, Android.Widget.ISectionIndexer
    {
        /// <summary>
        /// The activity's own list is stored, not copied, so the adapter and the activity's items
        /// field refer to the same list.
        /// </summary>
        List<Parceiro> items;
        Activity context;

        /// <summary>
        /// Maps the first character of Nome to the index of the first row starting with it; later
        /// rows with the same character leave the entry unchanged.
        /// </summary>
        private Dictionary<string, int> alphaIndex;
        private string[] sections;
        /// <summary>
        /// The same letters as sections, wrapped as Java strings for the ISectionIndexer contract.
        /// </summary>
        private Java.Lang.Object[] sectionsObjects;

        public GuiaMedicoScreenAdapter(Activity context, List<Parceiro> items)
        {
            this.context = context;
            this.items = items;
            //Criar o dictionary com a primeira letra
            alphaIndex = new Dictionary<string, int>();
            for (int i = 0; i < items.Count; i++)
            {
                // Rows with a null Nome add no section.
                if (items[i].Nome != null)
                {
                    // Sections are case-sensitive single characters, so "a" and "A" become
                    // separate entries.
                    String ch = items[i].Nome.Substring(0, 1);
                    if (!alphaIndex.ContainsKey(ch))
                    {
                        alphaIndex.Add(ch, i);
                    }
                }
            }
            //Adiciona no array as letras do alphaIndex.
            sections = new String[alphaIndex.Keys.Count];
            // Section numbers index into this array, which follows the order of alphaIndex.Keys.
            alphaIndex.Keys.CopyTo(sections, 0);

            //Adiciona no array generico as letras que estão no array.
            sectionsObjects = new Java.Lang.Object[sections.Length];
            for (int i = 0; i < sections.Length; i++)
            {
                sectionsObjects[i] = new Java.Lang.String(sections[i]);
            }
        }
        public override long GetItemId(int position)
        {
            // Positions double as row IDs.
            return position;
        }

        public override Parceiro this[int position]
        {
            get { return items[position]; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            View view = convertView;
            // convertView is reused when given, so every field below is reassigned to drop the
            // previous row's values.
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.GuiaMedico_LinhaLista, null);

            view.FindViewById<TextView>(Resource.Id.campoNome).Text = item.NomeCRM;
            view.FindViewById<TextView>(Resource.Id.campoEndereco).Text = item.Logradouro;
            view.FindViewById<TextView>(Resource.Id.campoBairroQualificacao).Text = item.BairroCepCidade;
            view.FindViewById<TextView>(Resource.Id.campoTelefone).Text = item.Telefone;
            view.FindViewById<TextView>(Resource.Id.campoEspecialide).Text = item.EspecialidadeServico;
            var selosLayout = view.FindViewById<LinearLayout>(Resource.Id.layoutSelos);

            // Counts the filled seal slots; each setImagem call gets the count so far and returns
            // it, one higher when its flag is true.
            int qtdImagensMostradas = 0;

            // Flags are tried in this fixed order, so only the first four true ones get slots; for
            // example, CBA, ONA and Indic_Q true fill slots 1–3 with those images and slot 4 is
            // hidden.
            qtdImagensMostradas = setImagem(view, item.Acred_DICQ, Resource.Drawable.AppGuiaMedicoDicq46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Acred_CBA, Resource.Drawable.AppGuiaMedicoCba46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Acred_IQG, Resource.Drawable.AppGuiaMedicoQualiGsm46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Acred_ONA, Resource.Drawable.AppGuiaMedicoOna46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Acred_PALC, Resource.Drawable.AppGuiaMedicoPacientesSeguros46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Indic_E, Resource.Drawable.AppMedicoGuiaExcelencia46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Indic_N, Resource.Drawable.AppGuiaMedicoNespecial46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Indic_P, Resource.Drawable.AppGuiaMedicoGuiaPalc46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Indic_Q, Resource.Drawable.AppGuiaMedicoQualidade46, qtdImagensMostradas);
            qtdImagensMostradas = setImagem(view, item.Indic_R, Resource.Drawable.AppMedicoRegionalizado46, qtdImagensMostradas);

            // Slots past the count are hidden so images left over from a recycled row don't show.
            view.FindViewById<ImageView>(Resource.Id.campoImage1).Visibility = qtdImagensMostradas >= 1 ? ViewStates.Visible : ViewStates.Gone;
            view.FindViewById<ImageView>(Resource.Id.campoImage2).Visibility = qtdImagensMostradas >= 2 ? ViewStates.Visible : ViewStates.Gone;
            view.FindViewById<ImageView>(Resource.Id.campoImage3).Visibility = qtdImagensMostradas >= 3 ? ViewStates.Visible : ViewStates.Gone;
            view.FindViewById<ImageView>(Resource.Id.campoImage4).Visibility = qtdImagensMostradas >= 4 ? ViewStates.Visible : ViewStates.Gone;

            // The seal layout is hidden only when all ten flags are false, which is also when no
            // slot was filled.
            if (!item.Acred_DICQ && !item.Acred_CBA && !item.Acred_IQG && !item.Acred_ONA && !item.Acred_PALC && !item.Indic_E && !item.Indic_N && !item.Indic_P && !item.Indic_Q && !item.Indic_R)
                view.FindViewById<LinearLayout>(Resource.Id.layoutSelos).Visibility = ViewStates.Gone;
            else
                view.FindViewById<LinearLayout>(Resource.Id.layoutSelos).Visibility = ViewStates.Visible;
            
            return view;
        }

        /// <summary>
        /// coluna is the number of slots filled so far, and a true flag takes the next one. At 4,
        /// another true flag raises the count to 5 without setting an image, and from then on the
        /// count comes back unchanged.
        /// </summary>
        int setImagem(View view, bool usarImagem, int resourceId, int coluna)
        {
            if (!usarImagem || coluna > 4) return coluna;
            coluna++;

            if (coluna == 1)
                view.FindViewById<ImageView>(Resource.Id.campoImage1).SetImageResource(resourceId);
            else if (coluna == 2)
                view.FindViewById<ImageView>(Resource.Id.campoImage2).SetImageResource(resourceId);
            else if (coluna == 3)
                view.FindViewById<ImageView>(Resource.Id.campoImage3).SetImageResource(resourceId);
            else if (coluna == 4)
                view.FindViewById<ImageView>(Resource.Id.campoImage4).SetImageResource(resourceId);
            return coluna;
        }

        public Java.Lang.Object[] GetSections()
        {
            return sectionsObjects;
        }
        public int GetPositionForSection(int section)
        {
            // The section number is clamped by GetSection, then the letter's first row is looked
            // up.
            return alphaIndex[GetSection(section)];
        }

        /// <summary>
        /// Returns the last section whose first row is at or before position, stopping at the first
        /// one that starts later; with sections starting at rows 0, 5 and 9, position 7 gives
        /// section 1.
        /// </summary>
        public int GetSectionForPosition(int position)
        {
            int prevSection = 0;
            for (int i = 0; i < sections.Length; i++)
            {
                if (GetPositionForSection(i) > position)
                    break;
                prevSection = i;
            }
            return prevSection;
        }
        public string GetSection(int section)
        {
            // Out-of-range numbers are clamped to the first or last section; with no sections, the
            // last index is -1.
            if (section < 0) section = 0;
            if (section >= sections.Length) section = sections.Length - 1;
            return sections[section];
        }
    }
}
