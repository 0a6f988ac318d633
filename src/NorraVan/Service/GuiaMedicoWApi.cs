/*
 * Loads the medical guide's provider list from a web API and sends a recommend-a-friend email
 * through the same API. SelecionarParceiros builds a GET address, optionally narrowed by the
 * contract and family derived from the card number, and executaHttp fills listaParceiros from the
 * JSON reply. The caller then checks isListaParceirosOk and pages through the stored array with
 * getDados_ParceirosMobile. EnviarIndicacao serialises the indication and posts it through
 * executaHttpPost, reporting through isEnvioIndicOk. Exceptions inside the try blocks are only
 * logged to the console and clear the matching flag, so callers must read the flag after awaiting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Android.Media;
using Newtonsoft.Json;
using NorraVan.Model;

namespace NorraVan.Service
{
    class GuiaMedicoWApi
    {
        const string EnderecoPrincipal = "https://www.portal-saude.example/Portal/Servicos/GuiaMedico/api/";
        /// <summary>
        /// Card number given at construction; when it is null or empty, the provider search omits
        /// the contract and family filters.
        /// </summary>
        String numCartao;

        public GuiaMedicoWApi(string numCartao)
        {
            this.numCartao = numCartao;
            listaParceiros = new List<Parceiro>();
            numeroParceiros = 0;
        }

        List<Parceiro> listaParceiros;
        /// <summary>
        /// Full result of the last successful search and the 1-based paging source for
        /// getDados_ParceirosMobile; it stays null until a search succeeds.
        /// </summary>
        private Parceiro[] TodosParceiros;
        private Parceiro[] Parceiros;
        /// <summary>
        /// Holds whichever count was written last: the size of the list read by executaHttp, or the
        /// size of the last page.
        /// </summary>
        private int numeroParceiros;
        /// <summary>
        /// Both flags read false before any call; each public call sets its flag true first and
        /// clears it only on failure.
        /// </summary>
        private bool selListaParcOk = false;
        private bool envioIndicOk = false;
        public bool isListaParceirosOk() { return selListaParcOk; }
        public bool isEnvioIndicOk() { return envioIndicOk; }
        public Parceiro[] getListaParceiros() { return Parceiros; }
        public int getNumeroParceiros() { return numeroParceiros; }
        public Parceiro[] getDados_ParceirosMobile(int inicio, int itens)
        {
            if (((inicio + itens - 1) > TodosParceiros.Length))
            {
                itens = TodosParceiros.Length - inicio + 1;
            }
            Parceiros = new Parceiro[itens];
            // Overwrites the stored count, so after paging getNumeroParceiros returns the page
            // size instead of the total.
            numeroParceiros = itens;
            for (int i = 0; (i
                        < itens); i++)
            {
                Parceiros[i] = TodosParceiros[inicio - 1 + i];
            }
            return Parceiros;
        }

        public async Task SelecionarParceiros()
        {
            String endereco = EnderecoPrincipal + "GuiaMedico/BuscaCompleta/";
            if (!String.IsNullOrEmpty(numCartao))
            {
                // The contract and family values come from Model.Usuario helpers applied to the
                // card number and are appended as query parameters.
                endereco = endereco + "?nrContrato=" + Model.Usuario.getContrato(numCartao) + "&nrFamilia=" + Model.Usuario.getFamiliaContr(numCartao);
            }
            // Reset before the request, so a failed call leaves an empty list; the count check
            // below then turns that into an error instead of reusing the previous search.
            listaParceiros = new List<Parceiro>();
            selListaParcOk = true;
            try
            {
                // The continuation runs whether executaHttp succeeded or faulted, and it never
                // reads t. A network exception therefore shows up only as the empty-list error
                // below.
                await executaHttp(endereco).ContinueWith(t =>
                {
                    if (!isListaParceirosOk())
                    {
                        throw new Exception("Não foi possível recuperar as Informações do Guia Médico");
                    }

                    if (listaParceiros == null || listaParceiros.Count == 0)
                    {
                        throw new Exception("Ocorreu um erro ao recuperar as Informações do Guia Médico");
                    }
                    TodosParceiros = listaParceiros.ToArray();
                    
                    System.Console.WriteLine("Concluído");
                });

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selListaParcOk = false;
            }

        }

        /// <summary>
        /// Sends an authenticated GET. On a success status it deserialises the body as a list of
        /// GuiaMedicoWApi_Item and converts each entry through toParceiro; on any other status it
        /// only clears selListaParcOk. A body that deserialises to null leaves listaParceiros
        /// empty.
        /// </summary>
        async Task executaHttp(String Endereco)
        {
            // Assigns the static ServicePointManager certificate callback on every call;
            // InfoPlanoWApi assigns the same static callback.
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
            new System.Net.Security.RemoteCertificateValidationCallback(Validator);
            System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
            System.Net.Http.HttpRequestMessage request = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, EnderecoServidor.Ajustar(Endereco));
            // The custom Autenticacao header carries the user and password joined by a colon, as
            // built by getStringAutorizacao.
            request.Headers.Add("Autenticacao", getStringAutorizacao());
            System.Net.Http.HttpResponseMessage response = await client.SendAsync(request);
            if (response.IsSuccessStatusCode)
            {
                await response.Content.ReadAsStringAsync().ContinueWith(t =>
                {

                    System.Console.WriteLine("Sucessso! Dado = " + t.Result);
                    String jsonResults = t.Result;
                    List<GuiaMedicoWApi_Item> itens = new List<GuiaMedicoWApi_Item>();
                    itens = JsonConvert.DeserializeObject<List<GuiaMedicoWApi_Item>>(jsonResults);
                    listaParceiros = new List<Parceiro>();
                    if (itens != null)
                    {
                        foreach (GuiaMedicoWApi_Item item in itens)
                        {
                            listaParceiros.Add(item.toParceiro());
                        }
                    }
                    numeroParceiros = listaParceiros.Count;
                });
            }
            else
            {

                selListaParcOk = false;
            }
        }

        
        /// <summary>
        /// Serialises the seven arguments into a GuiaMedicoWApi_Indicacao and posts it as JSON. The
        /// caller reads the outcome through isEnvioIndicOk, which is set true here and cleared by a
        /// non-success status or by any exception.
        /// </summary>
        public async Task EnviarIndicacao(String nomeRemet, String emailRemet, String nomeDest, 
                                 String emailDest, String coment, String nomeMedico, String enderMedico)
        {
            String endereco = "";
            String content="";
            envioIndicOk = true;

            try
            {
                endereco = EnderecoPrincipal + "/EnviarEmail/IndiqueUmAmigo";
                content = JsonConvert.SerializeObject(new GuiaMedicoWApi_Indicacao
                {
                    NomeRemetente = nomeRemet,
                    EmailRemetente = emailRemet,
                    NomeDestinatario = nomeDest,
                    EmailDestinatario = emailDest,
                    Comentario = coment,
                    NomeMedico = nomeMedico,
                    EnderecoMedico = enderMedico
                });
                await executaHttpPost(endereco, content).ContinueWith(t =>
                {
                    // Rethrows any fault from executaHttpPost, so the catch below sees network
                    // errors and clears envioIndicOk.
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                envioIndicOk = false;
            }
        }

        /// <summary>
        /// Follows the same request pattern as executaHttp, but sends a POST with a JSON Accept
        /// header and a UTF-8 JSON body. The reply body is only logged, and a non-success status
        /// clears envioIndicOk.
        /// </summary>
        async Task executaHttpPost(String Endereco, String conteudo)
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
            new System.Net.Security.RemoteCertificateValidationCallback(Validator);
            System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            System.Net.Http.HttpRequestMessage request = new System.Net.Http.HttpRequestMessage(HttpMethod.Post, EnderecoServidor.Ajustar(Endereco));
            request.Headers.Add("Autenticacao", getStringAutorizacao());
            request.Content = new StringContent(conteudo, Encoding.UTF8, "application/json");
            System.Net.Http.HttpResponseMessage response = await client.SendAsync(request);
            if (response.IsSuccessStatusCode)
            {
                await response.Content.ReadAsStringAsync().ContinueWith(t =>
                {

                    System.Console.WriteLine("Sucessso! Dado = " + t.Result);
                });
            }
            else
            {
                envioIndicOk = false;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors at
        /// all.
        /// </summary>
        public static bool Validator(object sender,
        System.Security.Cryptography.X509Certificates.X509Certificate certificate,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
        System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds the Autenticacao header value as the user, a colon and the password, taken from
        /// two constants.
        /// </summary>
        private string getStringAutorizacao()
        {
            string usuario = "<API_USER>";
            string senha = "<API_PASSWORD>";

            return usuario + ":" + senha;
        }


    }
}
