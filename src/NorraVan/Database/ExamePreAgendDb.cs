/*
 * Stores ExamePreAgend rows in SQLite via sqlite-net. The constructor creates the table when
 * absent, and each method serializes on a static lock shared by all instances of this class.
 * Besides lookups by ID and listings by Nome, it finds and deletes rows by their Codigo column.
 */
using System;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class ExamePreAgendDb
	{
		/// <summary>
		/// Only instances of this class share this lock; the other table classes each use their
		/// own.
		/// </summary>
		static object locker = new object ();
		private  SQLiteConnection database;
		private const string nomeTabela = "ExamePreAgend";

		public ExamePreAgendDb()
		{

			database = Conexao.getConexao ();
				
			database.CreateTable<ExamePreAgend> ();
    	}
			
		public IEnumerable<ExamePreAgend> GetAllItems()
		{
			lock (locker) {
				return (from i in database.Table<ExamePreAgend>() select i).ToList();
			}
		}

		public IEnumerable<ExamePreAgend> GetItemsPorNome()
		{
			lock (locker) {
				var strSql = "SELECT * FROM " + nomeTabela + " ORDER BY Nome";
				return  database.Query<ExamePreAgend>(strSql);
			}
		}

		public ExamePreAgend GetItem(int id)
		{
			lock (locker) {
				return database.Table<ExamePreAgend> ().FirstOrDefault (x => x.ID == id);
			}
		}

		public ExamePreAgend GetItemPorCodExame(string codExame)
		{
			lock (locker) {
				var parms = new string[] {codExame};
				var strSql = "SELECT * FROM " + nomeTabela + " WHERE Codigo = ?";
				// There is no ORDER BY, so if several rows share a Codigo, which one comes first
				// is not fixed.
				var retorno = database.Query<ExamePreAgend>(strSql, parms).ToList();

				// No matching row yields null rather than an exception; otherwise the first row
				// returned is used.
				if (retorno == null || retorno.Count == 0)
				{
					return null;
				}
				else
				{
					return retorno.ElementAt(0);
				}
			}
		}
			
		public int Count()
		{
			lock (locker)
			{
				return database.Table<ExamePreAgend>().Count();
			}
		}

		public int InsertAll(ExamePreAgend[] lista)
		{
			lock (locker)
			{
				return database.InsertAll(lista, true);
			}
		}

		public long SaveItem(ExamePreAgend item)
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
			
		public int DeletePorCodExame(string codExame)
		{

			lock (locker) {
				var parms = new string[] {codExame};
				// Removes every row with this Codigo, not just one, and returns how many were
				// deleted.
				return database.Execute("DELETE FROM " + nomeTabela + " WHERE Codigo = ?", parms);
			}
		}

		public int DeleteItem(int id)
		{
			lock (locker) {
				return database.Delete<ExamePreAgend>(id);
			}
		}

		public int DeleteAll()
		{
			lock (locker) {
				return database.DeleteAll<ExamePreAgend>();
			}
		}

		public int ReinciaID()
		{
			lock (locker) {
				var parms = new string[] {nomeTabela.ToUpper()};
				// UPPER on both sides lets the table name match whatever case SQLITE_SEQUENCE
				// recorded; 0 is returned when no sequence row exists.
				return database.Execute("DELETE FROM SQLITE_SEQUENCE WHERE UPPER(name) = ?", parms);
			}
		}
	}
}
