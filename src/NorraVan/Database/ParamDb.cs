/*
 * Packs a Parametro name, an Operador and up to three string values, with Unico true for the
 * single-value "=" or LIKE forms and false for the IN forms.
 */
using System;

namespace NorraVan.Database
{
    class ParamDb
    {
		public ParamDb(string parametro, string valor)
        {
            Parametro = parametro;
            Valor1 = valor;
            Unico = true;
            Operador = "=";
        }

        /// <summary>
        /// comLike picks LIKE instead of "="; the value is stored as given, so any wildcard must
        /// already be in it.
        /// </summary>
        public ParamDb(string parametro, string valor, bool comLike)
        {
            Parametro = parametro;
            Valor1 = valor;
            Unico = true;
            if (comLike)
            {
                Operador = "LIKE";
            }
            else
            {
                Operador = "=";
            }
        }

		/// <summary>
		/// Two or three values give an IN condition with Unico false; Valor3 stays null in the
		/// two-value form.
		/// </summary>
		public ParamDb(string parametro, string valor1, string valor2)
        {
            Parametro = parametro;
            Valor1 = valor1;
            Valor2 = valor2;
            Unico = false;
            Operador = "IN";
        }

        public ParamDb(string parametro, string valor1, string valor2, string valor3)
        {
            Parametro = parametro;
            Valor1 = valor1;
            Valor2 = valor2;
            Valor3 = valor3;
            Unico = false;
            Operador = "IN";
        }

        public ParamDb(string parametro, int valor)
        {
            Parametro = parametro;
            // Numbers are kept as text, so 42 is stored as "42".
            Valor1 = valor.ToString();
            Unico = true;
            Operador = "=";
        }

		public ParamDb(string parametro, bool valor)
        {
            Parametro = parametro;
            // Booleans become "S" or "N": ParamDb("Ativo", true) holds Valor1 "S" with "=".
            Valor1 = valor ? "S" : "N";
            Unico = true;
            Operador = "=";
        }

        public string Parametro { get; set; }
        public string Valor1 { get; set; }
        public string Valor2 { get; set; }
        public string Valor3 { get; set; }
        public Boolean Unico { get; set; }
        public string Operador { get; set; }
    }
}
