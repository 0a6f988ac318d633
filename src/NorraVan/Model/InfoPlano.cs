/*
 * Stores a plan contract as a SQLite row, with a computed display name and a one-line labelled
 * summary.
 */
using System;
using SQLite;

namespace NorraVan.Model
{
    public class InfoPlano
    {
        public const string prop_NoContrato = "NoContrato";
        public const string prop_ID = "PlanoID";

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public String NrContrato { get; set; }
        public String NrRegistro_ANS { get; set; }
        public String TpContratacao { get; set; }
        public String NoContrato { get; set; }
        public String TpSegmentacao { get; set; }
        public String TpAbrangencia { get; set; }
        public String TpSituacao { get; set; }

        /// <summary>
        /// Read-only: puts the registration number in parentheses before the contract name, so
        /// "123" and "Plano X" give "(123) Plano X". A new object gives "() " because the
        /// constructor blanks both fields.
        /// </summary>
        public String NomePlano
        {
            get { return "(" + this.NrRegistro_ANS + ") " + this.NoContrato; }
        }

        public InfoPlano()
        {
            NrContrato = "";
            NrRegistro_ANS = "";
            TpContratacao = "";
            NoContrato = "";
            TpSegmentacao = "";
            TpAbrangencia = "";
            TpSituacao = "";
        }

        public String toStringLine()
        {
            // Labels each field in a fixed order; fields never set show as empty text, since the
            // constructor starts them all blank.
            return "Num.Contrato: " + this.NrContrato +
             " - Num.Reg.ANS: " + this.NrRegistro_ANS +
             " - Tipo Contr.: " + this.TpContratacao +
             " - Nome Contr.: " + this.NoContrato +
             " - Tipo Seg.: " + this.TpSegmentacao +
             " - Tipo Abrang.: " + this.TpAbrangencia +
             " - Tipo Sit.: " + this.TpSituacao;
        }
    }

}
