using DorveMex.Droid.View;
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Webkit;
using System.Net.Http;
using Newtonsoft.Json;
using NorraVan.Service;

namespace DorveMex.Droid.View
{
	/// <summary>
	/// Screen that shows the pharmacy poster in a web view; the page is reloaded on every restart
	/// and its cache is dropped on every stop.
	/// </summary>
	[Activity (Label = "Farmácia - Novidades")]			
	public class Farmacia_Novidades : Activity
	{
		private TextView txvMensagem;
		private WebView localWebView;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.Farmacia_Novidades);
			ActionBar.Hide();

			//Iniciar váriáveis e layout
			txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
			txvMensagem.Text = "";
			ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.Geral_btnVoltar);
			btnVoltar.Visibility = ViewStates.Visible;
			if (btnVoltar != null)
			{
				btnVoltar.Click += delegate
				{
					this.Finish();
				};
			}
			ImageButton btnBackMenu = FindViewById<ImageButton>(Resource.Id.Geral_btnBackMenu);
			if (btnBackMenu != null)
			{
				btnBackMenu.Click += delegate
				{
					Intent itnodMenu = new Intent(this, typeof(MainActivity));
					itnodMenu.AddFlags(ActivityFlags.ClearTop);
					this.StartActivity(itnodMenu);
				};
			}
				
			//Carregar informações
			CarregarPaginaWeb();
		}

		protected override void OnRestart()
		{
			base.OnRestart();

			//Iniciar váriáveis e layout
			txvMensagem.Text = "";

			//Carregar informações
			CarregarPaginaWeb();
		}

		/// <summary>
		/// Clearing the cache here means the poster is fetched again after the next restart instead
		/// of served stale.
		/// </summary>
		protected override void OnStop()
		{
			//Apagar cache da página web carregada
			if (localWebView != null)
			{
				localWebView.ClearCache(true);
			}
			base.OnStop();
		}

		/// <summary>
		/// Back first walks the web view's own history and only closes the activity once there is
		/// nothing left to go back to.
		/// </summary>
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			// If the back key was pressed and there are webpages to move back to, move back:
			if ((keyCode == Keycode.Back) && (localWebView != null) && (localWebView.CanGoBack()))
			{
				localWebView.GoBack();
				return true; // true indicates that the back key press has been consumed
			}
			// In all other scenarios, other behaviors should happen on back key.
			return base.OnKeyDown(keyCode, e);
		}

		private void CarregarPaginaWeb()
		{
			try
			{
				// Shown until the load succeeds; an offline device or an exception replaces it
				// with an error text that stays visible.
				txvMensagem.Visibility = ViewStates.Visible;
				txvMensagem.Text = "Acessando página web ...";

				//Verificar se está Online
				if (!AndroidUtil.temConexaoInternet(this))
				{
					txvMensagem.Text = "Aparelho sem conexão com a Internet!";
					return;
				}

				//Iniciar Variáveis
				localWebView = FindViewById<WebView>(Resource.Id.webView1);

				//Carregar website na tela
					//Configurações para conseguir visualizar a página mobile
					localWebView.Settings.LoadWithOverviewMode = true;
					localWebView.Settings.UseWideViewPort = true;
					localWebView.Settings.JavaScriptEnabled = true;
					localWebView.Settings.BuiltInZoomControls = true;
					localWebView.Settings.SetSupportZoom(true);
					localWebView.Settings.DisplayZoomControls = true;
					localWebView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
					localWebView.ScrollbarFadingEnabled = false;

					//Carregar site
					localWebView.SetWebViewClient(new FarmaciaWebViewClient());

					string site = "http://www.cooperativa.example/Portal/Farmacia/Mobile/Divulgacao/cartaz.jpg";
					localWebView.LoadUrl(site);
					txvMensagem.Text = site;

					//Fechar layouts
					txvMensagem.Visibility = ViewStates.Gone;
			}
			catch (Exception ex)
			{
				Toast toast = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
				toast.SetGravity(GravityFlags.Center, 0, 0);
				toast.Show();
				txvMensagem.Text = "Houve um erro de acesso à página web!";
			}
		}
	}

	/// <summary>
	/// Keeps every navigation inside the same web view by loading the URL itself and reporting it
	/// handled.
	/// </summary>
	public class FarmaciaWebViewClient : WebViewClient 
	{
		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			view.LoadUrl(url);
			return true; // then it is not handled by default action
		}
	}
}
