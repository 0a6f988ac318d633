/*
 * Shows a web page in an embedded WebView, chosen by the "Tipo" intent extra, with a screen title
 * set per type. CarregarPaginaWeb checks connectivity, configures the WebView and loads the
 * address. It runs on create and again on restart because OnStop disposes the WebView. The Back
 * key steps back through the WebView's history before it leaves the activity.
 * ExameResultadoWebViewClient keeps link navigation inside the same WebView and routes PDF links
 * through an online document viewer.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Webkit;

using NorraVan.Service;
using NorraVan.Model;
using NorraVan.Database;

namespace DorveMex.Droid.View
{
    [Activity(Label = "Página de Divulgação")]
    public class PaginaDivulgacao : Activity
    {
        private TextView txvMensagem;
        private WebView localWebView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.PaginaDivulgacao);

            ActionBar.Hide();

            txvMensagem = FindViewById<TextView>(Resource.Id.txvMensagem);
            txvMensagem.Text = "";

            ImageButton btnInicio = FindViewById<ImageButton>(Resource.Id.btnInicio);
            if (btnInicio != null)
            {
                btnInicio.Click += (sender, e) =>
                {
                    Intent it = new Intent(this, typeof(MainActivity));
                    it.AddFlags(ActivityFlags.ClearTop);
                    this.StartActivity(it);
                };
            }

            this.CarregarPaginaWeb();
        }

        protected override void OnRestart()
        {
            base.OnRestart();

            txvMensagem.Text = "";

            this.CarregarPaginaWeb();
        }

        protected override void OnStop()
        {
            // Disposing and nulling the field makes OnKeyDown skip the WebView after a stop;
            // CarregarPaginaWeb looks the view up by id again on restart.
            if (localWebView != null)
            {
                localWebView.ClearCache(true);
                localWebView.Dispose();
                localWebView = null;
            }
            base.OnStop();
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Back is consumed only while the WebView has history; otherwise the base handling
            // closes the activity.
            if (keyCode == Keycode.Back
                   && localWebView != null
                   && localWebView.CanGoBack())
            {
                localWebView.GoBack();

                return true;    // Evento tratado aqui
            }
            return base.OnKeyDown(keyCode, e);    // Chama o evento de quem passou
        }

        private void CarregarPaginaWeb()
        {
            try
            {
                txvMensagem.Visibility = ViewStates.Visible;
                txvMensagem.Text = "Acessando página web ...";
                bool isInternet = AndroidUtil.temConexaoInternet(this);
                // Offline, the WebView is neither configured nor loaded and the message stays
                // visible.
                if (!isInternet)
                {
                    txvMensagem.Text = "Aparelho sem conexão com a Internet!";
                    return;
                }

                this.localWebView = FindViewById<WebView>(Resource.Id.webView);
                this.localWebView.Settings.LoadWithOverviewMode = true;
                this.localWebView.Settings.UseWideViewPort = true;
                this.localWebView.Settings.JavaScriptEnabled = true;
                this.localWebView.Settings.AllowContentAccess = true;
                this.localWebView.Settings.AllowFileAccess = true;
                this.localWebView.Settings.BuiltInZoomControls = true; // Deve ser True para o SetSupport Zoom funcionar
                this.localWebView.Settings.SetSupportZoom(true);
                this.localWebView.Settings.DisplayZoomControls = true;
                this.localWebView.Settings.DefaultZoom = WebSettings.ZoomDensity.Medium;
                this.localWebView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
                this.localWebView.ScrollbarFadingEnabled = false;

                // Define um WebViewClient para a WebView
                // Este tipo de WebView permite obter notificações de eventos que ocorrem durante o carregamento de conteudo
                this.localWebView.SetWebViewClient(new ExameResultadoWebViewClient());

                // Carrega o LINK
                string url = "";
                string divulgacao = Intent.GetStringExtra("Tipo");
                // An unknown type leaves url empty. A missing extra makes Equals throw on null,
                // and the catch below turns that into a toast and an error message.
                if (divulgacao.Equals("Vend"))
                {
                    url = "http://www.cooperativa.example/Portal/Vendas/Mobile/Divulgacao/cartaz.jpg"; // Banner vendas
                    this.FindViewById<TextView>(Resource.Id.txvTitulo).Text = "Vendas";
                }
                else if (divulgacao.Equals("Agend"))
                {
                    url = "https://www.cooperativa.example/agendaonline"; // Página de Agendamento de Consultas
                    this.FindViewById<TextView>(Resource.Id.txvTitulo).Text = "Consultas";
                }

                localWebView.LoadUrl(url);
                // The address is written to the message view and then hidden, so it appears only
                // if the view is made visible again.
                txvMensagem.Text = url;
                txvMensagem.Visibility = ViewStates.Gone;
            }
            catch (Exception e)
            {
                Toast t = Toast.MakeText(this, "Erro: " + e.Message, ToastLength.Long);
                t.SetGravity(GravityFlags.Center, 0, 0); // Para aparecer no centro da tela (como o default)
                t.Show();

                txvMensagem.Text = "Houve um erro de acesso à página web!";
            }
        }
    }

    /**
     * Permite carregar conteudo no mesmo WebView, ao invés de JOGAR PARA O NAVEGADOR comum pre-instalado no aparelho.
     **/
    public class ExameResultadoWebViewClient : WebViewClient
    {
        /// <summary>
        /// Returning true after loading the address itself keeps every link inside this WebView.
        /// The ".pdf" test is case-sensitive; a match is passed as the url parameter of an online
        /// document viewer, because the WebView cannot render PDF itself.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            if (url.EndsWith(".pdf"))
            {
                view.LoadUrl("https://docs.google.com/gview?embedded=true&url=" + url);

                return true;// Evento tratado aqui
            }
            view.LoadUrl(url);
            return true;  // Evento tratado aqui
        }
    }

    public class ExameResultadoWebChromeClient : WebChromeClient
    {
        /// <summary>
        /// Defers entirely to the base class behaviour for new-window requests.
        /// </summary>
        public override bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Message resultMsg)
        {
            return base.OnCreateWindow(view, isDialog, isUserGesture, resultMsg);
        }
    }
}
