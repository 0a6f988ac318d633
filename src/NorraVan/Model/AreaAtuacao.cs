using System;

namespace NorraVan.Model
{
    /// <summary>
    /// Area of practice, taken from the providers' rows.
    /// </summary>
    public class AreaAtuacao
    {
        public String Codigo { get; set; }
        public String Nome { get; set; }
        public String Codigo_Atuacao_Especialidade { get; set; }

        public String toStringLine()
        {
            return "Cod.: " + Codigo + " - Nome: " + Nome + " - Codigo_Atuacao_Especialidade: " + Codigo_Atuacao_Especialidade;
        }
    }
}
