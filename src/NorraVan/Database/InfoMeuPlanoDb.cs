/*
 * Stores InfoMeuPlano rows in SQLite. GetItemMeuPlano reads only the first row, and SaveItem
 * accepts an InfoPlano that it converts before writing. As in the sibling classes, the constructor
 * creates the table and every method runs under a static class-wide lock.
 */
using System;
using SQLite;
using System.Collections.Generic;

using System.Linq;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class InfoMeuPlanoDb
	{
		static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "InfoMeuPlano";

		public InfoMeuPlanoDb ()
		{
			database = Conexao.getConexao ();
			database.CreateTable<InfoMeuPlano>();
		}

		public IEnumerable<InfoMeuPlano> GetAllItems()
		{
			lock (locker) {
				return (from i in database.Table<InfoMeuPlano>() select i).ToList();
			}
		}

		public InfoMeuPlano GetItem(int id)
		{
			lock (locker) {
				return database.Table<InfoMeuPlano> ().FirstOrDefault (x => x.ID == id);
			}
		}

		/// <summary>
		/// Get the Meu plano (apenas 1 registro)
		/// </summary>
		/// <returns>The item meu plano.</returns>
		public InfoMeuPlano GetItemMeuPlano()
		{
			lock (locker) {
				// Without an ORDER BY, the first row is whichever SQLite yields; the result is
				// null if the table is empty.
				return database.Table<InfoMeuPlano> ().FirstOrDefault ();
			}
		}

		public int Count()
		{
			lock (locker)
			{
				return database.Table<InfoMeuPlano>().Count();
			}
		}

		public int InsertAll(InfoMeuPlano[] lista)
		{
			lock (locker)
			{
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(InfoPlano itemOrig)
		{
			lock (locker)
			{

				var item = new InfoMeuPlano();
				// The object returned by getItem replaces the empty one, and its ID, not the
				// InfoPlano's, decides between insert and update.
				item = item.getItem(itemOrig);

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
				return database.Delete<InfoMeuPlano>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				return database.DeleteAll<InfoMeuPlano>();
			}
		}

		public int ReinciaID()
		{
			lock (locker) {
				var parms = new string[] {nomeTabela.ToUpper()};
				// Resetting the sequence lets a DeleteAll followed by a new save start again at ID
				// 1.
				return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", parms);
			}
		}
	}
}
