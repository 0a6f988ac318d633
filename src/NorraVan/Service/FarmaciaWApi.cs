/*
 * Queries a pharmacy web service over HTTP GET for one card holder: the beneficiary's name, the
 * number of items matching a search key, and a priced product list. Each public method builds a
 * query string, resets its result field, raises its success flag and awaits executaHttp with
 * option code 1, 2 or 3. executaHttp sends the request and, by that code, fills the matching
 * result field. A flag ends up false after a non-success status or an exception, so callers should
 * check it after awaiting and only then read the matching getter.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using NorraVan.Model;

using Newtonsoft.Json;

namespace NorraVan.Service
{
    class FarmaciaWApi
    {
        /// <summary>
        /// Base address that the beneficiary and product-list queries extend with a path and query
        /// string; the count query writes out its own full address instead.
        /// </summary>
        const string EnderecoPrincipal = "https://portal.health-services.example/Portal/Servicos/farmacia/api/Farmacia";
        
        /// <summary>
        /// Card number given to the constructor; SelecionarBeneficiario derives every query
        /// parameter from it through Model.Usuario, while SelecionarProdutos uses its own numCartao
        /// argument instead.
        /// </summary>
        string numCartao;
        /// <summary>
        /// Result fields written by executaHttp inside the response continuation; each public
        /// method replaces its field with an empty value before the request, so a getter read
        /// before the await completes sees that blank value.
        /// </summary>
        Beneficiario benef;
        List<Model.Farmacia> listaProdutos;
        /// <summary>
        /// Written by the count query (option 2) and also by the product list (option 3, as the
        /// list's Count), so whichever of ContarNumeroProdutos and SelecionarProdutos finishes last
        /// decides the value.
        /// </summary>
        int numeroProdutos;

        /// <summary>
        /// Flags are false until the first call; each method sets its own to true before the
        /// request, so only a failed status or an exception leaves it false afterwards.
        /// </summary>
        bool selBeneficiarioOk;
        bool selListaProdOk;
        bool selNumeroProdOk;

        public FarmaciaWApi(String numCartao)
        {
            this.numCartao = numCartao;

            benef = new Beneficiario();
            listaProdutos = new List<Model.Farmacia>();
            numeroProdutos = 0;

        }

        public bool isBeneficarioOk() { return selBeneficiarioOk; }
        public bool isListaProdOk() { return selListaProdOk; }
        public bool isNumeroProdOk() { return selNumeroProdOk; }
        
        public Beneficiario getBeneficiario() { return benef; }
        public List<Model.Farmacia> getListaProdutos() { return listaProdutos; }
        public Int32 getNumeroProdutos() { return numeroProdutos; }
        
        /// <summary>
        /// Chooses between two beneficiary endpoints. A unit code of exactly "0018" from
        /// getUnidDaldaren selects UsuarioDaldarenJalteria without cdAreaAcao. Any other code
        /// selects UsuarioEventual with the unit sent as cdAreaAcao. Both carry contract, user
        /// type, family and digit.
        /// </summary>
        public async Task SelecionarBeneficiario()
        {
            // URL
            string Endereco = EnderecoPrincipal;
           
            // Se for da unidade local: 0018
            if (Model.Usuario.getUnidDaldaren(numCartao).Equals("0018"))
            {

                Endereco = Endereco + "/UsuarioDaldarenJalteria/?nrContrato=" + Model.Usuario.getContrato(numCartao) +
                                                              "&tpUsuario=" + Model.Usuario.getUsuarioContr(numCartao) +
                                                              "&nrFamilia=" + Model.Usuario.getFamiliaContr(numCartao) +
                                                              "&nrDigito=" + Model.Usuario.getDigito(numCartao);
                
            }
            else
            {

                Endereco = Endereco + "/UsuarioEventual/?cdAreaAcao=" + Model.Usuario.getUnidDaldaren(numCartao) +
                                                              "&nrContrato=" + Model.Usuario.getContrato(numCartao) +
                                                              "&nrFamilia=" + Model.Usuario.getFamiliaContr(numCartao) +
                                                              "&tpUsuario=" + Model.Usuario.getUsuarioContr(numCartao) +
                                                              "&nrDigito=" + Model.Usuario.getDigito(numCartao);
           
            }

            // Inicialização
            benef = new Beneficiario();

            // Flag
            selBeneficiarioOk = true;

            try
            {
                await executaHttp(Endereco, 1).ContinueWith((t) =>
                {
                    // GetResult rethrows any failure of executaHttp inside the continuation, which
                    // faults the task awaited here so the catch below sees it; without this call
                    // the continuation would complete normally and the error would be lost.
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                // Only exceptions reach here; a non-success HTTP status is handled inside
                // executaHttp and does not throw.
                selBeneficiarioOk = false;
            }

        }


        /// <summary>
        /// The search key is upper-cased and appended to the count endpoint. A null key throws at
        /// ToUpper before the try, so the returned task faults and neither numeroProdutos nor
        /// selNumeroProdOk is touched.
        /// </summary>
        public async Task ContarNumeroProdutos(string chavePesquisa)
        {
            // URL
            string Endereco = "https://portal.health-services.example/Portal/Servicos/farmacia/api/Farmacia/TotalItens/?noItem=" + chavePesquisa.ToUpper();

            // Reset before the request so a failed call leaves 0 rather than an earlier count.
            numeroProdutos = 0;

            // Flag
            selNumeroProdOk = true;
            
            try
            {
                await executaHttp(Endereco, 2).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selNumeroProdOk = false;
            }


        }


        /// <summary>
        /// Requests product rows matching the upper-cased key for the card in the numCartao
        /// argument, over the range inicial=0 to final=Geral.NUM_MAXIMO_PROD_FARMACIA. On success
        /// the rows replace listaProdutos and their count overwrites numeroProdutos.
        /// </summary>
        public async Task SelecionarProdutos(string numCartao, string chavePesquisa)
        {
            // URL
            string Endereco = EnderecoPrincipal;
            
            Endereco = Endereco + "/Descricao/?cdAreaAcao=" + Model.Usuario.getUnidDaldaren(numCartao) +
                                                              "&nrContrato=" + Model.Usuario.getContrato(numCartao) +
                                                              "&tpUsuario=" + Model.Usuario.getUsuarioContr(numCartao) +
                                                              "&nrFamilia=" + Model.Usuario.getFamiliaContr(numCartao) +
                                                              "&noItem=" + chavePesquisa.ToUpper()  +
                                                              "&inicial=" + 0 +
                                                              "&final=" + Geral.NUM_MAXIMO_PROD_FARMACIA;

            // Replaced up front so a failed search leaves an empty list rather than rows from an
            // earlier search.
            listaProdutos = new List<Model.Farmacia>();

            // Flag
            selListaProdOk = true;

            try
            {
                await executaHttp(Endereco, 3).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selListaProdOk = false;
            }

        }




        /// <summary>
        /// Sends one GET with a new HttpClient. On a success status it reads the body and
        /// dispatches on opcao: 1 fills benef, 2 sets numeroProdutos and 3 rebuilds listaProdutos.
        /// Any other value reads the body and changes nothing. Errors from sending, reading or
        /// deserializing are not caught here and propagate to the calling method's catch.
        /// </summary>
        async Task executaHttp(string Endereco, int opcao)
        {
            // Executa a chamada HTTP.
            var httpClient = new HttpClient();

            // This static property is process-wide, so the assignment replaces any certificate
            // callback for every request in the application, not only this one.
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            var request = new HttpRequestMessage(HttpMethod.Get, EnderecoServidor.Ajustar(Endereco));
            // The value is the plain user:password text from getStringAutorizacao, placed in a
            // custom header named Autenticacao rather than the standard Authorization header.
            request.Headers.Add("Autenticacao", getStringAutorizacao());

            var httpResponse = await httpClient.SendAsync(request);

            // Verifica se a solução funcionou
            if (httpResponse.IsSuccessStatusCode)
            {
                // t.Result rethrows a failed read as an AggregateException, which faults this
                // continuation and reaches the caller through the chained awaits.
                await httpResponse.Content.ReadAsStringAsync().ContinueWith((t) =>
                {
                    System.Console.WriteLine("Sucessso! Dado = " + t.Result);
                    string responseString = t.Result;

                    // Dados do beneficiario
                    if (opcao == 1)
                    {
                        FarmaciaWApi_Benef wapi = new FarmaciaWApi_Benef();
                        wapi = JsonConvert.DeserializeObject<FarmaciaWApi_Benef>(responseString);

                        // A missing or empty noPessoa leaves benef as the blank instance made by
                        // SelecionarBeneficiario while selBeneficiarioOk stays true.
                        // QtdCarteirinha becomes 1 only when a name arrives. A JSON null body
                        // makes wapi null, and this access then throws into the caller's catch.
                        if (!string.IsNullOrEmpty(wapi.noPessoa))
                        {
                            benef.NmBeneficiario = wapi.noPessoa;
                            benef.QtdCarteirinha = 1;
                        }

                    }
                    else if (opcao == 2)
                    {
                        FarmaciaWApi_Item wapi = new FarmaciaWApi_Item();
                        wapi = JsonConvert.DeserializeObject<FarmaciaWApi_Item>(responseString);
                        // The count response reuses FarmaciaWApi_Item; Newtonsoft leaves absent
                        // members at their defaults, so a body without totalItens yields 0.
                        numeroProdutos = wapi.totalItens;
                    
                    }else if (opcao == 3)
                    {
                        List<FarmaciaWApi_Item> lista = new List<FarmaciaWApi_Item>();
                        lista = JsonConvert.DeserializeObject<List<FarmaciaWApi_Item>>(responseString);

                        // Ajusta produtos
                        listaProdutos = new List<Model.Farmacia>();
                        // A JSON null body deserializes to null, which leaves the list empty and
                        // sets numeroProdutos to 0 below.
                        if (lista != null)
                        {
                            foreach (FarmaciaWApi_Item item in lista)
                            {
                                Model.Farmacia produto = new Model.Farmacia();
                                produto.NomeItem = item.noItem;
                                produto.PrincipioAtivo = item.principioAtivo;
                                produto.PrecoAVista = item.valorVista;
                                produto.PrecoConvenio = item.valorConvenio;
                                // The item's status text becomes the product's observacoes;
                                // cdMaterial, cdUnidadeMedida, saldo and totalItens are not
                                // copied.
                                produto.observacoes = item.status;
                                
                                listaProdutos.Add(produto);

                            }
                        }

                        numeroProdutos = listaProdutos.Count;
                    }
                });
            }
            else
            {
                // A non-success status only clears the flag for this opcao; the result field keeps
                // the empty value the calling method reset it to.
                if (opcao == 1)
                    selBeneficiarioOk = false;
                else if (opcao == 2)
                    selNumeroProdOk = false;
                else if (opcao == 3)
                    selListaProdOk = false;

            }


        }


        /// <summary>
        /// Certificate callback that accepts a server only when the TLS check reported no policy
        /// errors at all; any chain, name or unavailable-certificate error rejects the connection.
        /// </summary>
        public static bool Validator(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Joins a fixed user name and password with a colon; the text is sent unencoded as the
        /// Autenticacao header.
        /// </summary>
        private string getStringAutorizacao()
        {
            var Usuario = "webapi";
            var Senha = "YOUR_API_PASSWORD";
            var Str = Usuario + ":" + Senha;

            return Str;
        }


    }




    /// <summary>
    /// Beneficiary response shape. Only noPessoa is read, and Newtonsoft binds these names to the
    /// JSON keys without regard to case.
    /// </summary>
    class FarmaciaWApi_Benef
    {
        public string cdUsuario { get; set; }
        public string noUsuario { get; set; }
        public string noAreaAcao { get; set; }
        public string noPessoa { get; set; }
    }
    /// <summary>
    /// Shared by the count response, which supplies only totalItens, and by each product row, from
    /// which five fields are copied into Model.Farmacia.
    /// </summary>
    class FarmaciaWApi_Item
    {
        public string cdMaterial { get; set; }
        public string noItem { get; set; }
        public String cdUnidadeMedida { get; set; }
        public double valorVista { get; set; }
        public double valorConvenio { get; set; }
        public Int32 saldo { get; set; }
        public string principioAtivo { get; set; }
        public string status { get; set; }
        public Int32 totalItens { get; set; }
    }
}
