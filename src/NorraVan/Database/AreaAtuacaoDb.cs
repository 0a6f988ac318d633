/*
 * Reads distinct practice-area code and name pairs from the Parceiro table and maps them onto
 * AreaAtuacao through the Codigo and Nome column aliases, skipping rows whose area is empty. The
 * filtered variant asks ParceiroDb for up to two TpPrestador codes for a resource type and keeps
 * only rows with those codes. The static locker serialises these queries across all instances,
 * though each instance holds its own connection.
 */
using System;
using System.Collections.Generic;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
    public class AreaAtuacaoDb
    {
        private static object locker = new object();

        SQLiteConnection database;

        public AreaAtuacaoDb()
        {
            database = Conexao.getConexao();
            // cria a tabela se não existir
            database.CreateTable<AreaAtuacao>();
        }

        public IEnumerable<AreaAtuacao> GetItems()
        {
            lock (locker)
            {
                return database.Query<AreaAtuacao>("SELECT DISTINCT Codigo_Area_Atuacao as Codigo, Area_De_Atuacao as Nome " +
                    " FROM [" + "Parceiro" + "] WHERE Area_De_Atuacao <> '' ");
            }
        }
        public IEnumerable<AreaAtuacao> GetItemsPorTipoRecurso(String tipoRecurso)
        {
            lock (locker)
            {
                ParceiroDb pdb = new ParceiroDb();
                String codTpPrest = pdb.getCodigo1_TipoRecurso(tipoRecurso);
                String codTpPrest2 = pdb.getCodigo2_TipoRecurso(tipoRecurso);
                // When ParceiroDb returns a second code, the filter becomes an IN over both codes.
                // A null first code is bound as "", so the placeholder count still matches the
                // argument count.
                String flt = " WHERE " + "  Area_De_Atuacao <> '' and [TpPrestador] = ?";
                object[] args = new object[] { codTpPrest ?? "" };
                if (codTpPrest2 != null)
                {
                    flt = " WHERE " + "  Area_De_Atuacao <> '' and [TpPrestador] IN ( ?, ? )";
                    args = new object[] { codTpPrest ?? "", codTpPrest2 };
                }

                return database.Query<AreaAtuacao>("SELECT DISTINCT Codigo_Area_Atuacao as Codigo, Area_De_Atuacao as Nome " +
                    " FROM [" + "Parceiro" + "] " + flt, args);
            }
        }
    }
}
