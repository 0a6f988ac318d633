using System;

namespace NorraVan.Model
{
    /// <summary>
    /// A code with its description, for lists such as the service units.
    /// </summary>
    public class CodigoDesc
    {
        public String Codigo { get; set; }
        public String Descricao { get; set; }
    }
}
