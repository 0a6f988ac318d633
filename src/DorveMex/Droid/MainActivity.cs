/*
 * Shows the launcher screen, whose one button opens a popup menu where each entry carries an
 * Intent for another screen or a web address, and picking an entry starts that Intent.
 * CarregarMenu builds the screen: OnCreate calls it, and it runs again on each orientation change,
 * because the activity is kept rather than recreated. The two intent filters also open this
 * activity from http and https links under /appandroid on the declared host.
 */
namespace DorveMex.Droid
{
	using System;

	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Content.Res;
	using Android.OS;
	using Android.Widget;
	using Android.Views;
	using Android.Net;

	using DorveMex.Droid.View;

	/// <summary>
	/// Classe de Acesso
	/// </summary>
	[Activity(Label = "Daldaren Jalteria", MainLauncher = true, Icon = "@drawable/icon", Theme = "@style/Daldaren_temaPrinc", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        AutoVerify = true,
        Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
        DataScheme = "http",
        DataHost = "www.daldaren.example",
        DataPathPrefix = "/appandroid")]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        AutoVerify = true,
        Categories = new[] { Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
        DataScheme = "https",
        DataHost = "www.daldaren.example",
        DataPathPrefix = "/appandroid")]

    public class MainActivity : Activity
	{
		// Reassigned each time CarregarMenu runs, so it always points at the button in the current
		// layout.
		private Button btnIniciar;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			CarregarMenu();
		}

		// Orientation changes (with the screen size change they bring) arrive here instead of
		// restarting the activity, as declared in ConfigurationChanges.
		public override void OnConfigurationChanged(Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			// Rebuilds the layout so that resources for the new orientation take effect.
			CarregarMenu();
		}

		private void CarregarMenu()
		{
			// Inflating the layout again replaces every view, so the button and anchor found below
			// are new objects, each with one fresh Click handler.
			SetContentView(Resource.Layout.main);
			this.btnIniciar = FindViewById<Button>(Resource.Id.btnIniciar);
			// Used only as the anchor the popup appears next to.
			LinearLayout btnIniciarBorda = FindViewById<LinearLayout>(Resource.Id.btnIniciarBorda);

			btnIniciar.Click += delegate(Object s, EventArgs arg)
			{
				// Built again on every click, so the menu and its Intents are recreated each time
				// it opens.
				PopupMenu popupMenu = new PopupMenu(this, btnIniciarBorda);
				popupMenu.MenuInflater.Inflate(Resource.Menu.menu, popupMenu.Menu);

				Android.Net.Uri resultadoExame = Android.Net.Uri.Parse("http://www.daldaren.example/portal/servicosonline/diagnosticos/");
				Intent resultadoExameIntent = new Intent(Intent.ActionView, resultadoExame);

				Android.Net.Uri autoatendimento = Android.Net.Uri.Parse("http://autoatendimento.daldaren.example/YouDoApp/");
				Intent autoatendimentoIntent = new Intent(Intent.ActionView, autoatendimento);

				// Both entries open the same PaginaDivulgacao screen, and the "Tipo" extra set
				// below tells it which content to show.
				Intent arVendasIntent = new Intent(this, typeof(PaginaDivulgacao));
				Intent arAgendamentosIntent = new Intent(this, typeof(PaginaDivulgacao));

				arVendasIntent.PutExtra("Tipo", "Vend");
				arAgendamentosIntent.PutExtra("Tipo", "Agend");
				
				// indexMenu steps through the top-level items in the order of the menu resource,
				// and it only goes up on the last use of an item. For example, items 0–3 get plain
				// Intents, submenu entries 0, 2, 3 and 1 of item 4 share index 4, and the final
				// entry moves it to 5. The menu resource must match this layout: seven top-level
				// items, with submenus of at least four entries on the fifth and seventh.
				int indexMenu = 0;
				/* 1 */ popupMenu.Menu.GetItem(indexMenu++).SetIntent(new Intent(this, typeof(Usuario_Lista)));
				/* 2 */ popupMenu.Menu.GetItem(indexMenu++).SetIntent(new Intent(this, typeof(GuiaMedico_Inicio)));
                /* 3 */ popupMenu.Menu.GetItem(indexMenu++).SetIntent(arAgendamentosIntent);
                /* 4 */ popupMenu.Menu.GetItem(indexMenu++).SetIntent(new Intent(this, typeof(Farmacia_Inicio)));
                /* 5 */ popupMenu.Menu.GetItem(indexMenu).SubMenu.GetItem(0).SetIntent(new Intent(this, typeof(ExameOrientacao_Inicio)));
                /* 5 */ popupMenu.Menu.GetItem(indexMenu).SubMenu.GetItem(2).SetIntent(new Intent(this, typeof(ExamePreAgend_Inicio)));
                /* 5 */ popupMenu.Menu.GetItem(indexMenu).SubMenu.GetItem(3).SetIntent(new Intent(this, typeof(ExamePreAgend_Simp_Inicio)));
                /* 5 */ popupMenu.Menu.GetItem(indexMenu++).SubMenu.GetItem(1).SetIntent(resultadoExameIntent);
                /* 6 */ popupMenu.Menu.GetItem(indexMenu++).SetIntent(autoatendimentoIntent);
                /* 7 */ popupMenu.Menu.GetItem(indexMenu).SubMenu.GetItem(0).SetIntent(new Intent(this, typeof(UnidadeAtend_Telefones)));
				/* 7 */ popupMenu.Menu.GetItem(indexMenu).SubMenu.GetItem(1).SetIntent(new Intent(this, typeof(UnidadeAtend_Consulta)));
                /* 7 */ popupMenu.Menu.GetItem(indexMenu).SubMenu.GetItem(2).SetIntent(arVendasIntent);
                /* 7 */ popupMenu.Menu.GetItem(indexMenu++).SubMenu.GetItem(3).SetIntent(new Intent(this, typeof(Sobre)));

				popupMenu.MenuItemClick += delegate(Object s1, PopupMenu.MenuItemClickEventArgs arg1)
				{
					// Items with no Intent, such as the submenu parents, start nothing.
					if (arg1.Item.Intent != null)
					{					
						this.StartActivity(arg1.Item.Intent);

					}
				};
				popupMenu.Show();
			};

			// Runs after every layout reload, so the action bar stays hidden after an orientation
			// change too.
			this.ActionBar.Hide();
		}
	}
}
