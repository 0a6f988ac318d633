using System;

namespace NorraVan.Model
{
    /// <summary>
    /// City, taken from the providers' rows.
    /// </summary>
    public class Cidade
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }

        public String toStringLine()
        {
            return "Cod.: " + Codigo + " - Nome: " + Nome;
        }
    }
}
