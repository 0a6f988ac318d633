/*
 * Exercises NorraVan's model and database classes directly, without screens: building, formatting
 * and parsing the 17-digit card number, saving and checking cards in UsuarioDb, filtering
 * providers in ParceiroDb, marking favourites in FavoritoDb and a round trip through
 * EncryptedString. The constructor empties the local database before each test, so rows never
 * carry over between them.
 */
using System.Linq;
using NorraVan.Database;
using NorraVan.Model;
using NorraVan.Service;
using Xunit;

namespace DorveMex.Tests
{
    /// <summary>
    /// The local-data rules the jobs rest on, through NorraVan's own classes.
    /// </summary>
    public class DadosLocaisTestes
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so the database is cleared before every test.
        /// </summary>
        public DadosLocaisTestes() { Ambiente.LimparBanco(); }

        static Usuario Cartao(string nome, int c1, int c2, int c3, int c4, int c5)
        {
            return new Usuario { Nome = nome, numCart1 = c1, numCart2 = c2, numCart3 = c3, numCart4 = c4, numCart5 = c5 };
        }

        [Fact]
        public void CartaoMontaFormataEFiltraOsDezesseteDigitos()
        {
            var u = Cartao("Ana", 18, 12, 345, 1, 7);
            // Each part is zero-padded to its width: 18→"0018", 12→"0012", 345→"000345", 1→"01",
            // 7→"7", giving 17 digits.
            Assert.Equal("00180012000345017", u.NumCartao);
            Assert.Equal("0018.0012.000345.01.7", u.NumCartaoFmt);
            Assert.Equal("00180012000345017", Usuario.filtrar("0018.0012.000345.01.7"));
            // A number cut short gives null instead of a partial value.
            Assert.Null(Usuario.filtrar("0018.0012.0003"));
            Assert.False(Usuario.cartaoInformado(""));
            Assert.True(Usuario.cartaoInformado(u.NumCartao));
            // A number with only its first part yields that part plus zero-filled remaining parts
            // of widths 4, 6, 2 and 1.
            Assert.Equal(new[] { "0018", "0000", "000000", "00", "0" }, Usuario.getPartesNumCartao("0018"));
            Assert.Equal("U", Usuario.getTipoUsuario(u.NumCartao));
        }

        [Fact]
        public void UsuarioDbGuardaListaPorNomeEAceitaSoAMesmaFamilia()
        {
            var db = new UsuarioDb();
            db.SaveItem(Cartao("Bruno", 18, 12, 345, 1, 7));
            var segundo = Cartao("Ana", 18, 12, 345, 2, 5);
            // ConsistirItem returns null when the card is accepted and a message when it is
            // refused.
            Assert.Null(db.ConsistirItem(segundo));
            db.SaveItem(segundo);

            // Ana comes first although Bruno was saved first, so the list is ordered by name.
            Assert.Equal(new[] { "Ana", "Bruno" }, db.GetItemsPorNome().Select(u => u.Nome));
            Assert.Equal("Bruno", db.GetItemPorCartao("00180012000345017").Nome);
            // Caio matches on 18 and 12 but has 999 instead of 345 in the third part, which is
            // enough for the family refusal.
            Assert.Contains("mesma Família", db.ConsistirItem(Cartao("Caio", 18, 12, 999, 1, 3)));

            // Deleting by segundo.ID leaves one row, so SaveItem must have filled the ID.
            db.DeleteItem(segundo.ID);
            Assert.Single(db.GetItemsPorNome());
        }

        [Fact]
        public void ParceiroDbFiltraPorTipoQualificacaoNomeEEspecialidade()
        {
            var db = new ParceiroDb();
            // The rows are inserted once; each later query uses a fresh ParceiroDb, so the filters
            // given through addParam never mix.
            db.InsertAll(new[] {
                new Parceiro { Prestador = "1", Nome = "Ana Maria Souza", TpPrestador = "0", Especialidade = "Cardiologia", Cidade = "Vila Nova", INDIC_RESIDENCIA = "S" },
                new Parceiro { Prestador = "1", Nome = "Ana Maria Souza", TpPrestador = "0", Especialidade = "Clínica médica", Cidade = "Vila Nova", INDIC_RESIDENCIA = "S" },
                new Parceiro { Prestador = "2", Nome = "Hospital Central", TpPrestador = "8", Especialidade = "Cardiologia", Cidade = "Vila Nova" },
                new Parceiro { Prestador = "3", Nome = "Laboratório Sol", TpPrestador = "L", Especialidade = "Análises", Cidade = "Porto Alto" } });

            var porTipo = new ParceiroDb();
            // The label "Hospital" is expected to select only the row whose TpPrestador is "8".
            porTipo.addParam("TpPrestador", "Hospital");
            Assert.Equal(new[] { "Hospital Central" }, porTipo.GetItemsPorNome().Select(p => p.Nome));

            var porNomeEEspecialidade = new ParceiroDb();
            // "Ana Souza" matches "Ana Maria Souza", so the name words need not be adjacent.
            porNomeEEspecialidade.addParam("Nome", "Ana Souza");
            porNomeEEspecialidade.addParam("Especialidade", "Cardiologia");
            Assert.Equal(2, porNomeEEspecialidade.GetItemsPorNome().Count());

            var porQualificacao = new ParceiroDb();
            porQualificacao.addParam("Qualificacao", "Profissional com residência");
            porQualificacao.addParam("Cidade", "Vila Nova");
            Assert.All(porQualificacao.GetItemsPorNome(), p => Assert.Equal("1", p.Prestador));
        }

        [Fact]
        public void FavoritoDbMarcaEDesmarcaPorCartao()
        {
            var db = new FavoritoDb();
            // A favourite is keyed by card and provider; the city may be null.
            db.MarcarFavorito("00180012000345017", "1", "Vila Nova", true);
            db.MarcarFavorito("00180012000345017", "2", null, true);
            Assert.Equal(2, db.CountItemsPorCartao("00180012000345017"));
            Assert.Equal(0, db.CountItemsPorCartao("00180012000345025"));
            // Passing false removes the mark, bringing the count from 2 back to 1.
            db.MarcarFavorito("00180012000345017", "1", "Vila Nova", false);
            Assert.Equal(1, db.CountItemsPorCartao("00180012000345017"));
        }

        [Fact]
        public void EncryptedStringCodificaCamposNoModoAndroid()
        {
            string campo = EncryptedString.EncryptString("Cardiologia", "YOUR_DECRYPTION_KEY", EncryptedString.MobileType.android);
            Assert.NotEqual("Cardiologia", campo);
            Assert.Equal("Cardiologia", EncryptedString.DecryptString(campo, "YOUR_DECRYPTION_KEY", EncryptedString.MobileType.android));
            // A blank input decrypts to an empty string.
            Assert.Equal("", EncryptedString.DecryptString(" ", "YOUR_DECRYPTION_KEY", EncryptedString.MobileType.android));
        }
    }
}
