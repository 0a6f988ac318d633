/*
 * Carries only a request number, which is zero on a new instance.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_SolicBenef
    {
        public ExamePreAgendWApi_Cad_SolicBenef()
        {

        }
        public long CdSolicitacao { get; set; }
    }
}
