// Part of the replacement of the operator's servers: service units and useful phones (U1-U4).
// An unknown unit answers exactly "[]", which the client takes as "no data".
using System;
using System.Linq;

namespace Servidor
{
    public partial class Servidor
    {
        void RotasUnidades()
        {
            const string Srv = "Unidades";
            Mapear("/Portal/Servicos/TelefonesUteis/api/TelefonesUteis/ListarTelefones", "GET", Srv, c =>
                c.Json(Dados.Telefones.Select(t => new { cdServico = t.Codigo, noServico = t.Servico ?? "", telefone = t.Telefone ?? "" })));

            Mapear("/Portal/Servicos/Unidades/api/Unidades/ListarTodasUnidadesNovo", "GET", Srv, c => c.Json(Dados.Unidades.Select(u =>
            {
                var s = u.Servicos.FirstOrDefault(); var h = s?.Horarios.FirstOrDefault();
                return new
                {
                    cdUnidade = u.Codigo, noUnidade = u.Nome, txEndereco = u.Endereco ?? "", txSite = u.Site ?? "", txTelefone = u.Telefones.FirstOrDefault() ?? "",
                    noServico = s?.Nome ?? "", txDiaAtendimento = h?.Dia ?? "", txHorarioAtendimento = h?.Hora ?? ""
                };
            })));

            // U2: one row per phone of the unit, each with the same address.
            Mapear("/Portal/Servicos/Unidades/api/Unidades/ListarUnidadesNovo", "GET", Srv, c =>
            {
                var u = AcharUnidade(c.Exigir("cdUnidade"));
                if (u == null) { c.Json(new object[0]); return; }
                var s = u.Servicos.FirstOrDefault(); var h = s?.Horarios.FirstOrDefault();
                c.Json((u.Telefones.Count == 0 ? new[] { "" } : u.Telefones.Distinct()).Select(tel => new
                {
                    noUnidade = u.Nome, txEndereco = u.Endereco ?? "", txSite = u.Site ?? "", txTelefone = tel,
                    noServico = s?.Nome ?? "", txDiaAtendimento = h?.Dia ?? "", txHorarioAtendimento = h?.Hora ?? ""
                }));
            });

            // U3: the unit's services of the given type, with their schedules.
            Mapear("/Portal/Servicos/UnidadesAtendimento/api/Unidades/ListarServicosPorUnidadeETipo", "GET", Srv, c =>
            {
                var u = AcharUnidade(c.Exigir("cdUnidade"));
                string tipo = c.Exigir("cdTpServico");
                c.Json(u == null ? new object[0] : u.Servicos.Where(s => s.Tipo == tipo).Select(s => (object)new
                {
                    cdServico = s.Codigo, noServico = s.Nome, txObservacoesServico = s.Observacoes ?? "",
                    ListaHorarios = s.Horarios.Select(h => new { cdHorario = h.Codigo, txDiaAtendimento = h.Dia, txHorarioAtendimento = h.Hora })
                }).ToArray());
            });
        }

        Unidade AcharUnidade(string cd) => Dados.Unidades.FirstOrDefault(u => u.Codigo == cd.TrimStart('0') || u.Codigo == cd);
    }
}
