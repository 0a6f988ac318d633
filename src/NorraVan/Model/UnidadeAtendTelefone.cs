/*
 * Stores one service label with its phone number as a SQLite row keyed by an auto-incremented ID.
 */
using System;
using SQLite;

namespace NorraVan.Model
{
    public class UnidadeAtendTelefone
    {
        public UnidadeAtendTelefone()
        {
            //empty
        }

        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public String Servico { get; set; }
        public String Telefone { get; set; }

    }
}
