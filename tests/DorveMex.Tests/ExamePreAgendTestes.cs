/*
 * Drives exam pre-scheduling from menu 4: entry 2 is the full flow (patient, exams with one or two
 * doctors, period, doctor's order, send) and entry 3 the simplified one (patient, best time,
 * send). A card is saved before each test. Identificar and Escolher walk the shared steps, and
 * each test then reads servidor.Solicitacoes to check what the app sent. Crm turns a doctor's name
 * into the CRM the server holds for it.
 */
using System;
using System.IO;
using System.Linq;
using NorraVan.Database;
using NorraVan.Model;
using Xunit;

namespace DorveMex.Tests
{
    /// <summary>
    /// Exam pre-scheduling from the main menu: the full flow (patient, exams, doctor's order, send)
    /// and the simplified one, with what the server then holds.
    /// </summary>
    public class ExamePreAgendTestes : TesteDeTela
    {
        /// <summary>
        /// The saved card has parts 18, 5447 and 8, with the last two left at 0, giving
        /// "0018"+"5447"+"000008"+"00"+"0".
        /// </summary>
        const string Cartao = "00185447000008000";

        public ExamePreAgendTestes()
        {
            // Only the first three parts are set; numCart4 and numCart5 stay 0, which is what
            // makes the number equal Cartao.
            new UsuarioDb().SaveItem(new Usuario { Nome = "Maria Aparecida Souza", numCart1 = 18, numCart2 = 5447, numCart3 = 8, Validade = DateTime.Today.AddYears(1) });
        }

        /// <summary>From the menu entry to the exam search, with the saved card.</summary>
        void Identificar(int entrada)
        {
            Menu(4, entrada);
            // The full flow shows an extra notice screen whose consent box must be ticked before
            // btnContinuar acts; entry 3 goes straight to btnContinuar.
            if (entrada == 2)
            {
                dispositivo.Tap("btn_Prosseguir");
                dispositivo.Tap("chkTermoCiencia");
            }
            dispositivo.Tap("btnContinuar");
            // Chooses the saved card and continues with the patient data as filled in.
            dispositivo.Tap("rdp_rbtn_CartaoCad");
            dispositivo.Tap("rdp_btn_Continuar");
        }

        /// <summary>Searches, takes the first exam found and its doctors (spinner positions).</summary>
        void Escolher(string busca, int medico1, int medico2)
        {
            // Takes row 0 of the search results. Spinner position 0 on the second doctor leaves
            // Medico2 empty: Escolher("mamo", 2, 0) is sent as "MAMOGRAFIA BILATERAL <crm> " with
            // a trailing space.
            dispositivo.Type("edtNome", busca);
            dispositivo.Tap("btnPesquisar");
            dispositivo.TapRow(0);
            dispositivo.Select("spnSolExamePreAgend_Medico1", medico1);
            dispositivo.Select("spnSolExamePreAgend_Medico2", medico2);
            dispositivo.Tap("btnSolExamePreAgend_Confirmar");
        }

        /// <summary>
        /// Single throws if the name is absent or repeated in the server's data.
        /// </summary>
        string Crm(string nome) => servidor.Dados.Radiologistas.Single(m => m.Nome == nome).Crm;

