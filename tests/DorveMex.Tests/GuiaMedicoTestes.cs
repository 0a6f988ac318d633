/*
 * Tests the doctor guide, main menu entry 1, from its start screen through the data update, the
 * search form and result list, to the provider details. The helpers chain in that order:
 * AbrirPesquisa opens the guide with a card choice, continues, runs Atualizar and goes on to the
 * filter screen. Escolher picks spinner entries by text through Itens, and Pesquisar runs the
 * search and returns the shown names. Expected results are worked out from the in-process server's
 * own data, reached through the servidor alias. The update is checked against the local tables it
 * fills.
 */
extern alias servidor;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using DorveMex.Droid;
using NorraVan.Database;
using NorraVan.Model;
using Xunit;

namespace DorveMex.Tests
{
    /// <summary>
    /// The doctor guide through its screens: card check and update, search and results, details.
    /// </summary>
    public class GuiaMedicoTestes : TesteDeTela
    {
        /// <summary>
        /// The list shows this text as its only row when a search finds nothing, so Pesquisar then
        /// returns it as a one-item list.
        /// </summary>
        const string Nenhum = "Nenhuma informação encontrada.";

        void SalvarCartaoJoao()
        {
            // All five parts are set, so the saved-card option shows them padded to 4, 4, 6, 2 and
            // 1 digits: 18, 5447, 8, 1, 9 become 0018.5447.000008.01.9.
            new UsuarioDb().SaveItem(new Usuario { Nome = "João Pedro Souza", numCart1 = 18, numCart2 = 5447, numCart3 = 8, numCart4 = 1, numCart5 = 9 });
        }

        /// <summary>Atualizar on GuiaMedico_AtuDb, until the button reads Continuar again.</summary>
        void Atualizar()
        {
            Assert.Equal("GuiaMedico_AtuDb", Tela);
            dispositivo.Tap("btnCon");
            // The update ends some time after the tap; the button reading Continuar again marks
            // the end, and only then is the success message checked.
            Assert.True(dispositivo.WaitFor(() => dispositivo.TextOf("btnCon") == "Continuar"));
            Assert.Equal("Atualização Concluída com sucesso!", dispositivo.TextOf("txvMensagem"));
        }

        /// <summary>From the launcher to the search form with the update done.</summary>
        void AbrirPesquisa(string opcao)
        {
            Menu(1);
            // opcao is the radio button for the card choice; with a saved card that is
            // rbtn_CartaoCad, without one rbtn_NaoDaldaren.
            dispositivo.Tap(opcao);
            dispositivo.Tap("btnContinuar");
            Atualizar();
            dispositivo.Tap("btnCon");
            Assert.Equal("GuiaMedico_Filtro", Tela);
        }

        /// <summary>
        /// Reads every entry text of a spinner by position, from 0 up to its Count minus one.
        /// </summary>
        List<string> Itens(string spinner) =>
            Enumerable.Range(0, dispositivo.Find<Spinner>(spinner).Count).Select(i => dispositivo.SpinnerItemText(spinner, i)).ToList();

        /// <summary>
        /// The index passed to Select is the position of the text in Itens; a text the spinner
        /// lacks gives -1.
        /// </summary>
        void Escolher(string spinner, string texto) => dispositivo.Select(spinner, Itens(spinner).IndexOf(texto));

        List<string> Pesquisar()
        {
            dispositivo.Tap("btnPesquisar");
            Assert.Equal("GuiaMedico_Lista", Tela);
            // Each row's name is cut at the first '(' and trimmed, so "Nome (extra)" compares as
            // "Nome".
            var nomes = Enumerable.Range(0, dispositivo.RowCount)
                .Select(i => dispositivo.Row(i).FindViewById<TextView>(dispositivo.IdOf("campoNome")).Text.Split('(')[0].Trim()).ToList();
            return nomes;
        }

        /// <summary>The name a provider has in the list: doctors their own, companies the trade name.</summary>
        static string Exibido(servidor::Servidor.Prestador p) => p.Tipo == "0" ? p.Nome : p.NoFantasia;

