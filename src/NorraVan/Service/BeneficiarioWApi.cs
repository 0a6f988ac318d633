/*
 * Queries a remote beneficiary web service by card number over HTTP GET and keeps the parsed
 * result for later reading. Each public lookup method builds a query URL from the fixed base
 * address and the card number, then awaits executaHttp. executaHttp sends the request with an
 * authentication header, deserializes the JSON body into a new Beneficiario and stores it in
 * benef. Callers await one lookup and then read getBeneficiario, where a QtdCarteirinha of -1
 * marks a failed request. Each call replaces benef, so the last completed request decides what
 * getBeneficiario returns.
 */
using System;
using NorraVan.Model;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;

namespace NorraVan.Service
{
    class BeneficiarioWApi
    {
        private const string EnderecoPrincipal = "https://portal.example/Portal/Servicos/Beneficiarios/api/Beneficiario";
        private string numCartao;
        private Beneficiario benef;

        public BeneficiarioWApi(string numCartao) {

            this.numCartao = numCartao;
            this.benef = new Beneficiario();
        }

        public async Task VerificaCarteirinha()
        {
            String link = EnderecoPrincipal + "/verificaCarteirinha?carteirinha=" + numCartao;
            try
            {
                // GetResult rethrows any exception from executaHttp inside the continuation, which
                // faults the awaited task and lands in the catch below, so "Concluído" is printed
                // only on success.
                await executaHttp(link).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído");
                });
            }
            catch (Exception e)
            {
                // The exception is only logged; benef keeps whatever executaHttp last assigned.
                Console.WriteLine("Y = " + e.Message);
            }
        }

        public async Task BuscaValidadeDaCarteirinha()
        {
            String link = EnderecoPrincipal + "/buscaValidadeDaCarteirinha?carteirinha=" + numCartao;
            
            try
            {
                await executaHttp(link).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído");
                });
            }
            catch (Exception e)
            {
                Console.WriteLine("Y = " + e.Message);
            }
        }

        public async Task BuscaBeneficiario()
        {
            String link = EnderecoPrincipal + "/buscaBeneficiario?carteirinha=" + numCartao;

            try
            {
                await executaHttp(link).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído");
                    
                });
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro = " + e.Message);
                // By this point executaHttp may already have replaced benef with a new instance,
                // so the -1 flag is set on that instance.
                benef.QtdCarteirinha = -1;
            }
        }

        public  Beneficiario getBeneficiario() {
            
            return this.benef;
        }

        private async Task executaHttp(String Endereco) {

            // Starting from a new object keeps a result from an earlier call from surviving a
            // failed request.
            this.benef = new Beneficiario();
            // This assigns the process-wide callback, not one for this client only.
            ServicePointManager.ServerCertificateValidationCallback = Validator;
            var client = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Get, EnderecoServidor.Ajustar(Endereco));
            // The header value is the user and password joined by a colon, sent without further
            // encoding.
            request.Headers.Add("Autenticacao", getStringAutorizacao());
            HttpResponseMessage response = await client.SendAsync(request);
            if (response.IsSuccessStatusCode)
            {
                Console.WriteLine("Sucesso!");
                await response.Content.ReadAsStringAsync().ContinueWith((t) =>
                {
                    Console.WriteLine("Dado = " + t.Result);
                    this.benef = JsonConvert.DeserializeObject<Beneficiario>(t.Result);
                    // A count of 0 is raised to 1, so only -1 is left to signal failure.
                    if (benef.QtdCarteirinha == 0)
                    {
                        benef.QtdCarteirinha = 1;
                    }
                });
            }
            else
                benef.QtdCarteirinha = -1;
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors.
        /// </summary>
        public static bool Validator(object sender, X509Certificate certificate, 
            System.Security.Cryptography.X509Certificates.X509Chain chain, 
            System.Net.Security.SslPolicyErrors sslPolicyErrors){
           
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        private String getStringAutorizacao()
        {
            String user = "API_USER";
            String pw = "API_PASSWORD";
            return user + ":" + pw;
        }
    }
}
