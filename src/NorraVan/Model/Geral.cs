/*
 * Gathers app-wide constants (user messages, numeric limits, colour components and a unit code)
 * with small static helpers. The helpers build a dated pre-scheduling file name, parse an Android
 * major version, format Brazilian currency text, pattern-check an e-mail and check an image
 * extension. They hold no state, so they can be called in any order.
 */
using System;

namespace NorraVan.Model
{
    class Geral
    {
        public static String prop_MensErro = "MensErro";

        public const String PASS_CRYPT = "PASS_CRYPT_PLACEHOLDER";
        public const String MODULO_GMED = "GMED";

        public const String UNID_DALDAREN_JALTERIA = "0018";
        /// <summary>
        /// Builds "PreAge_" plus a two-digit year, month and day from the local date. Substring(2)
        /// keeps the last two digits of the four-digit year, and the "00" format pads a month or
        /// day of 3 to "03".
        /// </summary>
        public static String getArquivoPreAgendExame()
        {
            return "PreAge_" + DateTime.Today.Year.ToString().Substring(2) + DateTime.Today.Month.ToString("00") + DateTime.Today.Day.ToString("00");
        }

        public const String ARQUIVO_ORIENT_EXAME = "Daldaren_Sor_OriExa.pdf";
        public const String PASTA_ARQ_IMAGEM = "Daldaren_Jalteria";

        public const string MENS_FALHA_CONEXAO = "Aparelho sem conexão com a Internet!";
        public const string MENS_NENHUM_DADO_ENCONTRADO = "Nenhuma informação encontrada.";
        public const string MENS_NENHUM_ITEM_SELECIONADO = "Nenhum item foi selecionado.";
        public const string MENS_TENTE_MAIS_TARDE = "Não foi possível selecionar os dados. Tente mais tarde.";
        public const string MENS_FALHA_MAPAS = "Aparelho sem recurso de localização!";
        public const string MENS_SELECIONANDO = "Pesquisando ...";
        public const string MENS_VERIF_VERSAO_BD = "Verificando a versão do Banco de Dados ...";
        /// <summary>
        /// Holds a ### placeholder where the item limit goes.
        /// </summary>
        public const string MENS_RESULT_LIMITADO = "Atenção! O resultado da pesquisa foi limitado a ### itens.";
        public const string MENS_AUTENT_EXECUTANDO = "Executando a Autenticação ...";
        public const string MENS_AUTENT_NAO_REALIZADA = "Não foi possível realizar a autenticação. Tente mais tarde.";
        public const string MENS_AUTENT_ERRO = "Ocorreu um erro na Autenticação";
        public const string MENS_SELEC_EXAME = "Selecione um dos Exames abaixo:";
        public const string MENS_PRE_AGEND_FINAL = "Finalizando o Pré-Agendamento ...";
        public const string MENS_FALTA_PERIODO = "Informe o período!";
        public const string MENS_FALTA_MELHOR_HORARIO = "Informe o melhor horário para contato!";
        public static String MENS_ENVIO_PRE_AGEND_ERRO_MEDICO = "A segunda opção de Médico deve ser diferente da primeira";
        /// <summary>
        /// Uses the singular form only for exactly 1. Any other value, including 0 or a negative,
        /// is put in place of # in the plural form, so 3 gives "...ao menos 3 caracteres".
        /// </summary>
        public static String MENS_NOME_MINIMO(int digitos)
        {
            if (digitos == 1)
            {
                return "O nome informado deve ter ao menos 1 caracter";
            }
            else
            {
                return "O nome informado deve ter ao menos # caracteres".Replace("#", digitos.ToString());
            }
        }
        public static String MENS_ENVIO_PRE_AGEND_OK = "Solicitação de agendamento realizado com sucesso!";
        public static String MENS_ENVIO_PRE_AGEND_OK_CONTATO = "Aguarde o contato de nossa Central de Atendimento confirmando seu exame em até 24 horas úteis.";
        public static String MENS_ENVIO_PRE_AGEND_ERRO = "Não foi possível realizar o Pré-Agendamento!";
        public static String MENS_ENVIO_PRE_AGEND_DETALHES(String fase)
        {
            // Puts the phase name on its own line between the fixed opening and closing lines,
            // using newline characters as separators.
            return "Ocorreu um erro durante a fase:" + '\n' + fase + "." + '\n' + "Tente mais tarde.";
        }

