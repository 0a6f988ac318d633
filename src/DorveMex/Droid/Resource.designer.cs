#pragma warning disable 1591

namespace DorveMex.Droid {
	
	
	/// <summary>
	///  Fornece acesso a todos os recursos no projeto.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public Resource() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f040000
			public const int Daldaren = 2130968576;
			
			// aapt resource value: 0x7f04000b
			public const int Daldaren_alerta = 2130968587;
			
			// aapt resource value: 0x7f040001
			public const int Daldaren_background = 2130968577;
			
			// aapt resource value: 0x7f040005
			public const int Daldaren_botao = 2130968581;
			
			// aapt resource value: 0x7f040002
			public const int Daldaren_disable = 2130968578;
			
			// aapt resource value: 0x7f04000a
			public const int Daldaren_pressed = 2130968586;
			
			// aapt resource value: 0x7f040007
			public const int Daldaren_progress = 2130968583;
			
			// aapt resource value: 0x7f04000c
			public const int Daldaren_separadorLinha = 2130968588;
			
			// aapt resource value: 0x7f040006
			public const int Daldaren_spinner = 2130968582;
			
			// aapt resource value: 0x7f040009
			public const int Daldaren_spinnerBackground = 2130968585;
			
			// aapt resource value: 0x7f040008
			public const int Daldaren_spinnerTexto = 2130968584;
			
			// aapt resource value: 0x7f040003
			public const int Daldaren_texto = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int Daldaren_textoAuxiliar = 2130968580;
			
			// aapt resource value: 0x7f04000d
			public const int LightMedium = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int LightTransp = 2130968590;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f050006
			public const int Daldaren_botao_height = 2131034118;
			
			// aapt resource value: 0x7f050005
			public const int Daldaren_botao_padding = 2131034117;
			
			// aapt resource value: 0x7f050004
			public const int Daldaren_botao_width = 2131034116;
			
			// aapt resource value: 0x7f050001
			public const int Daldaren_fontSize_princ = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int Daldaren_fontSize_secund = 2131034114;
			
			// aapt resource value: 0x7f050007
			public const int Daldaren_icone_height = 2131034119;
			
			// aapt resource value: 0x7f050003
			public const int Daldaren_marginRight_lista = 2131034115;
			
			// aapt resource value: 0x7f050008
			public const int Daldaren_text_minWidth = 2131034120;
			
			// aapt resource value: 0x7f050000
			public const int Daldaren_titBar_height = 2131034112;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int Adicionar = 2130837504;
			
			// aapt resource value: 0x7f020040
			public const int AppGuiaMedicoCba46 = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int AppGuiaMedicoDicq46 = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int AppGuiaMedicoGuiaPalc46 = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int AppGuiaMedicoNespecial46 = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int AppGuiaMedicoOna46 = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int AppGuiaMedicoPacientesSeguros46 = 2130837573;
			
			// aapt resource value: 0x7f020047
			public const int AppGuiaMedicoQualidade46 = 2130837575;
			
			// aapt resource value: 0x7f020046
			public const int AppGuiaMedicoQualiGsm46 = 2130837574;
			
			// aapt resource value: 0x7f020048
			public const int AppMedicoGuiaExcelencia46 = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int AppMedicoRegionalizado46 = 2130837577;
			
			// aapt resource value: 0x7f02002d
			public const int Baixo_Velho2 = 2130837549;
			
			// aapt resource value: 0x7f020036
			public const int botao_radio_desmarcado = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int botao_radio_marcado = 2130837559;
			
			// aapt resource value: 0x7f020001
			public const int Cancelar = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Check_0 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int Check_1 = 2130837507;
			
			// aapt resource value: 0x7f020033
			public const int Cima_Velho2 = 2130837555;
			
			// aapt resource value: 0x7f020004
			public const int Circulo = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int Confirmar = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Confirmar2 = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int DrawButton = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int DrawButton_desab = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int DrawButton_padrao = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int DrawButton_pressed = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int DrawCheckBox = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int DrawIcon = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int DrawIcon_desab = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int DrawIcon_padrao = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int DrawIcon_pressed = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int DrawPopupMenu = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int DrawPopupMenu_padrao = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int DrawPopupMenu_pressed = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int DrawProgressBar = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int DrawRadioButton = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int DrawSpinner = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int DrawSpinner_desab = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int DrawSpinner_padrao = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int DrawSpinner_pressed = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int Farmacia = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int Favorito = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int Fone = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int Fone2 = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int Home = 2130837533;
			
			// aapt resource value: 0x7f020020
			public const int ico_guiamed_cba = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int ico_guiamed_dicq = 2130837537;
			
			// aapt resource value: 0x7f020025
			public const int ico_guiamed_e = 2130837541;
			
			// aapt resource value: 0x7f020022
			public const int ico_guiamed_iqg = 2130837538;
			
			// aapt resource value: 0x7f020026
			public const int ico_guiamed_n = 2130837542;
			
			// aapt resource value: 0x7f020023
			public const int ico_guiamed_ona = 2130837539;
			
			// aapt resource value: 0x7f020027
			public const int ico_guiamed_p = 2130837543;
			
			// aapt resource value: 0x7f020024
			public const int ico_guiamed_palc = 2130837540;
			
			// aapt resource value: 0x7f020028
			public const int ico_guiamed_q = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int ico_guiamed_r = 2130837545;
			
			// aapt resource value: 0x7f02001e
			public const int icon = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int icon2 = 2130837535;
			
			// aapt resource value: 0x7f02004a
			public const int icone_cba = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int icone_dicq = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int icone_indica_cat_e = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int icone_indica_cat_n = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int icone_indica_cat_p = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int icone_indica_cat_q = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int icone_indica_cat_r = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int icone_iqg = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int icone_ona = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int icone_palc = 2130837587;
			
			// aapt resource value: 0x7f02002a
			public const int Indicacao = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int Lupa = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int Lupa2 = 2130837548;
			
			// aapt resource value: 0x7f02002e
			public const int MaisInfo2 = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int Mapa = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int Mapa2 = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int Marca_Valmelio = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int Marca_Daldaren = 2130837554;
			
			// aapt resource value: 0x7f020034
			public const int MenosInfo2 = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int Menu = 2130837557;
			
			// aapt resource value: 0x7f020038
			public const int selo_ans = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int spin = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int Tela_Inicial_56 = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int Tela_Inicial_62 = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int Tela_Inicial_75 = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int Tela_Inicial_paisagem = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int Visto = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int Voltar = 2130837567;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f090127
			public const int AddCartao = 2131296551;
			
			// aapt resource value: 0x7f090128
			public const int AplicavelProgPreAgendamento = 2131296552;
			
			// aapt resource value: 0x7f0900aa
			public const int AreaAtuacao = 2131296426;
			
			// aapt resource value: 0x7f090036
			public const int Arquivo = 2131296310;
			
			// aapt resource value: 0x7f09001a
			public const int Ativo = 2131296282;
			
			// aapt resource value: 0x7f090086
			public const int Bairro = 2131296390;
			
			// aapt resource value: 0x7f0900de
			public const int BairroCepCidade = 2131296478;
			
			// aapt resource value: 0x7f09005e
			public const int Borda1 = 2131296350;
			
			// aapt resource value: 0x7f09005f
			public const int Borda2 = 2131296351;
			
			// aapt resource value: 0x7f0900bc
			public const int CNPJ = 2131296444;
			
			// aapt resource value: 0x7f090092
			public const int CartaoAut = 2131296402;
			
			// aapt resource value: 0x7f09006e
			public const int Celular = 2131296366;
			
			// aapt resource value: 0x7f090087
			public const int CepCidade = 2131296391;
			
			// aapt resource value: 0x7f0900c6
			public const int Cidade = 2131296454;
			
			// aapt resource value: 0x7f0900d5
			public const int Comentarios = 2131296469;
			
			// aapt resource value: 0x7f0900fe
			public const int Contato = 2131296510;
			
			// aapt resource value: 0x7f090072
			public const int DadosConsulta = 2131296370;
			
			// aapt resource value: 0x7f0900ba
			public const int DataAdmissao = 2131296442;
			
			// aapt resource value: 0x7f090129
			public const int DiaHoraAgend = 2131296553;
			
