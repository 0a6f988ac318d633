/*
 * Declares an empty App class whose constructor does nothing.
 */
using Android.Runtime;
using Android.Database;
using Android.Database.Sqlite;

namespace DorveMex
{
	public class App
	{
		public App ()
		{
		}
	}
}
