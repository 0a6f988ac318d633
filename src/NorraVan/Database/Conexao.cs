/*
 * Opens a new SQLite connection on every getConexao call, always to the same file in the user's
 * personal folder, so each Db class instance gets its own connection.
 */
using System;
using System.IO;
using SQLite;

namespace NorraVan.Database
{
	public class Conexao
	{
        public Conexao()
		{
        }

        public static SQLiteConnection getConexao()
        {
			return new SQLiteConnection(DatabasePath);
        }

        private static string DatabasePath
        {
            get
            {
                var sqliteFilename = "NorraVan_01.db3";
                string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal); // Documents folder
                string path = Path.Combine(documentsPath, sqliteFilename);
                return path;
            }
        }
	}
}
