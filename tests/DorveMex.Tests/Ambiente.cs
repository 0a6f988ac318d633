/*
 * Empties every table of the local SQLite file in the Personal folder and resets its autoincrement
 * counters, so a test that calls LimparBanco starts with no saved rows; test parallelization is
 * turned off for the assembly because all tests share this one file.
 */
using System;
using System.IO;
using SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorveMex.Tests
{
    /// <summary>
    /// What every test starts from: an empty local database (in the temporary HOME of the run).
    /// </summary>
    static class Ambiente
    {
        public static void LimparBanco()
        {
            string caminho = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "NorraVan_01.db3");
            using (var banco = new SQLiteConnection(caminho))
            {
                foreach (var tabela in banco.QueryScalars<string>("SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence'"))
                    banco.Execute("DELETE FROM [" + tabela + "]");
                // SQLite creates sqlite_sequence only once a table with AUTOINCREMENT exists, so
                // it is looked up first; the loop skips it, and clearing it here makes new ids
                // start over.
                if (banco.ExecuteScalar<int>("SELECT count(*) FROM sqlite_master WHERE name = 'sqlite_sequence'") > 0)
                    banco.Execute("DELETE FROM sqlite_sequence");
            }
        }
    }
}
