/*
 * Keeps the Farmacia table in SQLite via sqlite-net. The constructor creates it if absent, and
 * each method locks a static object shared by all FarmaciaDb instances before using the
 * connection. Name searches and ordering go by the NomeItem column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

using NorraVan.Model;

namespace NorraVan.Database
{
    public class FarmaciaDb
    {
        static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "Farmacia";

		public FarmaciaDb ()
		{
			database = Conexao.getConexao ();
			
			database.CreateTable<Farmacia> ();
    	}
			
		public IEnumerable<Farmacia> GetAllItems()
		{
			lock (locker) {
				return (from i in database.Table<Farmacia>() select i).ToList();
			}
		}

		public IEnumerable<Farmacia> GetItemsPorNome()
		{
			lock (locker) {
				var strSql = "SELECT * FROM " + nomeTabela + " ORDER BY NomeItem";
				return  database.Query<Farmacia>(strSql);
			}
		}

		public IEnumerable<Farmacia> GetItemsPorNome(string nome)
		{
			lock (locker) {
				// nome + "%" matches items whose NomeItem starts with nome; SQLite's LIKE ignores
				// ASCII case, so "dip" also finds "Dipirona".
				return  database.Query<Farmacia> ("SELECT * FROM " + nomeTabela +
					" WHERE [NomeItem] like ? ORDER BY NomeItem", nome + "%");
			}
		}
			
		public Farmacia GetItem(int id)
		{
			lock (locker) {
				// FirstOrDefault gives null when no row has this ID.
				return database.Table<Farmacia> ().FirstOrDefault (x => x.ID == id);
			}
		}

		public int Count()
		{
			lock (locker)
			{
				return database.Table<Farmacia>().Count();
			}
		}

		public int InsertAll(Farmacia[] lista)
		{
			lock (locker)
			{
				// The second argument runs the batch in one transaction, and the count of inserted
				// rows is returned.
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(Farmacia item)
		{
			lock (locker)
			{
				// A nonzero ID updates the existing row; zero inserts a new one.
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
				return database.Delete<Farmacia>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				return database.DeleteAll<Farmacia>();
			}
		}

		public int ReinciaID()
		{
			lock (locker) {
				var parms = new string[] {nomeTabela.ToUpper()};
				return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", parms);
			}
		}
    }
}