        [Fact]
        public void IdentificaOPacienteEEscolheDoisExamesComSeusMedicos()
        {
            Menu(4, 2);
            dispositivo.Tap("btn_Prosseguir");
            // Without the consent box ticked, Continue does not act.
            Assert.False(dispositivo.Tap("btnContinuar"));
            dispositivo.Tap("chkTermoCiencia");
            dispositivo.Tap("btnContinuar");
            dispositivo.Tap("rdp_rbtn_CartaoCad");
            Assert.Equal("Maria Aparecida Souza", dispositivo.TextOf("rdp_edt_NomeUsuario"));
            Assert.Equal("(11) 95555-0101", dispositivo.TextOf("rdp_edt_Celular"));
            Assert.Equal("maria.souza@exemplo.com.br", dispositivo.TextOf("rdp_edt_Email"));
            // Clearing both phones is refused; filling in only the mobile number is enough to
            // continue.
            dispositivo.Type("rdp_edt_Telefone", "");
            dispositivo.Type("rdp_edt_Celular", "");
            dispositivo.Tap("rdp_btn_Continuar");
            Assert.Equal("CORRIGIR: Informe seu telefone ou celular!", dispositivo.TextOf("rdp_txv_Mensagem"));
            dispositivo.Type("rdp_edt_Celular", "(11) 95555-0101");
            dispositivo.Tap("rdp_btn_Continuar");

            dispositivo.Type("edtNome", "ul");
            dispositivo.Tap("btnPesquisar");
            Assert.Equal("O nome informado deve ter ao menos 3 caracteres", dispositivo.TextOf("txvMensagem"));
            dispositivo.Type("edtNome", "ultra");
            dispositivo.Tap("btnPesquisar");
            Assert.Equal(2, dispositivo.RowCount);
            Assert.Contains("ULTRASSONOGRAFIA DE ABDOME TOTAL", dispositivo.RowText(0));

            // Position 1 for both doctors is refused; the second doctor is then moved to position
            // 2 and the choice confirmed.
            Escolher("res", 1, 1);
            Assert.Equal("A segunda opção de Médico deve ser diferente da primeira", dispositivo.TextOf("txvMensagemConsultaExameOriDetalhes"));
            dispositivo.Select("spnSolExamePreAgend_Medico2", 2);
            dispositivo.Tap("btnSolExamePreAgend_Confirmar");
            dispositivo.Tap("imbAdicionar");
            Escolher("mamo", 2, 0);
            Assert.Equal("ExamePreAgend_Lista", Tela);
            // Tapping both groups opens them, so the doctors' lines appear in the Screen() text.
            dispositivo.TapGroup(0);
            dispositivo.TapGroup(1);
            string lista = dispositivo.Screen();
            Assert.Contains("\"MAMOGRAFIA BILATERAL\"", lista);
            Assert.Contains("\"Médico 1:  Dra. Renata Campos Oliveira\"", lista);
            Assert.Contains("\"Médico 1:  Dr. Gustavo Ferraz Menezes\" | txvNomeMedico2 \"Médico 2:  Dr. Paulo Henrique Andrade\"", lista);

            // Row 0 is the mammography although the resonance was added first, so cancelling it
            // leaves the resonance.
            dispositivo.TapInRow(0, "imgCancelar");
            Assert.Equal(1, dispositivo.RowCount);
            Assert.Contains("RESSONÂNCIA MAGNÉTICA DE CRÂNIO", dispositivo.RowText(0));
        }

