// Part of the replacement of the operator's servers: the doctor guide (G1, G2), the plans (I1-I3)
// and the SOAP data version (S1, GetDbVersionMobile).
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Newtonsoft.Json;
using NorraVan.Service;

namespace Servidor
{
    public partial class Servidor
    {
        const string PrefixoGuia = "/Portal/Servicos/GuiaMedico/api/";
        const string PrefixoProdutos = "/Portal/Servicos/ProdComercializados/api/Produtos/";
        string versaoDados;

        /// <summary>The guide's data version in plain text (S1 sends it encrypted): a hash of plans and network.</summary>
        public string VersaoDados => versaoDados ?? (versaoDados = "v" + BitConverter.ToString(SHA1.Create().ComputeHash(
            Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Dados.Planos, Dados.Prestadores })))).Replace("-", "").Substring(0, 10).ToLowerInvariant());

        void RotasGuiaMedico()
        {
            // G1: one row per provider x address x specialty/area x accreditation institution, for the plan of the contract and family
            // (the whole network without a card or with a card of zeros).
            Mapear(PrefixoGuia + "GuiaMedico/BuscaCompleta", "GET", "GuiaMedico", c =>
            {
                string ct = c.Q("nrContrato"), fa = c.Q("nrFamilia");
                var prestadores = Dados.Prestadores.AsEnumerable();
                if (!((ct == null || ct.Trim('0') == "") && (fa == null || fa.Trim('0') == "")))
                {
                    var plano = PlanoDaFamilia(ct, fa);
                    prestadores = prestadores.Where(p => p.Planos.Contains(plano.RegistroAns));
                }
                var linhas = (from p in prestadores from e in p.Enderecos from s in p.Especialidades
                              from i in (p.Instituicao ?? "").Split(',') select new { p, e, s, i = i.Trim() }).ToList();
                if (linhas.Count == 0) throw new Falha(404, "Nenhum prestador para este plano");
                int total = linhas.Select(x => x.p).Distinct().Count();
                string V(string s) => s ?? "";
                c.Json(linhas.Select(x => new
                {
                    prestador = V(x.p.Codigo), crm = V(x.p.Crm), nome = V(x.p.Nome), noFantasia = V(x.p.NoFantasia), dtAdmissao = V(x.p.DtAdmissao),
                    codEspecialidade = V(x.s.Codigo), especialidade = V(x.s.Nome), codAtuacaoEspecialidade = V(x.s.CodAtuacao),
                    codAreaAtuacao = V(x.s.CodArea), areaAtuacao = V(x.s.Area), logradouro = V(x.e.Logradouro), complemento = V(x.e.Complemento),
                    bairro = V(x.e.Bairro), cidade = V(x.e.Cidade), cep = V(x.e.Cep), telefone = V(x.e.Telefone), fax = V(x.e.Fax),
                    email = V(x.p.Email), tipoPrestador = V(x.p.Tipo), observacao = V(x.p.Observacao), aoUrgenciaEmergencia = V(x.p.Urgencia ?? "N"),
                    aoPublicaEmail = V(x.p.AoPublicaEmail), aoSituacao = "A", residencia = V(x.p.Residencia ?? "N"), profissional = V(x.p.PosGrad ?? "N"),
                    eventos = V(x.p.Notivisa ?? "N"), qualidade = V(x.p.Qualiss ?? "N"), acreditado = V(x.p.Acreditado ?? "N"), instituicao = x.i,
                    nivelAcred = V(x.p.NivelAcred), aoEspecialista = V(x.p.Especialista ?? "N"), nrEspRce = V(x.p.Rqe), crmRespTecnico = V(x.p.CrmRespTecnico),
                    respTecnico = V(x.p.RespTecnico), cdConselhoProf = V(x.p.CdConselhoProf), nrcgcCpf = V(x.p.NrCgcCpf), site = V(x.p.Site),
                    acreditacao = V(x.p.Acreditacao ?? "N"), codCidade = V(x.e.CodCidade), totalPrestadores = total
                }));
            });

            // G2 (the app's URL has "api//EnviarEmail"; the router collapses the double slash).
            Mapear(PrefixoGuia + "EnviarEmail/IndiqueUmAmigo", "POST", "GuiaMedico", c =>
            {
                var o = c.Objeto();
                var ind = new Indicacao
                {
                    NomeRemetente = S(o, "NomeRemetente")?.Trim(), EmailRemetente = S(o, "EmailRemetente")?.Trim(),
                    NomeDestinatario = S(o, "NomeDestinatario")?.Trim(), EmailDestinatario = S(o, "EmailDestinatario")?.Trim(),
                    Comentario = S(o, "Comentario")?.Trim() ?? "", NomeMedico = S(o, "NomeMedico"), EnderecoMedico = S(o, "EnderecoMedico"), Recebida = DateTime.Now
                };
                if ((ind.NomeRemetente?.Length ?? 0) < 2 || (ind.NomeDestinatario?.Length ?? 0) < 2) throw new Falha(400, "Nome inválido");
                var email = new Regex(@"^[\w.+-]+@[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)*\.[A-Za-z]{2,}$");
                if (!email.IsMatch(ind.EmailRemetente ?? "") || !email.IsMatch(ind.EmailDestinatario ?? "")) throw new Falha(400, "E-mail inválido");
                ind.Codigo = indicacoes.Count + 1;
                indicacoes.Add(ind);
                c.Json(new { Codigo = ind.Codigo, Mensagem = "Indicação registrada" });
            });

            // I1: the plan of the member's contract and family (one object).
            Mapear(PrefixoGuia + "GuiaMedicoBuscaNovo/ListarTipoPlano", "GET", "InfoPlano", c =>
            {
                var p = PlanoDaFamilia(c.Exigir("nrContrato"), c.Exigir("nrFamilia"));
                c.Json(new { tpContratacao = p.Contratacao, noContrato = p.Nome, tpSegmentacao = p.Segmentacao, tpAbrangencia = p.Abrangencia, cdSigla = p.Sigla, nrRegistroAns = p.RegistroAns });
            });
            Mapear(PrefixoProdutos + "Detalhes", "GET", "InfoPlano", c =>
            {
                string ans = c.Q("registroAns");
                c.Json(ItemPlano(Dados.Planos.FirstOrDefault(p => p.RegistroAns == ans) ?? throw new Falha(404, "Registro ANS desconhecido")));
            });
            Mapear(PrefixoProdutos + "Listar", "GET", "InfoPlano", c => c.Json(Dados.Planos.OrderBy(p => p.RegistroAns, StringComparer.Ordinal).Select(ItemPlano)));

            Mapear("/GuiaMedico/MobileWS.asmx", "POST", null, Soap);
        }

        static object ItemPlano(Plano p) => new
        { noContrato = p.Nome, nrRegistroAns = p.RegistroAns, tpSegmentacao = p.Segmentacao, tpContratacao = p.Contratacao, tpAbrangencia = p.Abrangencia, tpSituacao = p.Situacao };

        /// <summary>The plan of a contract for a family with an active card (400 malformed, 404 unknown).</summary>
        Plano PlanoDaFamilia(string ct, string fa)
        {
            if (!Digitos(ct, 4) || !Digitos(fa, 6)) throw new Falha(400, "Contrato ou família malformados");
            if (!Dados.Cartoes.Any(k => k.Ativo && k.Contrato == ct && k.Familia == fa)) throw new Falha(404, "Família desconhecida neste contrato");
            return PlanoDoContrato(ct) ?? throw new Falha(404, "Contrato sem plano");
        }

        const string Envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>{0}</soap:Body></soap:Envelope>";

        /// <summary>S1: dispatch on SOAPAction (quotes stripped) or on the body's first element.</summary>
        void Soap(Chamada c)
        {
            string acao = (c.Req.Headers["SOAPAction"] ?? "").Trim().Trim('"');
            acao = acao.Substring(acao.LastIndexOf('/') + 1);
            if (acao == "")
                try
                {
                    var doc = new XmlDocument(); doc.LoadXml(Encoding.UTF8.GetString(c.Corpo));
                    acao = doc.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0]?.FirstChild?.LocalName ?? "";
                }
                catch (XmlException) { }
            string corpo;
            int status = 200;
            if (acao == "GetDbVersionMobile")
                corpo = "<GetDbVersionMobileResponse xmlns=\"http://tempuri.org/\"><GetDbVersionMobileResult>" +
                        EncryptedString.EncryptString(VersaoDados, Dados.ChaveCripto, EncryptedString.MobileType.android) +
                        "</GetDbVersionMobileResult></GetDbVersionMobileResponse>";
            else
            {
                status = 500;
                corpo = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Operação não suportada: " +
                        System.Security.SecurityElement.Escape(acao) + "</faultstring></soap:Fault>";
            }
            c.Enviar(status, "text/xml; charset=utf-8", new UTF8Encoding(false).GetBytes(string.Format(Envelope, corpo)));
        }
    }
}
