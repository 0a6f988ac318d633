using System;

namespace NorraVan.Service
{
    /// <summary>
    /// Where the web services answer. When the environment variable DORVEMEX_SERVIDOR is set (for
    /// example http://127.0.0.1:8089), it takes the place of the scheme and host of every request
    /// URL, path and query unchanged; unset, the URL stays as written.
    /// </summary>
    public static class EnderecoServidor
    {
        public static String Ajustar(String endereco)
        {
            String servidor = Environment.GetEnvironmentVariable("DORVEMEX_SERVIDOR");
            int inicio = endereco.IndexOf("://");
            if (String.IsNullOrEmpty(servidor) || inicio < 0) return endereco;
            int caminho = endereco.IndexOf('/', inicio + 3);
            return servidor.TrimEnd('/') + (caminho < 0 ? "/" : endereco.Substring(caminho));
        }
    }
}
