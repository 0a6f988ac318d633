/*
 * Holds a card holder's card number as five integer parts, plus a validity date and a
 * last-authorisation day, along with static helpers that split, pad, clean, format and classify
 * card-number strings. The number uses 4-4-6-2-1 digit groups: NumCartao rebuilds it from the
 * parts, and the get helpers cut the same groups back out. filtrar cleans input and returns null
 * on a wrong length, and cartaoInformado builds on it to reject malformed and all-zero numbers.
 */
using System;

namespace NorraVan.Model
{
    public class Usuario
    {
        public const String prop_ID = "ID";
        public const String prop_Nome = "Nome";
        public const String prop_numCart1 = "numCart1";
        public const String prop_numCart2 = "numCart2";
        public const String prop_numCart3 = "numCart3";
        public const String prop_numCart4 = "numCart4";
        public const String prop_numCart5 = "numCart5";
        public const String prop_NumCartao = "NumCartao";
        public const String prop_NumCartaoFmt = "NumCartaoFmt";
        public const String prop_Validade = "Validade";
        public const String prop_ValidadeFtm = "ValidadeFmt";

        /// <summary>
        /// Both dates start as today with no time part, so a new Usuario passes isAutorizado on the
        /// day it is created.
        /// </summary>
        public Usuario()
        {
            Validade = DateTime.Now.Date;
            UltAutorizacao = DateTime.Now.Date;
        }

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID { get; set; }
        public String Nome { get; set; }
        public int numCart1 { get; set; }
        public int numCart2 { get; set; }
        public int numCart3 { get; set; }
        public int numCart4 { get; set; }
        public int numCart5 { get; set; }
        public DateTime Validade { get; set; }
        public DateTime UltAutorizacao { get; set; }

