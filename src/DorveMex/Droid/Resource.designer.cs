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
			
			// aapt resource value: 0x7f020001
			public const int Cancelar = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Check_0 = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int Check_1 = 2130837507;
			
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
			
			// aapt resource value: 0x7f02001e
			public const int icon = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int icon2 = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int icon_acba = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int icon_adicq = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int icon_aiqg = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int icon_aona = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int icon_apalc = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int icon_e = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int icon_n = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int icon_p = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int icon_q = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int icon_r = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int Indicacao = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int Lupa = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int Lupa2 = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int MaisInfo = 2130837549;
			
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
			
			// aapt resource value: 0x7f020033
			public const int MenosInfo = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int MenosInfo2 = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int Menu = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int Radio_0 = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int Radio_1 = 2130837559;
			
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
			
			// aapt resource value: 0x7f09000d
			public const int LocalColeta = 2131296269;
			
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
			
			// aapt resource value: 0x7f090017
			public const int PrecisaAutoriz = 2131296279;
			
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
			
			// aapt resource value: 0x7f0900fb
			public const int bordaBtnIniciar = 2131296507;
			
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
			
			// aapt resource value: 0x7f090031
			public const int btnConfirmar = 2131296305;
			
			// aapt resource value: 0x7f090037
			public const int btnContinuar = 2131296311;
			
			// aapt resource value: 0x7f0900d7
			public const int btnEnviar = 2131296471;
			
			// aapt resource value: 0x7f090094
			public const int btnFarmacia = 2131296404;
			
			// aapt resource value: 0x7f0900c1
			public const int btnFavorito = 2131296449;
			
			// aapt resource value: 0x7f09008c
			public const int btnFone = 2131296396;
			
			// aapt resource value: 0x7f090108
			public const int btnFone1 = 2131296520;
			
			// aapt resource value: 0x7f09010b
			public const int btnFone2 = 2131296523;
			
			// aapt resource value: 0x7f09010e
			public const int btnFone3 = 2131296526;
			
			// aapt resource value: 0x7f0900fc
			public const int btnIniciar = 2131296508;
			
			// aapt resource value: 0x7f090007
			public const int btnMaisInfo = 2131296263;
			
			// aapt resource value: 0x7f0900b8
			public const int btnMaisInfoOutras = 2131296440;
			
			// aapt resource value: 0x7f0900b6
			public const int btnMaisInfoPlano = 2131296438;
			
			// aapt resource value: 0x7f0900ae
			public const int btnMaisInfoUrgEmerg = 2131296430;
			
			// aapt resource value: 0x7f090089
			public const int btnMapa = 2131296393;
			
			// aapt resource value: 0x7f090093
			public const int btnMedicam = 2131296403;
			
			// aapt resource value: 0x7f090001
			public const int btnMenu = 2131296257;
			
			// aapt resource value: 0x7f09008d
			public const int btnNovidades = 2131296397;
			
			// aapt resource value: 0x7f09002b
			public const int btnPesquisar = 2131296299;
			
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
			
			// aapt resource value: 0x7f0900b2
			public const int chk_Favoritos = 2131296434;
			
			// aapt resource value: 0x7f090054
			public const int chk_HorarioFlexivel = 2131296340;
			
			// aapt resource value: 0x7f0900b3
			public const int chk_Indicacao = 2131296435;
			
			// aapt resource value: 0x7f09003a
			public const int chk_TermoCiencia = 2131296314;
			
			// aapt resource value: 0x7f0900c2
			public const int chk_UrgEmerg = 2131296450;
			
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
			
			// aapt resource value: 0x7f090035
			public const int img_Arquivo = 2131296309;
			
			// aapt resource value: 0x7f090075
			public const int img_Farmacia = 2131296373;
			
			// aapt resource value: 0x7f0900a2
			public const int img_acred1 = 2131296418;
			
			// aapt resource value: 0x7f0900a3
			public const int img_acred2 = 2131296419;
			
			// aapt resource value: 0x7f0900a4
			public const int img_acred3 = 2131296420;
			
			// aapt resource value: 0x7f0900a5
			public const int img_acred4 = 2131296421;
			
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
			
			// aapt resource value: 0x7f0900fa
			public const int marcaDaldaren = 2131296506;
			
			// aapt resource value: 0x7f090064
			public const int numCart1 = 2131296356;
			
			// aapt resource value: 0x7f090065
			public const int numCart2 = 2131296357;
			
			// aapt resource value: 0x7f090066
			public const int numCart3 = 2131296358;
			
			// aapt resource value: 0x7f090067
			public const int numCart4 = 2131296359;
			
			// aapt resource value: 0x7f090068
			public const int numCart5 = 2131296360;
			
			// aapt resource value: 0x7f09009e
			public const int prb_Atualizacao = 2131296414;
			
			// aapt resource value: 0x7f090008
			public const int prb_Consulta = 2131296264;
			
			// aapt resource value: 0x7f090021
			public const int radioGroup1 = 2131296289;
			
			// aapt resource value: 0x7f090027
			public const int radioGroup2 = 2131296295;
			
			// aapt resource value: 0x7f090034
			public const int rbtn_Arquivo = 2131296308;
			
			// aapt resource value: 0x7f090033
			public const int rbtn_Camera = 2131296307;
			
			// aapt resource value: 0x7f090060
			public const int rbtn_CartaoCad = 2131296352;
			
			// aapt resource value: 0x7f090102
			public const int rbtn_Contato = 2131296514;
			
			// aapt resource value: 0x7f090028
			public const int rbtn_Contem = 2131296296;
			
			// aapt resource value: 0x7f090023
			public const int rbtn_ExameImagem = 2131296291;
			
			// aapt resource value: 0x7f090022
			public const int rbtn_ExameLaborat = 2131296290;
			
			// aapt resource value: 0x7f090024
			public const int rbtn_ExameTodos = 2131296292;
			
			// aapt resource value: 0x7f090029
			public const int rbtn_IniciaCom = 2131296297;
			
			// aapt resource value: 0x7f09006a
			public const int rbtn_NaoDaldaren = 2131296362;
			
			// aapt resource value: 0x7f090062
			public const int rbtn_OutroCartao = 2131296354;
			
			// aapt resource value: 0x7f090101
			public const int rbtn_Servicos = 2131296513;
			
			// aapt resource value: 0x7f090051
			public const int scrollView1 = 2131296337;
			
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
			
			// aapt resource value: 0x7f0900f0
			public const int texto_acred1 = 2131296496;
			
			// aapt resource value: 0x7f0900f3
			public const int texto_acred2 = 2131296499;
			
			// aapt resource value: 0x7f0900f6
			public const int texto_acred3 = 2131296502;
			
			// aapt resource value: 0x7f0900f9
			public const int texto_acred4 = 2131296505;
			
			// aapt resource value: 0x7f090113
			public const int tvwTitulo = 2131296531;
			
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
			
			// aapt resource value: 0x7f030001
			public const int ExameOrientacao_Inicio = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int ExameOrientacao_Lista = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int ExameOrientacao_ListaItem = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ExamePreAgend_Adicionar = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ExamePreAgend_AdicionarItem = 2130903045;
			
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
			
			// aapt resource value: 0x7f03000b
			public const int ExamePreAgend_ListaItem = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int ExamePreAgend_ListaItemDetalhes = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int ExamePreAgend_MaisInfo = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int ExamePreAgend_PedMedico = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int ExamePreAgend_Simp_Inicio = 2130903055;
			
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
			
			// aapt resource value: 0x7f030016
			public const int Farmacia_ListaItem = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int Farmacia_ListaItemDetalhes = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int Farmacia_Novidades = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int Geral_SpinnerItem = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int Geral_SpinnerLista = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int GuiaMedico_AtuDb = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int GuiaMedico_Detalhes = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int GuiaMedico_Filtro = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int GuiaMedico_Indicacao = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int GuiaMedico_Inicio = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int GuiaMedico_Lista = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int GuiaMedico_ListaItem = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int GuiaMedico_ListaPlanos = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int GuiaMedico_ListaPlanosItem = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int GuiaMedico_MaisInfoPlano = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int GuiaMedico_Qualificacao = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int GuiaMedico_UrgEmerg = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int PaginaDivulgacao = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int Principal = 2130903080;
			
			// aapt resource value: 0x7f030029
			public const int Sobre = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int Sobre_Desenv = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int UnidadeAtend_Consulta = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int UnidadeAtend_ListaItem = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int UnidadeAtend_ListaItemDetalhes = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int UnidadeAtend_Telefones = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int UnidadeAtend_TelefonesItem = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int Usuario_Edicao = 2130903088;
			
			// aapt resource value: 0x7f030031
			public const int Usuario_Lista = 2130903089;
			
			// aapt resource value: 0x7f030032
			public const int Usuario_ListaItem = 2130903090;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Menu {
			
			// aapt resource value: 0x7f080000
			public const int Menu_Principal = 2131230720;
			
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
			
			// aapt resource value: 0x7f070003
			public const int Cab_acba = 2131165187;
			
			// aapt resource value: 0x7f070001
			public const int Cab_adicq = 2131165185;
			
			// aapt resource value: 0x7f070005
			public const int Cab_aiqg = 2131165189;
			
			// aapt resource value: 0x7f070007
			public const int Cab_aona = 2131165191;
			
			// aapt resource value: 0x7f070009
			public const int Cab_apalc = 2131165193;
			
			// aapt resource value: 0x7f07000b
			public const int Cab_e = 2131165195;
			
			// aapt resource value: 0x7f07000d
			public const int Cab_n = 2131165197;
			
			// aapt resource value: 0x7f07000f
			public const int Cab_p = 2131165199;
			
			// aapt resource value: 0x7f070011
			public const int Cab_q = 2131165201;
			
			// aapt resource value: 0x7f070013
			public const int Cab_r = 2131165203;
			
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
			
			// aapt resource value: 0x7f070004
			public const int Texto_acba = 2131165188;
			
			// aapt resource value: 0x7f070002
			public const int Texto_adicq = 2131165186;
			
			// aapt resource value: 0x7f070006
			public const int Texto_aiqg = 2131165190;
			
			// aapt resource value: 0x7f070008
			public const int Texto_aona = 2131165192;
			
			// aapt resource value: 0x7f07000a
			public const int Texto_apalc = 2131165194;
			
			// aapt resource value: 0x7f07000c
			public const int Texto_e = 2131165196;
			
			// aapt resource value: 0x7f07000e
			public const int Texto_n = 2131165198;
			
			// aapt resource value: 0x7f070010
			public const int Texto_p = 2131165200;
			
			// aapt resource value: 0x7f070012
			public const int Texto_q = 2131165202;
			
			// aapt resource value: 0x7f070014
			public const int Texto_r = 2131165204;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f06000f
			public const int Daldaren_ActionBar = 2131099663;
			
			// aapt resource value: 0x7f06000e
			public const int Daldaren_DropDownStyle = 2131099662;
			
			// aapt resource value: 0x7f060000
			public const int Daldaren_botao = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int Daldaren_botaoDesab = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int Daldaren_label = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int Daldaren_labelDesab = 2131099651;
			
			// aapt resource value: 0x7f060008
			public const int Daldaren_numeroDesab = 2131099656;
			
			// aapt resource value: 0x7f060007
			public const int Daldaren_numeroEdit = 2131099655;
			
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
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
