/*
 * Table row with an auto-numbered key and four text columns: Modulo, numCartao, Prestador and
 * Cidade.
 */
using System;

namespace NorraVan.Model
{
    public class Favorito
    {
        public const string prop_Favorito = "Favorito";

        public Favorito()
        {
        }

        [SQLite.PrimaryKey, SQLite.AutoIncrement] public int ID { get; set; }

        public String Modulo { get; set; }
        public String numCartao { get; set; }
        public String Prestador { get; set; }
        public String Cidade { get; set; }
    }
}