        [Fact]
        public void InicioConfereCartaoEAtualizacaoGuardaPlanosEPrestadores()
        {
            SalvarCartaoJoao();
            Menu(1);
            Assert.Equal("GuiaMedico_Inicio", Tela);
            // The network-change link goes to the browser and is the only browser intent recorded
            // at this point.
            dispositivo.Tap("btnAltRedeCredenc");
            Assert.Equal("http://www.cooperativa-saude.example/AlteracaoRedeCredenciada/Rede/", dispositivo.OutsideIntents.Single(i => i.Kind == "browser").Data);

            dispositivo.Tap("rbtn_OutroCartao");
            // This typed card is expected to fail authentication, which leaves Continuar disabled.
            foreach (var (campo, texto) in new[] { ("edtNumCart2", "5447"), ("edtNumCart3", "000008"), ("edtNumCart4", "05"), ("edtNumCart5", "1") })
                dispositivo.Type(campo, texto);
            dispositivo.Tap("btnAutenticar");
            Assert.Equal("Não foi possível realizar a autenticação. Tente mais tarde.", dispositivo.TextOf("txvMensagem"));
            Assert.False(dispositivo.Find("btnContinuar").Enabled);

            // The only saved card is selected by itself and checked online.
            dispositivo.Tap("rbtn_CartaoCad");
            Assert.Equal("João Pedro Souza", dispositivo.TextOf("txvNome"));
            Assert.Equal("0018.5447.000008.01.9", dispositivo.TextOf("txvCartaoAut"));
            dispositivo.Tap("btnContinuar");
            Atualizar();
            // A progress above zero shows the bar moved during the update.
            Assert.True(dispositivo.Find<ProgressBar>("prbAtualizacao").Progress > 0);

            var dados = servidor.Dados;
            // Both sides are sorted, so only the set of ANS registrations has to match, not the
            // order the server sends them or the table returns them.
            Assert.Equal(dados.Planos.Select(p => p.RegistroAns).OrderBy(x => x), new InfoPlanoDb().GetAllItems().Select(p => p.NrRegistro_ANS).OrderBy(x => x));
            Assert.Equal("412345678", new InfoMeuPlanoDb().GetItemMeuPlano().NrRegistro_ANS);
            // Counts the local rows one provider yields: one per address, specialty and
            // comma-separated institution, with no institution counting as one; 2 addresses, 3
            // specialties and "A,B" give 2*3*2 = 12.
            int LinhasDe(IEnumerable<servidor::Servidor.Prestador> ps) => ps.Sum(p => p.Enderecos.Count * p.Especialidades.Count * (p.Instituicao ?? "").Split(',').Length);
            // With the card, only providers that list the member's plan are stored, and the row
            // count must match exactly.
            Assert.Equal(LinhasDe(dados.Prestadores.Where(p => p.Planos.Contains("412345678"))), new ParceiroDb().GetAllItems().Count());
            dispositivo.Tap("btnCon");
            Assert.Equal("GuiaMedico_Filtro", Tela);

            // Without a card: Continuar at once, and the whole network.
            dispositivo.Back();
            // Without a card every provider is stored, so the same count is taken over the whole
            // network.
            dispositivo.Tap("rbtn_NaoDaldaren");
            dispositivo.Tap("btnContinuar");
            Atualizar();
            Assert.Equal(LinhasDe(dados.Prestadores), new ParceiroDb().GetAllItems().Count());
            dispositivo.Tap("btnCon");
            Assert.Equal("GuiaMedico_Filtro", Tela);
            Assert.True(Dispositivo.IsShown(dispositivo.Find("spnPlano")));
        }

