/*
 * Checks the main menu that btnIniciar opens: entries 0 to 6 with no seventh, entries 4 and 5 open
 * outside pages, and entry 6 item 3 opens Sobre, from which Back returns to MainActivity.
 */
using System.Linq;
using Xunit;

namespace DorveMex.Tests
{
    public class MenuPrincipalTestes : TesteDeTela
    {
        [Fact]
        public void IniciarMostraOMenuQueAbreTelasEPaginasExternas()
        {
            dispositivo.Tap("btnIniciar");
            string menu = dispositivo.Screen();
            Assert.Contains("0: Cartões", menu);
            Assert.Contains("6: Mais >", menu);
            // No "7:" entry, so the list ends at entry 6, the "Mais >" submenu.
            Assert.DoesNotContain("7:", menu);

            dispositivo.ChooseMenu(4, 1);
            Assert.Equal("http://www.daldaren.example/portal/servicosonline/diagnosticos/", dispositivo.OutsideIntents.Single().Data);
            Menu(5);
            Assert.Equal("http://autoatendimento.daldaren.example/YouDoApp/", dispositivo.OutsideIntents.Last().Data);
            Assert.Equal("browser", dispositivo.OutsideIntents.Last().Kind);

            Menu(6, 3);
            Assert.Equal("Sobre", Tela);
            dispositivo.Back();
            Assert.Equal("MainActivity", Tela);
        }
    }
}