			// aapt resource value: 0x7f09000f
			public const int DiaHoraAtend = 2131296271;
			
			// aapt resource value: 0x7f0900c0
			public const int DiretorTecnico = 2131296448;
			
			// aapt resource value: 0x7f090071
			public const int Email = 2131296369;
			
			// aapt resource value: 0x7f0900d2
			public const int EmailAmigo = 2131296466;
			
			// aapt resource value: 0x7f0900a9
			public const int Especialidade = 2131296425;
			
			// aapt resource value: 0x7f090088
			public const int Estacionamento = 2131296392;
			
			// aapt resource value: 0x7f09009f
			public const int GM_DadosConsulta = 2131296415;
			
			// aapt resource value: 0x7f09012a
			public const int Geral_btnBackMenu = 2131296554;
			
			// aapt resource value: 0x7f09012b
			public const int Geral_btnVoltar = 2131296555;
			
			// aapt resource value: 0x7f09007e
			public const int Horario1 = 2131296382;
			
			// aapt resource value: 0x7f09007f
			public const int Horario2 = 2131296383;
			
			// aapt resource value: 0x7f090080
			public const int Horario3 = 2131296384;
			
			// aapt resource value: 0x7f09010f
			public const int Horario4 = 2131296527;
			
			// aapt resource value: 0x7f090110
			public const int Horario5 = 2131296528;
			
			// aapt resource value: 0x7f090111
			public const int Horario6 = 2131296529;
			
			// aapt resource value: 0x7f090112
			public const int Horario7 = 2131296530;
			
			// aapt resource value: 0x7f09012c
			public const int LinearLayout_CarteiraDig = 2131296556;
			
			// aapt resource value: 0x7f09000d
			public const int LocalColeta = 2131296269;
			
			// aapt resource value: 0x7f09012d
			public const int LocalDeColeta = 2131296557;
			
			// aapt resource value: 0x7f090083
			public const int Logradouro = 2131296387;
			
			// aapt resource value: 0x7f09004c
			public const int Medico1 = 2131296332;
			
			// aapt resource value: 0x7f09004d
			public const int Medico2 = 2131296333;
			
			// aapt resource value: 0x7f09005d
			public const int MelhorHorario = 2131296349;
			
			// aapt resource value: 0x7f09000a
			public const int Mensagem = 2131296266;
			
			// aapt resource value: 0x7f0900e7
			public const int NoContrato = 2131296487;
			
			// aapt resource value: 0x7f090003
			public const int Nome = 2131296259;
			
			// aapt resource value: 0x7f0900cf
			public const int NomeAmigo = 2131296463;
			
			// aapt resource value: 0x7f0900a0
			public const int NomeCRM = 2131296416;
			
			// aapt resource value: 0x7f09012e
			public const int NomeExame = 2131296558;
			
			// aapt resource value: 0x7f0900be
			public const int NomeFantasia = 2131296446;
			
			// aapt resource value: 0x7f09008f
			public const int NomeItem = 2131296399;
			
			// aapt resource value: 0x7f0900e0
			public const int NomePlano = 2131296480;
			
			// aapt resource value: 0x7f09006b
			public const int NomeUsuario = 2131296363;
			
			// aapt resource value: 0x7f0900e8
			public const int NrRegistro = 2131296488;
			
			// aapt resource value: 0x7f090061
			public const int NumCartaoCad = 2131296353;
			
			// aapt resource value: 0x7f09001d
			public const int Observacoes = 2131296285;
			
			// aapt resource value: 0x7f090005
			public const int Orientacoes = 2131296261;
			
			// aapt resource value: 0x7f090042
			public const int Passo1 = 2131296322;
			
			// aapt resource value: 0x7f090044
			public const int Passo2 = 2131296324;
			
			// aapt resource value: 0x7f090046
			public const int Passo3 = 2131296326;
			
			// aapt resource value: 0x7f090049
			public const int Passo4 = 2131296329;
			
			// aapt resource value: 0x7f090053
			public const int Periodo = 2131296339;
			
			// aapt resource value: 0x7f0900c4
			public const int Plano = 2131296452;
			
			// aapt resource value: 0x7f090014
			public const int PrecisaAgendam = 2131296276;
			
			// aapt resource value: 0x7f09012f
			public const int PrecisaAgendamento = 2131296559;
			
			// aapt resource value: 0x7f090017
			public const int PrecisaAutoriz = 2131296279;
			
			// aapt resource value: 0x7f090130
			public const int PrecisaAutorizacao = 2131296560;
			
			// aapt resource value: 0x7f090098
			public const int PrecoAVista = 2131296408;
			
			// aapt resource value: 0x7f09009b
			public const int PrecoConvenio = 2131296411;
			
			// aapt resource value: 0x7f090095
			public const int PrincipioAtivo = 2131296405;
			
			// aapt resource value: 0x7f0900ca
			public const int Qualificacao = 2131296458;
			
			// aapt resource value: 0x7f0900e2
			public const int RegistroANS = 2131296482;
			
			// aapt resource value: 0x7f0900ab
			public const int Servico = 2131296427;
			
			// aapt resource value: 0x7f090079
			public const int Servico1 = 2131296377;
			
			// aapt resource value: 0x7f09007a
			public const int Servico2 = 2131296378;
			
			// aapt resource value: 0x7f09007b
			public const int Servico3 = 2131296379;
			
			// aapt resource value: 0x7f0900e6
			public const int Situacao = 2131296486;
			
			// aapt resource value: 0x7f09009d
			public const int SpnItem = 2131296413;
			
			// aapt resource value: 0x7f09003f
			public const int Telefone = 2131296319;
			
			// aapt resource value: 0x7f090107
			public const int Telefone1 = 2131296519;
			
			// aapt resource value: 0x7f09010a
			public const int Telefone2 = 2131296522;
			
			// aapt resource value: 0x7f09010d
			public const int Telefone3 = 2131296525;
			
			// aapt resource value: 0x7f090039
			public const int TermoCiencia = 2131296313;
			
			// aapt resource value: 0x7f09002e
			public const int TextRow = 2131296302;
			
			// aapt resource value: 0x7f090131
			public const int TextoInformativo = 2131296561;
			
			// aapt resource value: 0x7f0900b1
			public const int TipoRecurso = 2131296433;
			
			// aapt resource value: 0x7f090002
			public const int Titulo = 2131296258;
			
			// aapt resource value: 0x7f0900ec
			public const int TpAbrangencia = 2131296492;
			
			// aapt resource value: 0x7f0900e4
			public const int TpContratacao = 2131296484;
			
			// aapt resource value: 0x7f0900ea
			public const int TpSegmentacao = 2131296490;
			
			// aapt resource value: 0x7f0900ed
			public const int TpSituacao = 2131296493;
			
			// aapt resource value: 0x7f0900ad
			public const int UrgEmerg = 2131296429;
			
			// aapt resource value: 0x7f090119
			public const int UsuarioNome = 2131296537;
			
			// aapt resource value: 0x7f0900d9
			public const int ValidadeCartao = 2131296473;
			
			// aapt resource value: 0x7f0900fd
			public const int VersaoApp = 2131296509;
			
			// aapt resource value: 0x7f09004a
			public const int btnAdicionar = 2131296330;
			
			// aapt resource value: 0x7f0900da
			public const int btnAltRedeCredenc = 2131296474;
			
			// aapt resource value: 0x7f090056
			public const int btnAnexar = 2131296342;
			
			// aapt resource value: 0x7f090069
			public const int btnAutenticar = 2131296361;
			
			// aapt resource value: 0x7f09004b
			public const int btnCancelar = 2131296331;
			
			// aapt resource value: 0x7f090132
			public const int btnCon = 2131296562;
			
			// aapt resource value: 0x7f090031
			public const int btnConfirmar = 2131296305;
			
			// aapt resource value: 0x7f090037
			public const int btnContinuar = 2131296311;
			
			// aapt resource value: 0x7f0900d7
			public const int btnEnviar = 2131296471;
			
			// aapt resource value: 0x7f090133
			public const int btnEnviarIndicacao = 2131296563;
			
			// aapt resource value: 0x7f090134
			public const int btnExcluir = 2131296564;
			
