/*
 * Lists distinct specialty code and name pairs from the Parceiro table as Especialidade objects,
 * either all of them or narrowed by city and then by neighbourhood. The SQL text gets a ?
 * placeholder each time a value is added to the argument list, so the two always stay the same
 * length.
 */
using System;
using System.Collections.Generic;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
    public class EspecialidadeDb
    {
        private static object locker = new object();

        SQLiteConnection database;

        public EspecialidadeDb()
        {
            database = Conexao.getConexao();
            // cria a tabela se não existir
            database.CreateTable<Especialidade>();
        }

        public IEnumerable<Especialidade> GetItems()
        {
            lock (locker)
            {
                return database.Query<Especialidade>("SELECT DISTINCT Codigo_Especialidade as Codigo, Especialidade as Nome " +
                    " FROM [" + "Parceiro" + "]");
            }
        }

        public IEnumerable<Especialidade> GetItemsPorCidadeBairro(String cidade, String bairro)
        {
            lock (locker)
            {
                String flt = "SELECT DISTINCT Codigo_Especialidade as Codigo, Especialidade as Nome " +
                    " FROM [" + "Parceiro" + "]";
                List<object> args = new List<object>();

                if (!cidade.Equals("Todas"))
                {
                    flt = flt + " WHERE UPPER([" + "Cidade" + "]) = ?";
                    args.Add(cidade.ToUpper());
                    if (!bairro.Equals("Todos"))
                    {
                        flt = flt + " AND UPPER([" + "Bairro" + "]) = ?";
                        args.Add(bairro.ToUpper());
                    }
                }
                return database.Query<Especialidade>(flt, args.ToArray());
            }
        }
    }
}
