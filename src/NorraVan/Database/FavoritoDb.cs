/*
 * Stores favorite providers per card number in the Favorito table, always under the fixed module
 * value "GMED". The constructor creates the table if it is absent. Reads, the favorite toggle and
 * saves each lock a static object private to this class, so they exclude one another only within
 * this class. MarcarFavorito ties the pieces together: it looks up the card-and-provider row, then
 * saves or deletes it through SaveItem or DeleteItem, re-entering the same lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class FavoritoDb
	{
		static object locker = new object ();

		SQLiteConnection database;
		/// <summary>
		/// Public so ParceiroDb can join against this table by name when it lists a card's favorite
		/// providers.
		/// </summary>
		public const string nomeTabela = "Favorito";

		public FavoritoDb()
		{
			database = Conexao.getConexao();
			database.CreateTable<Favorito>();
		}

		public IEnumerable<Favorito> GetItems()
		{
			lock (locker) {
				return (from i in database.Table<Favorito>() select i).ToList();
			}
		}

        public IEnumerable<Favorito> GetItemsPorCartao(String numCartao)
        {
            lock (locker)
            {
                string[] body = { "GMED", numCartao };
                return database.Query<Favorito>("select * from "+ nomeTabela + " where Modulo = ? and numCartao = ?", body);
            }
        }

        public Favorito GetItem(int id)
		{
			lock (locker) {
				return database.Table<Favorito>().FirstOrDefault(x => x.ID == id);
			}
		}

        public Favorito GetItemPorPrestador(String numCartao, String prestador)
        {
            string[] body = { "GMED", numCartao, prestador };
            // Module is fixed to "GMED". Only the first matching row is returned, and null when
            // there is none.
            lock (locker)
            {
                List<Favorito> listaFavorito = database.Query<Favorito>("select * from " + nomeTabela + " where Modulo = ? and numCartao = ? and Prestador = ?", body);
                if (listaFavorito != null && listaFavorito.Count > 0)
                {
                    return listaFavorito.ElementAt(0);
                }
                return null;
            }
        }

        public int CountItemsPorCartao(String numCartao)
        {
            lock (locker)
            {
                String[] body = { "GMED", numCartao };
                return database.ExecuteScalar<int>("select count(*) as cont from " + nomeTabela + " where Modulo = ? and numCartao = ?", body);
            }
        }

        public int MarcarFavorito(String numCartao, String prestador, String cidade, bool ativo)
		{
			// The lock is taken again by GetItemPorPrestador, SaveItem and DeleteItem. Monitor
			// locks are re-entrant, so these nested calls do not deadlock.
			lock (locker) {

                Favorito item = GetItemPorPrestador(numCartao, prestador);
                if (item == null)
                {
                    item = new Favorito();
                    item.Modulo = "GMED";
                    item.numCartao = numCartao;
                    item.Prestador = prestador;
                    item.Cidade = cidade;
                }

                // An existing row keeps its stored Cidade, because cidade only fills a new row.
                // The result is the saved ID or Insert's return value when ativo is true, and the
                // delete count when an existing row is switched off. It is 0 when switching off a
                // favorite that was never saved.
                if (ativo) return SaveItem(item);
                else if (item.ID > 0 ) return DeleteItem(item.ID);
                return 0;
            }
		}

		public int SaveItem (Favorito item)
		{
			lock (locker) {
				// A non-zero ID means the row exists, so it is updated and its ID is returned.
				// Otherwise Insert's value is passed through; in sqlite-net that is the number of
				// rows added, not a key.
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
				return database.Delete<Favorito>(id);
			}
		}
	}
}
