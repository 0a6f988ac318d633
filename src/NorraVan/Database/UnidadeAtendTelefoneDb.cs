/*
 * Stores UnidadeAtendTelefone rows in SQLite through sqlite-net, offering reads by ID or of all
 * rows, single saves, batch inserts and deletes. The constructor creates the table if missing, and
 * a static lock serializes calls from every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

using NorraVan.Model;

namespace NorraVan.Database
{
    public class UnidadeAtendTelefoneDb
    {
        static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "UnidadeAtendTelefone";

		public UnidadeAtendTelefoneDb ()
		{
			database = Conexao.getConexao ();
			
			database.CreateTable<UnidadeAtendTelefone> ();
    	}
			
		public IEnumerable<UnidadeAtendTelefone> GetAllItems()
		{
			lock (locker) {
				// Building the list inside the lock makes the read finish before another call can
				// write.
				return (from i in database.Table<UnidadeAtendTelefone>() select i).ToList();
			}
		}

		public UnidadeAtendTelefone GetItem(int id)
		{
			lock (locker) {
				return database.Table<UnidadeAtendTelefone> ().FirstOrDefault (x => x.ID == id);
			}
		}

		public int Count()
		{
			lock (locker)
			{
				return database.Table<UnidadeAtendTelefone>().Count();
			}
		}

		public int InsertAll(UnidadeAtendTelefone[] lista)
		{
			lock (locker)
			{
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(UnidadeAtendTelefone item)
		{
			lock (locker)
			{
				// ID 0 inserts a new row; otherwise the existing one is updated and its ID
				// returned.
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
				return database.Delete<UnidadeAtendTelefone>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				return database.DeleteAll<UnidadeAtendTelefone>();
			}
		}

		public int ReinciaID()
		{
			lock (locker) {
				var parms = new string[] {nomeTabela.ToUpper()};
				// Matches the table name case-insensitively in SQLITE_SEQUENCE; removing that row
				// restarts AUTOINCREMENT IDs.
				return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", parms);
			}
		}
    }
}
