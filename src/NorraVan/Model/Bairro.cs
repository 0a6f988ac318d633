using System;

namespace NorraVan.Model
{
    /// <summary>
    /// District, taken from the providers' rows.
    /// </summary>
    public class Bairro
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }

        public String toStringLine()
        {
            return "Cod.: " + Codigo + " - Nome: " + Nome;
        }
    }
}
