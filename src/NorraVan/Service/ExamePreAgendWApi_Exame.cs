/*
 * Describes one exam by code, name, guidance text and doctor; the doctor reference starts null.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Exame
    {
        public ExamePreAgendWApi_Exame()
        {

        }
        public string CdExame { get; set; }
        public string NmExame { get; set; }
        public string TxOrientacao { get; set; }
        public ExamePreAgendWApi_Medico Medico { get; set; }
    }
}
