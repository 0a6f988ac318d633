/*
 * Queries a remote exam-guidance web API over HTTPS and keeps the latest results in instance
 * fields that callers read after awaiting each public method. ContarNumeroExames, SelecionarExames
 * and SelecionarDetalhes build a query URL and pass it to executaHttp with an option code (1
 * count, 2 list, 3 detail, 4 extra file name). executaHttp deserializes the JSON reply into
 * ExameOrientacaoWApi_Item and copies it into ExameOrientacao models. Each public method sets its
 * success flag to true first; the flag turns false on a caught exception or, for options 1 to 3,
 * on a non-success HTTP status. BaixarArquivo separately downloads a file into a folder and
 * records the saved path.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using System.Threading.Tasks;
using Java.Net;
using Java.Security;
using Android.Net;
using System.Net.Http;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Android.OS;

using System.Net.Http.Headers;
using System.IO;
using Java.IO;
using NorraVan.Model;
using Newtonsoft.Json;


namespace NorraVan.Service
{
    /// <summary>
    /// One instance holds the results of its last calls, so overlapping calls on the same instance
    /// write the same fields.
    /// </summary>
    class ExameOrientacaoWApi
    {
        private const string EnderecoPrincipal = 
            "https://www.orientacoes-exames.example/Portal/Servicos/OrientacoesExames/api/ConsultarOrientacoes";

        private List<ExameOrientacao> listaExames;
        private ExameOrientacao exame;
        /// <summary>
        /// Option 1 sets this to the server total, option 2 to the list size, and option 3 to 0 or
        /// 1 depending on whether the detail has a name; the last call of any of them wins.
        /// </summary>
        private int numeroExames;
        private string arquivoBaixado;

        /// <summary>
        /// Each flag describes the last run of its method and is set to true when that run starts,
        /// so read it only after awaiting the method.
        /// </summary>
        private bool selNumeroExameOk;
        private bool selListaExameOk;
        private bool selDetalheExameOk;
        private bool arquivoBaixadoOk;

        public ExameOrientacaoWApi ()
        {
            // Starting with an empty list and exam lets the getters return objects rather than
            // null before any query.
            listaExames = new List<ExameOrientacao> ();
            exame = new ExameOrientacao ();
            numeroExames = 0;
        }

        public bool isNumeroExameOk()
        {
            return selNumeroExameOk;
        }

        public bool isListaExameOk()
        {
            return selListaExameOk;
        }

        public bool isDetalheExameOk()
        {
            return selDetalheExameOk;
        }

        public bool isArquivoBaixadoOk()
        {
            return arquivoBaixadoOk;
        }

        /// <summary>
        /// Returns the field itself; SelecionarExames and option 2 assign a new list, so a
        /// reference held from an earlier call keeps the old results.
        /// </summary>
        public List<ExameOrientacao> getListaExames()
        {
            return listaExames;
        }

        public int getNumeroExames()
        {
            return numeroExames;
        }

        public ExameOrientacao getDetalhesExame()
        {
            return exame;
        }

        public string getArquivoBaixado()
        {
            return arquivoBaixado;
        }

        public async Task ContarNumeroExames(string chavePesquisa, string criterioPesquisa, string tipoExame)
        {



            // Example: chave "hemo" with a criterion other than "C" gives the TotalExames path
            // with noExame=HEMO; the key is upper-cased and inserted as given. A null argument
            // throws here, before the try, so the returned task faults and the flag is left
            // unchanged.
            string endereco = EnderecoPrincipal + "/TotalExames/?noExame=" + chavePesquisa.ToUpper();
            if (criterioPesquisa.Equals("C"))
            {
                if (tipoExame.Equals("T"))
                {
                    endereco = EnderecoPrincipal + "/TotalTiposExames/?noExame=" + chavePesquisa.ToUpper();
                }
                else
                {
                    endereco = EnderecoPrincipal + "/TotalTiposExames/?noTipoExame=" + tipoExame +
                                                 "&noExame=" + chavePesquisa.ToUpper();                    
                }
            }

            // Reset before the request, so a failed status leaves the count at 0.
            numeroExames = 0;

            selNumeroExameOk = true;
            try
            {
                // Abre a Página sem se travar à espera da conclusão
                await executaHttp(endereco,1).ContinueWith(t =>
                {
                    // GetResult rethrows any exception from executaHttp inside the continuation,
                    // so the awaited task faults and the catch below clears the flag; without it
                    // the failure would pass unnoticed.
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído 1");
                });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Erro = " + ex.Message);
                selNumeroExameOk = false;
            }
        }

        public async Task SelecionarExames(string chavePesquisa, string criterioPesquisa, string tipoExame)
        {

            string endereco = EnderecoPrincipal + "/ListarExamesApp/?noExame=" + chavePesquisa.ToUpper();
            if (criterioPesquisa.Equals("C"))
            {
                // Unlike the count query, criterion "C" always sends noTipoExame here, even when
                // tipoExame is "T".
                endereco = EnderecoPrincipal + "/TiposExamesApp/?noTipoExame=" + tipoExame +
                                               "&noExame=" + chavePesquisa.ToUpper();
            }


            listaExames = new List<ExameOrientacao>();

            selListaExameOk = true;
            try
            {
                await executaHttp(endereco, 2).ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído 2");

                });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Erro = " + ex.Message);
                selListaExameOk = false;
            }
        }
        public async Task SelecionarDetalhes(string codExame, string tipoExame)
        {
            var endereco = "";

            exame = new ExameOrientacao();

            selDetalheExameOk = true;
            try
            {
                endereco = EnderecoPrincipal + "/DetalhesExames/?cdExame=" + codExame +
                                               "&tpExame=" + tipoExame;

                // Option 3 must run before option 4, because option 4 reads the PaginaMaisInfo
                // that option 3 stored. A non-success status in option 3 does not throw, so option
                // 4 still runs.
                await executaHttp(endereco, 3).ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído 3");

                });

                endereco = EnderecoPrincipal + "/DetalhesEspecificos/?cdExame=" + codExame +
                                               "&tpExame=" + tipoExame;

                await executaHttp(endereco, 4).ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine("Concluído 4");

                });
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Erro = " + ex.Message);
                selDetalheExameOk = false;
            }
        }

        private async Task executaHttp (string Endereco, int opcao) {
                // Assigns the process-wide callback on every call; Validator accepts a certificate
                // only when the chain reports no SSL policy errors.
                System.Net.ServicePointManager.ServerCertificateValidationCallback =
                                                                      new System.Net.Security.RemoteCertificateValidationCallback(Validator);
                var httpClient = new System.Net.Http.HttpClient();

				// The address goes through EnderecoServidor.Ajustar, and the Autenticacao header
				// carries the login and password joined by a colon.
				var request = new HttpRequestMessage(HttpMethod.Get, EnderecoServidor.Ajustar(Endereco));
				request.Headers.Add("Autenticacao", getStringAutorizacao());
                var response = await httpClient.SendAsync(request);

                // A non-success status does not throw; the else branch below records it in a flag
                // instead.
                if (response.IsSuccessStatusCode)
                {
                    // Exceptions thrown inside this continuation, such as from deserialization,
                    // surface through this await into the public method's catch.
                    await response.Content.ReadAsStringAsync().ContinueWith(t =>
                    {
                        System.Console.WriteLine("Sucessso! Dado = " + t.Result);
                        var resultado = t.Result;
                        if ((opcao == 1) || (opcao == 3) || (opcao == 4))
                        {

                            var dados = new ExameOrientacaoWApi_Item();
                            // If the body is JSON null, dados becomes null and the next member
                            // access throws, which ends up as a false flag.
                            dados = Newtonsoft.Json.JsonConvert.DeserializeObject<ExameOrientacaoWApi_Item>(resultado);

                            if (opcao == 1)
                            {
                                // totalExames is an int, so a reply without that key counts as 0.
                                numeroExames = dados.totalExames;
                            }
                            else
                            {
                                if (opcao == 3) { 

                                    exame = new ExameOrientacao();

                                    exame.CodExame = dados.cdExame;
                                    exame.Nome = dados.noExame;
                                    exame.CodTipoExame = dados.tpExame;
                                    exame.TipoExame = dados.nomeTpExame;

                                    exame.Orientacoes = dados.instrucoes;
                                    exame.LocalColeta = dados.localColeta;
                                    exame.DiaHoraAtend = dados.diaHoraAtendimento;
                                    exame.Observacoes = dados.dsImportante;

                                    // Only these three fields are turned from null into ""; the
                                    // other strings may stay null.
                                    exame.PrecisaAgendam = dados.aoAgendamento == null? "" : dados.aoAgendamento;
                                    exame.PrecisaAutoriz = dados.aoAutorizacao == null ? "" : dados.aoAutorizacao;
                                    exame.Ativo = dados.aoAtivo == null ? "" : dados.aoAtivo;
                                    exame.PaginaMaisInfo = dados.noArquivo;

                                    if (string.IsNullOrEmpty(dados.noExame))
                                    {
                                        numeroExames = 0;
                                    }
                                    else
                                    {
                                        numeroExames = 1;
                                    }
                                
                                }
                                else
                                {
                                    // opcao = 4
                                    if (exame.PaginaMaisInfo == null) { exame.PaginaMaisInfo = ""; }
                                    // The name is replaced only when option 3 left a non-blank
                                    // one; for example, noArquivo "orient" with nomeArquivo
                                    // "orient.pdf" ends as "orient.pdf", while a blank value is
                                    // kept as it is.
                                    if (!string.IsNullOrEmpty(exame.PaginaMaisInfo.Trim()))
                                    {
                                        // Procura arquivo
                                        exame.PaginaMaisInfo = dados.nomeArquivo;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // opcao = 2
                            var itens = new List<ExameOrientacaoWApi_Item>();
                            // A JSON null body gives null here, which yields an empty list and a
                            // count of 0.
                            itens = Newtonsoft.Json.JsonConvert.DeserializeObject <List<ExameOrientacaoWApi_Item>> (resultado);

                            listaExames = new List<ExameOrientacao>();

                            if (itens != null) { 

                                foreach (ExameOrientacaoWApi_Item item in itens)
                                {
                                    ExameOrientacao aux = new ExameOrientacao();

                                    aux.CodExame = item.cdExame;
                                    aux.Nome = item.noExame;
                                    aux.CodTipoExame = item.tpExame;
                                    aux.TipoExame = item.nomeTpExame;

                                    aux.Orientacoes = item.instrucoes;
                                    aux.LocalColeta = item.localColeta;
                                    aux.DiaHoraAtend = item.diaHoraAtendimento;
                                    aux.Observacoes = item.dsImportante;

                                    aux.PrecisaAgendam = item.aoAgendamento == null ? "" : item.aoAgendamento;
                                    aux.PrecisaAutoriz = item.aoAutorizacao == null ? "" : item.aoAutorizacao;
                                    aux.Ativo = item.aoAtivo == null ? "" : item.aoAtivo;
                                    aux.PaginaMaisInfo = item.noArquivo;

                                    listaExames.Add(aux);
                                }
                        
                            }

                            numeroExames = listaExames.Count;
                        }



                    });

                } else
                {
                    // Option 4 has no branch here, so its failed status changes no flag.
                    if (opcao == 1)
                    {
                        selNumeroExameOk = false;
                    }
                    else
                    {
                        if (opcao == 2)
                        {
                            selListaExameOk = false;
                        }
                        else if (opcao == 3)
                        {
                            selDetalheExameOk = false;
                        }
                    }
                }



        }

        /// <summary>
        /// Sets arquivoBaixadoOk to false and arquivoBaixado to "" on any failure, including
        /// directory creation and downloading.
        /// </summary>
        public async Task BaixarArquivo (string urlOrigem, string nomeArquivo, string pastaDestino)
        {
            arquivoBaixadoOk = true;

            try
            {

                if (!System.IO.Directory.Exists(pastaDestino))
                {
                    // CreateDirectory also creates any missing parent folders.
                    System.IO.Directory.CreateDirectory(pastaDestino);
                }

                var arquivoDestino = System.IO.Path.Combine(pastaDestino, nomeArquivo);

                // GetResult rethrows a download error so that the catch runs, and arquivoBaixado
                // is set only after the file was written.
                await executaDownload(urlOrigem, arquivoDestino).ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    arquivoBaixado = arquivoDestino;
                    System.Console.WriteLine("Baixado em " + arquivoDestino);
                });

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Erro = " + ex.Message);
                arquivoBaixadoOk = false;
                arquivoBaixado = "";
            }
        }


        private async Task executaDownload(string Endereco, string arquivoDestino)
        {
            // WebClient saves the response body directly to arquivoDestino, using the address
            // after EnderecoServidor.Ajustar.
            await new System.Net.WebClient().DownloadFileTaskAsync (new System.Uri(EnderecoServidor.Ajustar(Endereco)), arquivoDestino)
                .ContinueWith(t =>
                {
                    t.GetAwaiter().GetResult();
                    System.Console.WriteLine ("Resultado = " + t.IsCompleted.ToString ());
                });
        }


        public  static bool Validator(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                                    System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

		private string getStringAutorizacao() {

			string login = "API_LOGIN_PLACEHOLDER";
			string senha = "API_PASSWORD_PLACEHOLDER";

			return login + ":" + senha;
		}
    }

    /// <summary>
    /// Newtonsoft.Json matches JSON keys to these property names without regard to case; unknown
    /// keys are ignored, and missing ones leave strings null and totalExames 0.
    /// </summary>
    class ExameOrientacaoWApi_Item
    {
        // Objeto que representa os dados de um Exame
        // Atenção -> Este Modelo É O MESMO que o gerado pela API em JSON

        public ExameOrientacaoWApi_Item()
        {
        }

        public String cdExame { get; set; }

        public String noExame { get; set; }

        public String tpExame { get; set; }

        public String nomeTpExame { get; set; }

        public String instrucoes { get; set; }

        public String localColeta { get; set; }

        public String dsImportante { get; set; }

        public String noArquivo { get; set; }

        public String diaHoraAtendimento { get; set; }

        public String aoAgendamento { get; set; }

        public String aoAtivo { get; set; }

        public String aoAutorizacao { get; set; }

        public int totalExames { get; set; }

        /// <summary>
        /// Only option 4 reads this name; the other options copy noArquivo into PaginaMaisInfo.
        /// </summary>
        public string nomeArquivo { get; set; }



    }



}
