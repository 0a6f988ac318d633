/*
 * Drives the card screens reached through menu entry 0: a card is typed as 17 digits split over
 * five fields, authenticated, saved, listed, edited and deleted. It also checks the refusals for
 * an unknown, incomplete, other-family or duplicate card, and for authentication with the server
 * stopped.
 */
using System.Linq;
using Xunit;

namespace DorveMex.Tests
{
    public class CartoesTestes : TesteDeTela
    {
        void Digitar(string cartao)
        {
            // Splits the 17 digits as 4+4+6+2+rest, e.g. "00185447000008000" gives "0018", "5447",
            // "000008", "00", "0"; a string shorter than 16 characters throws
            // ArgumentOutOfRangeException.
            string[] partes = { cartao.Substring(0, 4), cartao.Substring(4, 4), cartao.Substring(8, 6), cartao.Substring(14, 2), cartao.Substring(16) };
            for (int i = 0; i < 5; i++) dispositivo.Type("edtNumCart" + (i + 1), partes[i]);
            dispositivo.Tap("btnAutenticar");
        }

        [Fact]
        public void MembroAutenticaGuardaListaEditaEExcluiCartoes()
        {
            Menu(0);
            dispositivo.Tap("AddCartao");
            Digitar("00185447000008000");
            Assert.Equal("Maria Aparecida Souza", dispositivo.TextOf("txvNome"));
            Assert.Equal("05/11/2030", dispositivo.TextOf("txvValidade"));
            Assert.True(dispositivo.Tap("btnSalvar"));
            Assert.Equal("Dados Salvos!", dispositivo.Toasts.Last());

            dispositivo.Tap("AddCartao");
            Digitar("00185447000008019");
            dispositivo.Tap("btnSalvar");
            Assert.Equal("Usuario_Lista", Tela);
            Assert.Equal(2, dispositivo.RowCount);
            // Row 0 is the card ending 019, which is João Pedro's card as the last assertion
            // shows, so the list is ordered by name with João before Maria.
            Assert.Contains("Cartão: 0018.5447.000008.01.9", dispositivo.RowText(0));
            Assert.Contains("Validade:", dispositivo.RowText(0));

            dispositivo.TapRow(1);
            Assert.Equal("Maria Aparecida Souza", dispositivo.TextOf("txvNome"));
            // Opening a saved row does not allow saving at once; only after Digitar authenticates
            // a new number does btnSalvar act.
            Assert.False(dispositivo.Tap("btnSalvar"));
            Digitar("00185447000008027");
            dispositivo.Tap("btnSalvar");
            // The edited row now holds Ana Clara's card ending 027 and sorts first, which is why
            // row 0 is the one deleted next.
            Assert.Contains("Ana Clara", dispositivo.RowText(0));

            dispositivo.TapRow(0);
            dispositivo.Tap("btnExcluir");
            Assert.Equal("Dado Excluído!", dispositivo.Toasts.Last());
            Assert.Equal(1, dispositivo.RowCount);
            Assert.Contains("João Pedro", dispositivo.RowText(0));
        }

        [Fact]
        public void CartaoDesconhecidoIncompletoOuDeOutraFamiliaERecusado()
        {
            Menu(0);
            dispositivo.Tap("AddCartao");
            Digitar("00185447000021007");
            Assert.Equal("Não foi possível realizar a autenticação!", dispositivo.Toasts.Last());
            // A failed authentication leaves the save button disabled.
            Assert.False(dispositivo.Find("btnSalvar").Enabled);

            // Clearing the third field makes the number incomplete; the same toast then appears a
            // second time, so occurrences are counted instead of checking the last toast.
            dispositivo.Type("edtNumCart3", "");
            dispositivo.Tap("btnAutenticar");
            Assert.Equal(2, dispositivo.Toasts.Count(t => t == "Não foi possível realizar a autenticação!"));

            Digitar("00185447000008000");
            dispositivo.Tap("btnSalvar");
            dispositivo.Tap("AddCartao");
            // This number differs from the saved card in its second and third parts and is refused
            // with the family message, keeping the edit screen open.
            Digitar("00185999000119001");
            dispositivo.Tap("btnSalvar");
            Assert.Equal("O Número do Cartão deve ser da mesma Família de outros já cadastrados!", dispositivo.Toasts.Last());
            Assert.Equal("Usuario_Edicao", Tela);

            // The card already saved is not saved a second time.
            dispositivo.Tap("btnExcluir");
            dispositivo.Tap("AddCartao");
            Digitar("00185447000008000");
            dispositivo.Tap("btnSalvar");
            Assert.Equal("Este Cartão já está cadastrado!", dispositivo.Toasts.Last());
            Assert.Equal("Usuario_Edicao", Tela);
        }

        [Fact]
        public void SemServidorAutenticacaoAvisaAFalha()
        {
            Menu(0);
            dispositivo.Tap("AddCartao");
            // The server is stopped only after the add screen is open, so the failure comes from
            // the authentication call itself.
            servidor.Parar();
            Digitar("00185447000008000");
            Assert.Equal("Não foi possível realizar a autenticação!", dispositivo.Toasts.Last());
        }
    }
}