        public void setAutorizado()
        {
            this.UltAutorizacao = DateTime.Now.Date;
        }
        /// <summary>
        /// Compares whole dates, so an authorisation set on one day reads false from the next day
        /// on.
        /// </summary>
        public Boolean isAutorizado()
        {
            if (!this.UltAutorizacao.Equals(DateTime.Now.Date))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each part is zero-padded to its group width, so parts 12, 3, 45, 6 and 7 give
        /// "00120003000045067"; a part wider than its width keeps all its digits and lengthens the
        /// string.
        /// </summary>
        public String NumCartao
        {
            get { return this.numCart1.ToString("0000") + this.numCart2.ToString("0000") + this.numCart3.ToString("000000") + this.numCart4.ToString("00") + this.numCart5.ToString("0"); }
        }
        public String NumCartaoFmt
        {
            get { return this.numCart1.ToString("0000") + "." + this.numCart2.ToString("0000") + "." + this.numCart3.ToString("000000") + "." + this.numCart4.ToString("00") + "." + this.numCart5.ToString("0"); }
        }
        public String ValidadeFmt
        {
            get { return this.Validade.ToString("dd/MM/yy"); }
        }

        /// <summary>
        /// These cut the unformatted number at offsets 0, 4, 8, 14 and 16; a shorter string throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string getUnidDaldaren(string numCartao)
        {
            return numCartao.Substring(0, 4);
        }
        public static string getContrato(string numCartao)
        {
            return numCartao.Substring(4, 4);
        }
        public static string getFamiliaContr(string numCartao)
        {
            return numCartao.Substring(8, 6);
        }
        public static string getUsuarioContr(string numCartao)
        {
            return numCartao.Substring(14, 2);
        }
        public static string getDigito(string numCartao)
        {
            return numCartao.Substring(16, 1);
        }

        /// <summary>
        /// Null or blank gives "P". Otherwise the leading characters, as many as
        /// Geral.UNID_DALDAREN_JALTERIA has, decide the result: equal to it gives "U", "0000" gives
        /// "P", and anything else gives "I". A non-blank number shorter than that prefix throws.
        /// </summary>
        public static String getTipoUsuario(string numCartao)
        {
            if (String.IsNullOrEmpty(numCartao))
            {
                return "P";
            }
            if (numCartao.Trim().Equals(""))
            {
                return "P";
            }
            int tam = Geral.UNID_DALDAREN_JALTERIA.Length;
            String cod = numCartao.Substring(0, tam);
            if (cod.Equals(Geral.UNID_DALDAREN_JALTERIA))
            {
                return "U";
            }
            else if (!cod.Equals("0000"))
            {
                return "I";
            }
            return "P";
        }

        /// <summary>
        /// Pads on the right with "0", so "0012" splits into "0012", "0000", "000000", "00" and
        /// "0". Null input throws.
        /// </summary>
        public static string[] getPartesNumCartao(String numCartao)
        {
            // Acrescenta zeros à direita até completar 17 posições.
            // Não usar o TrimStart pois a string pode contar a Daldaren apenas.
            for (; numCartao.Length < Geral.DIGITOS_NUM_CARTAO; numCartao += "0");

            return new string[] { numCartao.Substring(0, 4), numCartao.Substring(4, 4), numCartao.Substring(8, 6), numCartao.Substring(14, 2), numCartao.Substring(16, 1) };
        }

        /// <summary>
        /// Adds dots only to a number of exactly full length; null gives "", and any other length,
        /// including an already dotted number, comes back unchanged.
        /// </summary>
        public static string formatar(string numCartao)
        {
            if (numCartao == null)
            {
                return "";
            }
            if (numCartao.Length == Geral.DIGITOS_NUM_CARTAO)
            {
                return numCartao.Substring(0, 4) + "." + numCartao.Substring(4, 4) + "." + numCartao.Substring(8, 6) + "." + numCartao.Substring(14, 2) + "." + numCartao.Substring(16, 1);
            }
            else
            {
                return numCartao;
            }
        }

        /// <summary>
        /// Null and blank input become an all-zero number of full length, so blank input never
        /// yields null. Otherwise dots, dashes and spaces are removed and only the length is
        /// checked, so "0012.0003.000045.06.7" gives "00120003000045067".
        /// </summary>
        public static string filtrar(string numCartao)
        {
            int tamCartao = Geral.DIGITOS_NUM_CARTAO;
            if (numCartao == null)
            {
                numCartao = "";
            }
            // se mandou em branco, preenche uma string vazia padrão
            if (String.IsNullOrEmpty(numCartao.Trim()))
            {
                numCartao = "";
                for (; numCartao.Length < tamCartao; numCartao += "0") { }
            }

            string cls = numCartao.Replace(".", "").Replace("-", "").Replace(" ", "").Trim();
            if (cls.Length != tamCartao)
            {
                // não é válido... devolve null para indicar que não é válido
                return null;
            }

            return cls;
        }

        /// <summary>
        /// Blank input reaches here as all zeros and wrong lengths as null, so both count as not
        /// given.
        /// </summary>
        public static bool cartaoInformado(string numCartao)
        {
            string cls = filtrar(numCartao);

            if (cls == null)
            {
                return false;
            }

            // caso seja cartão zerado, portanto, não foi informado
            if (cls.Replace("0", "").Trim().Equals(""))
            {
                return false;
            }

            return true;
        }

        public static bool cartaoNaoInformado(string numCartao)
        {
            return !cartaoInformado(numCartao);
        }

        /// <summary>
        /// Compares the first 14 characters, which cover the first three groups, with those of
        /// numCartaoPreCad. A mismatch returns the message, while a match or an empty argument
        /// returns null; a shorter non-empty argument throws.
        /// </summary>
        public String consisitr(String numCartaoPreCad)
        {
            if (!String.IsNullOrEmpty(numCartaoPreCad))
            {
                if (!this.NumCartao.Substring(0,14).Equals(numCartaoPreCad.Substring(0,14)))
                {
                    return "O Número do Cartão deve ser da mesma Família de outros já cadastrados!";
                }
            }
            return null;
        }

        /// <summary>
        /// Applies weights 2 to 9, repeating, from the rightmost digit leftwards, then takes sum *
        /// 10 mod 11 and reads 10 as 0. For "12": 2*2 + 1*3 = 7 and 70 mod 11 = 4, so digit 4
        /// passes. More than 16 digits gives false, and a non-digit throws FormatException.
        /// </summary>
        private static Boolean verifDigitoModulo11(string numeroBase, int digitoCart)
        {
            int[] mult = { 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9 };
            int somaTot = 0;
            int indexMultiplica = 0;
            if (numeroBase.Length > 16)
            {
                return false;
            }

            for (int i = numeroBase.Length - 1; i >= 0; i--)
            {
                somaTot = somaTot + Convert.ToInt32(numeroBase[i].ToString()) * mult[indexMultiplica];
                indexMultiplica++;
            }
            int mod11 = (somaTot * 10) % 11;
            if (mod11 >= 10)
            {
                mod11 = 0;
            }
            if (digitoCart == mod11)
            {
                return true;
            }
            return false;
        }
    }
}
