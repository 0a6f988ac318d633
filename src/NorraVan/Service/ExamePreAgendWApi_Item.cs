/*
 * Has the same four members as ExamePreAgendWApi_Exame (code, name, guidance text and doctor), all
 * null at first.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Item
    {
        public ExamePreAgendWApi_Item()
        {

        }
        public string CdExame { get; set; }
        public string NmExame { get; set; }
        public string TxOrientacao { get; set; }
        public ExamePreAgendWApi_Medico Medico { get; set; }
    }
}
