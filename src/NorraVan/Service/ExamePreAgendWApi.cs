/*
 * Wraps a remote pre-scheduling web API for imaging exams, keyed by one member card number.
 * Callers first run the beneficiary check or an exam or doctor search, then run one of the two
 * submission flows. Each public method resets its own status flags and result fields. It then
 * awaits one or more requests through the shared GET, POST, PUT or multipart helpers. The helpers
 * parse responses into the instance fields or clear a flag on a non-success status. Callers read
 * the outcome afterwards through the getters, so one instance should not run two operations at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorraVan.Model;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.IO;

namespace NorraVan.Service
{
    /// <summary>
    /// Holds all request results as mutable instance state. Every getter reflects only the most
    /// recent operation that wrote the matching field, and nothing is returned from the async
    /// methods themselves.
    /// </summary>
    class ExamePreAgendWApi
    {
        private const string EnderecoPrincipal = "https://www.preagendamento.example/Portal/Servicos/PreAgendamentoImagem/api";
        /// <summary>
        /// Card number used in every beneficiary query and in the submitted request. The simplified
        /// submission turns null into an empty string.
        /// </summary>
        private string numCartao;
        /// <summary>
        /// Filled piecewise by the three beneficiary GET calls in SelecionarBeneficiario. It is
        /// replaced by a new object at the start of each check.
        /// </summary>
        private Beneficiario benef;
        /// <summary>
        /// Replaced by a new list on every search and again when a response is parsed. A list
        /// obtained earlier from getListaExames keeps its old contents.
        /// </summary>
        private List<ExamePreAgend> listaExames;
        private int numeroExames;
        private long codSolicitacao;
        private long codCliente;
        /// <summary>
        /// Each sel* and envio* flag is set to true at the start of its operation and only ever
        /// cleared afterwards. It therefore means "no step has failed yet" rather than a positive
        /// confirmation.
        /// </summary>
        private bool selBeneficiarioOk;
        private bool selBeneficiarioValido;
        private bool selListaExameOk;
        private bool selNumeroExameOk;
        private bool envioSolicOk;
        /// <summary>
        /// Last step description written by a submission flow. After a failure it still names the
        /// step that was reached, or the one before it if the exception came from building the
        /// payload.
        /// </summary>
        private string faseEnvio;
        /// <summary>
        /// Selects how executaHttp parses a successful body and which flag it clears on a
        /// non-success status.
        /// </summary>
        private enum opcGetHttp { BenefCancelado, BenefValido, BenefDados, Exames, Medicos, CodSolic, CodCliente }
        /// <summary>
        /// In the code shown these values appear only in the console log lines after each awaited
        /// request.
        /// </summary>
        private enum opcPostHttp { CadSolic, CadExames, CadCliente, CadPedMedico, CadArquivo, FinSolic }

        /// <summary>
        /// Only stores the card number and empty containers. All flags stay false until the
        /// matching operation runs.
        /// </summary>
        public ExamePreAgendWApi(string numCartao)
        {
            this.numCartao = numCartao;
            benef = new Beneficiario();
            listaExames = new List<ExamePreAgend>();
            numeroExames = 0;
        }

        public bool isBeneficarioOk()  { return selBeneficiarioOk; }

        public bool isBeneficiarioValido() { return selBeneficiarioValido; }

        public bool isListaExameOk() { return selListaExameOk; }

        public bool isNumeroExameOk() { return selNumeroExameOk; }

        public bool isEnvioSolicOk() { return envioSolicOk; }

        public string getFaseEnvio() { return faseEnvio; }

        public Beneficiario getBeneficiario() { return benef; }

        /// <summary>
        /// Returns the field reference itself, not a copy.
        /// </summary>
        public List<ExamePreAgend> getListaExames() { return listaExames; }

        public int getNumeroExames() { return numeroExames; }

        public long getCodSolicitacao() { return codSolicitacao; }

        public long getCodCliente() { return codCliente; }

        /// <summary>
        /// Runs three GETs in a fixed order: cancellation check, card validity, then personal data.
        /// The order matters because the first call resets QtdCarteirinha to 0 or -999 and the
        /// second adds to it. For example, a cancelled card (-999) that the validity call counts
        /// once ends at -998, while a normal valid card ends at 1.
        /// </summary>
        public async Task SelecionarBeneficiario()
        {
            string Endereco = EnderecoPrincipal;
            
            // Starts from a fresh object so values from a previous card do not carry over when a
            // later call fails partway.
            benef = new Beneficiario();
            selBeneficiarioOk = true;
            selBeneficiarioValido = true;

            try
            {
                Endereco = EnderecoPrincipal + "/Cliente/verificaClienteExcluidoContinuaNoPlano/?carteirinha=" + numCartao;
                // GetAwaiter().GetResult() inside the continuation rethrows any exception from
                // executaHttp, so the continuation faults and the await sends it to the catch
                // below. Without it, network errors would be swallowed.
                await executaHttp(Endereco, opcGetHttp.BenefCancelado).ContinueWith(delegate(Task t)
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído " + (int)opcGetHttp.BenefCancelado);
                });

                Endereco = EnderecoPrincipal + "/Cliente/verificaCarteirinha/?carteirinha=" + numCartao;
                await executaHttp(Endereco, opcGetHttp.BenefValido).ContinueWith(delegate(Task t)
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído " + (int)opcGetHttp.BenefValido);
                });

                Endereco = EnderecoPrincipal + "/Cliente/buscaDadosDoCliente?carteirinha=" + numCartao;
                await executaHttp(Endereco, opcGetHttp.BenefDados).ContinueWith(delegate(Task t)
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído " + (int)opcGetHttp.BenefDados);
                });

            }
            catch (Exception e)
            {
                Console.WriteLine("Erro = " + e.Message);
                selBeneficiarioOk = false;
                selBeneficiarioValido = false;
            }
        }

        /// <summary>
        /// The search key is upper-cased and sent with the criterion as query parameters. A null
        /// key throws before the try block, so that exception reaches the caller instead of
        /// clearing selListaExameOk.
        /// </summary>
        public async Task SelecionarExames(string chavePesquisa, string criterioPesquisa)
        {
            string Endereco = EnderecoPrincipal;

            Endereco = EnderecoPrincipal + "/Exame/buscaPorExame?exame=" +
                chavePesquisa.ToUpper() + "&tipo=" + criterioPesquisa;

            // Clears earlier results before the request, so a failed search leaves an empty list
            // and a count of zero.
            listaExames = new List<ExamePreAgend>();
            numeroExames = 0;
            selListaExameOk = true;

            try
            {
                await executaHttp(Endereco, opcGetHttp.Exames).ContinueWith(delegate(Task t)
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído " + (int)opcGetHttp.Exames);
                });
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro = " + e.Message);
                selListaExameOk = false;
            }
        }

        /// <summary>
        /// Uses the same parsing branch as the exam search. The result is therefore also a list of
        /// ExamePreAgend carrying the first doctor's code and name.
        /// </summary>
        public async Task SelecionarMedicos(string chavePesquisa)
        {
            string Endereco = EnderecoPrincipal;

            Endereco = EnderecoPrincipal + "/Exame/buscaMedicosPorExame?exame=" +
                chavePesquisa.ToUpper();

            listaExames = new List<ExamePreAgend>();
            numeroExames = 0;
            selListaExameOk = true;

            try
            {
                await executaHttp(Endereco, opcGetHttp.Medicos).ContinueWith(delegate(Task t)
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído " + (int)opcGetHttp.Medicos);
                });
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro = " + e.Message);
                selListaExameOk = false;
            }
        }

        /// <summary>
        /// Shared GET helper. It sends the request with the custom Autenticacao header through
        /// EnderecoServidor.Ajustar. On success it parses the body according to opcao into the
        /// instance fields. On a non-success status it only clears a flag. Transport or JSON errors
        /// are thrown to the calling method's catch.
        /// </summary>
        private async Task executaHttp(string Endereco, opcGetHttp opcao)
        {
            // Assigns the process-wide certificate callback before each request. The effect is not
            // limited to this instance.
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            HttpClient httpClient = new HttpClient();
            var request = new HttpRequestMessage(HttpMethod.Get, EnderecoServidor.Ajustar(Endereco));
            request.Headers.Add("Autenticacao", getStringAutorizacao());

            var response = await httpClient.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                // t.Result rethrows, wrapped, any failure of the body read. The failure then
                // propagates through the awaited continuation.
                await response.Content.ReadAsStringAsync().ContinueWith(delegate(Task<string> t)
                {
                    Console.WriteLine("Sucessso! Dado = " + t.Result);

                    string result = t.Result;

                    if (opcao == opcGetHttp.BenefCancelado || opcao == opcGetHttp.BenefValido ||
                        opcao == opcGetHttp.BenefDados)
                    {
                        ExamePreAgendWApi_Benef cliente = new ExamePreAgendWApi_Benef();
                        cliente = JsonConvert.DeserializeObject<ExamePreAgendWApi_Benef>(result);

                        // If the cancellation query reports at least one client, the count is set
                        // to -999. The validity call then adds its count to that, so the sum stays
                        // negative.
                        if (opcao == opcGetHttp.BenefCancelado)
                        {
                            benef.QtdCarteirinha = 0;
                            if (cliente.QtdClientes > 0)
                            {
                                benef.QtdCarteirinha = -999;
                            }
                        }
                        else if (opcao == opcGetHttp.BenefValido)
                        {
                            // Adds rather than assigns, keeping the -999 marker from the previous
                            // call.
                            benef.QtdCarteirinha += cliente.QtdClientes;
                        }
                        else
                        {
                            benef.NmBeneficiario = cliente.NmCliente;
                            benef.NrTelefone = cliente.NrTelefone;
                            benef.NrCelular = cliente.NrCelular;
                            benef.CdEmail = cliente.TxEmail;
                        }
                    }

                    else
                    {
                        // Each item must carry a non-null Medico, or the loop throws and the
                        // caller's catch clears selListaExameOk.
                        if (opcao == opcGetHttp.Exames || opcao == opcGetHttp.Medicos)
                        {
                            List<ExamePreAgendWApi_Item> itens = new List<ExamePreAgendWApi_Item>();
                            itens = JsonConvert.DeserializeObject<List<ExamePreAgendWApi_Item>>(result);
                            listaExames = new List<ExamePreAgend>();

                            // A JSON null body deserializes to null and leaves an empty list with
                            // a count of 0.
                            if (itens != null)
                            {
                                foreach (ExamePreAgendWApi_Item item in itens)
                                {
                                    ExamePreAgend exam = new ExamePreAgend();
                                    exam.Codigo = item.CdExame;
                                    exam.Nome = item.NmExame;

                                    exam.CodMedico1 = item.Medico.CdConselho;
                                    exam.NomeMedico1 = item.Medico.NmPrestador;

                                    listaExames.Add(exam);
                                }
                            }

                            // Kept in step with the list so getNumeroExames matches
                            // getListaExames().Count after a successful parse.
                            numeroExames = listaExames.Count;
                        }

                        else if (opcao == opcGetHttp.CodSolic)
                        {
                            ExamePreAgendWApi_Solicitacao solicitacao = new ExamePreAgendWApi_Solicitacao();
                            solicitacao = JsonConvert.DeserializeObject<ExamePreAgendWApi_Solicitacao>(result);
                                // Next request code from the server. Every later payload and the
                                // upload file name depend on it.
                                codSolicitacao = solicitacao.CdSolicitacao;
                        }
                        else if (opcao == opcGetHttp.CodCliente)
                        {
                            ExamePreAgendWApi_Benef cliente = new ExamePreAgendWApi_Benef();
                            cliente = JsonConvert.DeserializeObject<ExamePreAgendWApi_Benef>(result);
                            // Next client code, later sent as CdDados when recording the personal
                            // data.
                            codCliente = cliente.CdDados;
                        }
                    }
                });
            }

            else
            {
                // Either beneficiary check failing by status marks the card invalid. A failed data
                // lookup marks only the data as missing.
                if (opcao == opcGetHttp.BenefCancelado || opcao == opcGetHttp.BenefValido)
                {
                    selBeneficiarioValido = false;
                }
                else if (opcao == opcGetHttp.BenefDados)
                {
                    selBeneficiarioOk = false;
                }
                else if (opcao == opcGetHttp.Exames || opcao == opcGetHttp.Medicos)
                {
                    selListaExameOk = false;
                }
                else if (opcao == opcGetHttp.CodSolic || opcao == opcGetHttp.CodCliente)
                {
                    envioSolicOk = false;
                }
            }
        }

        /// <summary>
        /// Full submission runs in this order: fetch request and client codes, create the request,
        /// add each exam, record personal data, and optionally upload the order photo and register
        /// it. It then marks the request finished with a PUT. Each step runs only while
        /// envioSolicOk is true, so the first failure skips every later step. Steps already sent
        /// are not undone.
        /// </summary>
        public async Task EnviarSolicitacao(string periodo, bool flexibilidade, string observacao,
            List<ExamePreAgend> listaExames,
            string nomeUsuario, string telefone, string celular, string email, string arquivo, string pastaDestino)
        {
            string Endereco = "";
            string conteudo = "";

            // Reset so a failed run never reuses codes from an earlier submission.
            codSolicitacao = 0;
            codCliente = 0;
            envioSolicOk = true;

            try
            {
                Endereco = EnderecoPrincipal + "/Solicitacao/buscaCodigoProximaSolicitacao";
                faseEnvio = "Busca do código da solicitação";
                await executaHttp(Endereco, opcGetHttp.CodSolic).ContinueWith(delegate(Task t)
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído " + (int)opcGetHttp.CodSolic);
                });

                if (envioSolicOk)
                {
                    Endereco = EnderecoPrincipal + "/Cliente/buscaCodigoProximoCliente";
                    faseEnvio = "Busca do código do cliente";
                    await executaHttp(Endereco, opcGetHttp.CodCliente).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcGetHttp.CodCliente);
                    });
                }

                if (envioSolicOk)
                {
                    // The initial record has AoFinalizada "N". Only the final PUT sets it to "S".
                    // periodo must be non-empty, because its first character is sent: "Manhã"
                    // becomes "M". An empty or null value throws here and ends the flow through
                    // the catch.
                    conteudo = JsonConvert.SerializeObject(new ExamePreAgendWApi_Cad_Solicitacao
                    {
                        CdSolicitacao = codSolicitacao, TpPaciente = Usuario.getTipoUsuario(numCartao),
                        NrCarteirinha = this.numCartao, TxPeriodo = periodo.Substring(0,1), TxFlexibilidade = flexibilidade ? "S" : "N",
                        TxObservacao = observacao, AoFinalizada = "N"
                    });
                    Endereco = EnderecoPrincipal + "/Solicitacao/cadastraSolicitacao";
                    faseEnvio = "Gravação da solicitação";
                    await executaHttpPost(Endereco, opcPostHttp.CadSolic, conteudo).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.CadSolic);
                    });
                }

                // Here listaExames is the parameter, which hides the field of the same name. The
                // exams come from the caller, not from the last search.
                if (envioSolicOk)
                {
                    Endereco = EnderecoPrincipal + "/Solicitacao/cadastraMedicoNaSolicitacao";
                    int cont = 0;
                    // Each exam is posted once, with the first doctor if one is set. The same
                    // object is then reposted with the second doctor's code and option "2" when
                    // CodMedico2 is set. For three exams, the second one shows phase "Gravação do
                    // exame 2/3", and "2b/3" for its second doctor.
                    foreach (ExamePreAgend examAux in listaExames)
                    {
                        cont++;
                        // The nested Exame and Medico objects are written directly, so they must
                        // already exist when the object is created.
                        ExamePreAgendWApi_Cad_SolicExame exam = new ExamePreAgendWApi_Cad_SolicExame();
                        exam.CdSolicitacao = codSolicitacao;
                        exam.Exame.CdExame = examAux.Codigo;
                        if (!String.IsNullOrEmpty(examAux.CodMedico1))
                        {
                            exam.Exame.Medico.NrCrm = examAux.CodMedico1;
                            exam.Exame.Medico.CdOpcaoAgend = "1";
                        }
                        conteudo = JsonConvert.SerializeObject(exam);
                        faseEnvio = "Gravação do exame " + cont + "/" + listaExames.Count ;
                        await executaHttpPost(Endereco, opcPostHttp.CadSolic, conteudo).ContinueWith(delegate(Task t)
                        {
                            t.GetAwaiter().GetResult();
                            Console.WriteLine("Concluído A" + (int)opcPostHttp.CadExames);
                        });
                        // Checked after each post, so the remaining exams are not sent once one
                        // fails.
                        if (!envioSolicOk)
                            break;

                        if (!String.IsNullOrEmpty(examAux.CodMedico2))
                        {
                            exam.Exame.Medico.NrCrm = examAux.CodMedico2;
                            exam.Exame.Medico.CdOpcaoAgend = "2";
                            conteudo = JsonConvert.SerializeObject(exam);
                            faseEnvio = "Gravação do exame " + cont + "b/" + listaExames.Count;
                            await executaHttpPost(Endereco, opcPostHttp.CadSolic, conteudo).ContinueWith(delegate(Task t)
                            {
                                t.GetAwaiter().GetResult();
                                Console.WriteLine("Concluído B" + (int)opcPostHttp.CadExames);
                            });
                        }

                        if (!envioSolicOk)
                            break;
                    }
                }

                if (envioSolicOk)
                {
                    // This local hides the benef field. The data sent comes from the parameters,
                    // not from the result of SelecionarBeneficiario.
                    ExamePreAgendWApi_Cad_Benef benef = new ExamePreAgendWApi_Cad_Benef();
                    benef.CdDados = codCliente;
                    benef.Solicitacao.CdSolicitacao = codSolicitacao;
                    benef.NmCliente = nomeUsuario;
                    benef.NrTelefone = telefone;
                    benef.NrCelular = celular;
                    benef.TxEmail = email;
                    // Opt-in flags are set only when the matching contact is given. Otherwise they
                    // keep whatever the payload type defaults to.
                    if (!String.IsNullOrEmpty(email))
                    {
                        benef.TxRecebeMsgEletronica = "S";
                    }
                    if (!String.IsNullOrEmpty(celular))
                    {
                        benef.TxRecebeMsgSms = "S";
                    }
                    conteudo = JsonConvert.SerializeObject(benef);
                    Endereco = EnderecoPrincipal + "/Cliente/cadastraDadosPessoais";
                    faseEnvio = "Gravação do beneficiário";
                    await executaHttpPost(Endereco, opcPostHttp.CadCliente, conteudo).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.CadCliente);
                    });
                }

                // Upload and order registration both run only when a file path is given. The
                // upload must come first because the registration refers to the same derived file
                // name.
                if (envioSolicOk && !String.IsNullOrEmpty(arquivo))
                {
                    Endereco = EnderecoPrincipal + "/Upload/Envia";
                    faseEnvio = "Upload da foto do pedido médico";

                    // Missing or unreadable files throw from the FileStream constructor. The catch
                    // then clears envioSolicOk, and the order and finalization steps are skipped.
                    await executaHttpPostFile(Endereco, arquivo, getNomeArquivo(arquivo)).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.CadArquivo);
                    });
                }

                if (envioSolicOk && !String.IsNullOrEmpty(arquivo))
                { 
                    ExamePreAgendWApi_Cad_SolicPedMedico pedMedico = new ExamePreAgendWApi_Cad_SolicPedMedico(codSolicitacao, getNomeArquivo(arquivo));
                    conteudo = JsonConvert.SerializeObject(pedMedico);
                    Endereco = EnderecoPrincipal + "/Solicitacao/cadastraPedidoMedico";
                    faseEnvio = "Gravação do pedido médico";
                    await executaHttpPost(Endereco, opcPostHttp.CadPedMedico, conteudo).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.CadPedMedico);
                    });
                }

                // Runs only if every earlier step succeeded, so a request with any failed step
                // stays unfinished on the server.
                if (envioSolicOk)
                { 
                    ExamePreAgendWApi_Fin_Solicitacao finSolicitacao = new ExamePreAgendWApi_Fin_Solicitacao();
                    finSolicitacao.CdSolicitacao = codSolicitacao;
                    finSolicitacao.AoFinalizada = "S";
                    conteudo = JsonConvert.SerializeObject(finSolicitacao);
                    Endereco = EnderecoPrincipal + "/Solicitacao/atualizaStatusSolicitacao";
                    faseEnvio = "Finalização da Solicitação";
                    await executaHttpPut(Endereco, opcPostHttp.FinSolic, conteudo).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.FinSolic);
                    });
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro = " + e.Message);
                envioSolicOk = false;
            }
        }

        /// <summary>
        /// Shorter submission without exams or file. It fixes the period to "M" and flexibility to
        /// "S", uses a different creation endpoint, and adds the preferred callback time to the
        /// personal data. Otherwise it follows the same fetch-create-record-finish order and the
        /// same gating on envioSolicOk.
        /// </summary>
        public async Task EnviarSolicitacao_Simp(
            string melhorHorario, string observacao,
            string nomeUsuario, string telefone, string celular, string email)
        {
            // A missing card becomes an empty string, so Usuario.getTipoUsuario and the payload
            // receive "" rather than null.
            if (String.IsNullOrEmpty(numCartao))
            {
                numCartao = "";
            }
            string Endereco = "";
            string conteudo = "";

            codSolicitacao = 0;
            codCliente = 0;
            envioSolicOk = true;

            try
            {
                Endereco = EnderecoPrincipal + "/Solicitacao/buscaCodigoProximaSolicitacao";
                faseEnvio = "Busca do código da solicitação";
                await executaHttp(Endereco, opcGetHttp.CodSolic).ContinueWith(delegate(Task t)
                {
                    t.GetAwaiter().GetResult();
                    Console.WriteLine("Concluído " + (int)opcGetHttp.CodSolic);
                });

                if (envioSolicOk)
                {
                    Endereco = EnderecoPrincipal + "/Cliente/buscaCodigoProximoCliente";
                    faseEnvio = "Busca do código do cliente";
                    await executaHttp(Endereco, opcGetHttp.CodCliente).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcGetHttp.CodCliente);
                    });
                }

                if (envioSolicOk)
                {
                    conteudo = JsonConvert.SerializeObject(new ExamePreAgendWApi_Cad_Solicitacao
                    {
                        CdSolicitacao = codSolicitacao, TpPaciente = Usuario.getTipoUsuario(numCartao),
                        NrCarteirinha = numCartao, TxPeriodo = "M", TxFlexibilidade = "S",
                        TxObservacao = observacao, AoFinalizada = "N"
                    });
                    Endereco = EnderecoPrincipal + "/Solicitacao/NovoCadastraSolicitacao";
                    faseEnvio = "Gravação da solicitação";
                    await executaHttpPost(Endereco, opcPostHttp.CadSolic, conteudo).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.CadSolic);
                    });
                }

                if (envioSolicOk)
                {
                    ExamePreAgendWApi_Cad_Benef benef = new ExamePreAgendWApi_Cad_Benef();
                    benef.CdDados = codCliente;
                    benef.Solicitacao.CdSolicitacao = codSolicitacao;
                    benef.NmCliente = nomeUsuario;
                    benef.NrTelefone = telefone;
                    benef.NrCelular = celular;
                    benef.TxEmail = email;
                    benef.TxHorarioRetorno = melhorHorario;
                    if (!String.IsNullOrEmpty(email))
                    {
                        benef.TxRecebeMsgEletronica = "S";
                    }
                    if (!String.IsNullOrEmpty(celular))
                    {
                        benef.TxRecebeMsgSms = "S";
                    }
                    conteudo = JsonConvert.SerializeObject(benef);
                    Endereco = EnderecoPrincipal + "/Cliente/cadastraDadosPessoais";
                    faseEnvio = "Gravação do beneficiário";
                    await executaHttpPost(Endereco, opcPostHttp.CadCliente, conteudo).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.CadCliente);
                    });
                }

                if (envioSolicOk)
                {
                    ExamePreAgendWApi_Fin_Solicitacao finSolicitacao = new ExamePreAgendWApi_Fin_Solicitacao();
                    finSolicitacao.CdSolicitacao = codSolicitacao;
                    finSolicitacao.AoFinalizada = "S";
                    conteudo = JsonConvert.SerializeObject(finSolicitacao);
                    Endereco = EnderecoPrincipal + "/Solicitacao/atualizaStatusSolicitacao";
                    faseEnvio = "Finalização da Solicitação";
                    await executaHttpPut(Endereco, opcPostHttp.FinSolic, conteudo).ContinueWith(delegate(Task t)
                    {
                        t.GetAwaiter().GetResult();
                        Console.WriteLine("Concluído " + (int)opcPostHttp.FinSolic);
                    });
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Erro = " + e.Message);
                envioSolicOk = false;
            }
        }

        /// <summary>
        /// POST helper shared by every JSON write step. A successful body is only logged. A
        /// non-success status clears envioSolicOk, while exceptions are thrown to the submission's
        /// catch.
        /// </summary>
        private async Task executaHttpPost(string Endereco, opcPostHttp opcao, string conteudo)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            HttpClient httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            var request = new HttpRequestMessage(HttpMethod.Post, EnderecoServidor.Ajustar(Endereco));
            request.Headers.Add("Autenticacao", getStringAutorizacao());
            request.Content = new StringContent(conteudo, Encoding.UTF8, "application/json");
            var response = await httpClient.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                await response.Content.ReadAsStringAsync().ContinueWith(delegate(Task<string> t)
                {
                    Console.WriteLine("Sucessso! Dado = " + t.Result);
                });
            }

            else
            {
                envioSolicOk = false;
            }
        }

        /// <summary>
        /// Same behavior as executaHttpPost but with the PUT verb, used only to mark the request
        /// finished.
        /// </summary>
        private async Task executaHttpPut(string Endereco, opcPostHttp opcao, string conteudo)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            HttpClient httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            var request = new HttpRequestMessage(HttpMethod.Put, EnderecoServidor.Ajustar(Endereco));
            request.Headers.Add("Autenticacao", getStringAutorizacao());
            request.Content = new StringContent(conteudo, Encoding.UTF8, "application/json");
            var response = await httpClient.SendAsync(request);

            if (response.IsSuccessStatusCode)
            {
                await response.Content.ReadAsStringAsync().ContinueWith(delegate(Task<string> t)
                {
                    Console.WriteLine("Sucessso! Dado = " + t.Result);
                });
            }

            else
            {
                envioSolicOk = false;
            }
        }
        
        /// <summary>
        /// Sends the file as a multipart form field named "file", under the derived name rather
        /// than the local one.
        /// </summary>
        private async Task executaHttpPostFile(string Endereco, string caminhoArquivo, string nomeArquivo)
        {
            ServicePointManager.ServerCertificateValidationCallback = Validator;

            HttpClient httpClient = new HttpClient();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            //formData
            FileStream fileStream = new FileStream(Path.GetFullPath(caminhoArquivo), FileMode.Open);
            var content = new MultipartFormDataContent();
            content.Add(new StreamContent(fileStream), "file", nomeArquivo);

            var request = new HttpRequestMessage(HttpMethod.Post, EnderecoServidor.Ajustar(Endereco));
            request.Headers.Add("Autenticacao", getStringAutorizacao());
            request.Content = content;

            // task.Result throws if the send itself failed. The continuation then faults, and the
            // await sends the exception to the caller's catch.
            await httpClient.SendAsync(request).ContinueWith(task =>
            {
                if (task.Result.IsSuccessStatusCode)
                {
                    Console.WriteLine("Sucesso Upload!");
                }
                else
                {
                    envioSolicOk = false;
                    Console.WriteLine("Erro Upload: " + task.Result.ReasonPhrase);
                }
            });

        }

        /// <summary>
        /// Builds the upload name from the current request code plus the extension after the last
        /// dot. With code 1234, "pedido.jpg" gives "1234.jpg", while "pedido" or "pedido." gives
        /// just "1234". It must be called after codSolicitacao is set.
        /// </summary>
        private string getNomeArquivo(string arquivo)
        {
            string extensaoAux = "";
            int pos = arquivo.LastIndexOf(".");
            if (pos >= 0 && (pos + 1) < arquivo.Length)
            {
                extensaoAux = arquivo.Substring(pos);
            }
            return codSolicitacao.ToString() + extensaoAux;
        }

        /// <summary>
        /// Certificate callback that accepts a server certificate only when no SSL policy error was
        /// reported.
        /// </summary>
        public static bool Validator(object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Value sent in the Autenticacao header of every request: the two strings joined by a
        /// colon, with no further encoding.
        /// </summary>
        private string getStringAutorizacao()
        {
            String apiUsuario = "API_USER";
            String apiSenha = "API_PASSWORD";
            return apiUsuario + ":" + apiSenha;
        }
    }
}
