/*
 * Keeps UnidadeAtend rows in SQLite through sqlite-net. The constructor creates the table when
 * missing, and each method locks a static object shared by all instances of this class. Units can
 * be read by ID or by their CodUnidade column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

using NorraVan.Model;

namespace NorraVan.Database
{
    public class UnidadeAtendDb
    {
        static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "UnidadeAtend";

		public UnidadeAtendDb ()
		{
			database = Conexao.getConexao ();
			
			database.CreateTable<UnidadeAtend> ();
    	}
			
		public IEnumerable<UnidadeAtend> GetAllItems()
		{
			lock (locker) {
				return (from i in database.Table<UnidadeAtend>() select i).ToList();
			}
		}

		public UnidadeAtend GetItem(int id)
		{
			lock (locker) {
				return database.Table<UnidadeAtend> ().FirstOrDefault (x => x.ID == id);
			}
		}

		public UnidadeAtend GetItemPorCodUnidade(string codUnidade)
		{
			lock (locker) {
				var parms = new string[] {codUnidade};
				var strSql = "SELECT * FROM " + nomeTabela + " WHERE CodUnidade = ?";
				var retorno = database.Query<UnidadeAtend>(strSql, parms);
				// A null list and an empty list both mean there is no unit with this code, and
				// null is returned.
				if (retorno == null)
				{
					return null;
				}

				if (retorno.Count <= 0)
				{
					return null;
				}


				var retUnidart = new UnidadeAtend ();
				// The loop just takes the first row; because the list is non-empty here, the new
				// UnidadeAtend above is always replaced.
				foreach (var unid in retorno)
				{
					retUnidart = unid;
					break;
				}

				return retUnidart;
			}
		}

		public int Count()
		{
			lock (locker)
			{
				return database.Table<UnidadeAtend>().Count();
			}
		}

		public int InsertAll(UnidadeAtend[] lista)
		{
			lock (locker)
			{
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(UnidadeAtend item)
		{
			lock (locker)
			{
				// A zero ID means insert; otherwise the stored row is updated and its ID returned.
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
				return database.Delete<UnidadeAtend>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				return database.DeleteAll<UnidadeAtend>();
			}
		}

		public int ReinciaID()
		{
			lock (locker) {
				var parms = new string[] {nomeTabela.ToUpper()};
				// Deletes this table's SQLITE_SEQUENCE entry so AUTOINCREMENT numbering restarts;
				// 0 means there was no entry.
				return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", parms);
			}
		}
    }
}
