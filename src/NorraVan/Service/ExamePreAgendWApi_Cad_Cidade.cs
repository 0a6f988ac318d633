/*
 * Holds a city code, which starts null until a caller assigns it.
 */
namespace NorraVan.Service
{
    class ExamePreAgendWApi_Cad_Cidade
    {
        public ExamePreAgendWApi_Cad_Cidade()
        {

        }
        public string CdCidade { get; set; }
    }
}
