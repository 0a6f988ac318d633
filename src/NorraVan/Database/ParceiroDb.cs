/*
 * Queries and maintains the Parceiro table of providers. Search has two steps. First, callers add
 * filters with the addParam overloads, which turn user-facing labels into column conditions stored
 * as ParamDb entries in listaParam. Then GetItemsPorNome() assembles those entries into one
 * parameterized WHERE clause joined by "and". Nothing in this class empties listaParam, so filters
 * accumulate for the life of an instance. GetItemsFavoritos joins against FavoritoDb's table for
 * one card, and bulk loading goes through InsertAll, DeleteAll and ReinciaID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class ParceiroDb
	{
		static object locker = new object ();

		SQLiteConnection database;

        /// <summary>
        /// Filters waiting for GetItemsPorNome(). Each entry becomes one condition of the WHERE
        /// clause.
        /// </summary>
        private List<ParamDb> listaParam;

        const string nomeTabela = "Parceiro";

		public ParceiroDb()
		{
			database = Conexao.getConexao();
			database.CreateTable<Parceiro>();
            listaParam = new List<ParamDb>();
        }

		public IEnumerable<Parceiro> GetAllItems()
		{
			lock (locker) {
				return (from i in database.Table<Parceiro>() select i).ToList();
			}
		}

        public void addParam(String parametro, bool valor)
        {
            listaParam.Add(new ParamDb(parametro, valor));
        }

        public void addParam(String parametro, int valor)
        {
            listaParam.Add(new ParamDb(parametro, valor));
        }
        /// <summary>
        /// Three labels are translated by helpers instead of being stored as given, and any other
        /// name goes in unchanged. A null parametro throws NullReferenceException at the first
        /// Equals.
        /// </summary>
        public void addParam(String parametro, String valor)
        {
            if (parametro.Equals("TpPrestador") ) {
                addParamTipoRecurso(parametro, valor);
                return;
            }
            if (parametro.Equals("Qualificacao"))
            {
                addParamQualificacao(parametro, valor);
                return;
            }
            if (parametro.Equals("Nome"))
            {
                addParamNome(parametro, valor);
                return;
            }
            listaParam.Add(new ParamDb(parametro, valor));
        }

        private void addParamTipoRecurso(String parametro, String valor)
        {
            String codigo1 = getCodigo1_TipoRecurso(valor);
            String codigo2 = getCodigo2_TipoRecurso(valor);
            // Hospital yields two codes, so its entry holds two values, and the other known labels
            // yield one. An unknown label yields no code and no entry, so the search is not
            // narrowed by type.
            if (codigo1 != null && codigo2 != null) {
                listaParam.Add(new ParamDb(parametro, codigo1, codigo2));
            } else if (codigo1 != null)
            {
                listaParam.Add(new ParamDb(parametro, codigo1));
            }
        }

        public String getCodigo1_TipoRecurso(String valor)
        {
            if (valor.Equals("Hospital")) return "3";
            if (valor.Equals("Clínica")) return "1";
            if (valor.Equals("Centro de diagnóstico")) return "C";
            if (valor.Equals("Laboratório")) return "L";
            if (valor.Equals("Médico")) return "0";
            return null;
        }

        /// <summary>
        /// Only Hospital has a second code; every other label returns null.
        /// </summary>
        public String getCodigo2_TipoRecurso(String valor)
        {
            if (valor.Equals("Hospital")) return "8";
            return null;
        }

        private void addParamQualificacao(String parametro, String valor)
        {
            // Some labels add several entries, and each becomes another condition joined with
            // "and". A label that is not listed adds nothing.
            switch (valor)
            {
                case "Comunicação de eventos adversos":
                    listaParam.Add(new ParamDb("PARTICIP_NOTIVISA", true));
                    break;
                case "Padrão nacional de qualidade":
                    listaParam.Add(new ParamDb("PREST_ACRED", true));
                    listaParam.Add(new ParamDb("NIVEL_ACRED_50", "3", "4"));
                    listaParam.Add(new ParamDb("INST_ACRED", "ONA", "DICQ", "PALC"));
                    break;
                case "Padrão internacional de qualidade":
                    listaParam.Add(new ParamDb("PREST_ACRED", true));
                    listaParam.Add(new ParamDb("NIVEL_ACRED_50", "3", "4"));
                    listaParam.Add(new ParamDb("INST_ACRED", "CBA", "IQG"));
                    break;
                case "Profissional com especialidade":
                    listaParam.Add(new ParamDb("INDIC_POS_GRAD", true));
                    break;
                case "Profissional com residência":
                    listaParam.Add(new ParamDb("INDIC_RESIDENCIA", true));
                    break;
                case "Qualidade monitorada":
                    listaParam.Add(new ParamDb("PARTICIP_QUALISS_ANS", true));
                    break;
                case "Título de especialista":
                    listaParam.Add(new ParamDb("POSSUI_CERTIFICACAO", true));
                    break;
            }
        }

        private void addParamNome(String parametro, String valor)
        {
            // Each space-separated word becomes a wildcard-delimited piece, kept in order: "ana
            // silva" gives "%ana%silva%". Consecutive spaces produce empty words and therefore
            // "%%", which still matches anything in between.
            String[] palavras = valor.Split(' ');
            String query = "%";
            foreach (String palavra in palavras)
            {
                query += palavra + "%";
            }
            listaParam.Add(new ParamDb("Nome", query, true));
        }

        public IEnumerable<Parceiro> GetItemsPorNome()
		{
			lock (locker) {

                // #WHERE# is replaced below, either with the built clause or with nothing. The
                // outer table is aliased a so the specialty subquery can refer to it.
                String query = "SELECT * FROM " + nomeTabela + " a #WHERE# ORDER BY Nome, CRM, Logradouro, Especialidade";

                if (listaParam.Count > 0)
                {
                    // The first pass sizes the value array: one slot per Unico entry, two when
                    // Valor3 is empty, and three otherwise. The second loop must write the same
                    // number of placeholders, so the two loops have to change together.
                    int cont = 0;
                    for (int i = 0; i < listaParam.Count; i++)
                    {
                        if (listaParam[i].Unico) cont++;
                        else if (string.IsNullOrEmpty(listaParam[i].Valor3)) cont += 2;
                        else cont += 3;
                    }
                    string[] valores = new string[cont];
                    cont = 0;

                    String where = "WHERE ( ";
                    // A specialty matches when any row of the same Prestador has it. All of that
                    // provider's rows are then returned, not only the row that carries the
                    // specialty.
                    String tkEspc = "EXISTS ( select * from " + nomeTabela + " b where Especialidade = ? and b.Prestador = a.Prestador )";
                    
                    for (int i = 0; i < listaParam.Count; i++)
                    {
                        if (i > 0) where += " and ";

                        if (listaParam[i].Parametro.Equals("Especialidade"))
                        {
                            where += tkEspc;
                            valores[cont++] = listaParam[i].Valor1;
                        }
                        else if (listaParam[i].Unico)
                        {
                            where += listaParam[i].Parametro + " " + listaParam[i].Operador + " ?";
                            valores[cont++] = listaParam[i].Valor1;
                        }
                        else if (string.IsNullOrEmpty(listaParam[i].Valor3))
                        {
                            where += listaParam[i].Parametro + " " + listaParam[i].Operador + " ( ? , ? )";
                            valores[cont++] = listaParam[i].Valor1;
                            valores[cont++] = listaParam[i].Valor2;
                        }
                        else
                        {
                            where += listaParam[i].Parametro + " " + listaParam[i].Operador + " ( ? , ? , ? )";
                            valores[cont++] = listaParam[i].Valor1;
                            valores[cont++] = listaParam[i].Valor2;
                            valores[cont++] = listaParam[i].Valor3;
                        }
                    }

                    where += " )";
                    // Example: a Nome filter followed by TpPrestador Hospital gives "WHERE ( Nome
                    // <Operador> ? and TpPrestador <Operador> ( ? , ? ) )". valores then holds the
                    // name pattern followed by both codes.
                    query = query.Replace("#WHERE#", where);

                    return database.Query<Parceiro>(query, valores);
                }

                // With no filters the placeholder is removed, and every row is returned in the
                // same order.
                query = query.Replace("#WHERE#", "");
                return database.Query<Parceiro>(query);
			}
		}

        public IEnumerable<Parceiro> GetItemsPorNome(String nome)
        {
            lock (locker)
            {
                // This is a prefix match, so "Ana" finds names that start with Ana. By default,
                // SQLite's LIKE ignores case for ASCII letters.
                String[] valores = new String[] { nome + "%" };
                return database.Query<Parceiro>("SELECT * FROM Parceiro WHERE [nome] like ? ORDER BY Nome, CRM, Logradouro, Especialidade", valores);
            }
        }

        public IEnumerable<Parceiro> GetItemsFavoritos(String numCartao)
        {
            lock (locker)
            {
                String tkRef = "SELECT * FROM " + nomeTabela + " WHERE EXISTS (";
                String tkSelect = "select * from " + FavoritoDb.nomeTabela;
                // A provider is listed when the card has a "GMED" favorite for its Prestador in
                // the same Cidade. A favorite saved with a null Cidade matches that provider in
                // every city.
                String tkWhere = " where " + FavoritoDb.nomeTabela + ".Modulo = ? and " + FavoritoDb.nomeTabela + ".numCartao = ? and " + FavoritoDb.nomeTabela + ".Prestador = " + nomeTabela + ".Prestador and (" +
                        FavoritoDb.nomeTabela + ".Cidade = " + nomeTabela + ".Cidade OR " + FavoritoDb.nomeTabela + ".Cidade IS NULL" + ")";
                String[] valores = new String[] { "GMED", numCartao };

                String query = tkRef + tkSelect + tkWhere + " ) ORDER BY Nome, CRM, Logradouro, Especialidade";
                return database.Query<Parceiro>(query, valores);
            }
        }

        public Parceiro GetItem(int id)
		{
			lock (locker) {
				return database.Table<Parceiro>().FirstOrDefault(x => x.ID == id);
			}
		}

        /// <summary>
        /// Gives the same result as GetItem, but through raw SQL with the id sent as text. The
        /// first row found is returned, and null when there is none.
        /// </summary>
        public Parceiro GetItemPorId(int id)
        {
            lock (locker)
            {
                string[] body = { id.ToString() };
                List<Parceiro> listaParceiro = database.Query<Parceiro>("SELECT * FROM Parceiro WHERE ID = ?", body) ;

                if (listaParceiro == null) return null;
                if (listaParceiro.Count <= 0) return null;

                Parceiro parc = new Parceiro();
                foreach (Parceiro item in listaParceiro)
                {
                    parc = item;
                    break;
                }
                return parc;
            }
        }

        public int Count()
		{
			lock (locker) {
				return database.Table<Parceiro>().Count ();
			}
		}

        public int InsertAll(Parceiro[] lista)
        {
            lock (locker)
            {
                // sqlite-net's InsertAll returns the number of rows added.
                return database.InsertAll(lista);
            }
        }

		public long SaveItem (Parceiro item)
		{
			lock (locker) {
				// Same pattern as the other tables: it updates and returns ID when ID is non-zero,
				// and otherwise passes through Insert's row count. The long return type only
				// widens that int.
				if (item.ID != 0) {
					database.Update (item);
					return item.ID;
				} else {
					return database.Insert (item);
				}
			}
		}

		public int DeleteItem(int id)
		{
			lock (locker) {
				return database.Delete<Parceiro>(id);
			}
		}
        
        public int DeleteAll()
        {
            lock (locker)
            {
                return database.DeleteAll<Parceiro>();
            }
        }

        public int ReinciaID()
        {
            lock (locker)
            {
                string[] body = { nomeTabela.ToUpper() };
                // Removes this table's entry from SQLITE_SEQUENCE, comparing upper-cased names so
                // case does not matter. This only affects tables declared with AUTOINCREMENT. With
                // the table empty, the next key starts again at 1; if rows remain, SQLite
                // continues after the largest existing key.
                return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", body);

            }
        }

        public int CountPrestadorZero()
        {
            lock (locker)
            {
                // Counts rows whose Prestador is either empty or "0".
                String[] valores = new String[] { "", "0" };
                string query = "select count(*) as cont from " + nomeTabela + " where Prestador IN ( ? , ? )";

                return database.ExecuteScalar<int>(query, valores);
            }
        }

    }
}