        public const string MENS_DOWNLOAD_INICIO = "Baixando o arquivo ...";
        public const string MENS_DOWNLOAD_TENTE_MAIS_TARDE = "Não foi possível baixar o arquivo. Tente mais tarde.";
        public const string MENS_DOWNLOAD_FALHA = "Houve uma falha na abertura do arquivo. Tente mais tarde.";
        public const string MENS_SEM_LEITOR_PDF = "Não foi possível abrir o arquivo. Verifique se seu aparelho possui App para leitura de arquivo PDF.";

        public const string MENS_FALTA_NOME = "Informe seu nome!";
        public const string MENS_FALTA_NOME_AMIGO = "Informe o nome de seu amigo!";
        public const string MENS_FALTA_EMAIL = "Informe seu e-mail!";
        public const string MENS_FALTA_EMAIL_AMIGO = "Informe o e-mail de seu amigo!";
        public const string MENS_EMAIL_INVALIDO = "E-mail inválido!";
        public const string MENS_EMAIL_AMIGO_INVALIDO = "E-mail de seu amigo inválido!";


        public const string MENS_INDIC_ENVIO = "Enviando ...";
        public const string MENS_INDIC_SUCESSO = "Indicação envidada!";
        public const string MENS_INDIC_ERRO = "Houve uma falha no envio. Tente mais tarde.";


        public static string MENS_ERRO_CAMERA = "A câmera do aparelho não está disponível";

        public const int NUM_MINIMO_PARCEIROS = 1500;
        public const int DIGITOS_NUM_CARTAO = 17;
        public const int NUM_MAXIMO_PROD_FARMACIA = 500;

        /// <summary>
        /// Red, green and blue components of one colour.
        /// </summary>
        public const int COR_DALDAREN_R = 0;
        public const int COR_DALDAREN_G = 102;
        public const int COR_DALDAREN_B = 0;

        public Geral() { }
        /// <summary>
        /// Reads the text before the first dot as an integer, so "7.1.2" gives 7 and "10" gives 10.
        /// Any exception, such as from null or non-numeric text, falls back to 3.
        /// </summary>
        public static int getVersaoAndroid(String release)
        {
            int ret = 0;
            try
            {
                ret = Convert.ToInt32(release.Split('.')[0]);
            }
            catch
            {
                ret = 3;
            }

            return ret;
        }

        /// <summary>
        /// Formats with group separators and two decimals in the current culture. When the
        /// third-last character is a dot, it swaps dots and commas through a # placeholder: 1234.5
        /// becomes "1,234.50", then "1.234,50", then "R$ 1.234,50".
        /// </summary>
        public static String getMoeda(double valor)
        {
            String ret = valor.ToString("#,#0.00");
            if (ret.Substring((ret.Length - 3), 1).Equals("."))
            {
                ret = ret.Replace(".", "#").Replace(",", ".").Replace("#", ",");
            }

            ret = "R$ " + ret;

            return ret;
        }

        public static Boolean ValidarEmail(string enderecoEmail)
        {
            try
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(enderecoEmail, @"\w+@[a-zA-Z0-9_-]+?\.[a-zA-Z]{2,3}"))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Returns null when the text after the last dot is jpg, png or bmp in any letter case, and
        /// the error message otherwise. "foto.JPG" passes, while "foto", "foto." and "foto.jpeg"
        /// fail because their extension is empty or not listed.
        /// </summary>
        public static string ValidarArqPreAgend(string arquivo)
        {
            string erro = null;
            string exten = "";

            int i = arquivo.LastIndexOf(".");
            if ((i >= 0) && ((i + 1) < arquivo.Length))
            {
                exten = arquivo.Substring(i + 1).ToLower();
            }

            if (!exten.Equals("jpg")
                && !exten.Equals("png")
                && !exten.Equals("bmp"))
            {
                erro = "Somente são permitidos arquivos de image com extensão JPG, PNG ou BMP.";
            }

            return erro;
        }
    }
}
