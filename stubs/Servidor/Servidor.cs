// Part of the replacement of the operator's servers: the HttpListener, the router (whole path,
// case-insensitive, hosts ignored), the Autenticacao check, the state access for tests and Main.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servidor
{
    public partial class Servidor
    {
        readonly string pasta;
        readonly object trava = new object();
        readonly Dictionary<string, Rota> rotas = new Dictionary<string, Rota>();
        readonly List<Solicitacao> solicitacoes = new List<Solicitacao>();
        readonly List<Indicacao> indicacoes = new List<Indicacao>();
        HttpListener ouvinte;

        public Dados Dados { get; }
        public int Porta { get; private set; }
        public string Base => "http://127.0.0.1:" + Porta;

        /// <summary>Snapshots of what the app posted (P8/P9 and later steps; G2).</summary>
        public IReadOnlyList<Solicitacao> Solicitacoes { get { lock (trava) return solicitacoes.ToArray(); } }
        public IReadOnlyList<Indicacao> Indicacoes { get { lock (trava) return indicacoes.ToArray(); } }
        public Solicitacao BuscarSolicitacao(long codigo) { lock (trava) return solicitacoes.FirstOrDefault(s => s.CdSolicitacao == codigo); }

        public Servidor(string pastaDados = null)
        {
            pasta = pastaDados ?? Path.GetDirectoryName(typeof(Servidor).Assembly.Location);
            Dados = JsonConvert.DeserializeObject<Dados>(File.ReadAllText(Path.Combine(pasta, "dados.json"), Encoding.UTF8));
            RotasBeneficiario(); RotasPreAgendamento(); RotasOrientacoes(); RotasGuiaMedico(); RotasFarmacia(); RotasUnidades();
        }

        public void Iniciar(int porta = 0)
        {
            for (int tentativa = 0; ; tentativa++)
            {
                int p = porta;
                if (p == 0) { var t = new TcpListener(IPAddress.Loopback, 0); t.Start(); p = ((IPEndPoint)t.LocalEndpoint).Port; t.Stop(); }
                var o = new HttpListener();
                // Mono's listener answers only Host headers that match a prefix: the address and "localhost".
                o.Prefixes.Add("http://127.0.0.1:" + p + "/");
                o.Prefixes.Add("http://localhost:" + p + "/");
                try { o.Start(); }
                catch (HttpListenerException) when (porta == 0 && tentativa < 5) { continue; }
                ouvinte = o; Porta = p;
                break;
            }
            var laco = new Thread(() =>
            {
                while (ouvinte != null && ouvinte.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = ouvinte.GetContext(); } catch { break; }
                    ThreadPool.QueueUserWorkItem(_ => Atender(ctx));
                }
            }) { IsBackground = true, Name = "Servidor" };
            laco.Start();
        }

        public void Parar()
        {
            var o = ouvinte; ouvinte = null;
            try { o?.Stop(); o?.Close(); } catch { }
        }

        // ---------------------------------------------------------------- routing

        class Rota { public string Metodo, Servico; public Action<Chamada> Acao; }

        /// <summary>Registers a route; servico names the Autenticacao value expected (null: none).</summary>
        void Mapear(string caminho, string metodo, string servico, Action<Chamada> acao) =>
            rotas[Normalizar(caminho)] = new Rota { Metodo = metodo, Servico = servico, Acao = acao };

        static string Normalizar(string caminho)
        {
            var partes = caminho.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            return "/" + string.Join("/", partes).ToLowerInvariant();
        }

        void Atender(HttpListenerContext ctx)
        {
            var c = new Chamada(ctx);
            try
            {
                string raw = ctx.Request.RawUrl ?? "/";
                if (raw.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || raw.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    raw = new Uri(raw).PathAndQuery;
                int q = raw.IndexOf('?');
                string caminho = Normalizar(Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q)));
                c.LerQuery(q < 0 ? "" : raw.Substring(q + 1));
                if (!rotas.TryGetValue(caminho, out var rota) && caminho.StartsWith(Normalizar(PrefixoArquivos) + "/"))
                    rota = new Rota { Metodo = "GET", Acao = x => ServirPdf(x, caminho.Substring(Normalizar(PrefixoArquivos).Length + 1)) };
                if (rota == null) throw new Falha(404, "Recurso não encontrado: " + caminho);
                if (!string.Equals(ctx.Request.HttpMethod, rota.Metodo, StringComparison.OrdinalIgnoreCase)) throw new Falha(405, "Método não permitido");
                if (rota.Servico != null)
                {
                    string recebido = ctx.Request.Headers["Autenticacao"];
                    if (recebido == null) throw new Falha(401, "Cabeçalho Autenticacao ausente");
                    if (Dados.Autenticacao.TryGetValue(rota.Servico, out var esperado) && recebido.Trim() != esperado) throw new Falha(401, "Autenticacao inválida");
                }
                c.LerCorpo();
                lock (trava) rota.Acao(c);
            }
            catch (Exception e)
            {
                try { c.Json((e as Falha)?.Status ?? 500, new { Message = e.Message }); }
                catch (Exception) { try { ctx.Response.Abort(); } catch (Exception) { } } // the listener already answered (e.g. 411)
            }
        }

        // ---------------------------------------------------------------- helpers

        class Falha : Exception { public int Status; public Falha(int status, string msg) : base(msg) { Status = status; } }

        /// <summary>Text key for searches: upper case, without accents.</summary>
        static string Chave(string s)
        {
            if (string.IsNullOrEmpty(s)) return "";
            var sb = new StringBuilder();
            foreach (char ch in s.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark) sb.Append(ch);
            return sb.ToString().ToUpperInvariant().Trim();
        }

        static bool Digitos(string s, int tamanho) => s != null && s.Length == tamanho && s.All(char.IsDigit);

        Cartao AcharCartao(string numero) => Dados.Cartoes.FirstOrDefault(x => x.Numero == numero);

        Plano PlanoDoContrato(string contrato) => Dados.Planos.FirstOrDefault(p => p.Contratos.Contains(contrato));

        class Chamada
        {
            readonly HttpListenerContext ctx;
            readonly Dictionary<string, string> query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public byte[] Corpo = new byte[0];
            public Chamada(HttpListenerContext ctx) { this.ctx = ctx; }
            public HttpListenerRequest Req => ctx.Request;

            /// <summary>Base URL of this server as the client reached it (its Host header).</summary>
            public string Base => "http://" + (ctx.Request.Headers["Host"] ?? ctx.Request.Url.Authority);

            public void LerQuery(string qs)
            {
                foreach (var par in qs.Split('&'))
                {
                    if (par.Length == 0) continue;
                    int i = par.IndexOf('=');
                    string k = i < 0 ? par : par.Substring(0, i), v = i < 0 ? "" : par.Substring(i + 1);
                    query[Decodificar(k)] = Decodificar(v);
                }
            }
            static string Decodificar(string s) { try { return Uri.UnescapeDataString(s.Replace('+', ' ')); } catch { return s; } }

            public void LerCorpo()
            {
                if (!ctx.Request.HasEntityBody) return;
                using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); Corpo = ms.ToArray(); }
            }

            /// <summary>Query value, or null when absent.</summary>
            public string Q(string nome) => query.TryGetValue(nome, out var v) ? v.Trim() : null;
            /// <summary>Required query value: 400 when absent.</summary>
            public string Exigir(string nome) => Q(nome) ?? throw new Falha(400, "Parâmetro ausente: " + nome);

            public JObject Objeto()
            {
                try { return JObject.Parse(Encoding.UTF8.GetString(Corpo)); }
                catch (Exception) { throw new Falha(400, "Corpo JSON inválido"); }
            }

            public void Json(int status, object corpo) =>
                Enviar(status, "application/json; charset=utf-8", new UTF8Encoding(false).GetBytes(JsonConvert.SerializeObject(corpo)));
            public void Json(object corpo) => Json(200, corpo);

            public void Enviar(int status, string tipo, byte[] bytes)
            {
                var r = ctx.Response;
                r.StatusCode = status; r.ContentType = tipo; r.ContentLength64 = bytes.Length;
                r.OutputStream.Write(bytes, 0, bytes.Length);
                r.Close();
            }
        }

        /// <summary>Reads a string member case-insensitively; JSON null gives null.</summary>
        static string S(JObject o, string nome) { var t = o?.GetValue(nome, StringComparison.OrdinalIgnoreCase); return t == null || t.Type == JTokenType.Null ? null : (string)t; }
        static JObject O(JObject o, string nome) => o?.GetValue(nome, StringComparison.OrdinalIgnoreCase) as JObject;
        static long L(JObject o, string nome)
        {
            var t = o?.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            try { return t == null || t.Type == JTokenType.Null ? 0 : (long)t; } catch (Exception) { throw new Falha(400, "Número inválido em " + nome); }
        }
    }

    static class Programa
    {
        static void Main(string[] args)
        {
            var s = new Servidor(args.Length > 1 ? args[1] : null);
            s.Iniciar(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine("Servidor ouvindo em " + s.Base + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
