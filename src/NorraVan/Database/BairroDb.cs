/*
 * Lists distinct neighbourhood entries from the Parceiro table as Bairro objects, either all of
 * them or only those of one city. Codigo holds Codigo_Cidade, so all neighbourhoods of one city
 * share a code.
 */
using System;
using System.Collections.Generic;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
    public class BairroDb
    {
        private static object locker = new object();

        SQLiteConnection database;

        public BairroDb()
        {
            database = Conexao.getConexao();
            // cria a tabela se não existir
            database.CreateTable<Bairro>();
        }

        public IEnumerable<Bairro> GetItems()
        {
            lock (locker)
            {
                return database.Query<Bairro>("SELECT DISTINCT Codigo_Cidade as Codigo, Bairro as Nome " +
                    " FROM [" + "Parceiro" + "]");
            }
        }
        public IEnumerable<Bairro> GetItemsPorCidade(String cidade)
        {
            lock (locker)
            {
                // The city is matched case-insensitively by upper-casing both sides. A null cidade
                // throws at ToUpper before the query runs.
                return database.Query<Bairro>("SELECT DISTINCT Codigo_Cidade as Codigo, Bairro as Nome " +
                    " FROM [" + "Parceiro" + "] WHERE UPPER([" + "Cidade" + "]) = ?", cidade.ToUpper());
            }
        }
    }
}
