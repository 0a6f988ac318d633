/*
 * Drives a medical guide search form: it fills spinners from local database tables, chains them so
 * that picking a city reloads neighbourhoods and specialties and picking a resource type reloads
 * areas of practice, then sends the chosen names as extras to GuiaMedico_Lista. The fields
 * cidadeOld, bairroOld and especialidadeOld carry the last saved selections across recreation, so
 * the reload methods can reselect them. Each getter reads the current spinner position and falls
 * back to a blank model object when its adapter is empty. A favourites button skips the filters
 * and opens the list in favourites mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using NorraVan.Database;
using NorraVan.Model;

namespace DorveMex.Droid.View
{
	/// <summary>
	/// Search filter screen; the default action bar is hidden in OnCreate and replaced by the
	/// layout's own home and favourite buttons.
	/// </summary>
	[Activity (Label = "Guia Médico - Pesquisa")]			
	public class GuiaMedico_Filtro : Activity
	{

		TextView txvCabPlano;
		TextView txvCabCidade;
		TextView txvCabBairro;
        TextView txvMensagem;

        CheckBox chkUrgEmerg;
		Spinner spnPlano;
		Spinner spnCidade;
		Spinner spnBairro;
        Spinner spnTipoRecurso;
		Spinner spnQualificacao;
		Spinner spnEspecialidade;
        Spinner spnAreaAtuacao;
        EditText edtNome;
        Button btnPesquisar;

        /// <summary>
        /// Names saved in OnSaveInstanceState and read back in OnRestoreInstanceState; null on a
        /// fresh start, so CarregarBairro and CarregarEspecialidade reselect nothing until a state
        /// has been restored.
        /// </summary>
        string cidadeOld;
        string bairroOld;
        string especialidadeOld;

        protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetContentView(Resource.Layout.GuiaMedico_Filtro);

			ActionBar.Hide();

			txvCabPlano  		 = FindViewById<TextView>(Resource.Id.txvCabPlano);
			txvCabCidade 		 = FindViewById<TextView>(Resource.Id.txvCabCidade);
            txvCabBairro         = FindViewById<TextView>(Resource.Id.txvCabBairro);
            chkUrgEmerg          = FindViewById<CheckBox>(Resource.Id.chkUrgEmerg);
			spnPlano 			 = FindViewById<Spinner>(Resource.Id.spnPlano);
			spnCidade 			 = FindViewById<Spinner>(Resource.Id.spnCidade);
			spnBairro 			 = FindViewById<Spinner>(Resource.Id.spnBairro);
            spnTipoRecurso       = FindViewById<Spinner>(Resource.Id.spnTipoRecurso);
            spnQualificacao 	 = FindViewById<Spinner>(Resource.Id.spnQualificacao);
			spnEspecialidade 	 = FindViewById<Spinner>(Resource.Id.spnEspecialidade);
            spnAreaAtuacao       = FindViewById<Spinner>(Resource.Id.spnAreaAtuacao);
            edtNome              = FindViewById<EditText>(Resource.Id.edtNome);

            // Cleared here so reselection only follows a state saved by OnSaveInstanceState and
            // restored by OnRestoreInstanceState.
            cidadeOld = null;
            bairroOld = null;
            especialidadeOld = null;

            if (spnCidade != null)
            {
                spnCidade.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
                {
                    var spndd = (Spinner)sender;
                    Cidade_Adapter cidadeAdapter = (Cidade_Adapter)spnCidade.Adapter;
                    // The name is taken from the adapter's data at the event position, not from
                    // the view text, so the "Todas" entry yields the literal "Todas" that
                    // CarregarBairro tests for.
                    String nomecidade = cidadeAdapter.GetDados(e.Position).Nome;
                    CarregarBairro(nomecidade);
                    CarregarEspecialidade(nomecidade, "Todos");
                };
            }

            if (spnBairro != null)
            {
                spnBairro.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
                {
                    var spndd = (Spinner)sender;
                    Bairro_Adapter bairroAdapter = (Bairro_Adapter)spnBairro.Adapter;
                    // Reads the city from the current spinner selection, so specialties are
                    // filtered by both city and neighbourhood; this handler runs again whenever
                    // CarregarBairro installs a new adapter or reselects an item.
                    string nomeCidade = getCidade().Nome;
                    string nomeBairro = bairroAdapter.GetDados(e.Position).Nome;
                    CarregarEspecialidade(nomeCidade, nomeBairro);
                };
            }

            if (spnTipoRecurso != null)
            {
                spnTipoRecurso.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
                {
                    var spndd = (Spinner)sender;
                    ListaNomes_Adapter tipoRecursoAdapter = (ListaNomes_Adapter)spnTipoRecurso.Adapter;
                    string tipoRecurso = tipoRecursoAdapter.GetDados(e.Position);
                    CarregarAreaAtuacao(tipoRecurso);
                };
            }

            
            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            // Status line for the search; Continuar sets it to "Pesquisando ..." and
            // OnRestart/OnResume clear it when the user comes back.
            txvMensagem.Text = "";

            btnPesquisar = FindViewById<Button>(Resource.Id.btnPesquisar);
			if(btnPesquisar != null)
			{
                btnPesquisar.Click += delegate
                {
                    Continuar();
                };
			}

			ImageButton ibtHome = FindViewById<ImageButton>(Resource.Id.ibtHome);
			if(ibtHome != null) 
			{
				ibtHome.Click += delegate 
				{
					Intent intent = new Intent(this, typeof(MainActivity));
					// ClearTop brings an existing MainActivity in this task to the front and
					// closes the activities above it, this one included.
					intent.AddFlags(ActivityFlags.ClearTop);
					StartActivity(intent);
				};
			}

            ImageButton imageButtonFavorito = FindViewById<ImageButton>(Resource.Id.imageButtonFavorito);
            if (imageButtonFavorito != null)
            {
                imageButtonFavorito.Click += delegate
                {
                    // The card number comes from the launching intent and is handed on unchanged
                    // to the list screen.
                    string numCartao = Intent.GetStringExtra("NumCartao");
                    FavoritoDb favoritosDb = new FavoritoDb();
                    int qtd = favoritosDb.CountItemsPorCartao(numCartao);
                    // With no favourites stored for the card the user gets a centred toast and
                    // stays on this screen.
                    if (qtd == 0)
                    {
                        Toast toast = Toast.MakeText(this, "Não há favoritos cadastrados!", ToastLength.Short);
                        toast.SetGravity(GravityFlags.Center, 0, 0);
                        toast.Show();
                        return;
                    }

                    InfoPlano infoPlano = getPlano();
                    Intent intent = new Intent(this, typeof(GuiaMedico_Lista));
                    intent.PutExtra("NumCartao", numCartao);
                    intent.PutExtra("RemetIndic", Intent.GetStringExtra("RemetIndic"));
                    // Favourite mode sends only card, sender and plan extras; the filter values
                    // are not sent, and Finish removes this screen from the back stack, unlike a
                    // normal search.
                    intent.PutExtra("Favorito", true);
                    intent.PutExtra("PlanoID", infoPlano.ID);
                    intent.PutExtra("NoContrato", infoPlano.NoContrato);
                    StartActivity(intent);
                    Finish();
                };
            }

            // Adapters are filled in this order; city comes before specialty and type before area,
            // and the spinners' selection events later reload the dependent lists with the real
            // selections.
            CarregarPlano();
			CarregarCidade();
            CarregarTipoRecurso();
            CarregarQualificacao();
            // Initial specialty list for all cities and neighbourhoods; the city handler replaces
            // it once the spinner reports its first selection.
            CarregarEspecialidade("Todas", "Todos");
            // An empty type loads every area of practice until the type spinner reports a
            // selection.
            CarregarAreaAtuacao("");


            // Keeps the soft keyboard hidden when the screen opens even though edtNome is present.
            this.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            txvMensagem.Text = "";
        }

        protected override void OnResume()
        {
            base.OnResume();
            txvMensagem.Text = "";
        }

        /// <summary>
        /// Captures the currently selected names, not positions, because the lists are rebuilt from
        /// the database and positions may shift.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {

            Cidade_Adapter cidadeAdapter = (Cidade_Adapter)spnCidade.Adapter;
            Bairro_Adapter bairroAdapter = (Bairro_Adapter)spnBairro.Adapter;
            Especialidade_Adapter especialidadeAdapter = (Especialidade_Adapter)spnEspecialidade.Adapter;

            cidadeOld = "";
            bairroOld = "";
            especialidadeOld = "";

            // SelectedItemPosition is negative when nothing is selected, for example on the
            // disabled, empty neighbourhood spinner; the saved value then stays "".
            if (spnCidade.SelectedItemPosition >= 0)
            {
                cidadeOld = cidadeAdapter.GetDados(spnCidade.SelectedItemPosition).Nome;
			}

            if (spnBairro.SelectedItemPosition >= 0)
            {
                bairroOld = bairroAdapter.GetDados(spnBairro.SelectedItemPosition).Nome;
			}

            if (spnEspecialidade.SelectedItemPosition >= 0)
            {
                especialidadeOld = especialidadeAdapter.GetDados(spnEspecialidade.SelectedItemPosition).Nome;
			}

            // Keys must match those read in OnRestoreInstanceState.
            outState.PutString("cidade", cidadeOld);
			outState.PutString("bairro", bairroOld);
			outState.PutString("especialidade", especialidadeOld);

			base.OnSaveInstanceState(outState);
		}

        protected override void OnRestoreInstanceState(Bundle savedState)
        {
            base.OnRestoreInstanceState(savedState);

            // Only the fields are updated here; the spinners pick the values up when their reload
            // methods run on the next selection event and compare against them.
            cidadeOld = savedState.GetString("cidade");
			bairroOld = savedState.GetString("bairro");
			especialidadeOld = savedState.GetString("especialidade");
		}

        private void CarregarPlano()
        {
            // When cartaoInformado accepts the card number the plan picker is hidden, and getPlano
            // reads the plan from InfoMeuPlanoDb instead of the spinner.
            if (Usuario.cartaoInformado(Intent.GetStringExtra("NumCartao")))
            {
                txvCabPlano.Visibility = ViewStates.Gone;
                spnPlano.Visibility = ViewStates.Gone;
            }
            else
            {
                List<InfoPlano> lstPlano = new List<InfoPlano>();
                InfoPlanoDb objPlanoDb = new InfoPlanoDb();

                // Plans are listed in ascending NrRegistro_ANS order.
                lstPlano.AddRange(objPlanoDb.GetAllItems().ToList().OrderBy(o => o.NrRegistro_ANS));

                if (lstPlano.Count == 0)
                {
                    // A blank placeholder keeps the spinner non-empty, so getPlano can always read
                    // a selected position on this branch.
                    lstPlano.Add(new InfoPlano());
                }

                InfoPlano_Adapter infoPlanoAdapter = new InfoPlano_Adapter(this, Resource.Layout.TextoMedio, lstPlano);
                infoPlanoAdapter.SetDropDownViewResource(Resource.Layout.TextoMedio);
                spnPlano.Adapter = infoPlanoAdapter;

            }

        }

        private InfoPlano getPlano()
        {
            InfoPlano infoPlano = new InfoPlano();
            // Both branches must agree with CarregarPlano: the card branch ignores the hidden
            // spinner and returns a blank InfoPlano when InfoMeuPlanoDb has no rows.
            if (Usuario.cartaoInformado(Intent.GetStringExtra("NumCartao")))
            {
                InfoMeuPlanoDb objMeuPlanoDb = new InfoMeuPlanoDb();
                if (objMeuPlanoDb.Count() > 0)
                {
                    infoPlano = objMeuPlanoDb.GetItemMeuPlano();
                }
            }
            else
            {
                InfoPlano_Adapter infoPlanoAdapter = (InfoPlano_Adapter)spnPlano.Adapter;
                if (infoPlanoAdapter.Count > 0)
                {
                    return infoPlanoAdapter.GetDados(spnPlano.SelectedItemPosition);
                }
            }
            return infoPlano;
        }

        private void CarregarCidade()
        {
            List<Cidade> lstCidade = new List<Cidade>();
            Cidade cidade = new Cidade();
            Cidade cidadeFiltro = new Cidade();
            CidadeDb objCidadeDb = new CidadeDb();
            // "Todas" is the no-filter sentinel at position 0; CarregarBairro and
            // CarregarEspecialidade compare against this exact string.
            cidade.Nome = "Todas";
            lstCidade.Add(cidade);

            // Database cities follow the sentinel in name order.
            lstCidade.AddRange(objCidadeDb.GetItems().ToList().OrderBy(o => o.Nome));

            Cidade_Adapter adapterCidade = new Cidade_Adapter(this, Resource.Layout.TextoMedio, lstCidade);
            adapterCidade.SetDropDownViewResource(Resource.Layout.TextoMedio);
            spnCidade.Adapter = adapterCidade;
            foreach (var itCidade in lstCidade)
            {
                if (!itCidade.Nome.Equals("Todas"))
                {
                    if (itCidade.Nome.ToUpper().StartsWith("JALTERIA"))
                    {
                        // The first city whose name starts with "JALTERIA" becomes the default
                        // selection, and "Todas" is skipped. The list is sorted by name, so with
                        // several matches the alphabetically first one wins. With no match,
                        // "Todas" at position 0 stays selected.
                        spnCidade.SetSelection(lstCidade.IndexOf(itCidade));
                        break;
                    }
                }
            }
        }

        private Cidade getCidade()
        {
            Cidade_Adapter cidadeAdapter = (Cidade_Adapter)spnCidade.Adapter;
            if (cidadeAdapter.Count > 0)
            {
                // The city list always holds at least "Todas", so this branch is the one normally
                // taken.
                return cidadeAdapter.GetDados(spnCidade.SelectedItemPosition);
            }
            return new Cidade();
        }

        private void CarregarBairro(string nomeCidade)
        {
            List<Bairro> lstBairro;
            Bairro_Adapter bairroAdapter;
            // Choosing "Todas" greys the neighbourhood label, disables the spinner and installs an
            // empty adapter, so getBairro then returns a blank Bairro.
            if (nomeCidade.Equals("Todas"))
            {
                txvCabBairro.SetTextAppearance(this, Resource.Style.fontLabelOff);
                spnBairro.Enabled = false;
                lstBairro = new List<Bairro>();
                bairroAdapter = new Bairro_Adapter(this, Resource.Layout.TextoMedio, lstBairro);
                bairroAdapter.SetDropDownViewResource(Resource.Layout.TextoMedio);
                spnBairro.Adapter = bairroAdapter;
                return;
            }

            txvCabBairro.SetTextAppearance(this, Resource.Style.fontLabel);
            spnBairro.Enabled = true;
            lstBairro = new List<Bairro>();
            Bairro bairro = new Bairro();
            BairroDb objBairroDb = new BairroDb();
            // ativacao do bairro
            bairro.Nome = "Todos";
            lstBairro.Add(bairro);

            lstBairro.AddRange(objBairroDb.GetItemsPorCidade(nomeCidade).ToList().OrderBy(o => o.Nome));

            bairroAdapter = new Bairro_Adapter(this, Resource.Layout.TextoMedio, lstBairro);
            bairroAdapter.SetDropDownViewResource(Resource.Layout.TextoMedio);
            spnBairro.Adapter = bairroAdapter;
            // Reselects only when the city matches the saved one; for example, saved city "A" and
            // neighbourhood "B" restores "B" when the city handler reloads "A", and that selection
            // fires the neighbourhood handler, which in turn restores the specialty.
            if (nomeCidade == cidadeOld)
            {
                for (int i = 0; i < bairroAdapter.Count; i++)
                {
                    if (bairroAdapter.GetDados(i).Nome.Equals(bairroOld))
                    {
                        spnBairro.SetSelection(i);
                        break;
                    }
                }
            }
        }

        private Bairro getBairro()
        {
            Bairro_Adapter bairroAdapter = (Bairro_Adapter)spnBairro.Adapter;
            if (bairroAdapter.Count > 0)
            {
                // With the disabled empty adapter this branch is skipped and a new Bairro is
                // returned.
                return bairroAdapter.GetDados(spnBairro.SelectedItemPosition);
            }
            return new Bairro();
        }

        private void CarregarTipoRecurso()
        {
			List<string> lstTipoRecurso = new List<string>();
            Parceiro objParceiro = new Parceiro();

            lstTipoRecurso = objParceiro.getListaTpPrestador();

            ListaNomes_Adapter tipoRecursoAdapter = new ListaNomes_Adapter(this, Resource.Layout.TextoMedio, lstTipoRecurso);
            tipoRecursoAdapter.SetDropDownViewResource(Resource.Layout.TextoMedio);
            spnTipoRecurso.Adapter = tipoRecursoAdapter;
		}

        private string getTipoRecurso()
        {
            ListaNomes_Adapter tipoRecursoAdapter = (ListaNomes_Adapter)spnTipoRecurso.Adapter;
            // Returns the string at the selected position; this value is sent as the "TpPrestador"
            // extra.
            return tipoRecursoAdapter.GetDados(spnTipoRecurso.SelectedItemPosition);
        }


		private void CarregarQualificacao()
		{
			List<string> lstQualificacao = new List<string>();
            Parceiro objParceiro = new Parceiro();

            // Qualification choices also come from Parceiro, used as returned with no sentinel
            // added.
            lstQualificacao = objParceiro.getListaQualificacao();

            ListaNomes_Adapter qualificacaoAdapter = new ListaNomes_Adapter(this, Resource.Layout.TextoMedio, lstQualificacao);
            qualificacaoAdapter.SetDropDownViewResource(Resource.Layout.TextoMedio);
			spnQualificacao.Adapter = qualificacaoAdapter;
		}

        private string getQualificacao()
        {
            ListaNomes_Adapter qualificacaoAdapter = (ListaNomes_Adapter)spnQualificacao.Adapter;
            return qualificacaoAdapter.GetDados(spnQualificacao.SelectedItemPosition);
        }


        private void CarregarEspecialidade(string nomeCidade, string nomeBairro)
        {
            List<Especialidade> lstEspecialidade = new List<Especialidade>();
			Especialidade especialidade = new Especialidade();
            EspecialidadeDb objEspecialidadeDb = new EspecialidadeDb();

            // "Todas" heads the list as the no-specialty filter, ahead of the specialties for the
            // given city and neighbourhood in name order.
            especialidade.Nome = "Todas";
            lstEspecialidade.Add(especialidade);
            lstEspecialidade.AddRange(objEspecialidadeDb.GetItemsPorCidadeBairro(nomeCidade, nomeBairro).ToList().OrderBy(o => o.Nome));

            Especialidade_Adapter especialidadeAdapter = new Especialidade_Adapter(this, Resource.Layout.TextoMedio, lstEspecialidade);
            especialidadeAdapter.SetDropDownViewResource(Resource.Layout.TextoMedio);
            spnEspecialidade.Adapter = especialidadeAdapter;

			if ((!nomeCidade.Equals("Todas")) || (!nomeBairro.Equals("Todos")))
			{
                // The saved specialty is restored only for the exact city and neighbourhood pair
                // that was saved; any other pair keeps "Todas" at position 0.
                if ((nomeCidade == cidadeOld) && (nomeBairro == bairroOld))
                {
                    for (int i = 0; i < especialidadeAdapter.Count; i++)
                    {
                        if (especialidadeAdapter.GetDados(i).Nome.Equals(especialidadeOld))
                        {
                            spnEspecialidade.SetSelection(i);
                            break;
                        }
                    }
                }
			}

		}

        private Especialidade getEspecialidade()
        {
            Especialidade_Adapter especialidadeAdapter = (Especialidade_Adapter)spnEspecialidade.Adapter;
            if (especialidadeAdapter.Count > 0)
            {
                return especialidadeAdapter.GetDados(spnEspecialidade.SelectedItemPosition);
            }
            return new Especialidade();
        }

		private void CarregarAreaAtuacao(string tipoRecurso)
		{
			List<AreaAtuacao> lstAreaAtuacao = new List<AreaAtuacao>();
			AreaAtuacao areaAtuacao = new AreaAtuacao();
            AreaAtuacaoDb objAreaAtuacaoDb = new AreaAtuacaoDb();

            areaAtuacao.Nome = "Todas";
			lstAreaAtuacao.Add(areaAtuacao);
			if ((string.IsNullOrEmpty(tipoRecurso)) || (tipoRecurso.Equals("Todos")))
			{
                lstAreaAtuacao.AddRange(objAreaAtuacaoDb.GetItems().ToList().OrderBy(o => o.Nome));
			}
			else
			{
                lstAreaAtuacao.AddRange(objAreaAtuacaoDb.GetItemsPorTipoRecurso(tipoRecurso).ToList().OrderBy(o => o.Nome));
			}

            AreaAtuacao_Adapter areaAtuacaoAdapter = new AreaAtuacao_Adapter(this, Resource.Layout.TextoMedio, lstAreaAtuacao);
            areaAtuacaoAdapter.SetDropDownViewResource(Resource.Layout.TextoMedio);
            spnAreaAtuacao.Adapter = areaAtuacaoAdapter;
		}

        private AreaAtuacao getAreaAtuacao()
        {
            AreaAtuacao_Adapter areaAtuacaoAdapter = (AreaAtuacao_Adapter)spnAreaAtuacao.Adapter;
            if (areaAtuacaoAdapter.Count > 0)
            {
                return areaAtuacaoAdapter.GetDados(spnAreaAtuacao.SelectedItemPosition);
            }
            return new AreaAtuacao();
        }

        /// <summary>
        /// Gathers every filter through the getters and starts GuiaMedico_Lista; returns false
        /// after showing the error toast and true after starting it, and the click handler discards
        /// the result.
        /// </summary>
        private bool Continuar()
        {
            try
            {
                txvMensagem.Text = "Pesquisando ...";

                bool boolUrgEmerg;
                string tipoStatus;

                boolUrgEmerg = chkUrgEmerg.Checked;

                // getPlano may return a blank InfoPlano, whose ID and NoContrato are still sent.
                InfoPlano infoPlano = getPlano();

                Cidade cidade = getCidade();

                Bairro bairro = getBairro();

                string tipoRecurso = getTipoRecurso();

                string qualificacao = getQualificacao();

                Especialidade especialidade = getEspecialidade();

                AreaAtuacao areaAtuacao = getAreaAtuacao();

                string numCartao = Intent.GetStringExtra("NumCartao");

                // Started without Finish, so this form stays on the back stack and its status line
                // is cleared by OnRestart when the user returns.
                Intent it = new Intent(this, typeof(GuiaMedico_Lista));
                it.PutExtra("NumCartao", numCartao);
                it.PutExtra("RemetIndic", Intent.GetStringExtra("RemetIndic"));
                it.PutExtra("AOURGENCIA_EMERGENCIA", boolUrgEmerg);
                it.PutExtra("PlanoID", infoPlano.ID);
                it.PutExtra("NoContrato", infoPlano.NoContrato);
                // Sentinel entries pass through as their literal names, such as "Todas" for every
                // city, leaving the list screen to interpret them.
                it.PutExtra("Cidade", cidade.Nome);
                it.PutExtra("Bairro", bairro.Nome);
                it.PutExtra("TpPrestador", tipoRecurso);
                it.PutExtra("Qualificacao", qualificacao);
                it.PutExtra("Especialidade", especialidade.Nome);
                it.PutExtra("Area_De_Atuacao", areaAtuacao.Nome);
                // The free-text name filter is sent as typed, possibly empty.
                it.PutExtra("Nome", edtNome.Text);

                StartActivity(it);
            }
            catch (Exception erro)
            {
                // Any exception while reading selections or starting the activity is shown as a
                // long centred toast with its message.
                Toast toast = Toast.MakeText(this, "Erro: " + erro.Message, ToastLength.Long);
                toast.SetGravity(GravityFlags.Center, 0, 0);
                toast.Show();
                return false;
            }
            return true;
        }
	}
}