			// aapt resource value: 0x7f0900c1
			public const int btnFavorito = 2131296449;
			
			// aapt resource value: 0x7f090135
			public const int btnFiltro = 2131296565;
			
			// aapt resource value: 0x7f09008c
			public const int btnFone = 2131296396;
			
			// aapt resource value: 0x7f090108
			public const int btnFone1 = 2131296520;
			
			// aapt resource value: 0x7f09010b
			public const int btnFone2 = 2131296523;
			
			// aapt resource value: 0x7f09010e
			public const int btnFone3 = 2131296526;
			
			// aapt resource value: 0x7f090136
			public const int btnHome = 2131296566;
			
			// aapt resource value: 0x7f0900fc
			public const int btnIniciar = 2131296508;
			
			// aapt resource value: 0x7f0900fb
			public const int btnIniciarBorda = 2131296507;
			
			// aapt resource value: 0x7f090137
			public const int btnInicio = 2131296567;
			
			// aapt resource value: 0x7f090138
			public const int btnLigar = 2131296568;
			
			// aapt resource value: 0x7f090139
			public const int btnLogo = 2131296569;
			
			// aapt resource value: 0x7f09013a
			public const int btnLoja = 2131296570;
			
			// aapt resource value: 0x7f090007
			public const int btnMaisInfo = 2131296263;
			
			// aapt resource value: 0x7f09013b
			public const int btnMaisInfoExameOriDetalhes = 2131296571;
			
			// aapt resource value: 0x7f0900b8
			public const int btnMaisInfoOutras = 2131296440;
			
			// aapt resource value: 0x7f0900b6
			public const int btnMaisInfoPlano = 2131296438;
			
			// aapt resource value: 0x7f0900ae
			public const int btnMaisInfoUrgEmerg = 2131296430;
			
			// aapt resource value: 0x7f090089
			public const int btnMapa = 2131296393;
			
			// aapt resource value: 0x7f090001
			public const int btnMenu = 2131296257;
			
			// aapt resource value: 0x7f09013c
			public const int btnMostrarMapa = 2131296572;
			
			// aapt resource value: 0x7f09008d
			public const int btnNovidades = 2131296397;
			
			// aapt resource value: 0x7f09013d
			public const int btnPesq = 2131296573;
			
			// aapt resource value: 0x7f09002b
			public const int btnPesquisar = 2131296299;
			
			// aapt resource value: 0x7f09013e
			public const int btnSair = 2131296574;
			
			// aapt resource value: 0x7f09013f
			public const int btnSalvar = 2131296575;
			
			// aapt resource value: 0x7f090140
			public const int btnSobreDesenv = 2131296576;
			
			// aapt resource value: 0x7f090141
			public const int btnSolExamePreAgend_Confirmar = 2131296577;
			
			// aapt resource value: 0x7f090142
			public const int btnSolExamePreAgend_Voltar = 2131296578;
			
			// aapt resource value: 0x7f090143
			public const int btnTopBarHome = 2131296579;
			
			// aapt resource value: 0x7f0900ff
			public const int btnValmelio = 2131296511;
			
			// aapt resource value: 0x7f090115
			public const int btnUsuarioAutenticar = 2131296533;
			
			// aapt resource value: 0x7f090117
			public const int btnUsuarioExcluir = 2131296535;
			
			// aapt resource value: 0x7f090118
			public const int btnUsuarioNovo = 2131296536;
			
			// aapt resource value: 0x7f090116
			public const int btnUsuarioSalvar = 2131296534;
			
			// aapt resource value: 0x7f09001f
			public const int btnVoltar = 2131296287;
			
			// aapt resource value: 0x7f090144
			public const int btnVoltarBot = 2131296580;
			
			// aapt resource value: 0x7f090145
			public const int btnVoltarExameOriDetalhes = 2131296581;
			
			// aapt resource value: 0x7f090094
			public const int btn_Farmacia = 2131296404;
			
			// aapt resource value: 0x7f090093
			public const int btn_Medicamentos = 2131296403;
			
			// aapt resource value: 0x7f090146
			public const int btn_Prosseguir = 2131296582;
			
			// aapt resource value: 0x7f0900c8
			public const int cabAreaAtuacao = 2131296456;
			
			// aapt resource value: 0x7f09007d
			public const int cabAtendimento = 2131296381;
			
			// aapt resource value: 0x7f090019
			public const int cabAtivo = 2131296281;
			
			// aapt resource value: 0x7f0900c7
			public const int cabBairro = 2131296455;
			
			// aapt resource value: 0x7f0900bb
			public const int cabCNPJ = 2131296443;
			
			// aapt resource value: 0x7f090091
			public const int cabCartaoAut = 2131296401;
			
			// aapt resource value: 0x7f09006d
			public const int cabCelular = 2131296365;
			
			// aapt resource value: 0x7f0900c5
			public const int cabCidade = 2131296453;
			
			// aapt resource value: 0x7f0900e3
			public const int cabClassificacao = 2131296483;
			
			// aapt resource value: 0x7f0900d4
			public const int cabComentarios = 2131296468;
			
			// aapt resource value: 0x7f09003c
			public const int cabConfirmacao = 2131296316;
			
			// aapt resource value: 0x7f09003d
			public const int cabContato = 2131296317;
			
			// aapt resource value: 0x7f0900cc
			public const int cabDadosAmigo = 2131296460;
			
			// aapt resource value: 0x7f0900b9
			public const int cabDataAdmissao = 2131296441;
			
			// aapt resource value: 0x7f09008e
			public const int cabDescontos = 2131296398;
			
			// aapt resource value: 0x7f09000e
			public const int cabDiaHoraAtend = 2131296270;
			
			// aapt resource value: 0x7f0900bf
			public const int cabDiretorTecnico = 2131296447;
			
			// aapt resource value: 0x7f090070
			public const int cabEmail = 2131296368;
			
			// aapt resource value: 0x7f0900d1
			public const int cabEmailAmigo = 2131296465;
			
			// aapt resource value: 0x7f090082
			public const int cabEndereco = 2131296386;
			
			// aapt resource value: 0x7f0900a8
			public const int cabEspecialidade = 2131296424;
			
			// aapt resource value: 0x7f09006c
			public const int cabFone = 2131296364;
			
			// aapt resource value: 0x7f090106
			public const int cabFone1 = 2131296518;
			
			// aapt resource value: 0x7f09000c
			public const int cabLocalColeta = 2131296268;
			
			// aapt resource value: 0x7f09004e
			public const int cabMaisInfo = 2131296334;
			
			// aapt resource value: 0x7f09004f
			public const int cabMedico1 = 2131296335;
			
			// aapt resource value: 0x7f090050
			public const int cabMedico2 = 2131296336;
			
			// aapt resource value: 0x7f09005c
			public const int cabMelhorHorario = 2131296348;
			
			// aapt resource value: 0x7f090026
			public const int cabNome = 2131296294;
			
			// aapt resource value: 0x7f0900ce
			public const int cabNomeAmigo = 2131296462;
			
			// aapt resource value: 0x7f0900bd
			public const int cabNomeFantasia = 2131296445;
			
			// aapt resource value: 0x7f0900df
			public const int cabNomePlano = 2131296479;
			
			// aapt resource value: 0x7f090114
			public const int cabNumCartao = 2131296532;
			
			// aapt resource value: 0x7f09001c
			public const int cabObservacoes = 2131296284;
			
			// aapt resource value: 0x7f090040
			public const int cabOpcoes = 2131296320;
			
			// aapt resource value: 0x7f090004
			public const int cabOrientacoes = 2131296260;
			
			// aapt resource value: 0x7f090032
			public const int cabOrigem = 2131296306;
			
			// aapt resource value: 0x7f090041
			public const int cabPasso1 = 2131296321;
			
			// aapt resource value: 0x7f090043
			public const int cabPasso2 = 2131296323;
			
			// aapt resource value: 0x7f090045
			public const int cabPasso3 = 2131296325;
			
			// aapt resource value: 0x7f090048
			public const int cabPasso4 = 2131296328;
			
			// aapt resource value: 0x7f090055
			public const int cabPedMedico = 2131296341;
			
			// aapt resource value: 0x7f090052
			public const int cabPeriodo = 2131296338;
			
