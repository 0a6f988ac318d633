/*
 * Drives the exam orientation screens at menu 4, entry 0. The search can match names that contain
 * the text or start with it and can filter by exam type. The tests cover the result list, the
 * details screen, the guide PDF downloaded and handed to a viewer, and the messages shown when
 * input is too short, nothing matches or the server is stopped. The servidor alias reaches the
 * server assembly, whose folder holds the source PDF.
 */
extern alias servidor;
using System.IO;
using System.Linq;
using Android.App;
using Xunit;

namespace DorveMex.Tests
{
    public class ExameOrientacaoTestes : TesteDeTela
    {
        /// <summary>
        /// Strips the "txvDescrExame " label and the surrounding quotes from each row's text,
        /// leaving the bare exam names.
        /// </summary>
        string[] Linhas() => Enumerable.Range(0, dispositivo.RowCount).Select(n => dispositivo.RowText(n).Replace("txvDescrExame ", "").Trim('"')).ToArray();

        /// <summary>
        /// The mode and type radio buttons are set before the name is typed and the search tapped.
        /// </summary>
        void Pesquisar(string modo, string tipo, string nome)
        {
            dispositivo.Tap(modo);
            dispositivo.Tap(tipo);
            dispositivo.Type("edtNome", nome);
            dispositivo.Tap("btnPesquisar");
        }

        [Fact]
        public void ContemLaboratorioListaDetalhaEBaixaOGuiaEmPdf()
        {
            string pdf = Path.Combine(Dispositivo.SdcardFolder, "Download", "Daldaren_Sor_OriExa.pdf");
            // The old download is deleted first, so the byte comparison below checks a file
            // written in this run; File.Delete does nothing if the file is absent.
            File.Delete(pdf);
            Menu(4, 0);
            Pesquisar("rbtnContem", "rbtnExameLaborat", "glic");
            Assert.Equal("ExameOrientacao_Lista", Tela);
            Assert.Equal(new[] { "CURVA GLICÊMICA", "GLICEMIA DE JEJUM", "GLICOSE PÓS-PRANDIAL", "HEMOGLOBINA GLICADA" }, Linhas());

            dispositivo.TapRow(0);
            Assert.Equal("ExameOrientacao_Detalhes", Tela);
            Assert.Equal("CURVA GLICÊMICA (Código 1004)", dispositivo.TextOf("NomeExame"));
            Assert.StartsWith("Jejum de 8 horas.", dispositivo.TextOf("TextoInformativo"));
            Assert.Equal("Laboratório Análise Certa - Vila Nova", dispositivo.TextOf("LocalDeColeta"));
            Assert.Equal("Segunda à Sexta, 07:00 às 08:30", dispositivo.TextOf("DiaHoraAgend"));
            Assert.Equal(new[] { "Sim", "Sim", "Sim" }, new[] { "PrecisaAgendamento", "PrecisaAutorizacao", "AplicavelProgPreAgendamento" }.Select(dispositivo.TextOf));

            Assert.True(dispositivo.Tap("btnMaisInfoExameOriDetalhes"));
            // Exactly one outside intent is expected: a VIEW for application/pdf with a file URI
            // to the downloaded path.
            var pdfAberto = dispositivo.OutsideIntents.Single();
            Assert.Equal(("PDF viewer", "android.intent.action.VIEW", "application/pdf", "file://" + pdf),
                (pdfAberto.Kind, pdfAberto.Action, pdfAberto.Type, pdfAberto.Data));
            string origem = Path.Combine(Path.GetDirectoryName(typeof(servidor::Servidor.Servidor).Assembly.Location), "orientacoes-preparo.pdf");
            // The downloaded bytes must equal the server's source file exactly.
            Assert.Equal(File.ReadAllBytes(origem), File.ReadAllBytes(pdf));

            // An exam without a guide: the flags "N" read "Não" and "Leia mais" is collapsed.
            dispositivo.Back();
            dispositivo.TapRow(2);
            Assert.Equal("GLICOSE PÓS-PRANDIAL (Código 1002)", dispositivo.TextOf("NomeExame"));
            Assert.Equal("Não", dispositivo.TextOf("PrecisaAutorizacao"));
            // For an exam without a guide, the "Leia mais" button does not respond.
            Assert.False(dispositivo.Tap("btnMaisInfoExameOriDetalhes"));
        }

        [Fact]
        public void PesquisaExigeTamanhoIniciaComIgnoraOTipoESemResultadoAvisa()
        {
            Menu(4, 0);
            Pesquisar("rbtnContem", "rbtnExameImagem", "ra");
            // A "contains" search needs at least 3 characters, while "starts with" needs only 1.
            Assert.Equal("O nome informado deve ter ao menos 3 caracteres", dispositivo.TextOf("txvMensagem"));
            Pesquisar("rbtnIniciaCom", "rbtnExameImagem", "");
            Assert.Equal("O nome informado deve ter ao menos 1 caracter", dispositivo.TextOf("txvMensagem"));

            // HEMOGLOBINA GLICADA is a laboratory exam, so "hemo" with the imaging type finds
            // nothing and the screen stays on the start page.
            Pesquisar("rbtnContem", "rbtnExameImagem", "hemo");
            Assert.Equal("Nenhum item foi selecionado.", dispositivo.TextOf("txvMensagem"));
            Assert.Equal("ExameOrientacao_Inicio", Tela);

            // "Inicia com" goes to ListarExamesApp without the type: prefixes of every type.
            Pesquisar("rbtnIniciaCom", "rbtnExameLaborat", "r");
            Assert.Equal(new[] { "RAIO X DE TÓRAX", "RESSONÂNCIA MAGNÉTICA DE CRÂNIO" }, Linhas());
        }

        /// <summary>With the server unreachable, the guide, the details and the search report the failure.</summary>
        [Fact]
        public void SemServidorPdfDetalhesEPesquisaAvisamAFalha()
        {
            const string Falha = "Não foi possível selecionar os dados. Tente mais tarde.";
            Menu(4, 0);
            Pesquisar("rbtnContem", "rbtnExameLaborat", "glic");
            dispositivo.TapRow(0);
            // The server is stopped after the details have loaded, so the download fails with no
            // intent sent. Opening row 1 and searching again also fail, so both fetch data at the
            // moment they are used.
            servidor.Parar();
            dispositivo.Tap("btnMaisInfoExameOriDetalhes");
            Assert.Equal("Não foi possível baixar o arquivo. Tente mais tarde.", dispositivo.TextOf("txvMensagemConsultaExameOriDetalhes"));
            Assert.Empty(dispositivo.OutsideIntents);

            dispositivo.Back();
            dispositivo.TapRow(1);
            Assert.Equal(Falha, dispositivo.TextOf("txvMensagem"));
            dispositivo.Back();
            Pesquisar("rbtnContem", "rbtnExameLaborat", "glic");
            Assert.Equal(Falha, dispositivo.TextOf("txvMensagem"));
        }
    }
}
