/*
 * One row per module and card-number parts, holding the current and pending version, whether the
 * current one is up to date, and a date that starts as today with no time part.
 */
using System;

namespace NorraVan.Model
{
    public class VersaoDados
    {
        public VersaoDados()
        {
            this.UltAtualizacao = DateTime.Now.Date;
        }

        [SQLite.PrimaryKey, SQLite.AutoIncrement]
        public int ID { get; set; }
        public String Modulo { get; set; }
        public String UnidDaldaren { get; set; }
        public String Contrato { get; set; }
        public String FamiliaContr { get; set; }
        public String VersaoAtual { get; set; }
        public String VersaoNova { get; set; }
        public Boolean Atualizada { get; set; }
        public DateTime UltAtualizacao { get; set; }
    }
}
