// The device: stands in for the Android host (launcher, screen and touch input). It starts the app's
// [Activity(MainLauncher = true)] activity on this (main = UI) thread, shows the screen as text and
// takes one command per line from standard input; see Ajuda below. Uses the host API Android.App.Dispositivo.
using System;
using System.Linq;
using System.Reflection;
using Android.App;

namespace Device
{
    static class Program
    {
        const string Ajuda =
@"commands (one per line; after each the device waits until the app is idle and shows the screen):
  tap <id>               tap a view by its id name
  type <id> <text>       type text into an EditText (replaces its text)
  select <spinnerId> <n> choose item n of a spinner
  item <n>               tap row n of the list (group n of an expandable list)
  child <g> <c>          tap child c of group g of an expandable list
  rowtap <n> <id>        tap the view <id> inside row n (group n)
  menu <i> [<j>]         choose item i of the open popup menu [then item j of its submenu]
  back                   the Back key
  link <url>             a link clicked inside the screen's WebView
  rotate                 turn the device (recreates the activity)
  online on|off | gps on|off | camera on|off   switch the fake world
  wait                   wait until idle again
  show                   show the screen again
  help                   this text
  quit                   leave (also at end of input)";

        static int Main(string[] args)
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            var dev = new Dispositivo();
            Assembly app = Assembly.Load("DorveMex");
            try
            {
                dev.Start(app);
            }
            catch (Exception e)
            {
                Erro(e);
            }
            Console.Write(dev.Screen());
            string linha;
            while ((linha = Console.ReadLine()) != null)
            {
                linha = linha.Trim();
                if (linha.Length == 0 || linha.StartsWith("#")) continue;
                Console.WriteLine("> " + linha);
                var p = linha.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string cmd = p[0].ToLowerInvariant();
                if (cmd == "quit" || cmd == "exit") break;
                try
                {
                    if (!Executar(dev, cmd, p, linha)) continue;
                }
                catch (Exception e)
                {
                    Erro(e);
                    try { dev.WaitIdle(); } catch (Exception e2) { Erro(e2); }
                }
                try { Console.Write(dev.Screen()); } catch (Exception e) { Erro(e); }
            }
            return 0;
        }

        static bool Executar(Dispositivo dev, string cmd, string[] p, string linha)
        {
            void Args(int n) { if (p.Length < n + 1) throw new ArgumentException("'" + cmd + "' needs " + n + " argument(s); type help"); }
            bool ok = true;
            switch (cmd)
            {
                case "tap": Args(1); ok = dev.Tap(p[1]); break;
                case "type":
                {
                    Args(1);
                    int pos = linha.IndexOf(p[1], linha.IndexOf(' ')) + p[1].Length;
                    string texto = pos < linha.Length ? linha.Substring(pos + 1) : "";
                    ok = dev.Type(p[1], texto);
                    break;
                }
                case "select": Args(2); ok = dev.Select(p[1], Num(p[2])); break;
                case "item": Args(1); ok = dev.TapRow(Num(p[1])); break;
                case "child": Args(2); ok = dev.TapChild(Num(p[1]), Num(p[2])); break;
                case "rowtap": Args(2); ok = dev.TapInRow(Num(p[1]), p[2]); break;
                case "menu": Args(1); dev.ChooseMenu(Num(p[1]), p.Length > 2 ? Num(p[2]) : (int?)null); break;
                case "back": dev.Back(); break;
                case "link": Args(1); dev.Link(p[1]); break;
                case "rotate": dev.Rotate(); break;
                case "online": Args(1); dev.Online = Liga(p[1]); break;
                case "gps": Args(1); dev.GpsEnabled = Liga(p[1]); break;
                case "camera": Args(1); dev.HasCamera = Liga(p[1]); break;
                case "wait": if (!dev.WaitIdle()) Console.WriteLine("(still busy after the time-out)"); break;
                case "show": break;
                case "help": Console.WriteLine(Ajuda); return false;
                default: Console.WriteLine("unknown command '" + cmd + "'; type help"); return false;
            }
            if (!ok) Console.WriteLine("(ignored: the view is disabled or not shown)");
            return true;
        }

        static int Num(string s)
        {
            if (!int.TryParse(s, out int n)) throw new ArgumentException("'" + s + "' is not a number");
            return n;
        }
        static bool Liga(string s) => s == "on" || s == "true" || s == "1";

        static void Erro(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            var inner = e.InnerException;
            if (inner != null) Console.WriteLine("  " + inner.GetType().Name + ": " + inner.Message);
            // Only errors raised in the app's code get a stack trace, not the harness's own (a wrong id...).
            var pilha = (inner ?? e).StackTrace;
            if (pilha != null && (pilha.Contains("DorveMex.") || pilha.Contains("NorraVan.")))
                foreach (var l in pilha.Split('\n').Take(6)) Console.WriteLine("  " + l.Trim());
        }
    }
}
