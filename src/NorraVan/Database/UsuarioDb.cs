/*
 * Keeps the app's users, one row per card, in the Usuario table. A card is matched by splitting
 * its number into five parts with Usuario.getPartesNumCartao and comparing each numCart column.
 * Before saving, ConsistirItem validates a user by combining that lookup with the user's own
 * consisitr check. SaveItem and DeleteItem then write the row. Calls lock a static object private
 * to this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

using Android;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Database.Sqlite;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class UsuarioDb
	{
		static object locker = new object ();

		SQLiteConnection database;

		public UsuarioDb()
		{
			database = Conexao.getConexao();
			database.CreateTable<Usuario>();
		}

		public IEnumerable<Usuario> GetItems()
		{
			lock (locker) {
				return (from i in database.Table<Usuario>() select i).ToList();
			}
		}
        
        public IEnumerable<Usuario> GetItemsPorNome()
		{
			lock (locker) {
                return database.Query<Usuario>("SELECT * FROM [Usuario] ORDER BY [nome]");
			}
		}

		public Usuario GetItemPorCartao(String numCartao)
        {
			lock (locker) {
                Usuario item = new Usuario();
                // The query binds five values, so the array must hold at least five parts. The
                // first matching row is returned, or null when there is none.
                String[] cartaoPrt = Usuario.getPartesNumCartao(numCartao);

                List<Usuario> listaUser = database.Query<Usuario>("SELECT * FROM [Usuario] WHERE numCart1 = ? and numCart2 = ? and numCart3 = ? and numCart4 = ? and numCart5 = ? ",cartaoPrt );

                if (listaUser == null) return null;
                if (listaUser.Count <= 0) return null;
                
                foreach (Usuario user in listaUser)
                {
                    item = user;
                    break;
                }

                return item;
			}
		}

		public Usuario GetItem(int id)
		{
			lock (locker) {
				return database.Table<Usuario>().FirstOrDefault(x => x.ID == id);
			}
		}

        public String ConsistirItem(Usuario item)
        {
            // GetItemPorCartao re-enters this lock, which works because Monitor locks are
            // re-entrant. The result is either the duplicate-card message or whatever consisitr
            // returns.
            lock (locker)
            {
                // A card already saved in another row is refused.
                Usuario dup = GetItemPorCartao(item.NumCartao);
                if (dup != null && dup.ID != item.ID) return "Este Cartão já está cadastrado!";
                // Every saved card is of one family, so any other row serves for the family check;
                // its card number (null if none) goes to the validation.
                Usuario aux = database.Table<Usuario>().FirstOrDefault(x => x.ID != item.ID);
                String numCartao = null;
                if ( aux != null ) numCartao = aux.NumCartao;
                return item.consisitr(numCartao);
            }
        }

        public int SaveItem (Usuario item)
		{
			lock (locker) {
				// Same update-or-insert pattern as the other tables: updates return the ID, and
				// new users return Insert's row count.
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
            lock (locker)
            {
                return database.Delete<Usuario>(id);
            }
        }
	}
}
