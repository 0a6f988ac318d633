/*
 * Manages UnidadeAtendServico rows in SQLite, each tagged with a CodUnidade so the services of one
 * unit can be listed or removed together. The constructor creates the table if absent, and every
 * method holds a lock shared by all instances of this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

using NorraVan.Model;

namespace NorraVan.Database
{
    public class UnidadeAtendServicoDb
    {
        static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "UnidadeAtendServico";

		public UnidadeAtendServicoDb ()
		{
			database = Conexao.getConexao ();
			
			database.CreateTable<UnidadeAtendServico> ();
    	}
			
		public IEnumerable<UnidadeAtendServico> GetAllItems()
		{
			lock (locker) {
				return (from i in database.Table<UnidadeAtendServico>() select i).ToList();
			}
		}

		public UnidadeAtendServico GetItem(int id)
		{
			lock (locker) {
				return database.Table<UnidadeAtendServico> ().FirstOrDefault (x => x.ID == id);
			}
		}

		public IEnumerable<UnidadeAtendServico> GetItemsPorCodUnidade(string codUnidade)
		{
			lock (locker) {
				string[] parms = new string[] {codUnidade};
				// Rows for one unit come back sorted by Servico; an unknown code gives an empty
				// list.
				var strSql = "SELECT * FROM " + nomeTabela + " WHERE CodUnidade = ?" +
					" ORDER BY Servico";
				return database.Query<UnidadeAtendServico> (strSql, parms);
			}
		}

		public int Count()
		{
			lock (locker)
			{
				return database.Table<UnidadeAtendServico>().Count();
			}
		}

		public int InsertAll(UnidadeAtendServico[] lista)
		{
			lock (locker)
			{
				// Passing true makes the insert of the whole array a single transaction.
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(UnidadeAtendServico item)
		{
			lock (locker)
			{
				if (item.ID != 0)
				{
					database.Update(item);
					return item.ID;
				}
				else
				{
					return database.Insert(item);
				}
			}
		}

		public int DeleteItem(int id)
		{
			lock (locker) {
				return database.Delete<UnidadeAtendServico>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				// Clears the services of every unit; DeletePorCodUnidade below clears only one
				// unit.
				return database.DeleteAll<UnidadeAtendServico>();
			}
		}

		public int DeletePorCodUnidade(string codUnidade)
		{
			lock (locker) {
				var parms = new string[] {codUnidade};
				// Returns how many rows were removed, or 0 when the unit had none.
				return database.Execute("DELETE FROM " + nomeTabela + " WHERE CodUnidade = ?", parms);
			}
		}
	
		public int ReinciaID()
		{
			lock (locker) {
				var parms = new string[] {nomeTabela.ToUpper()};
				// After the table is cleared, dropping its sequence row makes new IDs start over
				// at 1.
				return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", parms);
			}
		}
    }
}
