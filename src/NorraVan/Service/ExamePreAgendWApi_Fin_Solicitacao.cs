/*
 * Pairs a request number with a string finished flag; both start at their defaults.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Fin_Solicitacao
    {
        public ExamePreAgendWApi_Fin_Solicitacao()
        {

        }
        public long CdSolicitacao { get; set; }

        public string AoFinalizada { get; set; }
    }
}