        [Fact]
        public void EnviaASolicitacaoComPedidoMedicoEOServidorGuardaTudo()
        {
            Menu(6, 0);   // the useful phones, where the confirmation finds the scheduling phone
            dispositivo.Back();
            Identificar(2);
            Escolher("res", 1, 2);
            dispositivo.Tap("imbAdicionar");
            Escolher("mamo", 2, 0);
            dispositivo.Tap("btnContinuar");
            // Period position 1 is sent as TxPeriodo "M"; position 3 in the second request is sent
            // as "N".
            dispositivo.Select("spnPeriodo", 1);
            dispositivo.Tap("chkHorarioFlexivel");
            dispositivo.Type("txvObservacoes", "Prefiro sexta");
            // Without choosing rbtnArquivo, attaching takes a camera photo, saved under a name
            // like PreAge_…_1.jpg.
            dispositivo.Tap("btnAnexar");
            dispositivo.Tap("btnPesquisar");
            dispositivo.Tap("btnContinuar");
            Assert.Matches(@"^PreAge_\w+_1\.jpg$", dispositivo.TextOf("txvArquivo"));
            dispositivo.Tap("btnContinuar");

            Assert.Equal("Solicitação de agendamento realizado com sucesso!", dispositivo.TextOf("txvMensagem1"));
            Assert.Equal("(11) 5555-0300", dispositivo.TextOf("txvTelefone"));
            var s = servidor.Solicitacoes.Single();
            Assert.Equal(new object[] { "completo", "U", Cartao, "M", "S", "Prefiro sexta", "S" },
                new object[] { s.Fluxo, s.TpPaciente, s.NrCarteirinha, s.TxPeriodo, s.TxFlexibilidade, s.TxObservacao, s.AoFinalizada });
            // The exams arrive with the mammography first; its empty second doctor gives the
            // trailing space.
            Assert.Equal(new[] { "MAMOGRAFIA BILATERAL " + Crm("Dra. Renata Campos Oliveira") + " ",
                                 "RESSONÂNCIA MAGNÉTICA DE CRÂNIO " + Crm("Dr. Gustavo Ferraz Menezes") + " " + Crm("Dr. Paulo Henrique Andrade") },
                s.Exames.Select(e => e.NmExame + " " + e.Medico1 + " " + e.Medico2));
            var c = s.Cliente;
            Assert.Equal(new[] { "Maria Aparecida Souza", "(11) 5555-0101", "(11) 95555-0101", "maria.souza@exemplo.com.br", "S", "S" },
                new[] { c.NmCliente, c.NrTelefone, c.NrCelular, c.TxEmail, c.TxRecebeMsgEletronica, c.TxRecebeMsgSms });
            // The camera intent's only extra is the output URI; its local path is the photo whose
            // bytes the server must have received.
            string foto = new Uri(dispositivo.OutsideIntents.Single(i => i.Kind == "camera").Extras.Values.Single().ToString()).LocalPath;
            Assert.Equal(File.ReadAllBytes(foto), s.Arquivo);
            // The server stores the doctor's order under the request code followed by ".jpg".
            Assert.Equal(s.CdSolicitacao + ".jpg", s.PedidoMedico);

            // A second request, with a picture from the gallery, gets the next numbers.
            dispositivo.Tap("btnVoltar");
            dispositivo.Tap("btn_Prosseguir");
            dispositivo.Tap("chkTermoCiencia");
            dispositivo.Tap("btnContinuar");
            dispositivo.Tap("rdp_rbtn_CartaoCad");
            dispositivo.Tap("rdp_btn_Continuar");
            Escolher("ultra", 1, 0);
            dispositivo.Tap("btnContinuar");
            dispositivo.Select("spnPeriodo", 3);
            dispositivo.Tap("btnAnexar");
            dispositivo.Tap("rbtnArquivo");
            dispositivo.Tap("btnPesquisar");
            dispositivo.Tap("btnContinuar");
            Assert.StartsWith("galeria_", dispositivo.TextOf("txvArquivo"));
            dispositivo.Tap("btnContinuar");
            var s2 = servidor.Solicitacoes.Last();
            // The request code and the client data code both go up by 1, and the order file
            // follows the new code.
            Assert.Equal(new object[] { s.CdSolicitacao + 1, s.Cliente.CdDados + 1, "N", "S", s.CdSolicitacao + 1 + ".jpg" },
                new object[] { s2.CdSolicitacao, s2.Cliente.CdDados, s2.TxPeriodo, s2.AoFinalizada, s2.PedidoMedico });
        }

        [Fact]
        public void PedidoMedicoExigePeriodoERecusaArquivoAcimaDoLimite()
        {
            Identificar(2);
            Escolher("ultra", 1, 0);
            dispositivo.Tap("btnContinuar");
            // The first Continue reaches the period screen; the second, with no period chosen, is
            // refused and nothing is sent.
            dispositivo.Tap("btnContinuar");
            Assert.Equal("Informe o período!", dispositivo.TextOf("txvMensagem"));
            Assert.Empty(servidor.Solicitacoes);
            dispositivo.Select("spnPeriodo", 2);   // "Tarde" survives a rotation, as Android keeps a spinner's position
            dispositivo.Rotate();
            Assert.Equal(2, dispositivo.Find<Android.Widget.Spinner>("spnPeriodo").SelectedItemPosition);

            dispositivo.Tap("btnAnexar");
            dispositivo.Tap("rbtnArquivo");
            dispositivo.PhotoWidth = 30000;   // a placeholder JPEG of about 2.3 MB
            dispositivo.PhotoHeight = 20000;
            dispositivo.Tap("btnPesquisar");
            dispositivo.Tap("btnContinuar");
            Assert.Equal("ExamePreAgend_Anexo", Tela);
            // The pattern accepts a dot or a comma as the decimal separator, since number
            // formatting depends on the culture; the screen stays on the attachment step.
            Assert.Matches(@"^O tamanho do arquivo não pode ser maior que 2[.,]0 megabytes$", dispositivo.TextOf("txvMensagem"));
        }

