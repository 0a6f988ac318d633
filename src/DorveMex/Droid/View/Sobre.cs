/*
 * About screen that shows the installed version name, with a tappable e-mail label, a button that
 * opens Sobre_Desenv, and the menu button. The version is read in OnCreate and again on every
 * OnRestart.
 */
using System;

using Android.App;
using Android.Content;
using Android.Widget;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Sobre")]
    public class Sobre : Android.App.Activity
    {
		TextView txvVersao;
		
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.Sobre_Activity);
			ActionBar.Hide();


			//Inicializações
			txvVersao = FindViewById<TextView>(Resource.Id.txvVersao);
			txvVersao.Text = "";

			//E-mail
			TextView txvEmail = FindViewById<TextView>(Resource.Id.txvEmail);
			if (txvEmail != null)
			{
				txvEmail.Click += (object sender, EventArgs e) =>
				{
					// The label's displayed text goes to chamarEmail with a fixed subject and an
					// empty last argument, so the address comes from the layout.
					NorraVan.Service.AndroidUtil.chamarEmail(this, txvEmail.Text, null, "Dúvida/Sugestão", "");
				};
			}

			//btnSobreDesenv
			//Página Web (Saiba mais sobre o desenvolvimento)
			ImageButton imgDesenv = FindViewById<ImageButton>(Resource.Id.btnSobreDesenv);
			if (imgDesenv != null)
			{
				imgDesenv.Click += (object sender, EventArgs e) =>
				{
					Intent nextActivity = new Intent(this, typeof(Sobre_Desenv));
					this.StartActivity(nextActivity);
				};
			}

			//Voltar ao menu
			ImageButton btnMenu = FindViewById<ImageButton>(Resource.Id.btnMenu);
			if (btnMenu != null)
			{
				btnMenu.Click += (object sender, EventArgs e) =>
				{
					Intent nextActivity = new Intent(this, typeof(MainActivity));
					nextActivity.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(nextActivity);
				};
			}

			//*********************************************
			CarregarDados();
		}

		protected override void OnRestart()
		{
			base.OnRestart();
			// The version is read again on every return to the screen.
			CarregarDados();
		}

		/// <summary>
		/// Apresentar os dados solicitados
		/// </summary>
		void CarregarDados()
		{
			// Reads VersionName from the package manager for this app's own package; flag 0
			// requests no extra package details.
			string versionName = this.ApplicationContext.PackageManager.GetPackageInfo(this.ApplicationContext.PackageName, 0).VersionName;
            txvVersao.Text = versionName;
		}

	}
}
