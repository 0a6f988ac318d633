/*
 * Lists distinct city code and name pairs from the Parceiro table, mapped onto Cidade through the
 * Codigo and Nome aliases; the constructor also creates the Cidade table if it is missing.
 */
using System.Collections.Generic;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
    public class CidadeDb
    {
        private static object locker = new object();

        SQLiteConnection database;

        public CidadeDb()
        {
            database = Conexao.getConexao();
            // cria a tabela se não existir
            database.CreateTable<Cidade>();
        }

        public IEnumerable<Cidade> GetItems()
        {
            lock (locker)
            {
                return database.Query<Cidade>("SELECT DISTINCT Codigo_Cidade as Codigo, Cidade as Nome " +
                    " FROM [" + "Parceiro" + "]");
            }
        }
    }
}
