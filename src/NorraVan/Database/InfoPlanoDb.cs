/*
 * Manages the InfoPlano table in SQLite through sqlite-net, with a static lock serializing calls
 * across instances. The constructor creates the table if missing, and its by-name queries actually
 * sort and filter on the NoContrato column.
 */
using System;
using SQLite;
using System.Collections.Generic;

using System.Linq;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class InfoPlanoDb
	{
		static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "InfoPlano";

		public InfoPlanoDb ()
		{
			database = Conexao.getConexao ();
			database.CreateTable<InfoPlano>();
		}

		public IEnumerable<InfoPlano> GetAllItems()
		{
			lock (locker) {
				return (from i in database.Table<InfoPlano>() select i).ToList();
			}
		}

		public IEnumerable<InfoPlano> GetItemsPorNome()
		{
			lock (locker) {
				var strSql = "SELECT * FROM " + nomeTabela + " ORDER BY NoContrato";
				return  database.Query<InfoPlano>(strSql);
			}
		}
			
		public IEnumerable<InfoPlano> GetItemsPorNome(string nome)
		{
			lock (locker) {
				// Prefix match on NoContrato: "12" becomes "12%" and matches "1234"; a null
				// argument becomes "%" and matches all non-null values.
				return  database.Query<InfoPlano> ("SELECT * FROM " + nomeTabela +
					" WHERE [NoContrato] like ? ORDER BY NoContrato", nome + "%");
			}
		}

		public InfoPlano GetItem(int id)
		{
			lock (locker) {
				return database.Table<InfoPlano> ().FirstOrDefault (x => x.ID == id);
			}
		}

		public int Count()
		{
			lock (locker)
			{
				return database.Table<InfoPlano>().Count();
			}
		}

		public int InsertAll(InfoPlano[] lista)
		{
			lock (locker)
			{
				// The array is inserted in a single transaction, so one failure rolls back the
				// whole batch.
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(InfoPlano item)
		{
			lock (locker)
			{
				// ID 0 inserts; any other ID updates in place and is returned unchanged.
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
				// Delete<T> removes the row whose primary key equals id and returns the number of
				// rows removed.
				return database.Delete<InfoPlano>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				return database.DeleteAll<InfoPlano>();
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
