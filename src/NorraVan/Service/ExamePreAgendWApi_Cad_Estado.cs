/*
 * Holds a state code plus a city object that the constructor always creates, so Cidade starts
 * non-null.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_Estado
    {
        public ExamePreAgendWApi_Cad_Estado()
        {
            Cidade = new ExamePreAgendWApi_Cad_Cidade();
        }
        public string CdEstado { get; set; }
        public ExamePreAgendWApi_Cad_Cidade Cidade { get; set; }


    }
}