			// aapt resource value: 0x7f0900c3
			public const int cabPlano = 2131296451;
			
			// aapt resource value: 0x7f090013
			public const int cabPrecisaAgendam = 2131296275;
			
			// aapt resource value: 0x7f090016
			public const int cabPrecisaAutoriz = 2131296278;
			
			// aapt resource value: 0x7f090097
			public const int cabPrecoAVista = 2131296407;
			
			// aapt resource value: 0x7f09009a
			public const int cabPrecoConvenio = 2131296410;
			
			// aapt resource value: 0x7f0900c9
			public const int cabQualificacao = 2131296457;
			
			// aapt resource value: 0x7f0900e1
			public const int cabRegistroANS = 2131296481;
			
			// aapt resource value: 0x7f090078
			public const int cabServico = 2131296376;
			
			// aapt resource value: 0x7f0900cb
			public const int cabSeusDados = 2131296459;
			
			// aapt resource value: 0x7f0900e5
			public const int cabSituacao = 2131296485;
			
			// aapt resource value: 0x7f09003e
			public const int cabTelefone = 2131296318;
			
			// aapt resource value: 0x7f090038
			public const int cabTermoCiencia = 2131296312;
			
			// aapt resource value: 0x7f090057
			public const int cabTexto1 = 2131296343;
			
			// aapt resource value: 0x7f090058
			public const int cabTexto2 = 2131296344;
			
			// aapt resource value: 0x7f090059
			public const int cabTexto3 = 2131296345;
			
			// aapt resource value: 0x7f09005a
			public const int cabTexto4 = 2131296346;
			
			// aapt resource value: 0x7f09005b
			public const int cabTexto6 = 2131296347;
			
			// aapt resource value: 0x7f090020
			public const int cabTipoExame = 2131296288;
			
			// aapt resource value: 0x7f0900b0
			public const int cabTipoRecurso = 2131296432;
			
			// aapt resource value: 0x7f090100
			public const int cabUnidade = 2131296512;
			
			// aapt resource value: 0x7f0900d8
			public const int cabValidade = 2131296472;
			
			// aapt resource value: 0x7f0900ef
			public const int cab_acred1 = 2131296495;
			
			// aapt resource value: 0x7f0900f2
			public const int cab_acred2 = 2131296498;
			
			// aapt resource value: 0x7f0900f5
			public const int cab_acred3 = 2131296501;
			
			// aapt resource value: 0x7f0900f8
			public const int cab_acred4 = 2131296504;
			
			// aapt resource value: 0x7f090147
			public const int campoBairroQualificacao = 2131296583;
			
			// aapt resource value: 0x7f090148
			public const int campoEndereco = 2131296584;
			
			// aapt resource value: 0x7f090149
			public const int campoEspecialide = 2131296585;
			
			// aapt resource value: 0x7f09014a
			public const int campoImage1 = 2131296586;
			
			// aapt resource value: 0x7f09014b
			public const int campoImage2 = 2131296587;
			
			// aapt resource value: 0x7f09014c
			public const int campoImage3 = 2131296588;
			
			// aapt resource value: 0x7f09014d
			public const int campoImage4 = 2131296589;
			
			// aapt resource value: 0x7f09014e
			public const int campoNome = 2131296590;
			
			// aapt resource value: 0x7f09014f
			public const int campoNumCartao = 2131296591;
			
			// aapt resource value: 0x7f090150
			public const int campoTelefone = 2131296592;
			
			// aapt resource value: 0x7f0900b2
			public const int chkFavoritos = 2131296434;
			
			// aapt resource value: 0x7f090054
			public const int chkHorarioFlexivel = 2131296340;
			
			// aapt resource value: 0x7f0900b3
			public const int chkIndicacao = 2131296435;
			
			// aapt resource value: 0x7f09003a
			public const int chkTermoCiencia = 2131296314;
			
			// aapt resource value: 0x7f0900c2
			public const int chkUrgEmerg = 2131296450;
			
			// aapt resource value: 0x7f090151
			public const int cpb_Carregando = 2131296593;
			
			// aapt resource value: 0x7f090152
			public const int edtComentarios = 2131296594;
			
			// aapt resource value: 0x7f090153
			public const int edtEmail = 2131296595;
			
			// aapt resource value: 0x7f090154
			public const int edtEmailAmigo = 2131296596;
			
			// aapt resource value: 0x7f090155
			public const int edtNome = 2131296597;
			
			// aapt resource value: 0x7f090156
			public const int edtNomeAmigo = 2131296598;
			
			// aapt resource value: 0x7f090157
			public const int edtNomeItem = 2131296599;
			
			// aapt resource value: 0x7f090064
			public const int edtNumCart1 = 2131296356;
			
			// aapt resource value: 0x7f090065
			public const int edtNumCart2 = 2131296357;
			
			// aapt resource value: 0x7f090066
			public const int edtNumCart3 = 2131296358;
			
			// aapt resource value: 0x7f090067
			public const int edtNumCart4 = 2131296359;
			
			// aapt resource value: 0x7f090068
			public const int edtNumCart5 = 2131296360;
			
			// aapt resource value: 0x7f090158
			public const int edt_NumCarteira1 = 2131296600;
			
			// aapt resource value: 0x7f090159
			public const int edt_NumCarteira2 = 2131296601;
			
			// aapt resource value: 0x7f09015a
			public const int edt_NumCarteira3 = 2131296602;
			
			// aapt resource value: 0x7f09015b
			public const int edt_NumCarteira4 = 2131296603;
			
			// aapt resource value: 0x7f09015c
			public const int edt_NumCarteira5 = 2131296604;
			
			// aapt resource value: 0x7f09015d
			public const int fraContato = 2131296605;
			
			// aapt resource value: 0x7f090084
			public const int grEndereco2 = 2131296388;
			
			// aapt resource value: 0x7f0900a6
			public const int grEspecialidade = 2131296422;
			
			// aapt resource value: 0x7f0900ee
			public const int grpAcred1 = 2131296494;
			
			// aapt resource value: 0x7f0900f1
			public const int grpAcred2 = 2131296497;
			
			// aapt resource value: 0x7f0900f4
			public const int grpAcred3 = 2131296500;
			
			// aapt resource value: 0x7f0900f7
			public const int grpAcred4 = 2131296503;
			
			// aapt resource value: 0x7f0900a1
			public const int grpAcreditacao = 2131296417;
			
			// aapt resource value: 0x7f09007c
			public const int grpAreaAtuacao = 2131296380;
			
			// aapt resource value: 0x7f0900d6
			public const int grpBotoes = 2131296470;
			
			// aapt resource value: 0x7f090025
			public const int grpConsulta = 2131296293;
			
			// aapt resource value: 0x7f090104
			public const int grpContato = 2131296516;
			
			// aapt resource value: 0x7f090073
			public const int grpDados = 2131296371;
			
			// aapt resource value: 0x7f090081
			public const int grpEndereco1 = 2131296385;
			
			// aapt resource value: 0x7f090085
			public const int grpEnderecoDados = 2131296389;
			
			// aapt resource value: 0x7f0900a7
			public const int grpEspecialidadeDados = 2131296423;
			
			// aapt resource value: 0x7f090074
			public const int grpFarmacia = 2131296372;
			
			// aapt resource value: 0x7f09008a
			public const int grpFone = 2131296394;
			
			// aapt resource value: 0x7f090105
			public const int grpFone1 = 2131296517;
			
			// aapt resource value: 0x7f090109
			public const int grpFone2 = 2131296521;
			
			// aapt resource value: 0x7f09010c
			public const int grpFone3 = 2131296524;
			
			// aapt resource value: 0x7f09008b
			public const int grpFoneDados = 2131296395;
			
			// aapt resource value: 0x7f090030
			public const int grpItem = 2131296304;
			
			// aapt resource value: 0x7f090006
			public const int grpMaisInfo = 2131296262;
			
			// aapt resource value: 0x7f090009
			public const int grpMensagem = 2131296265;
			
			// aapt resource value: 0x7f09002a
			public const int grpNomeExame = 2131296298;
			
			// aapt resource value: 0x7f090063
			public const int grpNumCartao = 2131296355;
			
			// aapt resource value: 0x7f0900b7
			public const int grpOpcaoMaisInfo = 2131296439;
			