        /// <summary>Another card with the last two fields left empty: they count as 0, both when
        /// authenticating and when the screen is turned.</summary>
        [Fact]
        public void OutroCartaoComCamposVaziosAutenticaEGira()
        {
            Menu(4, 3);
            dispositivo.Tap("btnContinuar");
            dispositivo.Tap("rdp_rbtn_OutroCartao");
            // Only the second and third parts are typed; the number still authenticates as the
            // saved card's holder.
            dispositivo.Type("rdp_edt_NumCartao2", "5447");
            dispositivo.Type("rdp_edt_NumCartao3", "000008");
            dispositivo.Tap("rdp_btn_Autenticar");
            Assert.Equal("Maria Aparecida Souza", dispositivo.TextOf("rdp_edt_NomeUsuario"));

            // After rotation, both the chosen radio button and the typed part are kept.
            dispositivo.Rotate();
            Assert.True(dispositivo.Find<Android.Widget.RadioButton>("rdp_rbtn_OutroCartao").Checked);
            Assert.Equal("000008", dispositivo.TextOf("rdp_edt_NumCartao3"));
        }

        [Fact]
        public void FluxoSimplificadoEnviaOMelhorHorarioEVoltaAoMenu()
        {
            Menu(4, 3);
            Assert.Equal("ExamePreAgend_Simp_Inicio", Tela);
            dispositivo.Tap("btnContinuar");
            Assert.Equal("Pré-Agendamento 1/3", dispositivo.TextOf("title"));
            dispositivo.Tap("rdp_rbtn_CartaoCad");
            dispositivo.Tap("rdp_btn_Continuar");
            // Continuing without a best time is refused, and nothing reaches the server.
            dispositivo.Tap("btnContinuar");
            Assert.Equal("Informe o melhor horário para contato!", dispositivo.TextOf("txvMensagem"));
            Assert.Empty(servidor.Solicitacoes);
            dispositivo.Type("txvMelhorHorario", "Depois das 14h");
            dispositivo.Type("txvObservacoes", "Ressonância de crânio");
            dispositivo.Tap("btnContinuar");

            Assert.Equal("Pré-Agendamento 3/3", dispositivo.TextOf("txvTitulo"));
            Assert.Equal("Solicitação de agendamento realizado com sucesso!", dispositivo.TextOf("txvMensagem1"));
            var s = servidor.Solicitacoes.Single();
            // The simplified flow sends no exams; the observation typed here is carried as
            // TxObservacao.
            Assert.Equal(new object[] { "simplificado", Cartao, "Ressonância de crânio", "S", 0 },
                new object[] { s.Fluxo, s.NrCarteirinha, s.TxObservacao, s.AoFinalizada, s.Exames.Count });
            Assert.Equal(new[] { "Maria Aparecida Souza", "(11) 95555-0101", "maria.souza@exemplo.com.br", "Depois das 14h", "S" },
                new[] { s.Cliente.NmCliente, s.Cliente.NrCelular, s.Cliente.TxEmail, s.Cliente.TxHorarioRetorno, s.Cliente.TxRecebeMsgEletronica });
            dispositivo.Tap("btnVoltar");
            Assert.Equal("MainActivity", Tela);
        }

        /// <summary>With the server unreachable, the search, the send and the member check report the failure.</summary>
        [Fact]
        public void SemServidorPesquisaEnvioEIdentificacaoAvisamAFalha()
        {
            Identificar(2);
            Escolher("res", 1, 2);
            dispositivo.Tap("imbAdicionar");
            // The server is stopped after one exam is chosen. The next search fails, sending then
            // fails at the step that fetches the request code, and a new patient check also fails.
            servidor.Parar();
            dispositivo.Type("edtNome", "mamo");
            dispositivo.Tap("btnPesquisar");
            Assert.Equal("Não foi possível selecionar os dados. Tente mais tarde.", dispositivo.TextOf("txvMensagem"));

            dispositivo.Back();
            // Back from the search returns to the exam list, where Continue opens the period
            // screen.
            dispositivo.Tap("btnContinuar");
            dispositivo.Select("spnPeriodo", 1);
            dispositivo.Tap("btnContinuar");
            Assert.Equal("Não foi possível realizar o Pré-Agendamento!", dispositivo.TextOf("txvMensagem1"));
            Assert.Equal("Ocorreu um erro durante a fase:\nBusca do código da solicitação.\nTente mais tarde.", dispositivo.TextOf("txvMensagem2"));

            dispositivo.Tap("btnVoltar");
            dispositivo.Tap("btn_Prosseguir");
            dispositivo.Tap("chkTermoCiencia");
            dispositivo.Tap("btnContinuar");
            dispositivo.Tap("rdp_rbtn_CartaoCad");
            Assert.Equal("Não foi possível realizar a autenticação. Tente mais tarde.", dispositivo.TextOf("rdp_txv_Mensagem"));
        }
    }
}
