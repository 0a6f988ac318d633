/*
 * Shows the details of one provider from the medical guide. OnCreate attaches the button handlers
 * and then calls CarregarDados. CarregarDados reads the card number, provider ID, specialty,
 * service, area, urgency flag and ten accreditation and indication flags from the launching
 * intent. When the ID is positive, it loads the provider from ParceiroDb and fills the views. It
 * stores the phone, map address and indication name and address in fields that the click handlers
 * read later. It also writes the provider code and city back into this activity's own intent,
 * where IncluirFavoritos reads them when the favourites checkbox is clicked. setImagem lays out up
 * to four accreditation and indication icons in order.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorraVan.Database;
using NorraVan.Model;
using NorraVan.Service;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Guia Médico - Detalhes")]
    public class GuiaMedico_Detalhes : Activity
    {
        Button btnVoltar;
        ImageButton btnMaisInfo;
        ImageButton btnMaisInfoUrgEmerg;
        ImageButton btnMaisInfoPlano;
        ImageButton btnMaisInfoOutras;
        /// <summary>
        /// Tracks whether the llMaisInfo panel is shown; it starts true, CarregarDados hides the
        /// panel and sets it false once a provider loads, and the Outras button toggles it.
        /// </summary>
        bool maisInfoVisivel = true;

        CheckBox chkFavoritos;
        CheckBox chkIndicacao;

        /// <summary>
        /// These four are set only in CarregarDados from the loaded provider; they stay null when
        /// the ID extra is missing or not positive, and the handlers then pass null on.
        /// </summary>
        string enderecoMapa;
        String telefone;
        String enderecoIndic;
        String nomeIndic;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GuiaMedico_Detalhes);
            ActionBar.Hide();

            chkFavoritos = FindViewById<CheckBox>(Resource.Id.chkFavoritos);
            if (chkFavoritos != null)
            {
                chkFavoritos.Click += (sender, e) =>
                {
                    // Passes the checkbox state after the click to IncluirFavoritos, which stores
                    // it for this card and provider.
                    IncluirFavoritos(((CheckBox)sender).Checked);
                };
            }

            chkIndicacao = FindViewById<CheckBox>(Resource.Id.chkIndicacao);
            if (chkIndicacao != null)
            {
                // Forwards the card number and sender extras unchanged, plus the provider name and
                // composed address that CarregarDados captured.
                chkIndicacao.Click += (sender, e) =>
                {
                    var intent = new Intent(this, typeof(GuiaMedico_Indicacao));
                    intent.PutExtra("NumCartao", Intent.GetStringExtra("NumCartao"));
                    intent.PutExtra("RemetIndic", Intent.GetStringExtra("RemetIndic"));
                    intent.PutExtra("NomeIndic", nomeIndic);
                    intent.PutExtra("EnderIndic", enderecoIndic);
                    StartActivity(intent);
                };
            }

            btnVoltar = FindViewById<Button>(Resource.Id.btnVoltar);
            btnVoltar.Visibility = ViewStates.Visible;
            if (btnVoltar != null)
            {
                btnVoltar.Click += (sender, e) =>
                {
                    this.Finish();
                };
            }		

            btnMaisInfo = FindViewById<ImageButton>(Resource.Id.btnMaisInfo);
            if (btnMaisInfo != null)
            {
                btnMaisInfo.Click += (sender, e) => {          
                    // Passes on the same ten flags this activity received, each defaulting to
                    // false when absent.
                    var intent = new Intent(this, typeof(GuiaMedico_Qualificacao));
                    intent.PutExtra("Acred_DICQ", Intent.GetBooleanExtra("Acred_DICQ", false));
                    intent.PutExtra("Acred_CBA", Intent.GetBooleanExtra("Acred_CBA", false));
                    intent.PutExtra("Acred_IQG", Intent.GetBooleanExtra("Acred_IQG", false));
                    intent.PutExtra("Acred_ONA", Intent.GetBooleanExtra("Acred_ONA", false));
                    intent.PutExtra("Acred_PALC", Intent.GetBooleanExtra("Acred_PALC", false));
                    intent.PutExtra("Indic_E", Intent.GetBooleanExtra("Indic_E", false));
                    intent.PutExtra("Indic_N", Intent.GetBooleanExtra("Indic_N", false));
                    intent.PutExtra("Indic_P", Intent.GetBooleanExtra("Indic_P", false));
                    intent.PutExtra("Indic_Q", Intent.GetBooleanExtra("Indic_Q", false));
                    intent.PutExtra("Indic_R", Intent.GetBooleanExtra("Indic_R", false));
                    StartActivity(intent);
                };
            }

            btnMaisInfoUrgEmerg = FindViewById<ImageButton>(Resource.Id.btnMaisInfoUrgEmerg);
            if (btnMaisInfoUrgEmerg != null)
            {
                btnMaisInfoUrgEmerg.Click += (sender, e) => {
                    var intent = new Intent(this, typeof(GuiaMedico_UrgEmerg));
                    StartActivity(intent);
                };
            }

            btnMaisInfoPlano = FindViewById<ImageButton>(Resource.Id.btnMaisInfoPlano);
            if (btnMaisInfoPlano != null)
            {
                btnMaisInfoPlano.Click += (sender, e) => {
                    var intent = new Intent(this, typeof(GuiaMedico_ListaPlanos));
                    StartActivity(intent);
                };
            }


            btnMaisInfoOutras = FindViewById<ImageButton>(Resource.Id.btnMaisInfoOutras);
            if (btnMaisInfoOutras != null)
            {
                btnMaisInfoOutras.Click += (sender, e) => {
                    // Toggles the llMaisInfo panel and swaps the button image between checked and
                    // unchecked to match its new state.
                    if (maisInfoVisivel)
                    {
                        FindViewById<LinearLayout>(Resource.Id.llMaisInfo).Visibility = ViewStates.Gone;
                        FindViewById<ImageView>(Resource.Id.btnMaisInfoOutras).SetImageResource(Resource.Drawable.botao_radio_desmarcado);
                        maisInfoVisivel = false;
                    }
                    else
                    {
                        FindViewById<LinearLayout>(Resource.Id.llMaisInfo).Visibility = ViewStates.Visible;
                        FindViewById<ImageView>(Resource.Id.btnMaisInfoOutras).SetImageResource(Resource.Drawable.botao_radio_marcado);
                        maisInfoVisivel = true;
                    }
                };
            }


            ImageButton btnLigar = FindViewById<ImageButton>(Resource.Id.btnLigar);
            if (btnLigar != null)
            {
                btnLigar.Click += (sender, e) =>
                {
                    // telefone holds a value only after CarregarDados has loaded a provider.
                    AndroidUtil.chamarPhone(this, telefone);
                };
            }		

            ImageButton btnMostrarMapa = FindViewById<ImageButton>(Resource.Id.btnMostrarMapa);
            if (btnMostrarMapa != null)
            {
                btnMostrarMapa.Click += (sender, e) =>
                {
                    AndroidUtil.chamarMap(this, enderecoMapa);
                };
            }	


            ImageButton btnHome = FindViewById<ImageButton>(Resource.Id.btnHome);
            if (btnHome != null)
            {
                btnHome.Click += (sender, e) =>
                {
                    var intent = new Intent(this, typeof(MainActivity));
                    intent.AddFlags(ActivityFlags.ClearTop);
                    StartActivity(intent);
                };
            }

            // Runs synchronously after the handlers are attached; it both fills the views and sets
            // the fields and intent extras that the handlers read.
            CarregarDados();
        }


        void CarregarDados()
        {
            string numCartao = Intent.GetStringExtra("NumCartao");

            // The header shows the formatted card number and today's date as dd/MM/yy; it is
            // hidden when Usuario.cartaoNaoInformado reports that no card was given.
            FindViewById<TextView>(Resource.Id.headerRodapeAtendenteCartao).Text = "Cartão: " + Usuario.formatar(numCartao) + " - Data: " + DateTime.Today.ToString ("dd/MM/yy");
            if (Usuario.cartaoNaoInformado(numCartao))
            {
                FindViewById<TextView>(Resource.Id.headerRodapeAtendenteCartao).Visibility = ViewStates.Gone;
            }

            // A missing ID yields 0, which skips all provider loading below and leaves the
            // layout's default views in place.
            var id = Intent.GetIntExtra("ID", 0);
            var especialidade = Intent.GetStringExtra("Especialidade");
            var servico = Intent.GetStringExtra("Servico");
            string areaAtuacao = Intent.GetStringExtra("Area_De_Atuacao");
            string urgenciaEmergencia = Intent.GetStringExtra("AOURGENCIA_EMERGENCIA");

            // A missing area becomes empty, so the later emptiness check hides its row; a missing
            // urgency flag becomes "N", and since only "S" keeps the urgency section, it is
            // hidden.
            if (areaAtuacao == null)
            {
                areaAtuacao = "";
            }

            if (urgenciaEmergencia == null)
            {
                urgenciaEmergencia = "N";
            }

            //booieanos de acreditação 
            bool acred_DICQ = Intent.GetBooleanExtra("Acred_DICQ", false);
            bool acred_CBA = Intent.GetBooleanExtra("Acred_CBA", false);       
            bool acred_IQG = Intent.GetBooleanExtra("Acred_IQG", false);  
            bool acred_ONA = Intent.GetBooleanExtra("Acred_ONA", false);      
            bool acred_PALC = Intent.GetBooleanExtra("Acred_PALC", false);  

            //booieanos de categoria de indicação
            bool indic_E = Intent.GetBooleanExtra("Indic_E", false);
            bool indic_N = Intent.GetBooleanExtra("Indic_N", false);       
            bool indic_P = Intent.GetBooleanExtra("Indic_P", false);  
            bool indic_Q = Intent.GetBooleanExtra("Indic_Q", false);      
            bool indic_R = Intent.GetBooleanExtra("Indic_R", false);  

            if (id > 0)
            {
                var parceiro = new Parceiro();
                var parceiroDb = new ParceiroDb();
                parceiro = parceiroDb.GetItem (id);

                // Written onto this activity's intent so that IncluirFavoritos, which has no
                // reference to the loaded provider, can read them back later.
                Intent.PutExtra("Prestador", parceiro.Prestador);
                Intent.PutExtra("Cidade", parceiro.Cidade);

                enderecoMapa = AndroidUtil.getEnderecoMapa( parceiro.Logradouro, parceiro.Bairro, parceiro.Cidade);
                telefone = parceiro.Telefone;
                nomeIndic = parceiro.Nome;
                // Joins logradouro, bairro, cidade and CEP with " - " and appends the phone, for
                // the indication screen.
                enderecoIndic = parceiro.Logradouro + " - " + parceiro.Bairro + " - " + parceiro.Cidade + " - " + parceiro.CEP + " - Telefone: " + parceiro.Telefone;

                FindViewById<TextView>(Resource.Id.txtNomeFantasia).Text = parceiro.NomeCRM;

                FindViewById<TextView>(Resource.Id.txtEndereco).Text = parceiro.Logradouro;
                FindViewById<TextView>(Resource.Id.txtBairro).Text = parceiro.Bairro;
                FindViewById<TextView>(Resource.Id.txtCepCidade).Text = parceiro.CepCidade;
                FindViewById<TextView>(Resource.Id.txtTelefone).Text = parceiro.Telefone;

                //apenas para guia medico			
                FindViewById<TextView>(Resource.Id.txtEspecialidade).Text = especialidade;
                FindViewById<TextView>(Resource.Id.txtServico).Text = servico;
                FindViewById<TextView>(Resource.Id.txtAreaAtuacao).Text = areaAtuacao;
                FindViewById<TextView>(Resource.Id.txtCaboEspecialidade).Text = parceiro.cabEspecialidade;

                if (String.IsNullOrEmpty(areaAtuacao))
                {
                    FindViewById<LinearLayout>(Resource.Id.llAreaAtuacao).Visibility = ViewStates.Gone;
                }
                if (String.IsNullOrEmpty(servico))
                {
                    FindViewById<LinearLayout>(Resource.Id.llServico).Visibility = ViewStates.Gone;
                }

                //para acreditações
                int contAcred = 0;
                // Counts the icon slots filled so far; indications continue from this count, so
                // accreditations take the first slots. Example: DICQ, ONA and Indic_N set put DICQ
                // in slot 1, ONA in slot 2 and N in slot 3, giving contIndic 3, so icoAcred4 is
                // hidden.
                contAcred = setImagem(acred_DICQ, Resource.Drawable.icone_dicq, contAcred);
                contAcred = setImagem(acred_CBA, Resource.Drawable.icone_cba, contAcred);
                contAcred = setImagem(acred_IQG, Resource.Drawable.icone_iqg, contAcred);
                contAcred = setImagem(acred_ONA, Resource.Drawable.icone_ona, contAcred);
                contAcred = setImagem(acred_PALC, Resource.Drawable.icone_palc, contAcred);

                //para indicações
                int contIndic = contAcred;
                contIndic = setImagem(indic_E, Resource.Drawable.icone_indica_cat_e, contIndic);
                contIndic = setImagem(indic_N, Resource.Drawable.icone_indica_cat_n, contIndic);
                contIndic = setImagem(indic_P, Resource.Drawable.icone_indica_cat_p, contIndic);
                contIndic = setImagem(indic_Q, Resource.Drawable.icone_indica_cat_q, contIndic);
                contIndic = setImagem(indic_R, Resource.Drawable.icone_indica_cat_r, contIndic);

                // Slots beyond the filled count are hidden; only four exist, so when more than
                // four flags are set, the ones after the fourth get no icon.
                FindViewById<ImageView>(Resource.Id.icoAcred1).Visibility = contIndic >= 1 ? ViewStates.Visible : ViewStates.Gone;
                FindViewById<ImageView>(Resource.Id.icoAcred2).Visibility = contIndic >= 2 ? ViewStates.Visible : ViewStates.Gone;
                FindViewById<ImageView>(Resource.Id.icoAcred3).Visibility = contIndic >= 3 ? ViewStates.Visible : ViewStates.Gone;
                FindViewById<ImageView>(Resource.Id.icoAcred4).Visibility = contIndic >= 4 ? ViewStates.Visible : ViewStates.Gone;

                // With no flag set, the whole icon row is hidden and the qualification button is
                // disabled and made invisible.
                if (!acred_DICQ && !acred_CBA && !acred_IQG && !acred_ONA && !acred_PALC &&
                    !indic_E && !indic_N && !indic_P && !indic_Q && !indic_R)
                {
                    FindViewById<LinearLayout>(Resource.Id.llAcred).Visibility = ViewStates.Gone;
                    HabilitarMaisInfo(false);
                }

                var favorito = new Favorito();
                var favoritoDb = new FavoritoDb();
            
                // A stored favourite for this card and provider checks the box; nothing here
                // unchecks it, so the layout's initial state covers the other case.
                if (favoritoDb.GetItemPorPrestador(numCartao, parceiro.Prestador) != null)
                {
                    chkFavoritos.Checked = true;
                }

                //mostrar ou ocultar opção de urgência
                if (!urgenciaEmergencia.Equals("S"))
                {
                    FindViewById<LinearLayout>(Resource.Id.llUrgenciaEmergencia).Visibility = ViewStates.Gone;
                }


                //dados de mais informações

                FindViewById<TextView>(Resource.Id.txtTipoPrestador).Text = parceiro.TpPrestadorDesc;

                // Exact comparison with "Médico": for a doctor, the header block (admission date,
                // CNPJ, trade name, technical lead, email) is hidden instead of filled.
                if (parceiro.TpPrestadorDesc.Equals("Médico"))
                {
                    FindViewById<LinearLayout>(Resource.Id.llCabecalho).Visibility = ViewStates.Gone;
                }
                else
                {  
                    FindViewById<TextView>(Resource.Id.txtDataAdmissao).Text = parceiro.Data_Admissao;
                    FindViewById<TextView>(Resource.Id.txtCNPJ).Text = parceiro.CNPJfmt;
                    FindViewById<TextView>(Resource.Id.txtNomeFantasiaCabecalho).Text = parceiro.NoFantasia;
                    FindViewById<TextView>(Resource.Id.txtResponsavelTecnico).Text = parceiro.Resposavel_TecnicoCRM;
                    FindViewById<TextView>(Resource.Id.txtEmail).Text = parceiro.Email;
                }

                // The panel starts collapsed once a provider loads, and maisInfoVisivel is set to
                // match, so the next tap on the Outras button expands it.
                FindViewById<LinearLayout>(Resource.Id.llMaisInfo).Visibility = ViewStates.Gone;
                maisInfoVisivel = false;
            }
        }
            
        /// <summary>
        /// Places resourceId in the next free icon slot and returns the new number of used slots.
        /// With usarImagem false or coluna above 4, it returns coluna unchanged. Otherwise it
        /// increments coluna and fills icoAcred1 to icoAcred4 for the values 1 to 4. From 4 it
        /// returns 5 without setting any image, and every later call then returns 5 unchanged.
        /// </summary>
        private int setImagem(bool usarImagem, int resourceId, int coluna)
        {
            if (!usarImagem || coluna > 4)
            {
                return coluna;
            }

            coluna++;

            if (coluna == 1)
            {
                FindViewById<ImageView>(Resource.Id.icoAcred1).SetImageResource (resourceId);
            }
            else if (coluna == 2)
            {
                FindViewById<ImageView>(Resource.Id.icoAcred2).SetImageResource (resourceId);
            }
            else if (coluna == 3)
            {
                FindViewById<ImageView>(Resource.Id.icoAcred3).SetImageResource (resourceId);
            }
            else if (coluna == 4)
            {
                FindViewById<ImageView>(Resource.Id.icoAcred4).SetImageResource (resourceId);
            }

            return coluna;

        }

        /// <summary>
        /// Turning it off disables the button and makes it Invisible, which keeps its space in the
        /// layout, unlike Gone.
        /// </summary>
        private void HabilitarMaisInfo(bool habilitar)
        {
            if (habilitar)
            {
                btnMaisInfo.Enabled = true;
                btnMaisInfo.Visibility = ViewStates.Visible;
            }
            else
            {
                btnMaisInfo.Enabled = false;
                btnMaisInfo.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Reads the card from the launching extras, and the provider and city that CarregarDados
        /// wrote into the intent. Any exception is shown as a long, centred toast instead of
        /// propagating out of the click handler.
        /// </summary>
        private void IncluirFavoritos(bool incluir)
        {
            try
            {
                var favorito = new Favorito();
                var favoritoDb = new FavoritoDb();
            
                string numCartao = Intent.GetStringExtra("NumCartao");
                string prestador = Intent.GetStringExtra("Prestador");
                string cidade = Intent.GetStringExtra("Cidade");

                favoritoDb.MarcarFavorito(numCartao, prestador, cidade, incluir);           
            }
            catch (Exception e)
            {
                var toast = Toast.MakeText(this, "Ocorreu o seguinte erro: " + e.Message, ToastLength.Long);
                toast.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
                toast.Show();
            }
        }
    }
}
