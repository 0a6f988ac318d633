/*
 * Fetches service-unit data from several GET endpoints: a code-and-name list of units, one unit's
 * address and phones, that unit's services with their opening hours, and a list of service names
 * with phone numbers. Each public method stores codUnidade where needed, raises its success flag
 * and awaits executaHttp with an eFuncao code. executaHttp sends the request and, by that code,
 * rebuilds the matching result field. A flag is cleared by a non-success status, by a body that is
 * exactly "[]", or by an exception, so callers should check it after awaiting before using the
 * getter.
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
    class UnidadeAtendWApi
    {
        const string EndPrincipal_Unidades = "https://portal.health-services.example/Portal/Servicos/Unidades/api/Unidades";
        /// <summary>
        /// Base for the services-by-unit query, always sent with cdTpServico fixed at 1.
        /// </summary>
        const string EndPrincipal_Servicos = "https://portal.health-services.example/Portal/Servicos/UnidadesAtendimento/api/Unidades";
        /// <summary>
        /// Complete address for the phone list; no parameters are appended to it.
        /// </summary>
        const string Endereco_Telefones = "https://portal.health-services.example/Portal/Servicos/TelefonesUteis/api/TelefonesUteis/ListarTelefones";

        /// <summary>
        /// Result fields are rebuilt by executaHttp only after a successful body other than "[]";
        /// that exact body returns before replacement, so the previous contents stay visible
        /// through the getters.
        /// </summary>
        private UnidadeAtend unidadeAtend;
        private List<UnidadeAtendTelefone> listaTelefones;
        private List<UnidadeAtendServico> listaServicos;
        private List<CodigoDesc> listaUnidades;
        /// <summary>
        /// Success flags start false and are raised only by the public method that starts the
        /// matching request.
        /// </summary>
        private bool selTelefoneOk;
        private bool selUnidadeOk;
        private bool selServicosOk;
        private bool selListaUnidadesOk;
        private string mensErro = "";
        /// <summary>
        /// Saved by the unit and services methods before their requests, because executaHttp reads
        /// it to stamp CodUnidade on the results; overlapping calls on one instance share this
        /// single field.
        /// </summary>
        private string codUnidade;


        /// <summary>
        /// Starts with empty results and all flags false, so the getters return empty objects until
        /// a request succeeds.
        /// </summary>
        public UnidadeAtendWApi()
        {
            unidadeAtend = new UnidadeAtend();
            listaTelefones = new List<UnidadeAtendTelefone>();
            listaServicos = new List<UnidadeAtendServico>();
            listaUnidades = new List<CodigoDesc>();
        }
        public bool isTelefoneOk() { return selTelefoneOk; }
        public bool isUnidadeOk() { return selUnidadeOk; }
        public bool isServicosOk() { return selServicosOk; }
        public bool isListaUnidadesOk() { return selListaUnidadesOk; }
        public UnidadeAtend getUnidadeAtend() { return unidadeAtend; }
        public List<UnidadeAtendTelefone> getListaTelefones() { return listaTelefones; }
        public List<UnidadeAtendServico> getListaServicos() { return listaServicos; }
        public List<CodigoDesc> getListaUnidades() { return listaUnidades; }
        public String getMensErro() { return mensErro; }



        /// <summary>
        /// The phone endpoint takes no parameters. Only an exception reaches the catch; a failed
        /// status or a "[]" body clears selTelefoneOk inside executaHttp.
        /// </summary>
        public async Task SelecionarTelefones()
        {
            // URL
            string Endereco = Endereco_Telefones;

            // Flag
            selTelefoneOk = true;

            try
            {
                await executaHttp(Endereco, (int)eFuncao.Telefones).ContinueWith((t) =>
                {
                    // GetResult inside the continuation rethrows a failure of executaHttp, so the
                    // awaited continuation faults and the catch clears selTelefoneOk.
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selTelefoneOk = false;
            }

        }

        /// <summary>
        /// Runs the unit request and then the services request for the same code, strictly one
        /// after the other. An exception in the first skips the second and clears both flags. A
        /// non-success status or "[]" from the first only clears selUnidadeOk, and the services
        /// request still runs.
        /// </summary>
        public async Task SelecionarCompletoUnidade(string codUnidade)
        {

            // URL
            string Endereco = "https://portal.health-services.example/Portal/Servicos/Unidades/api/Unidades/ListarUnidadesNovo/?cdUnidade=" + codUnidade;
            // Replace applies to the string literal before the concatenation, which is where the
            // [#] placeholder sits; for codUnidade "12" the tail becomes
            // /ListarServicosPorUnidadeETipo/?cdUnidade=12&cdTpServico=1.
            string Endereco2 = EndPrincipal_Servicos + "/ListarServicosPorUnidadeETipo/?cdUnidade=[#]&cdTpServico=1".Replace("[#]", codUnidade);

            // Flag
            this.codUnidade = codUnidade;
            selUnidadeOk = true;
            selServicosOk = true;

            try
            {

                // Envia para o HTTP
                await executaHttp(Endereco, (int)eFuncao.Unidade).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído Unidade");
                });
                await executaHttp(Endereco2, (int)eFuncao.Servicos).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído Serviço");
                });
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selUnidadeOk = false;
                // The catch cannot tell which request failed, so both flags are cleared even when
                // the unit data had already arrived.
                selServicosOk = false;
            }

        }

        /// <summary>
        /// Runs the unit request alone, with the same endpoint and flag handling as the first half
        /// of SelecionarCompletoUnidade.
        /// </summary>
        public async Task SelecionarDadosUnidade(string codUnidade)
        {


            // URL
            string Endereco = "https://portal.health-services.example/Portal/Servicos/Unidades/api/Unidades/ListarUnidadesNovo/?cdUnidade=" + codUnidade;
            
            // Flag
            this.codUnidade = codUnidade; 
            selUnidadeOk = true;
            
            try
            {
                await executaHttp(Endereco, (int)eFuncao.Unidade).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selUnidadeOk = false;
            }
            

        }
        /// <summary>
        /// Runs the services request alone, with the address built the same way as Endereco2 above;
        /// it also stores codUnidade so each service is stamped with it.
        /// </summary>
        public async Task SelecionarServicosUnidade(string codUnidade)
        {

            // URL
            string Endereco = EndPrincipal_Servicos + "/ListarServicosPorUnidadeETipo/?cdUnidade=[#]&cdTpServico=1".Replace("[#]", codUnidade);
            
            // Flag
            this.codUnidade = codUnidade;
            selServicosOk = true;

            try
            {
                await executaHttp(Endereco, (int)eFuncao.Servicos).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selServicosOk = false;
            }

        }

        /// <summary>
        /// Requests the complete unit list with no parameters; on success listaUnidades is rebuilt
        /// as code and description pairs.
        /// </summary>
        public async Task SelecionarListaUnidades()
        {


            // URL
            string Endereco = "https://portal.health-services.example/Portal/Servicos/Unidades/api/Unidades/ListarTodasUnidadesNovo/";
  
            // Flag
            selListaUnidadesOk = true;

            try
            {
                await executaHttp(Endereco, (int)eFuncao.ListaUnidades).ContinueWith((t) =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído");
                });

            }
            catch (Exception e)
            {
                System.Console.WriteLine("Erro = " + e.Message);
                selListaUnidadesOk = false;
            }

        }





        /// <summary>
        /// Sends one GET with a new HttpClient and the Autenticacao header. On a success status it
        /// reads the body and dispatches on opcao, rebuilding only the result field for that
        /// eFuncao. Send, read and JSON errors are not caught here; they surface in the caller's
        /// catch through the awaited tasks.
        /// </summary>
        private async Task executaHttp(string Endereco, int opcao)
        {
            // Process-wide setting: each call reassigns the same static callback for all HTTP
            // traffic in the application.
            ServicePointManager.ServerCertificateValidationCallback = Validator;
            // Executa a chamada HTTP.
            var httpClient = new HttpClient();

            var request = new HttpRequestMessage(HttpMethod.Get, EnderecoServidor.Ajustar(Endereco));
            request.Headers.Add("Autenticacao", getStringAutorizacao());

            var httpResponse = await httpClient.SendAsync(request);

            // Verifica se a solução funcionou
            if (httpResponse.IsSuccessStatusCode)
            {
                await httpResponse.Content.ReadAsStringAsync().ContinueWith((t) =>
                {
                    System.Console.WriteLine("Sucessso! Dado = " + t.Result);
                    string responseString = t.Result;

                    // The comparison is exact. A body of "[]" clears the flag and keeps the
                    // earlier results. A body such as "[ ]" or "null" goes on to deserialize
                    // instead, leaving the flag true with an empty or default result.
                    if (responseString.Equals("[]"))
                    {
                        if (opcao == (int)eFuncao.Telefones)
                            selTelefoneOk = false;
                        else if (opcao == (int)eFuncao.Unidade)
                            selUnidadeOk = false;
                        else if (opcao == (int)eFuncao.Servicos)
                            selServicosOk = false;
                        else if (opcao == (int)eFuncao.ListaUnidades)
                            selListaUnidadesOk = false; 
                        // This returns only from the continuation lambda; the outer await then
                        // completes normally, with no exception.
                        return;
                    }

                    if (opcao == (int)eFuncao.Telefones)
                    {

                        listaTelefones = new List<UnidadeAtendTelefone>();

                        List<UnidadeAtendWApi_Telefone> lista = new List<UnidadeAtendWApi_Telefone>();
                        lista = JsonConvert.DeserializeObject<List<UnidadeAtendWApi_Telefone>>(responseString);
                        if (lista != null)
                        {
                            foreach (UnidadeAtendWApi_Telefone item in lista)
                            {
                                UnidadeAtendTelefone telefone = new UnidadeAtendTelefone();
                                telefone.Servico = item.noServico;
                                telefone.Telefone = item.telefone;
                                listaTelefones.Add(telefone);
                            }
                        }

                    }
                    else if (opcao == (int)eFuncao.Unidade)
                    {
                        unidadeAtend = new UnidadeAtend();
                        // Stamped from the field saved by the public method; the response rows are
                        // not read for a unit code.
                        unidadeAtend.CodUnidade = codUnidade;
                        List<UnidadeAtendWApi_Unidade> lista = new List<UnidadeAtendWApi_Unidade>();
                        lista = JsonConvert.DeserializeObject<List<UnidadeAtendWApi_Unidade>>(responseString);
                        if (lista != null)
                        {
                            int contaItens = 0;
                            string telefone = "";
                            // Rows merge into one unit: the first gives the address and first
                            // phone, and later rows only add phones joined by " / ". Three rows
                            // with phones A, B and C give "A / B / C". An empty array written
                            // other than "[]" leaves the address unset and the phone as an empty
                            // string.
                            foreach (UnidadeAtendWApi_Unidade item in lista)
                            {
                                if (contaItens == 0)
                                {

                                    unidadeAtend.setEndereco(item.txEndereco);
                                    telefone = item.txTelefone;
                                }
                                else
                                {
                                    telefone = telefone + " / " + item.txTelefone;
                                }
                                contaItens++;

                            }

                            unidadeAtend.setTelefone(telefone);
                          
                        }


                    }
                    else if (opcao == (int)eFuncao.Servicos)
                    {

                        listaServicos = new List<UnidadeAtendServico>();

                        List<UnidadeAtendWApi_Servico> lista = new List<UnidadeAtendWApi_Servico>();
                        lista = JsonConvert.DeserializeObject<List<UnidadeAtendWApi_Servico>>(responseString);
                        if (lista != null)
                        {

                            UnidadeAtendServico servicoBase = new UnidadeAtendServico();
                            servicoBase.CodUnidade = codUnidade;
                            foreach (UnidadeAtendWApi_Servico item in lista)
                            {

                                int horarioContador = 0;
                                
                                UnidadeAtendServico servico = new UnidadeAtendServico();
                                servico.CodUnidade = codUnidade;
                                servico.Servico = item.noServico;

                                // A service without ListaHorarios is still added, with every
                                // Horario field left at its default.
                                if (item.ListaHorarios != null)
                                {
                                    foreach (UnidadeAtendWApi_Horarios horario in item.ListaHorarios)
                                    {
                                        // The counter restarts for each service. The first seven
                                        // schedule entries fill Horario1 to Horario7 in order as
                                        // "day - hours", so day D with hours H gives "D - H". An
                                        // eighth or later entry is dropped.
                                        horarioContador++;
                                        if (horarioContador == 1)
                                        {
                                            servico.Horario1 = horario.txDiaAtendimento + " - " + horario.txHorarioAtendimento;
                                        }
                                        else if (horarioContador == 2)
                                        {
                                            servico.Horario2 = horario.txDiaAtendimento + " - " + horario.txHorarioAtendimento;
                                        }
                                        else if (horarioContador == 3)
                                        {
                                            servico.Horario3 = horario.txDiaAtendimento + " - " + horario.txHorarioAtendimento;
                                        }
                                        else if (horarioContador == 4)
                                        {
                                            servico.Horario4 = horario.txDiaAtendimento + " - " + horario.txHorarioAtendimento;
                                        }
                                        else if (horarioContador == 5)
                                        {
                                            servico.Horario5 = horario.txDiaAtendimento + " - " + horario.txHorarioAtendimento;
                                        }
                                        else if (horarioContador == 6)
                                        {
                                            servico.Horario6 = horario.txDiaAtendimento + " - " + horario.txHorarioAtendimento;
                                        }
                                        else if (horarioContador == 7)
                                        {
                                            servico.Horario7 = horario.txDiaAtendimento + " - " + horario.txHorarioAtendimento;
                                        }
                                    }
                                }
                                listaServicos.Add(servico);

                            }
                        }

                    } else if (opcao == (int)eFuncao.ListaUnidades)
                    {
                        // Only cdUnidade and noUnidade are kept, as Codigo and Descricao.
                        listaUnidades = new List<CodigoDesc>();
                        List<UnidadeAtendWApi_Unidades> lista = new List<UnidadeAtendWApi_Unidades>();
                        lista = JsonConvert.DeserializeObject<List<UnidadeAtendWApi_Unidades>>(responseString);
                        if (lista != null)
                        {
                            foreach (UnidadeAtendWApi_Unidades item in lista)
                            {
                                listaUnidades.Add(new CodigoDesc { Codigo = item.cdUnidade, Descricao = item.noUnidade });
                            }
                        }

                    }
                });
                
            }

            else
            {
                // A non-success status only clears the flag; the previous result field stays in
                // place.
                if (opcao == (int)eFuncao.Telefones)
                    selTelefoneOk = false;
                else if (opcao == (int)eFuncao.Unidade)
                    selUnidadeOk = false;
                else if (opcao == (int)eFuncao.Servicos)
                    selServicosOk = false;
                else if (opcao == (int)eFuncao.ListaUnidades)
                    selListaUnidadesOk = false;
            }

        }



        /// <summary>
        /// Values 0 to 3 in declaration order. Callers and executaHttp compare the same int casts,
        /// so reordering the members does not change behavior.
        /// </summary>
        private enum eFuncao : int { Unidade, Telefones, Servicos, ListaUnidades };

        /// <summary>
        /// Same acceptance rule as the pharmacy client: a server certificate passes only when the
        /// TLS check reports no policy errors.
        /// </summary>
        public static bool Validator(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds the user:password text that is sent unencoded in the Autenticacao header.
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
    /// Row of the phone list; only noServico and telefone are copied into UnidadeAtendTelefone.
    /// </summary>
    class UnidadeAtendWApi_Telefone
    {
        public string cdServico { get; set; }
        public string noServico { get; set; }
        public string telefone { get; set; }
    }
    /// <summary>
    /// Row of the single-unit response; executaHttp reads txEndereco from the first row only and
    /// txTelefone from every row.
    /// </summary>
    class UnidadeAtendWApi_Unidade
    {
        public string noUnidade { get; set; }
        public string txEndereco { get; set; }
        public string txSite { get; set; }
        public string txTelefone { get; set; }
        public string noServico { get; set; }
        public string txDiaAtendimento { get; set; }
        public string txHorarioAtendimento { get; set; }

    }

    /// <summary>
    /// Row of the full unit list. It differs from UnidadeAtendWApi_Unidade only by cdUnidade, and
    /// only cdUnidade and noUnidade are read from it.
    /// </summary>
    class UnidadeAtendWApi_Unidades
    {
        public string cdUnidade { get; set; }
        public string noUnidade { get; set; }
        public string txEndereco { get; set; }
        public string txSite { get; set; }
        public string txTelefone { get; set; }
        public string noServico { get; set; }
        public string txDiaAtendimento { get; set; }
        public string txHorarioAtendimento { get; set; }

    }


    /// <summary>
    /// Service entry whose ListaHorarios is left null by Newtonsoft when the JSON omits it, which
    /// the services loop tolerates.
    /// </summary>
    class UnidadeAtendWApi_Servico
    {
        public string cdServico { get; set; }
        public string noServico { get; set; }
        public string txObservacoesServico { get; set; }

        public List<UnidadeAtendWApi_Horarios> ListaHorarios { get; set; }

    }

    /// <summary>
    /// One schedule entry; txDiaAtendimento and txHorarioAtendimento are joined with " - " into one
    /// of the service's Horario fields.
    /// </summary>
    class UnidadeAtendWApi_Horarios
    {
        public string cdHorario { get; set; }
        public string txDiaAtendimento { get; set; }
        public string txHorarioAtendimento { get; set; }

    }
}
