/*
 * Holds one service of a unit with up to seven hour lines. The constructor sets the service name
 * and every hour field to empty text and leaves CodUnidade null.
 */
using System;
using SQLite;

namespace NorraVan.Model
{
    public class UnidadeAtendServico
    {
        public UnidadeAtendServico()
        {
            this.Servico = "";
            this.Horario1 = "";
            this.Horario2 = "";
            this.Horario3 = "";
            this.Horario4 = "";
            this.Horario5 = "";
            this.Horario6 = "";
            this.Horario7 = "";
        }

        /// <summary>
        /// Each constant spells the name of the matching Horario property.
        /// </summary>
        public const String prop_Horario1 = "Horario1";
        public const String prop_Horario2 = "Horario2";
        public const String prop_Horario3 = "Horario3";
        public const String prop_Horario4 = "Horario4";
        public const String prop_Horario5 = "Horario5";
        public const String prop_Horario6 = "Horario6";
        public const String prop_Horario7 = "Horario7";

        /// <summary>
        /// ID carries no SQLite-net key attribute, unlike UnidadeAtendTelefone.
        /// </summary>
        public int ID { get; set; }
        public String CodUnidade { get; set; }
        public String Servico { get; set; }
        public String Horario1 { get; set; }
        public String Horario2 { get; set; }
        public String Horario3 { get; set; }
        public String Horario4 { get; set; }
        public String Horario5 { get; set; }
        public String Horario6 { get; set; }
        public String Horario7 { get; set; }

    }
}
