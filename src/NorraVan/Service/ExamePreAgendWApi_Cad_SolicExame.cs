/*
 * Links a request number to one exam; the constructor creates that exam, and with it the exam's
 * doctor defaults.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_SolicExame
    {
        public ExamePreAgendWApi_Cad_SolicExame()
        {
            Exame = new ExamePreAgendWApi_Cad_Exame();
        }
        public long CdSolicitacao { get; set; }
        public ExamePreAgendWApi_Cad_Exame Exame { get; set; }
    }
}