			// aapt resource value: 0x7f0900b4
			public const int grpOpcaoMaisInfoPlano = 2131296436;
			
			// aapt resource value: 0x7f090090
			public const int grpOpcoes = 2131296400;
			
			// aapt resource value: 0x7f0900db
			public const int grpPlano = 2131296475;
			
			// aapt resource value: 0x7f0900dc
			public const int grpPlanoDados = 2131296476;
			
			// aapt resource value: 0x7f090096
			public const int grpPrecoAVista = 2131296406;
			
			// aapt resource value: 0x7f090099
			public const int grpPrecoConvenio = 2131296409;
			
			// aapt resource value: 0x7f090076
			public const int grpServico = 2131296374;
			
			// aapt resource value: 0x7f090077
			public const int grpServicoDados = 2131296375;
			
			// aapt resource value: 0x7f090103
			public const int grpServicos = 2131296515;
			
			// aapt resource value: 0x7f0900eb
			public const int grpTpAbrangencia = 2131296491;
			
			// aapt resource value: 0x7f0900e9
			public const int grpTpSegmentacao = 2131296489;
			
			// aapt resource value: 0x7f0900ac
			public const int grpUrgEmerg = 2131296428;
			
			// aapt resource value: 0x7f09015e
			public const int headerRodapeAtendenteCartao = 2131296606;
			
			// aapt resource value: 0x7f09015f
			public const int ibtHome = 2131296607;
			
			// aapt resource value: 0x7f090160
			public const int icoAcred1 = 2131296608;
			
			// aapt resource value: 0x7f090161
			public const int icoAcred2 = 2131296609;
			
			// aapt resource value: 0x7f090162
			public const int icoAcred3 = 2131296610;
			
			// aapt resource value: 0x7f090163
			public const int icoAcred4 = 2131296611;
			
			// aapt resource value: 0x7f090164
			public const int imageButtonFavorito = 2131296612;
			
			// aapt resource value: 0x7f090165
			public const int imbAdicionar = 2131296613;
			
			// aapt resource value: 0x7f090035
			public const int imgArquivo = 2131296309;
			
			// aapt resource value: 0x7f090166
			public const int imgCancelar = 2131296614;
			
			// aapt resource value: 0x7f090167
			public const int imgContato = 2131296615;
			
			// aapt resource value: 0x7f090168
			public const int imgFone1 = 2131296616;
			
			// aapt resource value: 0x7f090169
			public const int imgFone2 = 2131296617;
			
			// aapt resource value: 0x7f09016a
			public const int imgFone3 = 2131296618;
			
			// aapt resource value: 0x7f09016b
			public const int imgIcone = 2131296619;
			
			// aapt resource value: 0x7f09016c
			public const int imgIndicador = 2131296620;
			
			// aapt resource value: 0x7f09016d
			public const int imgLinha1Col1 = 2131296621;
			
			// aapt resource value: 0x7f09016e
			public const int imgLinha1Col2 = 2131296622;
			
			// aapt resource value: 0x7f09016f
			public const int imgLinha1Col3 = 2131296623;
			
			// aapt resource value: 0x7f090170
			public const int imgLinha1Col4 = 2131296624;
			
			// aapt resource value: 0x7f090171
			public const int imgMapa = 2131296625;
			
			// aapt resource value: 0x7f090172
			public const int imgVoltarHome = 2131296626;
			
			// aapt resource value: 0x7f090075
			public const int img_Farmacia = 2131296373;
			
			// aapt resource value: 0x7f090173
			public const int img_Menu = 2131296627;
			
			// aapt resource value: 0x7f0900a2
			public const int img_acred1 = 2131296418;
			
			// aapt resource value: 0x7f0900a3
			public const int img_acred2 = 2131296419;
			
			// aapt resource value: 0x7f0900a4
			public const int img_acred3 = 2131296420;
			
			// aapt resource value: 0x7f0900a5
			public const int img_acred4 = 2131296421;
			
			// aapt resource value: 0x7f090174
			public const int imgb_iconeHome = 2131296628;
			
			// aapt resource value: 0x7f090175
			public const int imgbtn_Autenticar = 2131296629;
			
			// aapt resource value: 0x7f09011a
			public const int item1 = 2131296538;
			
			// aapt resource value: 0x7f09011b
			public const int item2 = 2131296539;
			
			// aapt resource value: 0x7f09011c
			public const int item3 = 2131296540;
			
			// aapt resource value: 0x7f09011d
			public const int item4 = 2131296541;
			
			// aapt resource value: 0x7f09011e
			public const int item5 = 2131296542;
			
			// aapt resource value: 0x7f09011f
			public const int item51 = 2131296543;
			
			// aapt resource value: 0x7f090120
			public const int item52 = 2131296544;
			
			// aapt resource value: 0x7f090176
			public const int item53 = 2131296630;
			
			// aapt resource value: 0x7f090177
			public const int item54 = 2131296631;
			
			// aapt resource value: 0x7f090121
			public const int item6 = 2131296545;
			
			// aapt resource value: 0x7f090122
			public const int item7 = 2131296546;
			
			// aapt resource value: 0x7f090123
			public const int item71 = 2131296547;
			
			// aapt resource value: 0x7f090124
			public const int item72 = 2131296548;
			
			// aapt resource value: 0x7f090125
			public const int item73 = 2131296549;
			
			// aapt resource value: 0x7f090126
			public const int item74 = 2131296550;
			
			// aapt resource value: 0x7f090178
			public const int layoutIndex = 2131296632;
			
			// aapt resource value: 0x7f090179
			public const int layoutSelos = 2131296633;
			
			// aapt resource value: 0x7f09017a
			public const int linConsultaExameOriDetalhes = 2131296634;
			
			// aapt resource value: 0x7f09017b
			public const int linDados = 2131296635;
			
			// aapt resource value: 0x7f09017c
			public const int linLeiaMaisExameOriDetalhes = 2131296636;
			
			// aapt resource value: 0x7f09017d
			public const int linLinha1 = 2131296637;
			
			// aapt resource value: 0x7f09017e
			public const int linLinha2 = 2131296638;
			
			// aapt resource value: 0x7f09017f
			public const int linLinha3 = 2131296639;
			
			// aapt resource value: 0x7f090180
			public const int linLinha4 = 2131296640;
			
			// aapt resource value: 0x7f090000
			public const int linearLayout1 = 2131296256;
			
			// aapt resource value: 0x7f09002d
			public const int linearLayout2 = 2131296301;
			
			// aapt resource value: 0x7f09003b
			public const int linearLayout3 = 2131296315;
			
			// aapt resource value: 0x7f090047
			public const int linearLayout4 = 2131296327;
			
			// aapt resource value: 0x7f09001e
			public const int linearLayout5 = 2131296286;
			
			// aapt resource value: 0x7f09002c
			public const int linearLayout6 = 2131296300;
			
			// aapt resource value: 0x7f090181
			public const int linha2 = 2131296641;
			
			// aapt resource value: 0x7f090182
			public const int linha3 = 2131296642;
			
			// aapt resource value: 0x7f090183
			public const int listaServico = 2131296643;
			
			// aapt resource value: 0x7f090184
			public const int llAcred = 2131296644;
			
			// aapt resource value: 0x7f090185
			public const int llAreaAtuacao = 2131296645;
			
			// aapt resource value: 0x7f090186
			public const int llCabecalho = 2131296646;
			
			// aapt resource value: 0x7f090187
			public const int llMaisInfo = 2131296647;
			
			// aapt resource value: 0x7f090188
			public const int llServico = 2131296648;
			
			// aapt resource value: 0x7f090189
			public const int llUrgenciaEmergencia = 2131296649;
			
			// aapt resource value: 0x7f09018a
			public const int lnMelhorHorario = 2131296650;
			
			// aapt resource value: 0x7f09018b
			public const int lnMensagem = 2131296651;
			
			// aapt resource value: 0x7f09018c
			public const int lnObservacoes = 2131296652;
			
			// aapt resource value: 0x7f0900fa
			public const int marcaDaldaren = 2131296506;
			
			// aapt resource value: 0x7f09009e
			public const int prbAtualizacao = 2131296414;
			
			// aapt resource value: 0x7f090008
			public const int prbConsulta = 2131296264;
			
