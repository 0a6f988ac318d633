/*
 * Reads health plan data from two web APIs: the full product list, the details of one product by
 * its ANS registration, and the registration of the card holder's own plan. Each Selecionar method
 * sets its success flag true, awaits executaHttp with an option number that selects how the JSON
 * is parsed, and clears the flag if an exception reaches its catch. Callers then read the flag and
 * the result through the getters. SelecionarInfoMeuPlano chains two requests: option 3 stores the
 * holder's registration in a field, and SelecionarInfoPlano then uses it to fill infoP. All
 * methods share the infoP, listaPlanos and NrRegistro_ANS fields, so overlapping calls on one
 * instance overwrite each other's state.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NorraVan.Model;

namespace NorraVan.Service
{
    class InfoPlanoWApi
    {
        const string EnderecoPrincipal = "https://www.portal-saude.example/Portal/Servicos/ProdComercializados/api/Produtos";
        /// <summary>
        /// Card number given at construction; when it is null or empty, the holder's plan lookup
        /// omits the contract and family filters.
        /// </summary>
        String numCartao;

        public InfoPlanoWApi(string numCartao)
        {
            this.numCartao = numCartao;
            infoP = new InfoPlano();
            listaPlanos = new List<InfoPlano>();
            numeroPlanos = 0;
            NrRegistro_ANS = "";
        }

        /// <summary>
        /// Replaced on each detail request and then filled in place by option 1 of executaHttp.
        /// </summary>
        InfoPlano infoP;
        List<InfoPlano> listaPlanos;
        private int numeroPlanos;
        /// <summary>
        /// Registration read by option 3 and passed on by SelecionarInfoMeuPlano. It starts as an
        /// empty string and keeps its previous value when option 3 gets a non-success status.
        /// </summary>
        private String NrRegistro_ANS;
        private bool selInfoPlanoOk = false;
        private bool selListaPlanosOk = false;

        public bool isInfoPlanoOk() { return selInfoPlanoOk; }
        public bool isListaPlanosOk() { return selListaPlanosOk; }
        public InfoPlano getInfoPlano() { return infoP; }
        public List<InfoPlano> getListaPlanos() { return listaPlanos; }
        public int getNumeroPlanos() { return numeroPlanos; }

        /// <summary>
        /// The parameter hides the NrRegistro_ANS field, so this method uses only the value passed
        /// in and never reads or changes the field. Because infoP is reset first, a failure leaves
        /// getInfoPlano returning a fresh InfoPlano instead of the previous plan.
        /// </summary>
        public async System.Threading.Tasks.Task SelecionarInfoPlano(String NrRegistro_ANS)
        {
            String endereco = EnderecoPrincipal;
            endereco = endereco + "/Detalhes/?registroAns=" + NrRegistro_ANS;
            infoP = new InfoPlano();
            selInfoPlanoOk = true;
            try
            {
                await executaHttp(endereco, 1).ContinueWith(t =>
                {
                    // Rethrows any fault from executaHttp so the catch clears selInfoPlanoOk;
                    // without this, a network error would leave the flag true.
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });

            } catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selInfoPlanoOk = false;
            }

        }

        public async System.Threading.Tasks.Task SelecionarInfoMeuPlano()
        {
            // Uses the guide API's plan-type address rather than EnderecoPrincipal, narrowed by
            // contract and family when a card number was given.
            String endereco = "https://www.portal-saude.example/Portal/Servicos/GuiaMedico/api/GuiaMedicoBuscaNovo/ListarTipoPlano/";
            if (!String.IsNullOrEmpty(numCartao))
            {
                endereco = endereco + "?nrContrato=" + Model.Usuario.getContrato(numCartao) + "&nrFamilia=" + Model.Usuario.getFamiliaContr(numCartao);
            }
            infoP= new InfoPlano();
            selInfoPlanoOk = true;
            try
            {
                // Option 3 only reads nrRegistroAns into the field. A non-success status here
                // clears no flag, so the second request still runs with whatever registration the
                // field already held.
                await executaHttp(endereco, 3).ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });
                // SelecionarInfoPlano catches its own errors and sets the flag again, so the final
                // selInfoPlanoOk reflects the detail request; the outer catch sees only failures
                // of the first request.
                await SelecionarInfoPlano(NrRegistro_ANS).ContinueWith(t =>
                {
                    System.Console.WriteLine("Concluído");
                });

            } catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selInfoPlanoOk = false;
            }

        }

        /// <summary>
        /// Fetches the full product list. listaPlanos is reset first, so a failure leaves it empty
        /// while numeroPlanos keeps its last count.
        /// </summary>
        public async System.Threading.Tasks.Task SelecionarPlanos()
        {
            String endereco = EnderecoPrincipal;
            endereco =endereco+ "/Listar/";
            listaPlanos = new List<InfoPlano>();
            selListaPlanosOk = true;
            try
            {
                await executaHttp(endereco,2).ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });

            } catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selListaPlanosOk = false;
            }

        }

        /// <summary>
        /// Sends the same authenticated GET for every option and parses the body according to
        /// opcao: 1 fills the existing infoP in place, 2 rebuilds listaPlanos and numeroPlanos, and
        /// 3 stores only the registration number. Any other value parses nothing.
        /// </summary>
        async Task executaHttp(String Endereco, int opcao)
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback =
            new System.Net.Security.RemoteCertificateValidationCallback(Validator);
            System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
            System.Net.Http.HttpRequestMessage request = new System.Net.Http.HttpRequestMessage(HttpMethod.Get, EnderecoServidor.Ajustar(Endereco));
            request.Headers.Add("Autenticacao", getStringAutorizacao());
            System.Net.Http.HttpResponseMessage response = await client.SendAsync(request);
            if (response.IsSuccessStatusCode)
            {
                await response.Content.ReadAsStringAsync().ContinueWith(t =>
                {
                    System.Console.WriteLine("Sucessso! Dado = " + t.Result);
                    String jsonResults = t.Result;
                    // Copies six fields onto infoP instead of replacing it, which is why callers
                    // create a fresh infoP first. A null reply makes plano null, and the copy then
                    // throws, which the caller's catch turns into a cleared flag.
                    if (opcao == 1)
                    {
                        InfoPlanoWApi_Item plano = new InfoPlanoWApi_Item();
                        plano = JsonConvert.DeserializeObject<InfoPlanoWApi_Item>(jsonResults);
                        infoP.NoContrato = plano.noContrato;
                        infoP.NrRegistro_ANS = plano.nrRegistroAns;
                        infoP.TpSegmentacao = plano.tpSegmentacao;
                        infoP.TpContratacao = plano.tpContratacao;
                        infoP.TpAbrangencia = plano.tpAbrangencia;
                        infoP.TpSituacao = plano.tpSituacao;
                    }
                    else
                    if (opcao == 2)
                    {
                        List<InfoPlanoWApi_Item> planos = new List<InfoPlanoWApi_Item>();
                        planos = JsonConvert.DeserializeObject<List<InfoPlanoWApi_Item>>(jsonResults);
                        listaPlanos = new List<InfoPlano>();
                        // A null list leaves listaPlanos empty and sets numeroPlanos to zero.
                        if (planos != null)
                        {
                            foreach (InfoPlanoWApi_Item item in planos)
                            {
                                 InfoPlano infoItem = new InfoPlano();
                                infoItem.NoContrato = item.noContrato;
                                infoItem.NrRegistro_ANS = item.nrRegistroAns;
                                infoItem.TpSegmentacao = item.tpSegmentacao;
                                infoItem.TpContratacao = item.tpContratacao;
                                infoItem.TpAbrangencia = item.tpAbrangencia;
                                infoItem.TpSituacao = item.tpSituacao;
                                listaPlanos.Add(infoItem);
                            }
                        }
                        numeroPlanos = listaPlanos.Count;
                    }
                    else
                    if (opcao == 3)
                    {
                        InfoPlanoWApi_Benef planoBenef = new InfoPlanoWApi_Benef();
                        planoBenef = JsonConvert.DeserializeObject<InfoPlanoWApi_Benef>(jsonResults);
                        // InfoPlanoWApi_Benef carries more fields, but only nrRegistroAns is kept.
                        NrRegistro_ANS = planoBenef.nrRegistroAns;
                    }
                });
            }
            else
            {
                // Option 3 has no flag of its own, so a non-success status for it changes nothing
                // here.
                if (opcao == 1)
                    selInfoPlanoOk = false;
                else
                if (opcao == 2)
                    selListaPlanosOk = false;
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
