/*
 * Holds a doctor registration and a scheduling-option code, which default to "NS" and "1" until a
 * caller overwrites them.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_Medico
    {
        public ExamePreAgendWApi_Cad_Medico()
        {
            NrCrm = "NS";
            CdOpcaoAgend = "1";
        }

        public string NrCrm { get; set; }
        public string CdOpcaoAgend { get; set; }
    }
}