			// aapt resource value: 0x7f090021
			public const int radioGroup1 = 2131296289;
			
			// aapt resource value: 0x7f090027
			public const int radioGroup2 = 2131296295;
			
			// aapt resource value: 0x7f090034
			public const int rbtnArquivo = 2131296308;
			
			// aapt resource value: 0x7f090033
			public const int rbtnCamera = 2131296307;
			
			// aapt resource value: 0x7f090028
			public const int rbtnContem = 2131296296;
			
			// aapt resource value: 0x7f090023
			public const int rbtnExameImagem = 2131296291;
			
			// aapt resource value: 0x7f090022
			public const int rbtnExameLaborat = 2131296290;
			
			// aapt resource value: 0x7f090024
			public const int rbtnExameTodos = 2131296292;
			
			// aapt resource value: 0x7f090029
			public const int rbtnIniciaCom = 2131296297;
			
			// aapt resource value: 0x7f090060
			public const int rbtn_CartaoCad = 2131296352;
			
			// aapt resource value: 0x7f090102
			public const int rbtn_Contato = 2131296514;
			
			// aapt resource value: 0x7f09006a
			public const int rbtn_NaoDaldaren = 2131296362;
			
			// aapt resource value: 0x7f090062
			public const int rbtn_OutroCartao = 2131296354;
			
			// aapt resource value: 0x7f090101
			public const int rbtn_Servicos = 2131296513;
			
			// aapt resource value: 0x7f09018d
			public const int rdp_btn_Autenticar = 2131296653;
			
			// aapt resource value: 0x7f09018e
			public const int rdp_btn_Continuar = 2131296654;
			
			// aapt resource value: 0x7f09018f
			public const int rdp_btn_Menu = 2131296655;
			
			// aapt resource value: 0x7f090190
			public const int rdp_edt_Celular = 2131296656;
			
			// aapt resource value: 0x7f090191
			public const int rdp_edt_Email = 2131296657;
			
			// aapt resource value: 0x7f090192
			public const int rdp_edt_NomeUsuario = 2131296658;
			
			// aapt resource value: 0x7f090193
			public const int rdp_edt_NumCartao1 = 2131296659;
			
			// aapt resource value: 0x7f090194
			public const int rdp_edt_NumCartao2 = 2131296660;
			
			// aapt resource value: 0x7f090195
			public const int rdp_edt_NumCartao3 = 2131296661;
			
			// aapt resource value: 0x7f090196
			public const int rdp_edt_NumCartao4 = 2131296662;
			
			// aapt resource value: 0x7f090197
			public const int rdp_edt_NumCartao5 = 2131296663;
			
			// aapt resource value: 0x7f090198
			public const int rdp_edt_Telefone = 2131296664;
			
			// aapt resource value: 0x7f090199
			public const int rdp_lyt_NumCartao = 2131296665;
			
			// aapt resource value: 0x7f09019a
			public const int rdp_rbtn_CartaoCad = 2131296666;
			
			// aapt resource value: 0x7f09019b
			public const int rdp_rbtn_NaoDaldaren = 2131296667;
			
			// aapt resource value: 0x7f09019c
			public const int rdp_rbtn_OutroCartao = 2131296668;
			
			// aapt resource value: 0x7f09019d
			public const int rdp_spn_NumCartao = 2131296669;
			
			// aapt resource value: 0x7f09019e
			public const int rdp_txv_Mensagem = 2131296670;
			
			// aapt resource value: 0x7f09019f
			public const int relLayout5 = 2131296671;
			
			// aapt resource value: 0x7f0901a0
			public const int relLayout6 = 2131296672;
			
			// aapt resource value: 0x7f0901a1
			public const int row_detail = 2131296673;
			
			// aapt resource value: 0x7f0901a2
			public const int row_detail2 = 2131296674;
			
			// aapt resource value: 0x7f0901a3
			public const int row_detail3 = 2131296675;
			
			// aapt resource value: 0x7f0901a4
			public const int row_detail4 = 2131296676;
			
			// aapt resource value: 0x7f0901a5
			public const int row_detail5 = 2131296677;
			
			// aapt resource value: 0x7f0901a6
			public const int row_detail6 = 2131296678;
			
			// aapt resource value: 0x7f0901a7
			public const int row_detail7 = 2131296679;
			
			// aapt resource value: 0x7f0901a8
			public const int row_header = 2131296680;
			
			// aapt resource value: 0x7f0901a9
			public const int scrollModelosView = 2131296681;
			
			// aapt resource value: 0x7f090051
			public const int scrollView1 = 2131296337;
			
			// aapt resource value: 0x7f0901aa
			public const int scvConteudo = 2131296682;
			
			// aapt resource value: 0x7f0901ab
			public const int scvInfo = 2131296683;
			
			// aapt resource value: 0x7f09002f
			public const int separador = 2131296303;
			
			// aapt resource value: 0x7f09000b
			public const int separador1 = 2131296267;
			
			// aapt resource value: 0x7f090010
			public const int separador2 = 2131296272;
			
			// aapt resource value: 0x7f09001b
			public const int separador3 = 2131296283;
			
			// aapt resource value: 0x7f0900dd
			public const int sideIndex = 2131296477;
			
			// aapt resource value: 0x7f0901ac
			public const int spnAreaAtuacao = 2131296684;
			
			// aapt resource value: 0x7f0901ad
			public const int spnBairro = 2131296685;
			
			// aapt resource value: 0x7f0901ae
			public const int spnCidade = 2131296686;
			
			// aapt resource value: 0x7f0901af
			public const int spnEspecialidade = 2131296687;
			
			// aapt resource value: 0x7f0901b0
			public const int spnNumCartao = 2131296688;
			
			// aapt resource value: 0x7f0901b1
			public const int spnPeriodo = 2131296689;
			
			// aapt resource value: 0x7f0901b2
			public const int spnPlano = 2131296690;
			
			// aapt resource value: 0x7f0901b3
			public const int spnQualificacao = 2131296691;
			
			// aapt resource value: 0x7f0901b4
			public const int spnSolExamePreAgend_Medico1 = 2131296692;
			
			// aapt resource value: 0x7f0901b5
			public const int spnSolExamePreAgend_Medico2 = 2131296693;
			
			// aapt resource value: 0x7f0901b6
			public const int spnTipoRecurso = 2131296694;
			
			// aapt resource value: 0x7f0901b7
			public const int spn_CartaoCadastrado = 2131296695;
			
			// aapt resource value: 0x7f090011
			public const int tableLayout1 = 2131296273;
			
			// aapt resource value: 0x7f0900b5
			public const int tableLayout2 = 2131296437;
			
			// aapt resource value: 0x7f0900af
			public const int tableLayout3 = 2131296431;
			
			// aapt resource value: 0x7f090012
			public const int tableRow1 = 2131296274;
			
			// aapt resource value: 0x7f090015
			public const int tableRow2 = 2131296277;
			
			// aapt resource value: 0x7f090018
			public const int tableRow3 = 2131296280;
			
			// aapt resource value: 0x7f09006f
			public const int tableRow4 = 2131296367;
			
			// aapt resource value: 0x7f0900cd
			public const int tableRow5 = 2131296461;
			
			// aapt resource value: 0x7f0900d0
			public const int tableRow6 = 2131296464;
			
			// aapt resource value: 0x7f0900d3
			public const int tableRow7 = 2131296467;
			
			// aapt resource value: 0x7f0901b8
			public const int textHome = 2131296696;
			
			// aapt resource value: 0x7f0901b9
			public const int textPlano = 2131296697;
			
			// aapt resource value: 0x7f0901ba
			public const int textdadosPesquisa = 2131296698;
			
			// aapt resource value: 0x7f0900f0
			public const int texto_acred1 = 2131296496;
			
			// aapt resource value: 0x7f0900f3
			public const int texto_acred2 = 2131296499;
			
			// aapt resource value: 0x7f0900f6
			public const int texto_acred3 = 2131296502;
			
			// aapt resource value: 0x7f0900f9
			public const int texto_acred4 = 2131296505;
			
			// aapt resource value: 0x7f0901bb
			public const int title = 2131296699;
			
			// aapt resource value: 0x7f090113
			public const int tvwTitulo = 2131296531;
			
