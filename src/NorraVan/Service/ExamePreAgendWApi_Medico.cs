/*
 * Holds a doctor's registration, council code, provider name and scheduling option; unlike the
 * registration variant, it sets no defaults.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Medico
    {
        public ExamePreAgendWApi_Medico()
        {

        }

        public string NrCrm { get; set; }
        public string CdConselho { get; set; }
        public string NmPrestador { get; set; }
        public string CdOpcaoAgend { get; set; }
    }
}
