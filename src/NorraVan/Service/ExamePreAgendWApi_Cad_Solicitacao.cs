/*
 * Carries the fields sent for a pre-scheduling request: number, patient type, card number,
 * preferred period, flexibility, remarks and a finished flag. Every string starts null.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_Solicitacao
    {
        public ExamePreAgendWApi_Cad_Solicitacao()
        {

        }
        public long CdSolicitacao { get; set; }
        public string TpPaciente { get; set; }
        public string NrCarteirinha { get; set; }
        public string TxPeriodo { get; set; }
        public string TxFlexibilidade { get; set; }
        public string TxObservacao { get; set; }
        public string AoFinalizada { get; set; }
    }
}