			// aapt resource value: 0x7f0901bc
			public const int txtAreaAtuacao = 2131296700;
			
			// aapt resource value: 0x7f0901bd
			public const int txtBairro = 2131296701;
			
			// aapt resource value: 0x7f0901be
			public const int txtCNPJ = 2131296702;
			
			// aapt resource value: 0x7f0901bf
			public const int txtCaboEspecialidade = 2131296703;
			
			// aapt resource value: 0x7f0901c0
			public const int txtCepCidade = 2131296704;
			
			// aapt resource value: 0x7f0901c1
			public const int txtDataAdmissao = 2131296705;
			
			// aapt resource value: 0x7f0901c2
			public const int txtEmail = 2131296706;
			
			// aapt resource value: 0x7f0901c3
			public const int txtEndereco = 2131296707;
			
			// aapt resource value: 0x7f0901c4
			public const int txtEspecialidade = 2131296708;
			
			// aapt resource value: 0x7f0901c5
			public const int txtNomeFantasia = 2131296709;
			
			// aapt resource value: 0x7f0901c6
			public const int txtNomeFantasiaCabecalho = 2131296710;
			
			// aapt resource value: 0x7f0901c7
			public const int txtResponsavelTecnico = 2131296711;
			
			// aapt resource value: 0x7f0901c8
			public const int txtServico = 2131296712;
			
			// aapt resource value: 0x7f0901c9
			public const int txtTelefone = 2131296713;
			
			// aapt resource value: 0x7f0901ca
			public const int txtTipoPrestador = 2131296714;
			
			// aapt resource value: 0x7f0901cb
			public const int txvArquivo = 2131296715;
			
			// aapt resource value: 0x7f0901cc
			public const int txvBairro = 2131296716;
			
			// aapt resource value: 0x7f0901cd
			public const int txvCabBairro = 2131296717;
			
			// aapt resource value: 0x7f0901ce
			public const int txvCabCidade = 2131296718;
			
			// aapt resource value: 0x7f0901cf
			public const int txvCabPlano = 2131296719;
			
			// aapt resource value: 0x7f0901d0
			public const int txvCartaoAut = 2131296720;
			
			// aapt resource value: 0x7f0901d1
			public const int txvCidade = 2131296721;
			
			// aapt resource value: 0x7f0901d2
			public const int txvDados = 2131296722;
			
			// aapt resource value: 0x7f0901d3
			public const int txvDadosConsulta = 2131296723;
			
			// aapt resource value: 0x7f0901d4
			public const int txvDescrExame = 2131296724;
			
			// aapt resource value: 0x7f0901d5
			public const int txvDias1a3 = 2131296725;
			
			// aapt resource value: 0x7f0901d6
			public const int txvDias3a5 = 2131296726;
			
			// aapt resource value: 0x7f0901d7
			public const int txvDias5a7 = 2131296727;
			
			// aapt resource value: 0x7f0901d8
			public const int txvDomings = 2131296728;
			
			// aapt resource value: 0x7f0901d9
			public const int txvEmail = 2131296729;
			
			// aapt resource value: 0x7f0901da
			public const int txvEndCid = 2131296730;
			
			// aapt resource value: 0x7f0901db
			public const int txvEndereco = 2131296731;
			
			// aapt resource value: 0x7f0901dc
			public const int txvFeriados = 2131296732;
			
			// aapt resource value: 0x7f0901dd
			public const int txvFone1 = 2131296733;
			
			// aapt resource value: 0x7f0901de
			public const int txvFone2 = 2131296734;
			
			// aapt resource value: 0x7f0901df
			public const int txvFone3 = 2131296735;
			
			// aapt resource value: 0x7f0901e0
			public const int txvHorarios1 = 2131296736;
			
			// aapt resource value: 0x7f0901e1
			public const int txvHorarios2 = 2131296737;
			
			// aapt resource value: 0x7f0901e2
			public const int txvHorarios3 = 2131296738;
			
			// aapt resource value: 0x7f0901e3
			public const int txvItem = 2131296739;
			
			// aapt resource value: 0x7f0901e4
			public const int txvItemHorario = 2131296740;
			
			// aapt resource value: 0x7f0901e5
			public const int txvItemSubtit = 2131296741;
			
			// aapt resource value: 0x7f0901e6
			public const int txvLinha1Cab1 = 2131296742;
			
			// aapt resource value: 0x7f0901e7
			public const int txvLinha1Cab2 = 2131296743;
			
			// aapt resource value: 0x7f0901e8
			public const int txvLinha1Cab3 = 2131296744;
			
			// aapt resource value: 0x7f0901e9
			public const int txvLinha1Cab4 = 2131296745;
			
			// aapt resource value: 0x7f0901ea
			public const int txvLinha1Desc1 = 2131296746;
			
			// aapt resource value: 0x7f0901eb
			public const int txvLinha1Desc2 = 2131296747;
			
			// aapt resource value: 0x7f0901ec
			public const int txvLinha1Desc3 = 2131296748;
			
			// aapt resource value: 0x7f0901ed
			public const int txvLinha1Desc4 = 2131296749;
			
			// aapt resource value: 0x7f0901ee
			public const int txvLogradouro = 2131296750;
			
			// aapt resource value: 0x7f0901ef
			public const int txvMelhorHorario = 2131296751;
			
			// aapt resource value: 0x7f0901f0
			public const int txvMensagem = 2131296752;
			
			// aapt resource value: 0x7f0901f1
			public const int txvMensagem1 = 2131296753;
			
			// aapt resource value: 0x7f0901f2
			public const int txvMensagem2 = 2131296754;
			
			// aapt resource value: 0x7f0901f3
			public const int txvMensagem3 = 2131296755;
			
			// aapt resource value: 0x7f0901f4
			public const int txvMensagemConsultaExameOriDetalhes = 2131296756;
			
			// aapt resource value: 0x7f0901f5
			public const int txvNome = 2131296757;
			
			// aapt resource value: 0x7f0901f6
			public const int txvNomeMedico1 = 2131296758;
			
			// aapt resource value: 0x7f0901f7
			public const int txvNomeMedico2 = 2131296759;
			
			// aapt resource value: 0x7f0901f8
			public const int txvObs2 = 2131296760;
			
			// aapt resource value: 0x7f0901f9
			public const int txvObservacao = 2131296761;
			
			// aapt resource value: 0x7f0901fa
			public const int txvObservacoes = 2131296762;
			
			// aapt resource value: 0x7f0901fb
			public const int txvPrecoAVista = 2131296763;
			
			// aapt resource value: 0x7f0901fc
			public const int txvPrecoConvenio = 2131296764;
			
			// aapt resource value: 0x7f0901fd
			public const int txvPrincipioAtivo = 2131296765;
			
			// aapt resource value: 0x7f0901fe
			public const int txvTelefone = 2131296766;
			
			// aapt resource value: 0x7f0901ff
			public const int txvTelefones = 2131296767;
			
			// aapt resource value: 0x7f090200
			public const int txvTitulo = 2131296768;
			
			// aapt resource value: 0x7f090201
			public const int txvUsuario = 2131296769;
			
			// aapt resource value: 0x7f090202
			public const int txvValidade = 2131296770;
			
			// aapt resource value: 0x7f090203
			public const int txvVersao = 2131296771;
			
			// aapt resource value: 0x7f090204
			public const int txv_CartaoAutenticado = 2131296772;
			
			// aapt resource value: 0x7f090205
			public const int txv_Mensagem = 2131296773;
			
			// aapt resource value: 0x7f090206
			public const int txv_NomeBenef = 2131296774;
			
			// aapt resource value: 0x7f090207
			public const int webView = 2131296775;
			
			// aapt resource value: 0x7f090208
			public const int webView1 = 2131296776;
			
			// aapt resource value: 0x7f09009c
			public const int webvResExam = 2131296412;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int ExameOrientacao_Detalhes = 2130903040;
			
			// aapt resource value: 0x7f030002
			public const int ExameOrientacao_Lista = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ExameOrientacao_Lista_Item = 2130903043;
			
			// aapt resource value: 0x7f030001
			public const int ExameOrientacao_Screen_Inicio = 2130903041;
			
