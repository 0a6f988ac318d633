/*
 * Shows a fixed external web page in an in-app WebView, with a message line reporting progress or
 * errors. CarregarPaginaWeb checks connectivity, configures the WebView and loads the page, and
 * OnRestart repeats it. The Back key steps through the WebView history before closing the screen,
 * and OnStop clears the cache. Sobre_DesenvWebViewClient keeps link navigation inside the WebView
 * and routes PDF links through a hosted viewer.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Sobre - Desenvolvimento")]
    public class Sobre_Desenv : Android.App.Activity
    {
		TextView txvMensagem;
		/// <summary>
		/// Stays null until a load passes the connection check, which is why OnStop and OnKeyDown
		/// test it for null.
		/// </summary>
		WebView localWebView;
		
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.Sobre_Desenv_Activity);
			ActionBar.Hide();

			//Inicializações
			txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
			txvMensagem.Text = "";

			ImageButton btnVoltar = FindViewById<ImageButton>(Resource.Id.btnVoltarBot);
			btnVoltar.Visibility = ViewStates.Visible;
			if (btnVoltar != null)
			{
				btnVoltar.Click += (object sender, EventArgs e) =>
				{
					this.Finish();
				};
			}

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
			CarregarPaginaWeb();
		}

		protected override void OnRestart()
		{
			base.OnRestart();
			txvMensagem.Text = "";
			CarregarPaginaWeb();
		}

		protected override void OnStop()
		{
			// ClearCache(true) also deletes cached files on disk, so each visit fetches the page
			// again.
			if (localWebView != null) { localWebView.ClearCache(true); }
			base.OnStop();
		}

		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			//Ao acionar o botão Voltar, fazer com que o browser volte
			//para a página anterior
			if (keyCode == Keycode.Back && localWebView != null && localWebView.CanGoBack())
			{
				localWebView.GoBack();
				return true;
			}
			return base.OnKeyDown(keyCode, e);
		}

		/// <summary>
		/// Carregar a página web do desenvolvimento
		/// </summary>
		void CarregarPaginaWeb()
		{
			try
			{
				txvMensagem.Text = "Acessando página web ...";
				// Without a connection the WebView is neither configured nor loaded.
				if (!NorraVan.Service.AndroidUtil.temConexaoInternet(this)) { txvMensagem.Text = "Aparelho sem conexão com a Internet!"; return; }
				//
				localWebView = FindViewById<WebView>(Resource.Id.webView);
				// Overview mode with a wide viewport zooms out so the page fits the screen width,
				// and the zoom settings below let the user zoom back in.
				localWebView.Settings.LoadWithOverviewMode = true;
				localWebView.Settings.UseWideViewPort = true;
				localWebView.Settings.JavaScriptEnabled = true;
				localWebView.Settings.BuiltInZoomControls = true;
				localWebView.Settings.SetSupportZoom(true);
				localWebView.Settings.DisplayZoomControls = true;
				localWebView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
				localWebView.ScrollbarFadingEnabled = false;
				// Without this client, links tapped in the page would be handed to an external
				// browser instead of loading here.
				localWebView.SetWebViewClient(new Sobre_DesenvWebViewClient());

                string url = "http://www.valmelio.com.br"; 
                localWebView.LoadUrl(url);
				// After a successful start the message line shows the loaded address.
				txvMensagem.Text = url;

			}
			catch (Exception ex)
			{
				Toast tMens = Toast.MakeText(this, "Erro: " + ex.Message, ToastLength.Long);
				tMens.SetGravity(GravityFlags.Center, 0, 0);
				tMens.Show();

				txvMensagem.Text = "Houve um erro de acesso à página web!";
			}
		}

	}

	//*****************************************************************
	//Para realizar download de PDF
	public class Sobre_DesenvWebViewClient : WebViewClient
	{
		/// <summary>
		/// Returning true tells the WebView the app handled the URL, and both branches then load it
		/// into the same view. The match is case-sensitive, so a link ending in ".PDF" loads
		/// directly.
		/// </summary>
		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			if (url.EndsWith(".pdf"))
			{
				// The PDF address is appended as the viewer's url query parameter and opened in
				// this WebView.
				view.LoadUrl("https://docs.google.com/gview?embedded=true&url=" + url);

				return true;
			}
			else
			{
				view.LoadUrl(url);
				return true;
			}
		}
	}

}
