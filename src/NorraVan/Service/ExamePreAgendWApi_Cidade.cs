/*
 * Holds a city code and name, both null on a new instance.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cidade
    {
        public ExamePreAgendWApi_Cidade()
        {

        }
        public string CdCidade { get; set; }
        public string NmCidade { get; set; }
    }
}
