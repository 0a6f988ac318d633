// Part of the replacement of the operator's servers: pre-scheduling of imaging exams (P1-P14),
// with the requests the app posts kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    public partial class Servidor
    {
        const string PrefixoPre = "/Portal/Servicos/PreAgendamentoImagem/api/";
        readonly HashSet<long> solicitacoesEmitidas = new HashSet<long>(), clientesEmitidos = new HashSet<long>();

        void RotasPreAgendamento()
        {
            const string Srv = "PreAgendamento";
            Mapear(PrefixoPre + "Cliente/verificaClienteExcluidoContinuaNoPlano", "GET", Srv, c =>
            { var k = CartaoPre(c); c.Json(new { QtdClientes = k != null && !k.Ativo ? 1 : 0 }); });
            Mapear(PrefixoPre + "Cliente/verificaCarteirinha", "GET", Srv, c =>
            { var k = CartaoPre(c); c.Json(new { QtdClientes = k != null && k.Ativo ? 1 : 0 }); });
            Mapear(PrefixoPre + "Cliente/buscaDadosDoCliente", "GET", Srv, c =>
            {
                var k = CartaoPre(c);
                if (k == null) { c.Json(new { QtdClientes = 0 }); return; }
                c.Json(new
                {
                    QtdClientes = 1, NrCarteirinha = k.Numero, NmCliente = k.Nome, DtNascimento = k.Nascimento, NrCpf = k.Cpf,
                    TxLogradouro = k.Logradouro, TxBairro = k.Bairro, NrCep = k.Cep, NrTelefone = k.Telefone, NrCelular = k.Celular,
                    TxEmail = k.Email, CdDados = 0
                });
            });

            // P4: exams by name, "contem" (substring) or "inicia" (prefix).
            Mapear(PrefixoPre + "Exame/buscaPorExame", "GET", Srv, c =>
            {
                string chave = Chave(c.Exigir("exame")), tipo = (c.Q("tipo") ?? "contem").ToLowerInvariant();
                if (tipo != "contem" && tipo != "inicia") throw new Falha(400, "tipo deve ser contem ou inicia");
                if (chave.Length < (tipo == "contem" ? 3 : 1)) throw new Falha(400, "Chave de pesquisa curta demais");
                c.Json(Dados.ExamesImagem.Where(e => tipo == "inicia" ? Chave(e.Nome).StartsWith(chave) : Chave(e.Nome).Contains(chave))
                    .OrderBy(e => e.Nome, StringComparer.Ordinal)
                    .Select(e => new { CdExame = e.Codigo, NmExame = e.Nome, TxOrientacao = e.Orientacao, Medico = new { } }));
            });

            // P5: the doctors who perform the exam (by code); CdConselho = NrCrm, which P10 sends back.
            Mapear(PrefixoPre + "Exame/buscaMedicosPorExame", "GET", Srv, c =>
            {
                var e = AcharExame(c.Exigir("exame")) ?? throw new Falha(404, "Exame desconhecido");
                c.Json(e.Medicos.Select(crm => Dados.Radiologistas.First(m => m.Crm == crm)).Select(m => new
                {
                    CdExame = e.Codigo, NmExame = e.Nome, TxOrientacao = e.Orientacao,
                    Medico = new { NrCrm = m.Crm, CdConselho = m.Crm, NmPrestador = m.Nome, CdOpcaoAgend = "" }
                }));
            });

            Mapear(PrefixoPre + "Solicitacao/buscaCodigoProximaSolicitacao", "GET", Srv, c =>
            {
                long cd = Dados.ProximaSolicitacao++;
                solicitacoesEmitidas.Add(cd);
                c.Json(new { CdSolicitacao = cd, DtSolicitacao = DateTime.Now, QtdExames = 0 });
            });
            Mapear(PrefixoPre + "Cliente/buscaCodigoProximoCliente", "GET", Srv, c =>
            {
                long cd = Dados.ProximoCliente++;
                clientesEmitidos.Add(cd);
                c.Json(new { QtdClientes = 0, CdDados = cd });
            });

            Mapear(PrefixoPre + "Solicitacao/cadastraSolicitacao", "POST", Srv, c => CadastrarSolicitacao(c, "completo"));
            Mapear(PrefixoPre + "Solicitacao/NovoCadastraSolicitacao", "POST", Srv, c => CadastrarSolicitacao(c, "simplificado"));

            // P10: one exam with doctor choice 1, or the 2nd choice of an exam already attached.
            Mapear(PrefixoPre + "Solicitacao/cadastraMedicoNaSolicitacao", "POST", Srv, c =>
            {
                var o = c.Objeto();
                var sol = Aberta(L(o, "CdSolicitacao"));
                if (sol.Fluxo != "completo") throw new Falha(409, "A solicitação simplificada não tem exames");
                var ex = O(o, "Exame") ?? throw new Falha(400, "Exame ausente");
                var e = AcharExame(S(ex, "CdExame")) ?? throw new Falha(404, "Exame desconhecido");
                var med = O(ex, "Medico");
                string crm = S(med, "NrCrm"), op = S(med, "CdOpcaoAgend");
                if (op != "1" && op != "2") throw new Falha(400, "CdOpcaoAgend deve ser 1 ou 2");
                if (crm == null || (crm != "NS" && !e.Medicos.Contains(crm))) throw new Falha(400, "Médico não realiza este exame");
                if (op == "1") sol.Exames.Add(new ExameSolicitado { CdExame = e.Codigo, NmExame = e.Nome, Medico1 = crm });
                else
                {
                    var alvo = sol.Exames.LastOrDefault(x => x.CdExame == e.Codigo && x.Medico2 == null) ?? throw new Falha(409, "Exame sem 1ª opção na solicitação");
                    if (crm == "NS" || alvo.Medico1 == "NS" || alvo.Medico1 == crm) throw new Falha(400, "2ª opção inválida");
                    alvo.Medico2 = crm;
                }
                c.Json(new { CdSolicitacao = sol.CdSolicitacao, QtdExames = sol.Exames.Count });
            });

            // P11: personal data under a client code from P7, linked to the solicitation.
            Mapear(PrefixoPre + "Cliente/cadastraDadosPessoais", "POST", Srv, c =>
            {
                var o = c.Objeto();
                long cdDados = L(o, "CdDados");
                if (!clientesEmitidos.Contains(cdDados)) throw new Falha(400, "Código de cliente não emitido");
                if (solicitacoes.Any(s => s.Cliente?.CdDados == cdDados)) throw new Falha(409, "Código de cliente já usado");
                var sol = Aberta(L(O(o, "Solicitacao"), "CdSolicitacao"));
                if (sol.Cliente != null) throw new Falha(409, "A solicitação já tem dados pessoais");
                var d = new DadosPessoais
                {
                    CdDados = cdDados, CdSolicitacao = sol.CdSolicitacao, NmCliente = S(o, "NmCliente")?.Trim(), DtNascimento = S(o, "DtNascimento"),
                    NrCpf = S(o, "NrCpf"), TxLogradouro = S(o, "TxLogradouro"), TxBairro = S(o, "TxBairro"), NrCep = S(o, "NrCep"),
                    NrTelefone = S(o, "NrTelefone"), NrCelular = S(o, "NrCelular"), TxEmail = S(o, "TxEmail"),
                    TxRecebeMsgEletronica = S(o, "TxRecebeMsgEletronica"), TxRecebeMsgSms = S(o, "TxRecebeMsgSms"),
                    TxHorarioRetorno = S(o, "TxHorarioRetorno"), CdEstado = S(O(o, "Estado"), "CdEstado"), CdCidade = S(O(O(o, "Estado"), "Cidade"), "CdCidade")
                };
                if (string.IsNullOrWhiteSpace(d.NmCliente)) throw new Falha(400, "Nome obrigatório");
                if (sol.Fluxo == "simplificado" && string.IsNullOrWhiteSpace(d.TxHorarioRetorno)) throw new Falha(400, "Melhor horário obrigatório");
                foreach (var f in new[] { d.TxRecebeMsgEletronica, d.TxRecebeMsgSms })
                    if (!string.IsNullOrEmpty(f) && f != "S" && f != "N") throw new Falha(400, "Indicador deve ser S, N ou vazio");
                sol.Cliente = d;
                c.Json(new { CdDados = cdDados, CdSolicitacao = sol.CdSolicitacao });
            });

            // P12: multipart upload; the file name's stem is the solicitation code.
            Mapear(PrefixoPre + "Upload/Envia", "POST", Srv, c =>
            {
                var (nome, bytes) = ArquivoMultipart(c) ?? throw new Falha(400, "Parte 'file' ausente");
                if (bytes.Length == 0) throw new Falha(400, "Arquivo vazio");
                if (!long.TryParse(Path.GetFileNameWithoutExtension(nome), out long cd) || !solicitacoes.Any(s => s.CdSolicitacao == cd))
                    throw new Falha(400, "O nome do arquivo não é uma solicitação aberta");
                var sol = Aberta(cd);
                if (sol.Fluxo != "completo") throw new Falha(409, "A solicitação simplificada não tem pedido médico");
                sol.NoArquivo = nome; sol.Arquivo = bytes;
                c.Json(new { NoArquivo = nome, Tamanho = bytes.Length });
            });

            Mapear(PrefixoPre + "Solicitacao/cadastraPedidoMedico", "POST", Srv, c =>
            {
                var o = c.Objeto();
                var sol = Aberta(L(o, "CdSolicitacao"));
                string arq = S(o, "NoArquivo");
                if (sol.NoArquivo == null || !string.Equals(arq, sol.NoArquivo, StringComparison.OrdinalIgnoreCase))
                    throw new Falha(400, "Arquivo não enviado para esta solicitação");
                sol.PedidoMedico = sol.NoArquivo; sol.TxLocalPedido = S(o, "TxLocalPedido");
                c.Json(new { CdSolicitacao = sol.CdSolicitacao, NoArquivo = sol.NoArquivo });
            });

            Mapear(PrefixoPre + "Solicitacao/atualizaStatusSolicitacao", "PUT", Srv, c =>
            {
                var o = c.Objeto();
                long cd = L(o, "CdSolicitacao");
                var sol = solicitacoes.FirstOrDefault(s => s.CdSolicitacao == cd) ?? throw new Falha(404, "Solicitação desconhecida");
                string st = S(o, "AoFinalizada");
                if (st != "S" && st != "N") throw new Falha(400, "AoFinalizada deve ser S ou N");
                if (st == "S" && sol.Cliente == null) throw new Falha(409, "Solicitação sem dados pessoais");
                if (st == "S" && sol.NoArquivo != null && sol.PedidoMedico == null) throw new Falha(409, "Pedido médico não registrado");
                sol.AoFinalizada = st;
                c.Json(new { CdSolicitacao = cd, AoFinalizada = st });
            });
        }

        Cartao CartaoPre(Chamada c)
        {
            string num = c.Q("carteirinha");
            if (!Digitos(num, 17)) throw new Falha(400, "Carteirinha deve ter 17 dígitos");
            return AcharCartao(num);
        }

        ExameImagem AcharExame(string codigo) => Dados.ExamesImagem.FirstOrDefault(e => string.Equals(e.Codigo, codigo?.Trim(), StringComparison.OrdinalIgnoreCase));

        /// <summary>A created solicitation that is not finished yet (404 unknown, 409 finished).</summary>
        Solicitacao Aberta(long cd)
        {
            var sol = solicitacoes.FirstOrDefault(s => s.CdSolicitacao == cd) ?? throw new Falha(404, "Solicitação desconhecida: " + cd);
            if (sol.AoFinalizada == "S") throw new Falha(409, "Solicitação já finalizada");
            return sol;
        }

        /// <summary>The client's rule (Usuario.getTipoUsuario): 0018 U, blank or 0000 P, else I.</summary>
        static string TipoUsuario(string card) =>
            string.IsNullOrWhiteSpace(card) ? "P" : card.StartsWith("0018") ? "U" : card.StartsWith("0000") ? "P" : "I";

        void CadastrarSolicitacao(Chamada c, string fluxo)
        {
            var o = c.Objeto();
            long cd = L(o, "CdSolicitacao");
            if (!solicitacoesEmitidas.Contains(cd)) throw new Falha(400, "Código de solicitação não emitido: " + cd);
            if (solicitacoes.Any(s => s.CdSolicitacao == cd)) throw new Falha(409, "Código de solicitação já usado");
            string tp = S(o, "TpPaciente"), card = S(o, "NrCarteirinha"), per = S(o, "TxPeriodo"), flex = S(o, "TxFlexibilidade");
            if (tp != "U" && tp != "I" && tp != "P") throw new Falha(400, "TpPaciente deve ser U, I ou P");
            if (tp != "P")
            {
                if (!Digitos(card, 17) || TipoUsuario(card) != tp) throw new Falha(400, "Carteirinha não confere com TpPaciente");
                if (AcharCartao(card)?.Ativo != true) throw new Falha(400, "Carteirinha não autorizada");
            }
            else if (TipoUsuario(card) != "P") throw new Falha(400, "Carteirinha não confere com TpPaciente");
            if (per != "M" && per != "T" && per != "N") throw new Falha(400, "TxPeriodo deve ser M, T ou N");
            if (flex != "S" && flex != "N") throw new Falha(400, "TxFlexibilidade deve ser S ou N");
            if ((S(o, "AoFinalizada") ?? "N") != "N") throw new Falha(400, "A solicitação nasce não finalizada");
            solicitacoes.Add(new Solicitacao
            {
                CdSolicitacao = cd, Fluxo = fluxo, TpPaciente = tp, NrCarteirinha = card, TxPeriodo = per, TxFlexibilidade = flex,
                TxObservacao = S(o, "TxObservacao"), DtSolicitacao = DateTime.Now
            });
            c.Json(new { CdSolicitacao = cd });
        }

        /// <summary>The 'file' part of a multipart body, read leniently (unquoted parameters, filename*).</summary>
        static (string, byte[])? ArquivoMultipart(Chamada c)
        {
            var m = Regex.Match(c.Req.ContentType ?? "", "boundary\\s*=\\s*(?:\"([^\"]+)\"|([^;\\s]+))", RegexOptions.IgnoreCase);
            if (!m.Success) throw new Falha(400, "Corpo multipart sem boundary");
            var latin = Encoding.GetEncoding(28591);
            string corpo = latin.GetString(c.Corpo), sep = "--" + (m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
            foreach (var parte in corpo.Split(new[] { sep }, StringSplitOptions.None).Skip(1))
            {
                int fimCab = parte.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (fimCab < 0) continue;
                string cab = parte.Substring(0, fimCab), conteudo = parte.Substring(fimCab + 4);
                if (conteudo.EndsWith("\r\n")) conteudo = conteudo.Substring(0, conteudo.Length - 2);
                var disp = Regex.Match(cab, "content-disposition:([^\r\n]*)", RegexOptions.IgnoreCase).Groups[1].Value;
                string Param(string p) { var x = Regex.Match(disp, "(?:^|;)\\s*" + p + "\\s*=\\s*(?:\"([^\"]*)\"|([^;]*))", RegexOptions.IgnoreCase); return !x.Success ? null : (x.Groups[1].Success ? x.Groups[1].Value : x.Groups[2].Value).Trim(); }
                if (Param("name") != "file") continue;
                string nome = Param("filename");
                string estrela = Param("filename\\*");
                if (estrela != null && estrela.Contains("''")) nome = Uri.UnescapeDataString(estrela.Substring(estrela.IndexOf("''") + 2));
                if (string.IsNullOrWhiteSpace(nome)) throw new Falha(400, "Arquivo sem nome");
                return (Path.GetFileName(nome), latin.GetBytes(conteudo));
            }
            return null;
        }
    }
}