			// aapt resource value: 0x7f030004
			public const int ExamePreAgend_Adicionar = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ExamePreAgend_AdicionarLinha = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ExamePreAgend_Anexo = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int ExamePreAgend_Ciencia = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int ExamePreAgend_Confirmacao = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int ExamePreAgend_Inicio = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int ExamePreAgend_Lista = 2130903050;
			
			// aapt resource value: 0x7f03000d
			public const int ExamePreAgend_MaisInfo = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int ExamePreAgend_PedMedico = 2130903054;
			
			// aapt resource value: 0x7f03000b
			public const int ExamePreAgend_Screen_Item = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int ExamePreAgend_Screen_SubItem = 2130903052;
			
			// aapt resource value: 0x7f03000f
			public const int ExamePreAgend_Simp_Inicio_Activity = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int ExamePreAgend_Simp_Obs = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int ExamePreAgend_Usuario = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int Farmacia_Detalhes = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Farmacia_Filtro = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int Farmacia_Inicio = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int Farmacia_Lista = 2130903061;
			
			// aapt resource value: 0x7f030017
			public const int Farmacia_Lista_Filho = 2130903063;
			
			// aapt resource value: 0x7f030016
			public const int Farmacia_Lista_Pai = 2130903062;
			
			// aapt resource value: 0x7f030018
			public const int Farmacia_Novidades = 2130903064;
			
			// aapt resource value: 0x7f03001b
			public const int GuiaMedico_AtuDb = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int GuiaMedico_Detalhes = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int GuiaMedico_Filtro = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int GuiaMedico_Indicacao_Activity = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int GuiaMedico_Inicio = 2130903071;
			
			// aapt resource value: 0x7f030021
			public const int GuiaMedico_LinhaLista = 2130903073;
			
			// aapt resource value: 0x7f030020
			public const int GuiaMedico_Lista = 2130903072;
			
			// aapt resource value: 0x7f030022
			public const int GuiaMedico_ListaPlanos_Activity = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int GuiaMedico_ListaPlanos_RowItem = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int GuiaMedico_MaisInfoPlano_Activity = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int GuiaMedico_Qualificacao = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int GuiaMedico_UrgEmerg = 2130903078;
			
			// aapt resource value: 0x7f03001a
			public const int ListRow_CartaoCad = 2130903066;
			
			// aapt resource value: 0x7f030033
			public const int ListaMedicos_Spinner = 2130903091;
			
			// aapt resource value: 0x7f030027
			public const int PaginaDivulgacao = 2130903079;
			
			// aapt resource value: 0x7f030029
			public const int Sobre_Activity = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int Sobre_Desenv_Activity = 2130903082;
			
			// aapt resource value: 0x7f030034
			public const int Spinner_Dados = 2130903092;
			
			// aapt resource value: 0x7f030019
			public const int Spinner_Item = 2130903065;
			
			// aapt resource value: 0x7f030035
			public const int TextoMedio = 2130903093;
			
			// aapt resource value: 0x7f03002b
			public const int UnidadeAtend_Screen_Consulta = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int UnidadeAtend_Screen_Item = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int UnidadeAtend_Screen_SubItem = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int UnidadeAtend_Telefone = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int UnidadeAtend_TelefonesItem = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int Usuario_Edicao = 2130903088;
			
			// aapt resource value: 0x7f030032
			public const int Usuario_LinhaLista = 2130903090;
			
			// aapt resource value: 0x7f030031
			public const int Usuario_Lista = 2130903089;
			
			// aapt resource value: 0x7f030036
			public const int list_exames_layout = 2130903094;
			
			// aapt resource value: 0x7f030028
			public const int main = 2130903080;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f080000
			public const int menu = 2131230720;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f070015
			public const int Cab_UrgEmerg_1 = 2131165205;
			
			// aapt resource value: 0x7f070017
			public const int Cab_UrgEmerg_2 = 2131165207;
			
			// aapt resource value: 0x7f070019
			public const int ExamePreAgend_Simp_Texto_1 = 2131165209;
			
			// aapt resource value: 0x7f07001a
			public const int ExamePreAgend_Simp_Texto_2 = 2131165210;
			
			// aapt resource value: 0x7f07001b
			public const int ExamePreAgend_Simp_Texto_3 = 2131165211;
			
			// aapt resource value: 0x7f07001c
			public const int ExamePreAgend_Simp_Texto_4 = 2131165212;
			
			// aapt resource value: 0x7f07001d
			public const int ExamePreAgend_Simp_Texto_5 = 2131165213;
			
			// aapt resource value: 0x7f07001e
			public const int ExamePreAgend_Simp_Texto_6 = 2131165214;
			
			// aapt resource value: 0x7f070000
			public const int TermoCiencia = 2131165184;
			
			// aapt resource value: 0x7f070016
			public const int Texto_UrgEmerg_1 = 2131165206;
			
			// aapt resource value: 0x7f070018
			public const int Texto_UrgEmerg_2 = 2131165208;
			
			// aapt resource value: 0x7f070003
			public const int lblGuiaMedQualCba = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int lblGuiaMedQualCbaDesc = 2131165188;
			
			// aapt resource value: 0x7f070001
			public const int lblGuiaMedQualDicq = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int lblGuiaMedQualDicqDesc = 2131165186;
			
			// aapt resource value: 0x7f07000b
			public const int lblGuiaMedQualE = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int lblGuiaMedQualEDesc = 2131165196;
			
			// aapt resource value: 0x7f070005
			public const int lblGuiaMedQualIqg = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int lblGuiaMedQualIqgDesc = 2131165190;
			
			// aapt resource value: 0x7f07000d
			public const int lblGuiaMedQualN = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int lblGuiaMedQualNDesc = 2131165198;
			
			// aapt resource value: 0x7f070007
			public const int lblGuiaMedQualOna = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int lblGuiaMedQualOnaDesc = 2131165192;
			
			// aapt resource value: 0x7f07000f
			public const int lblGuiaMedQualP = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int lblGuiaMedQualPDesc = 2131165200;
			
			// aapt resource value: 0x7f070009
			public const int lblGuiaMedQualPalc = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int lblGuiaMedQualPalcDesc = 2131165194;
			
			// aapt resource value: 0x7f070011
			public const int lblGuiaMedQualQ = 2131165201;
			
			// aapt resource value: 0x7f070012
			public const int lblGuiaMedQualQDesc = 2131165202;
			
			// aapt resource value: 0x7f070013
			public const int lblGuiaMedQualR = 2131165203;
			
			// aapt resource value: 0x7f070014
			public const int lblGuiaMedQualRDesc = 2131165204;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f060011
			public const int Align_Left = 2131099665;
			
			// aapt resource value: 0x7f060012
			public const int Align_Left_Disabled = 2131099666;
			
			// aapt resource value: 0x7f06000f
			public const int Daldaren_ActionBar = 2131099663;
			
			// aapt resource value: 0x7f06000e
			public const int Daldaren_DropDownStyle = 2131099662;
			
			// aapt resource value: 0x7f060000
			public const int Daldaren_botao = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int Daldaren_botaoDesab = 2131099649;
			
			// aapt resource value: 0x7f060010
			public const int Daldaren_temaPrinc = 2131099664;
			
			// aapt resource value: 0x7f06000b
			public const int Daldaren_temaPrincPopupMenu = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int Daldaren_temaPrincTextLarge = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int Daldaren_temaPrincTextSmall = 2131099661;
			
			// aapt resource value: 0x7f060006
			public const int Daldaren_textoDesab = 2131099654;
			
			// aapt resource value: 0x7f060005
			public const int Daldaren_textoEdit = 2131099653;
			
			// aapt resource value: 0x7f060004
			public const int Daldaren_textoRead = 2131099652;
			
			// aapt resource value: 0x7f06000a
			public const int Daldaren_textoTabela = 2131099658;
			
			// aapt resource value: 0x7f060009
			public const int Daldaren_textoTitulo = 2131099657;
			
			// aapt resource value: 0x7f060008
			public const int editTextDisabled = 2131099656;
			
			// aapt resource value: 0x7f060007
			public const int editTextEnabled = 2131099655;
			
			// aapt resource value: 0x7f060002
			public const int fontLabel = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int fontLabelOff = 2131099651;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
