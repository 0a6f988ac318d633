/*
 * Holds a state code and name plus a city; unlike the registration variant, Cidade starts null
 * here.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Estado
    {
        public ExamePreAgendWApi_Estado()
        {

        }
        public string CdEstado { get; set; }
        public string NmEstado { get; set; }
        public ExamePreAgendWApi_Cidade Cidade { get; set; }
    }
}