        [Fact]
        public void PesquisaFiltraARedeLocalPorCidadeEspecialidadeNomeEUrgencia()
        {
            AbrirPesquisa("rbtn_NaoDaldaren");
            var rede = servidor.Dados.Prestadores;
            // With no favourites saved, the favourites button only shows a toast and the filter
            // screen stays.
            dispositivo.Tap("imageButtonFavorito");
            Assert.Equal("Não há favoritos cadastrados!", dispositivo.Toasts.Last());
            Assert.Equal("GuiaMedico_Filtro", Tela);

            Escolher("spnCidade", "Vale Dourado");
            var bairros = rede.SelectMany(p => p.Enderecos).Where(e => e.Cidade == "Vale Dourado").Select(e => e.Bairro).Distinct().OrderBy(b => b);
            Assert.Equal(new[] { "Todos" }.Concat(bairros), Itens("spnBairro"));
            Escolher("spnEspecialidade", "Pediatria");
            // The expected names use the same city and specialty filter on the server data, each
            // named by Exibido's rule.
            var esperados = rede.Where(p => p.Enderecos.Any(e => e.Cidade == "Vale Dourado") && p.Especialidades.Any(s => s.Nome == "Pediatria")).Select(Exibido);
            Assert.Equal(esperados, Pesquisar());
            Assert.Equal("Rua Quinze de Novembro, 88", dispositivo.Row(0).FindViewById<TextView>(dispositivo.IdOf("campoEndereco")).Text);
            dispositivo.Back();

            Escolher("spnCidade", "Todas");
            dispositivo.Type("edtNome", "Ma");
            // The name filter ignores case and matches anywhere in the shown name ("Ma" finds
            // "ma"), and the list is compared in ordinal order.
            Assert.Equal(rede.Select(Exibido).Where(n => n.IndexOf("ma", StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(n => n, StringComparer.Ordinal), Pesquisar());
            dispositivo.Back();

            dispositivo.Type("edtNome", "");
            dispositivo.Tap("chkUrgEmerg");
            // Urgency is marked in the server data by Urgencia "S".
            Assert.Equal(rede.Where(p => p.Urgencia == "S").Select(Exibido).OrderBy(n => n, StringComparer.Ordinal), Pesquisar());
            dispositivo.Back();

            dispositivo.Type("edtNome", "Zzz");
            Assert.Equal(new[] { Nenhum }, Pesquisar());
            dispositivo.Back();

            // The seals: G1 sends one row per accreditation institution, so a lab with two is found by either.
            dispositivo.Tap("chkUrgEmerg");
            dispositivo.Type("edtNome", "");
            Escolher("spnQualificacao", Parceiro.QUALIF_PAD_NAC_QUAL);
            const string Lab = "Laboratório Análise Certa";   // one row for each of its two addresses
            Assert.Equal(new[] { "Clínica Bem Viver", "Hospital Santa Brísida", Lab, Lab }, Pesquisar());
            // Row 2 is the lab's first row; its details show its two accreditation seals in slots
            // 1 and 2.
            dispositivo.TapRow(2);
            Assert.Equal(new[] { Resource.Drawable.icone_dicq, Resource.Drawable.icone_palc },
                new[] { "icoAcred1", "icoAcred2" }.Select(i => Dispositivo.ImageResourceOf(dispositivo.Find<ImageView>(i))));
            dispositivo.Back();
            // Two Back steps leave the details and the list for the filter screen.
            dispositivo.Back();
            Escolher("spnQualificacao", Parceiro.QUALIF_PAD_INT_QUAL);
            Assert.Equal(new[] { "Centro de Diagnóstico Imagem Vale" }, Pesquisar());
            dispositivo.Back();
            // QUALIF_TUDO clears the seal filter before the last name search.
            Escolher("spnQualificacao", Parceiro.QUALIF_TUDO);

            dispositivo.Type("edtNome", "Camila");
            Assert.Single(Pesquisar());
            dispositivo.TapRow(0);
            Assert.Equal("GuiaMedico_Detalhes", Tela);
        }

        [Fact]
        public void DetalhesLigamMostramMapaSelosPlanosIndicamEMarcamFavorito()
        {
            SalvarCartaoJoao();
            // The saved card path, so the update stores only providers of the member's plan.
            AbrirPesquisa("rbtn_CartaoCad");
            Escolher("spnCidade", "Todas");
            dispositivo.Type("edtNome", "Hospital");
            Assert.Equal(new[] { "Hospital Santa Brísida" }, Pesquisar());
            dispositivo.TapRow(0);
            Assert.Equal("Hospital Santa Brísida", dispositivo.TextOf("txtNomeFantasia"));
            Assert.Equal("Avenida Santa Brísida, 1000", dispositivo.TextOf("txtEndereco"));
            Assert.Equal("(11) 5555-5101", dispositivo.TextOf("txtTelefone"));
            Assert.Contains("Pronto-Socorro Adulto", dispositivo.TextOf("txtEspecialidade"));
            // ONA accreditation, then the Q indicator, each in its own slot.
            Assert.Equal(Resource.Drawable.icone_ona, Dispositivo.ImageResourceOf(dispositivo.Find<ImageView>("icoAcred1")));
            Assert.Equal(Resource.Drawable.icone_indica_cat_q, Dispositivo.ImageResourceOf(dispositivo.Find<ImageView>("icoAcred2")));
            Assert.True(Dispositivo.IsShown(dispositivo.Find("icoAcred2")));

            dispositivo.Tap("btnLigar");
            // Each outside intent is appended, so Last is the one this tap made.
            Assert.Equal(("dialler", "tel:(11) 5555-5101"), (dispositivo.OutsideIntents.Last().Kind, dispositivo.OutsideIntents.Last().Data));
            dispositivo.Tap("btnMostrarMapa");
            Assert.Equal("maps", dispositivo.OutsideIntents.Last().Kind);
            // Only the start of the geo query is checked; more of the address follows it.
            Assert.StartsWith("geo:0,0?q=Avenida Santa Brísida, 1000,+Centro,+Santa Brísida", dispositivo.OutsideIntents.Last().Data);
            // Marked as favourite here; the end of the test finds it in the favourites list and
            // unmarks it.
            dispositivo.Tap("chkFavoritos");

            dispositivo.Tap("btnMaisInfo");
            // The more-info page lists the seals in slot order: the ONA header first, the Q
            // indicator second.
            Assert.StartsWith("ONA", dispositivo.TextOf("txvLinha1Cab1"));
            Assert.StartsWith("Q", dispositivo.TextOf("txvLinha1Cab2"));
            Assert.Contains("Acreditação", dispositivo.TextOf("txvLinha1Desc1"));
            dispositivo.Back();
            dispositivo.Tap("btnMaisInfoUrgEmerg");
            Assert.Contains("Emergência", dispositivo.Screen());
            dispositivo.Back();
            dispositivo.Tap("btnMaisInfoPlano");
            // The plans page lists every plan of the server, sorted by ANS registration.
            Assert.Equal(servidor.Dados.Planos.OrderBy(p => p.RegistroAns).Select(p => p.Nome),
                Enumerable.Range(0, dispositivo.RowCount).Select(i => dispositivo.Row(i).FindViewById<TextView>(dispositivo.IdOf("row_header")).Text));
            dispositivo.Back();

            dispositivo.Tap("chkIndicacao");
            // Opening the recommendation form fills the sender name from the saved card.
            Assert.Equal("João Pedro Souza", dispositivo.TextOf("edtNome"));
            dispositivo.Type("edtEmail", "joao@exemplo");
            dispositivo.Type("edtNomeAmigo", "Carla Dias");
            dispositivo.Type("edtEmailAmigo", "carla@exemplo.com");
            dispositivo.Tap("btnEnviarIndicacao");
            Assert.Equal("E-mail inválido!", dispositivo.TextOf("txvMensagem"));
            // The refused address is caught on the device: the server records no recommendation.
            Assert.Empty(servidor.Indicacoes);
            // A hyphen in the domain is a valid address.
            dispositivo.Type("edtEmail", "joao@exemplo-saude.com");
            dispositivo.Tap("btnEnviarIndicacao");
            // The send completes some time after the tap, so its message is polled.
            Assert.True(dispositivo.WaitFor(() => dispositivo.TextOf("txvMensagem") == "Indicação envidada!"));
            var ind = servidor.Indicacoes.Single();
            Assert.Equal(("João Pedro Souza", "Carla Dias", "carla@exemplo.com", "Hospital Santa Brísida"), (ind.NomeRemetente, ind.NomeDestinatario, ind.EmailDestinatario, ind.NomeMedico));
            // With the server gone the send reports the failure.
            servidor.Parar();
            // The friend's fields are filled again before the send that is meant to fail.
            dispositivo.Type("edtNomeAmigo", "Carla Dias");
            dispositivo.Type("edtEmailAmigo", "carla@exemplo.com");
            dispositivo.Tap("btnEnviarIndicacao");
            Assert.True(dispositivo.WaitFor(() => dispositivo.TextOf("txvMensagem") == "Houve uma falha no envio. Tente mais tarde."));
            // The server restarts on its old port, so the address already set in the environment
            // reaches it again.
            servidor.Iniciar(servidor.Porta);

            // Back to the guide start: with a favourite, Continuar opens the favourites.
            while (Tela != "GuiaMedico_Inicio") dispositivo.Back();
            dispositivo.Tap("btnContinuar");
            Assert.Equal("Guia Médico - Favoritos", dispositivo.TextOf("textHome"));
            Assert.Equal("Hospital Santa Brísida", dispositivo.Row(0).FindViewById<TextView>(dispositivo.IdOf("campoNome")).Text);
            dispositivo.TapRow(0);
            Assert.True(dispositivo.Find<CheckBox>("chkFavoritos").Checked);
            dispositivo.Tap("chkFavoritos");
            dispositivo.Back();
            // With the favourite unmarked, going back leaves the favourites list showing only the
            // Nenhum row.
            Assert.Equal(Nenhum, dispositivo.Row(0).FindViewById<TextView>(dispositivo.IdOf("campoNome")).Text);
        }

        /// <summary>A typed card with a part left empty is refused with a message, and the screen
        /// turns with that part still empty.</summary>
        [Fact]
        public void OutroCartaoComParteVaziaERecusadoEAguentaOGiro()
        {
            Menu(1);
            dispositivo.Tap("rbtn_OutroCartao");
            // Only part 2 is typed; the invalid-number message must come back, and the typed-card
            // choice, the part and the disabled button must survive Rotate.
            dispositivo.Type("edtNumCart2", "5447");
            dispositivo.Tap("btnAutenticar");
            Assert.Equal("Número do Cartão Inválido!", dispositivo.TextOf("txvMensagem"));
            Assert.False(dispositivo.Find("btnContinuar").Enabled);

            dispositivo.Rotate();
            Assert.True(dispositivo.Find<RadioButton>("rbtn_OutroCartao").Checked);
            Assert.Equal("5447", dispositivo.TextOf("edtNumCart2"));
            Assert.False(dispositivo.Find("btnContinuar").Enabled);
        }

        /// <summary>The update with the server down, without the card and with it: a second tap while
        /// it starts is not taken, the error stays shown, the stored plans stay, no blank plan of the
        /// member is saved, no version counts as installed, and the update is offered again, also
        /// after the screen turns.</summary>
        [Fact]
        public void AtualizacaoQueFalhaNaoContaComoConcluida()
        {
            SalvarCartaoJoao();
            // A plan stored before the update, so the test can see that a failed update leaves
            // stored plans in place.
            new InfoPlanoDb().InsertAll(new[] { new InfoPlano { NoContrato = "Plano guardado" } });
            Menu(1);
            dispositivo.Tap("rbtn_NaoDaldaren");
            dispositivo.Tap("btnContinuar");
            Assert.Equal("GuiaMedico_AtuDb", Tela);
            // The server stops after the update screen opens, so the failure comes from the update
            // itself.
            servidor.Parar();

            // PerformClick starts the update; the Tap right after must not be taken while that
            // update is starting.
            dispositivo.Find("btnCon").PerformClick();
            Assert.False(dispositivo.Tap("btnCon"));
            // The button is enabled again once the failed update ends.
            Assert.True(dispositivo.WaitFor(() => dispositivo.Find("btnCon").Enabled));
            Assert.Equal("Erro: Não foi possível recuperar a Lista de Planos", dispositivo.TextOf("txvMensagem"));
            Assert.Equal("Atualizar", dispositivo.TextOf("btnCon"));
            Assert.Equal("Plano guardado", new InfoPlanoDb().GetAllItems().Single().NoContrato);
            // No stored data version may be marked as updated after the failure.
            Assert.DoesNotContain(new VersaoDadosDb().GetItems(), v => v.Atualizada);

            dispositivo.Rotate();
            Assert.Equal("Erro: Não foi possível recuperar a Lista de Planos", dispositivo.TextOf("txvMensagem"));
            Assert.Equal("Atualizar", dispositivo.TextOf("btnCon"));

            // With the card, the member's plan is asked first.
            servidor.Iniciar(servidor.Porta);
            // Back to the start screen to choose the saved card this time.
            dispositivo.Back();
            dispositivo.Tap("rbtn_CartaoCad");
            dispositivo.Tap("btnContinuar");
            Assert.Equal("GuiaMedico_AtuDb", Tela);
            servidor.Parar();
            dispositivo.Tap("btnCon");
            Assert.True(dispositivo.WaitFor(() => dispositivo.Find("btnCon").Enabled));
            Assert.Equal("Erro: Não foi possível recuperar as Informações do Meu Plano", dispositivo.TextOf("txvMensagem"));
            // No member plan is saved when its fetch fails.
            Assert.Null(new InfoMeuPlanoDb().GetItemMeuPlano());
        }
    }
}
