// Part of the replacement of the operator's servers: exam preparation guidance (O1-O4) and its
// PDF files (O5, no Autenticacao).
using System;
using System.IO;
using System.Linq;

namespace Servidor
{
    public partial class Servidor
    {
        const string PrefixoOri = "/Portal/Servicos/OrientacoesExames/api/ConsultarOrientacoes/";
        const string PrefixoArquivos = "/Portal/Servicos/OrientacoesExames/arquivos";

        void RotasOrientacoes()
        {
            const string Srv = "Orientacoes";
            // O1 ("Inicia com"): prefix of the name, every type.
            Mapear(PrefixoOri + "ListarExamesApp", "GET", Srv, c =>
            {
                string chave = Chave(c.Exigir("noExame"));
                if (chave.Length < 1) throw new Falha(400, "Informe o nome do exame");
                c.Json(Dados.Orientacoes.Where(o => Chave(o.Nome).StartsWith(chave)).OrderBy(o => o.Nome, StringComparer.Ordinal).Select(ItemOrientacao));
            });
            // O2 ("Contém"): substring of the name, filtered by type T (all), I (imaging), L (laboratory).
            Mapear(PrefixoOri + "TiposExamesApp", "GET", Srv, c =>
            {
                string tipo = c.Exigir("noTipoExame").ToUpperInvariant(), chave = Chave(c.Exigir("noExame"));
                if (tipo != "T" && tipo != "I" && tipo != "L") throw new Falha(400, "noTipoExame deve ser T, I ou L");
                if (chave.Length < 3) throw new Falha(400, "A pesquisa exige ao menos 3 caracteres");
                c.Json(Dados.Orientacoes.Where(o => (tipo == "T" || o.Tipo == tipo) && Chave(o.Nome).Contains(chave))
                    .OrderBy(o => o.Nome, StringComparer.Ordinal).Select(ItemOrientacao));
            });
            Mapear(PrefixoOri + "DetalhesExames", "GET", Srv, c => c.Json(ItemOrientacao(AcharOrientacao(c))));
            // O4: the absolute URL of the PDF on this server, or null for exams without one.
            Mapear(PrefixoOri + "DetalhesEspecificos", "GET", Srv, c =>
            {
                var o = AcharOrientacao(c);
                c.Json(new { cdExame = o.Codigo, tpExame = o.Tipo, nomeArquivo = string.IsNullOrEmpty(o.Arquivo) ? null : c.Base + PrefixoArquivos + "/" + Uri.EscapeDataString(o.Arquivo) });
            });
        }

        Orientacao AcharOrientacao(Chamada c)
        {
            string cd = c.Exigir("cdExame"), tp = c.Exigir("tpExame");
            return Dados.Orientacoes.FirstOrDefault(o => o.Codigo == cd && string.Equals(o.Tipo, tp, StringComparison.OrdinalIgnoreCase))
                ?? throw new Falha(404, "Exame desconhecido");
        }

        static object ItemOrientacao(Orientacao o) => new
        {
            cdExame = o.Codigo, noExame = o.Nome, tpExame = o.Tipo, nomeTpExame = o.NomeTipo, instrucoes = o.Instrucoes,
            localColeta = o.LocalColeta, dsImportante = o.Importante, noArquivo = o.Arquivo ?? "", diaHoraAtendimento = o.DiaHora,
            aoAgendamento = o.Agendamento, aoAtivo = o.Ativo, aoAutorizacao = o.Autorizacao, totalExames = 1
        };

        /// <summary>O5: a PDF of the data folder, by name (the router lower-cases paths).</summary>
        void ServirPdf(Chamada c, string nome)
        {
            string arq = Directory.GetFiles(pasta, "*.pdf").FirstOrDefault(f => string.Equals(Path.GetFileName(f), nome, StringComparison.OrdinalIgnoreCase))
                ?? throw new Falha(404, "Arquivo não encontrado");
            c.Enviar(200, "application/pdf", File.ReadAllBytes(arq));
        }
    }
}
