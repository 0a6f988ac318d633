// Part of the replacement of the operator's servers: the member register (B1).
using System.Linq;

namespace Servidor
{
    public partial class Servidor
    {
        const string PrefixoBenef = "/Portal/Servicos/Beneficiarios/api/Beneficiario/";

        void RotasBeneficiario()
        {
            // B1: a card unknown, malformed, excluded or expired is refused with 404 (the client turns
            // a count of 0 into 1, so a refusal cannot be a 2xx answer with a count).
            Mapear(PrefixoBenef + "buscaBeneficiario", "GET", "Beneficiario", c =>
            {
                var k = AcharCartao(c.Q("carteirinha") ?? "");
                if (k == null || !k.Ativo) throw new Falha(404, "Cartão não encontrado ou inativo");
                c.Json(new
                {
                    QtdCarteirinha = Dados.Cartoes.Count(x => x.Numero == k.Numero),
                    NmBeneficiario = k.Nome, DtValCarteirinha = k.Validade.Date,
                    NrTelefone = k.Telefone, NrCelular = k.Celular, CdEmail = k.Email
                });
            });
        }
    }
}
