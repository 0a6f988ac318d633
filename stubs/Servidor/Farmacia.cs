// Part of the replacement of the operator's servers: the pharmacy service (F1-F3).
using System;
using System.Linq;

namespace Servidor
{
    public partial class Servidor
    {
        const string PrefixoFarmacia = "/Portal/Servicos/farmacia/api/Farmacia/";

        void RotasFarmacia()
        {
            Mapear(PrefixoFarmacia + "UsuarioDaldarenJalteria", "GET", "Farmacia", c => UsuarioFarmacia(c, "0018"));
            Mapear(PrefixoFarmacia + "UsuarioEventual", "GET", "Farmacia", c => UsuarioFarmacia(c, c.Exigir("cdAreaAcao")));

            // F3: products whose name or active ingredient contains the key, for an active member.
            Mapear(PrefixoFarmacia + "Descricao", "GET", "Farmacia", c =>
            {
                string un = c.Exigir("cdAreaAcao"), ct = c.Exigir("nrContrato"), tp = c.Exigir("tpUsuario"), fa = c.Exigir("nrFamilia");
                string chave = Chave(c.Exigir("noItem"));
                if (!Digitos(un, 4) || !Digitos(ct, 4) || !Digitos(fa, 6) || !Digitos(tp, 2)) throw new Falha(400, "Cartão malformado");
                if (chave.Length < 3) throw new Falha(400, "A pesquisa exige ao menos 3 caracteres");
                if (!int.TryParse(c.Q("inicial") ?? "0", out int ini) || !int.TryParse(c.Q("final") ?? "500", out int fim) || ini < 0 || fim < ini)
                    throw new Falha(400, "Faixa inválida");
                if (!Dados.Cartoes.Any(k => k.Ativo && k.Unidade == un && k.Contrato == ct && k.Familia == fa && k.Usuario == tp))
                    throw new Falha(404, "Beneficiário não encontrado");
                var achados = Dados.Produtos.Where(p => Chave(p.Nome).Contains(chave) || Chave(p.PrincipioAtivo).Contains(chave))
                    .OrderBy(p => p.Nome, StringComparer.Ordinal).ToList();
                c.Json(achados.Skip(ini).Take(Math.Min(fim - ini, 500)).Select(p => new
                {
                    cdMaterial = p.CdMaterial, noItem = p.Nome, cdUnidadeMedida = p.Unidade, valorVista = p.ValorVista,
                    valorConvenio = p.ValorConvenio, saldo = p.Saldo, principioAtivo = p.PrincipioAtivo, status = p.Status ?? "",
                    totalItens = achados.Count
                }));
            });
        }

        /// <summary>F1/F2: the holder's name, or noPessoa null for a card that is not eligible.</summary>
        void UsuarioFarmacia(Chamada c, string unidade)
        {
            string ct = c.Exigir("nrContrato"), fa = c.Exigir("nrFamilia"), tp = c.Exigir("tpUsuario"), dg = c.Exigir("nrDigito");
            if (!Digitos(unidade, 4) || !Digitos(ct, 4) || !Digitos(fa, 6) || !Digitos(tp, 2) || !Digitos(dg, 1)) throw new Falha(400, "Cartão malformado");
            var k = AcharCartao(unidade + ct + fa + tp + dg);
            if (k == null || !k.Ativo) { c.Json(new { cdUsuario = (string)null, noUsuario = (string)null, noAreaAcao = (string)null, noPessoa = (string)null }); return; }
            Dados.AreasAcao.TryGetValue(k.Unidade, out var area);
            c.Json(new { cdUsuario = k.Numero, noUsuario = k.Nome.ToUpperInvariant(), noAreaAcao = area ?? "", noPessoa = k.Nome });
        }
    }
}
