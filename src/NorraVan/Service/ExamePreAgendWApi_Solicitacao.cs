/*
 * Describes a whole pre-scheduling request: number, patient type, card, request date, period,
 * flexibility, remarks, exam count and one exam. DtSolicitacao starts at DateTime.MinValue.
 */
using System;

namespace NorraVan.Service
{
    class ExamePreAgendWApi_Solicitacao
    {
        public ExamePreAgendWApi_Solicitacao()
        {

        }

        public long CdSolicitacao { get; set; }
        public string TpPaciente { get; set; }
        public string NrCarteirinha { get; set; }
        public DateTime DtSolicitacao { get; set; }
        public string TxPeriodo { get; set; }
        public string TxFlexibilidade { get; set; }
        public string TxObservacao { get; set; }
        public int QtdExames { get; set; }
        public ExamePreAgendWApi_Exame Exame { get; set; }
    }
}
