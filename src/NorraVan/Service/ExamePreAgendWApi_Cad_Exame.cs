/*
 * Pairs an exam code with a doctor object created up front, which carries that class's defaults.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_Exame
    {
        public ExamePreAgendWApi_Cad_Exame()
        {
            Medico = new ExamePreAgendWApi_Cad_Medico();
        }

        public string CdExame { get; set; }

        public ExamePreAgendWApi_Cad_Medico Medico { get; set; }
    }
}
