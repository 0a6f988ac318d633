/*
 * Drives the pharmacy area, main menu entry 3, through the device and in-process server that
 * TesteDeTela sets up for each test. A test either saves a card in the local user table before
 * opening the menu, so the saved-card option has one to check, or types the five card parts. The
 * steps follow the screens in order: card check, medicine search and its list, then pharmacy
 * details with call, map and store page. The tests also cover the messages for a short name, no
 * match, an incomplete card and a stopped server.
 */
using System;
using System.Linq;
using Android.App;
using Android.Webkit;
using NorraVan.Database;
using NorraVan.Model;
using Xunit;

namespace DorveMex.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so each one starts from the emptied database, a
    /// freshly started server and a device at the launcher.
    /// </summary>
    public class FarmaciaTestes : TesteDeTela
    {
        [Fact]
        public void CartaoSalvoPesquisaMedicamentosEMostraAFarmacia()
        {
            // The card is stored before the menu opens, so choosing the saved-card option finds
            // it; its validity is set one year after today.
            new UsuarioDb().SaveItem(new Usuario { Nome = "Maria Aparecida Souza", numCart1 = 18, numCart2 = 5447, numCart3 = 8, Validade = DateTime.Today.AddYears(1) });
            Menu(3);
            // Choosing the saved card authenticates it against the server, which is why the
            // holder's name can be read right after.
            dispositivo.Tap("rbtn_CartaoCad");
            Assert.Equal("Maria Aparecida Souza", dispositivo.TextOf("txv_NomeBenef"));
            // Tap returns whether the button took the tap: true here, against the false expected
            // after a refused card in the next test.
            Assert.True(dispositivo.Tap("btn_Medicamentos"));

            // Three letters of a name are enough to search; the next test shows two letters padded
            // with spaces are refused.
            dispositivo.Type("edtNomeItem", "dip");
            dispositivo.Tap("btnPesq");
            Assert.Equal("Farmacia_Lista", Tela);
            // The six rows and the texts below come from the data the in-process server returns
            // for this search.
            Assert.Equal(6, dispositivo.RowCount);
            dispositivo.TapRow(1);
            Assert.Contains("txvDados \"DIPIRONA SÓDICA 500MG 10 COMPRIMIDOS\"", dispositivo.RowText(1));
            // After row 1 is tapped, the screen holds both the cash price and the agreement price
            // of that item.
            Assert.Contains("txvPrecoAVista \"R$ 6,90\" | txvPrecoConvenio \"R$ 4,83\"", dispositivo.Screen());

            // Two Back steps leave the list and the search form and return to the card screen,
            // where the pharmacy button is.
            dispositivo.Back();
            dispositivo.Back();
            dispositivo.Tap("btn_Farmacia");
            Assert.Equal("Rua das Acácias, 300", dispositivo.TextOf("txvEndereco"));
            Assert.Equal("18010-300 - Jalteria/SP", dispositivo.TextOf("txvEndCid"));
            Assert.Equal("(11) 5555-0800", dispositivo.TextOf("txvTelefones"));
            Assert.Equal("Domingo e Feriados - Fechado", dispositivo.TextOf("txvHorarios3"));
            // Calling and mapping hand off to other apps; the device records them as outside
            // intents in tap order, so the assertion sees the dialler with the phone shown above,
            // then a geo query built from street, district, city and state.
            dispositivo.Tap("btnLigar");
            dispositivo.Tap("btnMapa");
            Assert.Equal(new[] { "dialler tel:(11) 5555-0800", "maps geo:0,0?q=Rua das Acácias, 300,+Centro,+Jalteria+SP+Brasil" },
                dispositivo.OutsideIntents.Select(i => i.Kind + " " + i.Data));

            // The store page opens on a poster image; following a link and going Back returns the
            // same web view to the poster, and a second Back closes it onto the details.
            dispositivo.Tap("btnLoja");
            var web = dispositivo.Find<WebView>("webView1");
            const string cartaz = "http://www.cooperativa.example/Portal/Farmacia/Mobile/Divulgacao/cartaz.jpg";
            Assert.Equal(cartaz, Dispositivo.UrlOf(web));
            dispositivo.Link("http://www.cooperativa.example/Portal/Farmacia/Mobile/Divulgacao/ofertas.html");
            dispositivo.Back();
            Assert.Equal(cartaz, Dispositivo.UrlOf(web));
            dispositivo.Back();
            Assert.Equal("Farmacia_Detalhes", Tela);
        }

        /// <summary>Typed card: a refused one is not authenticated; one of another unit (F2) is, and
        /// the search asks for three letters and says when nothing matches.</summary>
        [Fact]
        public void OutroCartaoAutenticaPelaUnidadeEAPesquisaTemSuasMensagens()
        {
            Menu(3);
            dispositivo.Tap("rbtn_OutroCartao");
            // Only parts 2 to 5 are typed, and the expected result is the server's refusal, not
            // the invalid-number message.
            foreach (var (id, parte) in new[] { ("2", "0021"), ("3", "000021"), ("4", "00"), ("5", "7") })
                dispositivo.Type("edt_NumCarteira" + id, parte);
            dispositivo.Tap("imgbtn_Autenticar");
            Assert.Equal("Este cartão não foi autenticado!", dispositivo.TextOf("txv_Mensagem"));
            Assert.False(dispositivo.Tap("btn_Medicamentos"));

            // All five fields are typed over with a card the server accepts, which enables the
            // medicines button.
            foreach (var (id, parte) in new[] { ("1", "0032"), ("2", "7001"), ("3", "000450"), ("4", "00"), ("5", "2") })
                dispositivo.Type("edt_NumCarteira" + id, parte);
            dispositivo.Tap("imgbtn_Autenticar");
            Assert.Equal("Fernanda Ribeiro Alves", dispositivo.TextOf("txv_NomeBenef"));
            dispositivo.Tap("btn_Medicamentos");

            // The spaces around " di " do not count: four typed characters still get the
            // three-character message, and no list opens.
            dispositivo.Type("edtNomeItem", " di ");
            dispositivo.Tap("btnPesq");
            Assert.Equal("O nome informado deve ter ao menos 3 caracteres", dispositivo.TextOf("txvMensagem"));
            // A name with no match keeps the form with its own message; only a search with hits,
            // like "amox" with one row, moves to the list screen.
            dispositivo.Type("edtNomeItem", "xarope");
            dispositivo.Tap("btnPesq");
            Assert.Equal("Nenhum item foi selecionado.", dispositivo.TextOf("txvMensagem"));
            dispositivo.Type("edtNomeItem", "amox");
            dispositivo.Tap("btnPesq");
            Assert.Equal("Farmacia_Lista", Tela);
            Assert.Equal(1, dispositivo.RowCount);
        }

        /// <summary>With the server unreachable, the card check and the pharmacy say so.</summary>
        [Fact]
        public void SemServidorAutenticacaoEFarmaciaAvisamAFalha()
        {
            new UsuarioDb().SaveItem(new Usuario { Nome = "Maria Aparecida Souza", numCart1 = 18, numCart2 = 5447, numCart3 = 8, Validade = DateTime.Today.AddYears(1) });
            Menu(3);
            // The server stops after the menu opens but before the saved card is chosen, so the
            // card check itself fails.
            servidor.Parar();
            dispositivo.Tap("rbtn_CartaoCad");
            Assert.Equal("Não foi possível realizar a autenticação. Tente mais tarde.", dispositivo.TextOf("txv_Mensagem"));
            dispositivo.Tap("btn_Farmacia");
            // The pharmacy failure shows up some time after the tap, so it is polled with WaitFor,
            // while the card message is read at once.
            Assert.True(dispositivo.WaitFor(() => dispositivo.TextOf("txvMensagem") == "Não foi possível selecionar os dados. Tente mais tarde."));
        }

        /// <summary>A typed card with a part left empty is refused with a message, and the screen
        /// turns with parts 4 and 5 empty.</summary>
        [Fact]
        public void OutroCartaoComParteVaziaERecusadoEAguentaOGiro()
        {
            Menu(3);
            dispositivo.Tap("rbtn_OutroCartao");
            // Parts 1 and 5 stay empty; the app answers with the invalid-number message and keeps
            // the medicines button disabled.
            foreach (var (id, parte) in new[] { ("2", "5447"), ("3", "000008"), ("4", "00") })
                dispositivo.Type("edt_NumCarteira" + id, parte);
            dispositivo.Tap("imgbtn_Autenticar");
            Assert.Equal("Número do Cartão Inválido!", dispositivo.TextOf("txv_Mensagem"));
            Assert.False(dispositivo.Find("btn_Medicamentos").Enabled);

            // Part 4 is cleared as well, so the screen turns with two parts empty; the chosen
            // option, part 3's text and the disabled button must all survive Rotate.
            dispositivo.Type("edt_NumCarteira4", "");
            dispositivo.Rotate();
            Assert.True(dispositivo.Find<Android.Widget.RadioButton>("rbtn_OutroCartao").Checked);
            Assert.Equal("000008", dispositivo.TextOf("edt_NumCarteira3"));
            Assert.False(dispositivo.Find("btn_Medicamentos").Enabled);
        }
    }
}
