/*
 * Tests the phone list (menu 6, item 0) and the service units (menu 6, item 1): row texts, calls
 * and maps sent as outside intents, the contact panel, and the fallbacks when the device is
 * offline or the server is stopped. One test captures Console output while the units open, to
 * count how often the first unit's data is logged.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Xunit;

namespace DorveMex.Tests
{
    public class UnidadeAtendTestes : TesteDeTela
    {
        [Fact]
        public void TelefonesEUnidadesComServicosContatoELigacoes()
        {
            Menu(6, 0);
            Assert.Equal(5, dispositivo.RowCount);
            Assert.Equal("txvItemSubtit \"Agendamento de Exames\" | txvItemHorario \"(11) 5555-0300\" | [imgContato]", dispositivo.RowText(1));
            // TapInRow taps the contact image inside row 1, and the dialler gets that row's
            // number.
            dispositivo.TapInRow(1, "imgContato");
            Assert.Equal("tel:(11) 5555-0300", dispositivo.OutsideIntents.Single().Data);

            dispositivo.Back();
            Menu(6, 1);
            Assert.Equal("FARMÁCIA DALDAREN JALTERIA", dispositivo.SpinnerItemText("Nome", 3));
            // Choosing unit 2 in the Nome spinner loads its services, two rows.
            dispositivo.Select("Nome", 2);
            Assert.Equal(2, dispositivo.RowCount);
            dispositivo.TapRow(1);
            Assert.Contains("txvDias1a3 \"Segunda à Sexta - 08:00 às 18:00\" | txvDias3a5 \"Sábado - 08:00 às 12:00\"", dispositivo.Screen());

            // The contact option swaps the service list for the contact panel.
            dispositivo.Tap("rbtn_Contato");
            Assert.True(Dispositivo.IsShown(dispositivo.Find("fraContato")));
            Assert.False(Dispositivo.IsShown(dispositivo.Find("listaServico")));
            Assert.Equal("Rua Exemplo, 100 - Sala 2", dispositivo.TextOf("txvLogradouro"));
            Assert.Equal("18000-000 - Jalteria/SP", dispositivo.TextOf("txvCidade"));
            Assert.Equal("(11) 5555-0002", dispositivo.TextOf("txvFone3"));
            dispositivo.Tap("imgFone3");
            dispositivo.Tap("imgMapa");
            // Skip(1) leaves out the dialler intent from the phone list earlier in this test.
            Assert.Equal(new[] { "dialler tel:(11) 5555-0002", "maps geo:0,0?q=Rua Exemplo, 100,+Centro,+Jalteria+SP+Brasil" },
                dispositivo.OutsideIntents.Skip(1).Select(i => i.Kind + " " + i.Data));
        }

        /// <summary>Opening the units loads the first unit once; the spinner's first selection, which
        /// the new list fires, does not load it again (the client logs each unit it receives).</summary>
        [Fact]
        public void PrimeiraUnidadeECarregadaUmaSoVez()
        {
            var anterior = Console.Out;
            var saida = new StringWriter();
            // Output is redirected only while the menu opens and is restored in finally even if
            // that throws, so the count covers this opening alone.
            Console.SetOut(saida);
            try { Menu(6, 1); }
            finally { Console.SetOut(anterior); }
            Assert.Equal("HOSPITAL DR. RENATO AMARAL", dispositivo.SpinnerItemText("Nome", 0));
            Assert.Single(Regex.Matches(saida.ToString(), @"Dado = \[\{""noUnidade""").Cast<Match>());
        }

        /// <summary>On a new install the phones fetched online are kept and shown offline.</summary>
        [Fact]
        public void TelefonesFicamGuardadosParaUsoSemInternet()
        {
            // Deleting the database file in the personal folder stands for a new install; the
            // first opening online fills the stored copy, and the second, offline, shows the same
            // five rows with no toast.
            File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "NorraVan_01.db3"));
            Menu(6, 0);
            dispositivo.Back();
            dispositivo.Online = false;
            Menu(6, 0);
            Assert.Equal(5, dispositivo.RowCount);
            Assert.Empty(dispositivo.Toasts);
        }

        /// <summary>With the server unreachable, the phones fall back to the stored copy.</summary>
        [Fact]
        public void SemServidorTelefonesVemDaCopiaGuardada()
        {
            Menu(6, 0);
            dispositivo.Back();
            // With the server stopped, the second opening shows the copy stored by the first, down
            // to row 1's phone.
            servidor.Parar();
            Menu(6, 0);
            Assert.Equal(5, dispositivo.RowCount);
            Assert.Contains("\"(11) 5555-0300\"", dispositivo.RowText(1));
        }
    }
}
