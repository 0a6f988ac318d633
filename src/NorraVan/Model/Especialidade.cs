/*
 * Holds one specialty row's code and name, with the city code, district and provider type it came
 * with. toStringLine joins all five fields as labelled text on one line, and a null field adds
 * nothing after its label.
 */
using System;

namespace NorraVan.Model
{
    /// <summary>
    /// Specialty, taken from the providers' rows.
    /// </summary>
    public class Especialidade
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String CodigoCidade { get; set; }
        public String Bairro { get; set; }
        public String TipoPrestador { get; set; }

        public String toStringLine()
        {
            return "Cod.: " + Codigo + " - Nome: " + Nome + " - CodigoCidade: " + CodigoCidade + " - Bairro: " + Bairro + " - TipoPrestador: " + TipoPrestador;
        }
    }
}
