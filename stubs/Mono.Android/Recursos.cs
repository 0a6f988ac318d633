// Stand-in for the Android resource system (aapt/R and the layout, menu and string inflaters):
// ids come from the app's own Resource class (Resource.designer.cs), found by reflection; layouts,
// menus, strings and the manifest are read from the Resources/ and Properties/ folders copied next to
// the app assembly. A name that does not resolve is an error, never a silent null.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android
{
    using Android.Content;
    using Android.Views;
    using Android.Widget;

    internal sealed class Recursos
    {
        static readonly ConcurrentDictionary<Assembly, Recursos> cache = new ConcurrentDictionary<Assembly, Recursos>();
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        readonly Assembly asm;
        readonly Dictionary<string, Dictionary<string, int>> porNome = new Dictionary<string, Dictionary<string, int>>();
        readonly Dictionary<string, Dictionary<int, string>> porValor = new Dictionary<string, Dictionary<int, string>>();
        readonly ConcurrentDictionary<string, XElement> xmls = new ConcurrentDictionary<string, XElement>();
        Dictionary<string, string> textos;
        XElement manifesto;
        internal readonly string Pasta;

        public static Recursos De(Assembly app) => cache.GetOrAdd(app, a => new Recursos(a));

        Recursos(Assembly a)
        {
            asm = a;
            Pasta = Path.GetDirectoryName(a.Location);
            Type r = a.GetTypes().Where(t => t.Name == "Resource" && t.GetNestedType("Id") != null)
                .OrderByDescending(t => t.GetNestedType("Layout") != null).FirstOrDefault()
                ?? throw new InvalidOperationException("no Resource class (Resource.designer.cs) in assembly " + a.GetName().Name);
            foreach (var tipo in r.GetNestedTypes())
            {
                var n = new Dictionary<string, int>();
                var v = new Dictionary<int, string>();
                foreach (var f in tipo.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    int val = (int)f.GetValue(null);
                    n[f.Name] = val;
                    if (!v.ContainsKey(val)) v[val] = f.Name;
                }
                porNome[tipo.Name] = n;
                porValor[tipo.Name] = v;
            }
        }

        /// <summary>Resource.&lt;tipo&gt;.&lt;nome&gt;.</summary>
        internal int Valor(string tipo, string nome)
        {
            if (porNome.TryGetValue(tipo, out var d) && d.TryGetValue(nome, out int v)) return v;
            throw new KeyNotFoundException("Resource." + tipo + "." + nome + " is not defined in the app's Resource class (Resource.designer.cs)");
        }
        internal bool TentarValor(string tipo, string nome, out int v)
        {
            v = 0;
            return porNome.TryGetValue(tipo, out var d) && d.TryGetValue(nome, out v);
        }
        internal string Nome(string tipo, int valor)
            => TentarNome(tipo, valor) ?? throw new KeyNotFoundException("no Resource." + tipo + " field holds the id " + valor + " (0x" + valor.ToString("x") + ")");
        internal string TentarNome(string tipo, int valor)
            => porValor.TryGetValue(tipo, out var d) && d.TryGetValue(valor, out var n) ? n : null;

        /// <summary>The id's name for messages and screens ("list" for @android:id/list).</summary>
        internal string NomeDoId(int id)
        {
            if (id == Android.Resource.Id.List) return "list";
            if (id == Android.Resource.Id.Empty) return "empty";
            return TentarNome("Id", id);
        }
        internal static string NomeId(Context ctx, int id)
        {
            try { return (ctx != null ? De(ctx.AppAssembly).NomeDoId(id) : null) ?? ("#" + id); }
            catch (Exception) { return "#" + id; }
        }
        /// <summary>An id by name: the app's Resource.Id, or "list"/"empty" for the platform's.</summary>
        internal int IdPorNome(string nome)
        {
            if (TentarValor("Id", nome, out int v)) return v;
            if (nome == "list" || nome == "android:list") return Android.Resource.Id.List;
            if (nome == "empty" || nome == "android:empty") return Android.Resource.Id.Empty;
            throw new KeyNotFoundException("Resource.Id." + nome + " is not defined in the app's Resource class (Resource.designer.cs)");
        }

        // ---- files ----
        string Arquivo(string sub, string nome, params string[] exts)
        {
            // Only the unqualified folder is searched. Folders such as layout-land, which Android
            // would pick by device configuration, are never used.
            string dir = Path.Combine(Pasta, "Resources", sub);
            foreach (var e in exts)
            {
                string p = Path.Combine(dir, nome + e);
                if (File.Exists(p)) return p;
            }
            if (Directory.Exists(dir))
            {
                var p = Directory.GetFiles(dir).FirstOrDefault(f => exts.Any(e =>
                    string.Equals(Path.GetFileName(f), nome + e, StringComparison.OrdinalIgnoreCase)));
                if (p != null) return p;
            }
            throw new FileNotFoundException("resource file Resources/" + sub + "/" + nome + exts[0] + " not found next to the app (" + dir + ")");
        }
        XElement Xml(string path) => xmls.GetOrAdd(path, p =>
        {
            try { return XDocument.Load(p).Root; }
            catch (System.Xml.XmlException e) { throw new InvalidDataException("bad XML in " + p + ": " + e.Message, e); }
        });

        /// <summary>A string of Resources/values/Strings.xml by name.</summary>
        internal string Texto(string nome)
        {
            if (textos == null)
            {
                var d = new Dictionary<string, string>();
                // Locale and other qualified values folders are not read. A name repeated across
                // files silently takes the later value, where Android's build reports duplicate
                // resources.
                string dir = Path.Combine(Pasta, "Resources", "values");
                if (Directory.Exists(dir))
                    foreach (var f in Directory.GetFiles(dir, "*.xml"))
                        foreach (var s in Xml(f).Elements("string"))
                            d[(string)s.Attribute("name")] = Desescapar(s.Value);
                textos = d;
            }
            if (textos.TryGetValue(nome, out var t)) return t;
            throw new KeyNotFoundException("string '" + nome + "' is not in Resources/values/Strings.xml");
        }
        static string Desescapar(string s)
        {
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
            return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\t", "\t");
        }

        XElement ManifestoXml
        {
            get
            {
                if (manifesto != null) return manifesto;
                string p = Path.Combine(Pasta, "Properties", "AndroidManifest.xml");
                if (!File.Exists(p)) throw new FileNotFoundException("the app manifest Properties/AndroidManifest.xml is not next to the app (" + p + ")");
                return manifesto = Xml(p);
            }
        }
        internal string PackageName => (string)ManifestoXml.Attribute("package")
            ?? throw new InvalidDataException("AndroidManifest.xml has no package attribute");
        internal string VersionName => (string)ManifestoXml.Attribute(A + "versionName")
            ?? throw new InvalidDataException("AndroidManifest.xml has no android:versionName attribute");

        // ---- layouts ----
        static readonly Dictionary<string, Func<Context, View>> widgets = new Dictionary<string, Func<Context, View>>
        {
            ["View"] = c => new View(c),
            ["LinearLayout"] = c => new LinearLayout(c),
            ["RelativeLayout"] = c => new RelativeLayout(c),
            ["FrameLayout"] = c => new FrameLayout(c),
            ["ScrollView"] = c => new ScrollView(c),
            ["TextView"] = c => new TextView(c),
            ["EditText"] = c => new EditText(c),
            ["Button"] = c => new Button(c),
            ["ImageButton"] = c => new ImageButton(c),
            ["ImageView"] = c => new ImageView(c),
            ["CheckBox"] = c => new CheckBox(c),
            ["RadioGroup"] = c => new RadioGroup(c),
            ["RadioButton"] = c => new RadioButton(c),
            ["Spinner"] = c => new Spinner(c),
            ["ListView"] = c => new ListView(c),
            ["ExpandableListView"] = c => new ExpandableListView(c),
            ["ProgressBar"] = c => new ProgressBar(c),
            ["WebView"] = c => new Android.Webkit.WebView(c),
        };

        /// <summary>A new view tree from Resources/layout/&lt;Resource.Layout name&gt;.axml.</summary>
        internal View Inflar(Context ctx, int layoutId)
        {
            string nome = TentarNome("Layout", layoutId)
                ?? throw new KeyNotFoundException("no Resource.Layout field holds the id " + layoutId + " (0x" + layoutId.ToString("x") + ")");
            string arq = Arquivo("layout", nome, ".axml", ".xml");
            return Criar(ctx, Xml(arq), arq);
        }

        View Criar(Context ctx, XElement e, string arq)
        {
            string tag = e.Name.LocalName;
            View v;
            if (tag == "include")
            {
                string lay = (string)e.Attribute("layout") ?? throw new InvalidDataException(arq + ": <include> without layout");
                v = Inflar(ctx, Valor("Layout", Ref(lay, "layout", arq)));
            }
            else
            {
                string curto = tag.Substring(tag.LastIndexOf('.') + 1);
                // A tag missing from this table throws, whereas Android's inflater builds any View
                // class by name, including custom views. Only the part after the last dot is
                // looked up here, so a package prefix is ignored.
                if (!widgets.TryGetValue(curto, out var fab))
                    throw new InvalidDataException(arq + ": the stand-in has no widget <" + tag + ">");
                v = fab(ctx);
            }
            foreach (var at in e.Attributes().Where(a => a.Name.Namespace == A))
                Aplicar(v, at.Name.LocalName, at.Value, arq);
            if (tag != "include")
            {
                var filhos = e.Elements().ToList();
                if (filhos.Count > 0 && !(v is ViewGroup))
                    throw new InvalidDataException(arq + ": <" + tag + "> cannot have child views");
                foreach (var f in filhos) ((ViewGroup)v).AddView(Criar(ctx, f, arq));
            }
            return v;
        }

        static string Ref(string valor, string tipo, string arq)
        {
            foreach (var pre in new[] { "@+" + tipo + "/", "@" + tipo + "/" })
                if (valor.StartsWith(pre)) return valor.Substring(pre.Length);
            throw new InvalidDataException(arq + ": '" + valor + "' is not a @" + tipo + "/ reference");
        }

        void Aplicar(View v, string atr, string valor, string arq)
        {
            // Only these attributes take effect and all others are ignored, including layout_width
            // and layout_height. An inflated view therefore keeps View's default layout
            // parameters.
            switch (atr)
            {
                case "id":
                    if (valor.StartsWith("@android:id/") || valor.StartsWith("@+android:id/"))
                        v.Id = IdPorNome("android:" + valor.Substring(valor.IndexOf('/') + 1));
                    else v.Id = Valor("Id", Ref(valor, "id", arq));
                    break;
                case "text":
                    if (v is TextView tv) tv.Text = Resolver(valor, arq);
                    break;
                case "hint":
                    if (v is TextView th) th.Dica = Resolver(valor, arq);
                    break;
                case "visibility":
                    v.Visibility = valor == "gone" ? ViewStates.Gone : valor == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                    break;
                case "enabled":
                    v.Enabled = valor != "false";
                    break;
                case "checked":
                    if (v is CompoundButton cb) cb.Checked = valor == "true";
                    break;
                case "inputType":
                    // Only the value none is applied. Any other inputType, which Android would
                    // turn into the matching input flags, leaves the view unchanged.
                    if (v is TextView ti && valor == "none") ti.InputType = Android.Text.InputTypes.Null;
                    break;
                case "src":
                    // Only @drawable references are set. Any other src value, such as @mipmap, is
                    // ignored, where Android would load it.
                    if (v is ImageView iv && valor.StartsWith("@drawable/")) iv.SetImageResource(Valor("Drawable", valor.Substring(10)));
                    break;
            }
        }

        string Resolver(string valor, string arq)
        {
            if (valor.StartsWith("@string/")) return Texto(valor.Substring(8));
            if (valor.StartsWith("\\@")) return valor.Substring(1);
            // A platform reference such as @android:string/ok comes back as literal text, where
            // Android would resolve it.
            return valor;
        }

        // ---- menus ----
        /// <summary>Fills the menu from Resources/menu/&lt;Resource.Menu name&gt;.xml.</summary>
        internal void CarregarMenu(Context ctx, int menuId, MenuStandIn menu)
        {
            string nome = TentarNome("Menu", menuId)
                ?? throw new KeyNotFoundException("no Resource.Menu field holds the id " + menuId + " (0x" + menuId.ToString("x") + ")");
            string arq = Arquivo("menu", nome, ".xml");
            Preencher(menu, Xml(arq), arq);
        }
        void Preencher(MenuStandIn menu, XElement raiz, string arq)
        {
            foreach (var e in raiz.Elements())
            {
                if (e.Name.LocalName == "group") { Preencher(menu, e, arq); continue; }
                if (e.Name.LocalName != "item") throw new InvalidDataException(arq + ": unexpected <" + e.Name.LocalName + "> in a menu");
                var item = new MenuItemStandIn();
                var id = (string)e.Attribute(A + "id");
                if (id != null) item.Id = Valor("Id", Ref(id, "id", arq));
                var t = (string)e.Attribute(A + "title");
                item.Titulo = t == null ? "" : Resolver(t, arq);
                var sub = e.Element("menu");
                if (sub != null) { item.Sub = new SubMenuStandIn(); Preencher(item.Sub, sub, arq); }
                menu.itens.Add(item);
            }
        }
    }
}
