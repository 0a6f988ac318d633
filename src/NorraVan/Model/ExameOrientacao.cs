/*
 * Stores an exam and its preparation guidance as one row of a SQLite table through sqlite-net
 * attributes. ID is the table's key, and every other field, including PrecisaAgendam,
 * PrecisaAutoriz and Ativo, is kept as text.
 */
using System;
using SQLite;

namespace NorraVan.Model
{
    /// <summary>
    /// Exam with its preparation guidance, as one SQLite row.
    /// </summary>
    public class ExameOrientacao
    {
        /// <summary>
        /// With AutoIncrement, sqlite-net assigns the key on Insert and writes it back into ID, so
        /// a new object needs no ID set.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public String CodExame { get; set; }
        public String Nome { get; set; }
        public String CodTipoExame { get; set; }
        public String TipoExame { get; set; }
        public String Orientacoes { get; set; }
        public String LocalColeta { get; set; }
        public String DiaHoraAtend { get; set; }
        public String Observacoes { get; set; }
        public String PrecisaAgendam { get; set; }
        public String PrecisaAutoriz { get; set; }
        public String Ativo { get; set; }
        public String PaginaMaisInfo { get; set; }
    }
}
