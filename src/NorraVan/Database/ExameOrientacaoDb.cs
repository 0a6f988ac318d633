/*
 * Reads and writes ExameOrientacao rows through a sqlite-net connection from Conexao.getConexao.
 * The constructor creates the table if it is missing, and every other method holds the class-wide
 * static lock while it queries or writes.
 */
using System;
using SQLite;
using System.Collections.Generic;

using System.Linq;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class ExameOrientacaoDb
	{
		static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "ExameOrientacao";

		public ExameOrientacaoDb ()
		{
			database = Conexao.getConexao ();
			database.CreateTable<ExameOrientacao>();
		}

		public IEnumerable<ExameOrientacao> GetAllItems()
		{
			lock (locker) {
				// ToList runs the query inside the lock; a bare LINQ query would run later, when
				// enumerated, outside it.
				return (from i in database.Table<ExameOrientacao>() select i).ToList();
			}
		}

		public IEnumerable<ExameOrientacao> GetItemsPorNome()
		{
			lock (locker) {
				var strSql = "SELECT * FROM " + nomeTabela + " ORDER BY Nome";
				return  database.Query<ExameOrientacao>(strSql);
			}
		}
			
		public IEnumerable<ExameOrientacao> GetItemsPorNome(string nome)
		{
			lock (locker) {
				// Prefix match: "Ana" becomes "Ana%" and finds "Ana Paula"; a null nome becomes
				// "%" and matches every non-null Nome.
				return  database.Query<ExameOrientacao> ("SELECT * FROM " + nomeTabela +
					" WHERE [Nome] like ? ORDER BY Nome", nome + "%");
			}
		}

		public ExameOrientacao GetItem(int id)
		{
			lock (locker) {
				return database.Table<ExameOrientacao> ().FirstOrDefault (x => x.ID == id);
			}
		}

		public int Count()
		{
			lock (locker)
			{
				return database.Table<ExameOrientacao>().Count();
			}
		}

		public int InsertAll(ExameOrientacao[] lista)
		{
			lock (locker)
			{
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(ExameOrientacao item)
		{
			lock (locker)
			{
				// ID 0 means the item is not stored yet, so it is inserted; any other ID updates
				// that row and returns the same ID.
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
				return database.Delete<ExameOrientacao>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				return database.DeleteAll<ExameOrientacao>();
			}
		}

		public int ReinciaID()
		{
			lock (locker) {
				var parms = new string[] {nomeTabela.ToUpper()};
				// Deleting the table's SQLITE_SEQUENCE row resets its AUTOINCREMENT counter, so
				// after DeleteAll new IDs start again at 1.
				return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", parms);
			}
		}

	}
}
