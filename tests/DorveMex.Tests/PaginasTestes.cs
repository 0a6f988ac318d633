/*
 * Opens the pages shown in web views: scheduling (menu 2), sales (6, 2) and the about screen (6,
 * 3) with its version, e-mail and developer page. Pagina reads the URL of the view named webView
 * on the current screen, so after a followed link and Back it shows whether the view returned to
 * its first page.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Webkit;
using Xunit;

namespace DorveMex.Tests
{
    public class PaginasTestes : TesteDeTela
    {
        string Pagina => Dispositivo.UrlOf(dispositivo.Find<WebView>("webView"));

        [Fact]
        public void AgendamentoVendasESobreAbremSuasPaginasVersaoEEmail()
        {
            Menu(2);
            Assert.Equal(("PaginaDivulgacao", "Consultas", "https://www.cooperativa.example/agendaonline"), (Tela, dispositivo.TextOf("txvTitulo"), Pagina));
            dispositivo.Link("https://www.cooperativa.example/agendaonline/medicos");
            dispositivo.Back();
            Assert.Equal("https://www.cooperativa.example/agendaonline", Pagina);
            dispositivo.Back();
            Assert.Equal("MainActivity", Tela);

            Menu(6, 2);
            Assert.Equal(("Vendas", "http://www.cooperativa.example/Portal/Vendas/Mobile/Divulgacao/cartaz.jpg"), (dispositivo.TextOf("txvTitulo"), Pagina));
            dispositivo.Back();

            Menu(6, 3);
            Assert.Equal("1.0", dispositivo.TextOf("txvVersao"));
            dispositivo.Tap("txvEmail");
            var email = dispositivo.OutsideIntents.Single();
            // The e-mail is an ActionSend intent of type message/rfc822 whose recipient list is
            // only the address shown on screen.
            Assert.Equal(("e-mail", Intent.ActionSend, "message/rfc822"), (email.Kind, email.Action, email.Type));
            Assert.Equal(new[] { dispositivo.TextOf("txvEmail") }, email.Extras[Intent.ExtraEmail]);
            Assert.Equal("Dúvida/Sugestão", email.Extras[Intent.ExtraSubject]);

            dispositivo.Tap("btnSobreDesenv");
            Assert.Equal(("Sobre_Desenv", "http://www.valmelio.com.br"), (Tela, Pagina));
        }
    }
}
