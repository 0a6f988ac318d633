// NOT an Android API. The host side of the Android stand-in, used by both the device program
// (stubs/Device) and the tests: the UI thread and its queue (looper), the activity back stack and
// lifecycle, the fake outside world (browser, dialler, maps, e-mail, PDF viewer, camera, gallery,
// media store, network, GPS), and the harness actions (tap, type, select, rows, menu, back, link),
// waiting until idle, and a text rendering of the current screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Android.App
{
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;
    using Android.Webkit;
    using Android.Widget;

    /// <summary>An intent that left the app (browser, dialler, maps, e-mail, PDF viewer, camera, gallery,
    /// broadcast): recorded, not carried out (the camera and gallery answer with a placeholder image).</summary>
    public sealed class OutsideIntent
    {
        internal OutsideIntent(string kind, Intent i)
        {
            Kind = kind; Intent = i; Action = i.action; Data = i.data?.ToString(); Type = i.type;
            Extras = i.extras.Copia();
        }
        /// <summary>"browser", "maps", "dialler", "e-mail", "PDF viewer", "camera", "gallery" or "broadcast".</summary>
        public string Kind { get; }
        public string Action { get; }
        public string Data { get; }
        public string Type { get; }
        public IReadOnlyDictionary<string, object> Extras { get; }
        public Intent Intent { get; }
        public override string ToString()
            => Kind + ": " + Action + (Data != null ? " " + Data : "") + (Type != null ? " type=" + Type : "")
               + (Extras.Count > 0 ? " extras={" + string.Join(", ", Extras.Select(kv => kv.Key + "=" + Bundle.Mostrar(kv.Value))) + "}" : "");
    }

    /// <summary>An exception thrown by app code that ran from the UI queue (on Android: the app crashes).</summary>
    public sealed class AppCrashException : Exception
    {
        internal AppCrashException(Exception inner) : base("the app crashed on the UI thread: " + inner.GetType().Name + ": " + inner.Message, inner) { }
    }

    /// <summary>The device: create it on the thread that will be the UI thread (the device's main thread or
    /// the test's thread) and call every member from that thread. Harness actions run the app's handlers,
    /// then wait until idle; they return false when the view ignores the tap (disabled or not shown).</summary>
    public sealed class Dispositivo
    {
        [ThreadStatic] static Dispositivo daThread;
        [ThreadStatic] static Dispositivo criando;
        static volatile Dispositivo ultimo;

        /// <summary>The device of this thread, else the last one created.</summary>
        public static Dispositivo Current => daThread ?? ultimo;
        /// <summary>External storage root (Environment.ExternalStorageDirectory); default $HOME/sdcard.</summary>
        public static string SdcardFolder { get; set; } =
            Path.Combine(System.Environment.GetEnvironmentVariable("HOME") ?? Path.GetTempPath(), "sdcard");

        // ---- settings of the fake world ----
        /// <summary>Network online (ConnectivityManager.ActiveNetworkInfo non-null). Default true.</summary>
        public bool Online { get; set; } = true;
        /// <summary>GPS provider enabled (maps then use google.navigation:). Default false.</summary>
        public bool GpsEnabled { get; set; }
        /// <summary>A camera app exists (QueryIntentActivities count 1). Default true.</summary>
        public bool HasCamera { get; set; } = true;
        /// <summary>Browser, dialler, maps, e-mail and PDF apps exist; false makes StartActivity throw ActivityNotFoundException.</summary>
        public bool ExternalAppsInstalled { get; set; } = true;
        /// <summary>The camera / gallery answer Result.Canceled instead of Ok.</summary>
        public bool CameraCancels { get; set; }
        public bool GalleryCancels { get; set; }
        /// <summary>The file the gallery picks (null: a new placeholder JPEG under SdcardFolder/Pictures).</summary>
        public string GalleryFile { get; set; }
        /// <summary>Size of the placeholder JPEGs written by the camera and gallery.</summary>
        public int PhotoWidth { get; set; } = 640;
        public int PhotoHeight { get; set; } = 480;
        /// <summary>Replaces the manifest's android:versionName when set.</summary>
        public string VersionNameOverride { get; set; }
        /// <summary>WaitIdle: how long nothing must happen (no queue, no busy pool thread, no view change) to count as idle.</summary>
        public int SettleMs { get; set; } = 300;
        /// <summary>WaitIdle's default time-out.</summary>
        public int TimeoutMs { get; set; } = 30000;

        /// <summary>The UI thread (the thread that created the device).</summary>
        public Thread UiThread { get; }
        /// <summary>The view ShowSoftInput was last called for.</summary>
        public View KeyboardFor { get; internal set; }

        readonly object trava = new object();
        readonly Queue<Action> fila = new Queue<Action>();
        readonly List<Activity> pilha = new List<Activity>();
        readonly List<string> toasts = new List<string>();
        readonly List<OutsideIntent> externos = new List<OutsideIntent>();
        readonly List<Exception> quebras = new List<Exception>();
        readonly Dictionary<string, string> midias = new Dictionary<string, string>();
        long proximaMidia = 1000;
        int toastsVistos, externosVistos;
        long ultimoMovimento;
        int linhaBase;
        PopupMenu popup;
        MenuStandIn menuAberto;
        internal readonly ContentResolver Conteudo;
        readonly Android.Net.ConnectivityManager conectividade;
        readonly Android.Locations.LocationManager localizacao;
        readonly Android.Views.InputMethods.InputMethodManager teclado;

        public Dispositivo()
        {
            UiThread = Thread.CurrentThread;
            daThread = this;
            ultimo = this;
            Conteudo = new ContentResolver(this);
            conectividade = new Android.Net.ConnectivityManager(this);
            localizacao = new Android.Locations.LocationManager(this);
            teclado = new Android.Views.InputMethods.InputMethodManager(this);
            linhaBase = Ocupadas();
            Marcar();
        }

        internal static Dispositivo ParaNovaAtividade()
            => criando ?? Current ?? throw new InvalidOperationException("activities are created by a Dispositivo: create one and call Start(...)");

        // =====================================================================================
        // UI thread, queue and waiting
        // =====================================================================================

        /// <summary>Queues an action for the UI thread (Android's Handler.post).</summary>
        public void Post(Action action)
        {
            lock (trava) { fila.Enqueue(action); Monitor.PulseAll(trava); }
            Marcar();
        }
        internal void Postar(Action a) => Post(a);

        internal void NaThreadUi(Action a)
        {
            if (Thread.CurrentThread == UiThread) a();
            else Post(a);
        }

        internal static void Mexeu(Context ctx) { if (ctx != null) ctx.Dispositivo?.Marcar(); }
        internal void Marcar() => Interlocked.Exchange(ref ultimoMovimento, DateTime.UtcNow.Ticks);

        static int Ocupadas()
        {
            ThreadPool.GetMaxThreads(out int w, out int io);
            ThreadPool.GetAvailableThreads(out int aw, out int aio);
            return (w - aw) + (io - aio);
        }

        void ChecarThread()
        {
            if (Thread.CurrentThread != UiThread)
                throw new InvalidOperationException("call the Dispositivo from its UI thread (the thread that created it)");
        }

        bool RodarUm()
        {
            Action a;
            lock (trava)
            {
                if (fila.Count == 0) return false;
                a = fila.Dequeue();
            }
            try { a(); }
            catch (Exception e) { lock (quebras) quebras.Add(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); }
            Marcar();
            return true;
        }

        void LancarQuebras()
        {
            Exception e;
            lock (quebras)
            {
                if (quebras.Count == 0) return;
                e = quebras[0];
                quebras.Clear();
            }
            throw new AppCrashException(e);
        }

        /// <summary>Runs what is queued for the UI thread now (not waiting for background work).</summary>
        public void Pump()
        {
            ChecarThread();
            while (RodarUm()) { }
            LancarQuebras();
        }

        /// <summary>Runs the UI queue until the app is idle: queue empty, no busy thread-pool thread (app
        /// loaders, task continuations), and nothing changed for SettleMs. False on time-out. An exception of
        /// app code run from the queue is rethrown as AppCrashException.</summary>
        public bool WaitIdle(int? timeoutMs = null)
        {
            ChecarThread();
            var limite = DateTime.UtcNow.AddMilliseconds(timeoutMs ?? TimeoutMs);
            while (true)
            {
                while (RodarUm()) { }
                LancarQuebras();
                int ocupadas = Ocupadas();
                if (ocupadas < linhaBase) linhaBase = ocupadas;
                bool vazia;
                lock (trava) vazia = fila.Count == 0;
                if (ocupadas > linhaBase) Marcar();
                else if (vazia && new TimeSpan(DateTime.UtcNow.Ticks - Interlocked.Read(ref ultimoMovimento)).TotalMilliseconds >= SettleMs)
                    return true;
                if (DateTime.UtcNow > limite) return false;
                lock (trava) if (fila.Count == 0) Monitor.Wait(trava, 10);
            }
        }

        /// <summary>Runs the UI queue until the condition holds (checked on the UI thread). False on time-out.</summary>
        public bool WaitFor(Func<bool> condition, int? timeoutMs = null)
        {
            ChecarThread();
            var limite = DateTime.UtcNow.AddMilliseconds(timeoutMs ?? TimeoutMs);
            while (true)
            {
                while (RodarUm()) { }
                LancarQuebras();
                if (condition()) return true;
                if (DateTime.UtcNow > limite) return false;
                lock (trava) if (fila.Count == 0) Monitor.Wait(trava, 10);
            }
        }

        // =====================================================================================
        // Activities
        // =====================================================================================

        /// <summary>Starts the [Activity(MainLauncher = true)] activity of the app assembly and waits until idle.</summary>
        public Activity Start(Assembly app)
        {
            var t = app.GetTypes().FirstOrDefault(x => typeof(Activity).IsAssignableFrom(x)
                && x.GetCustomAttributes(typeof(ActivityAttribute), false).OfType<ActivityAttribute>().Any(a => a.MainLauncher))
                ?? throw new InvalidOperationException("no [Activity(MainLauncher = true)] class in " + app.GetName().Name);
            return Start(t);
        }

        /// <summary>Starts an activity (with an optional intent carrying extras) on top of the stack and waits until idle.</summary>
        public Activity Start(Type activity, Intent intent = null)
        {
            ChecarThread();
            intent = intent ?? new Intent((Context)null, activity);
            if (intent.component == null) intent.component = activity;
            Iniciar(intent, null, -1);
            WaitIdle();
            return CurrentActivity;
        }

        /// <summary>The activity on top of the stack (null when the app has closed).</summary>
        public Activity CurrentActivity { get { lock (pilha) return pilha.LastOrDefault(); } }
        /// <summary>The back stack, bottom first.</summary>
        public IReadOnlyList<Activity> Stack { get { lock (pilha) return pilha.ToArray(); } }
        /// <summary>The [Activity(Label)] of an activity.</summary>
        public static string LabelOf(Activity a) => a.Rotulo;

        internal void Iniciar(Intent intent, Activity de, int codigo)
        {
            if (intent == null) throw new ArgumentNullException(nameof(intent));
            if (intent.component == null) { Fora(intent, de, codigo); return; }
            if (!typeof(Activity).IsAssignableFrom(intent.component) || intent.component.IsAbstract)
                throw new ActivityNotFoundException("Unable to find explicit activity class " + intent.component.FullName);
            var copia = Copiar(intent);
            Post(() => Lancar(copia, de, codigo));
        }

        static Intent Copiar(Intent i)
        {
            var c = new Intent { action = i.action, type = i.type, data = i.data, component = i.component, flags = i.flags };
            foreach (var kv in i.extras.Copia()) c.extras.Put(kv.Key, kv.Value);
            return c;
        }

        void Lancar(Intent intent, Activity de, int codigo)
        {
            Activity topo = CurrentActivity;
            var limpas = new List<Activity>();
            if ((intent.flags & ActivityFlags.ClearTop) != 0)
            {
                lock (pilha)
                {
                    int idx = pilha.FindLastIndex(a => a.GetType() == intent.component);
                    if (idx >= 0) { limpas = pilha.Skip(idx).ToList(); pilha.RemoveRange(idx, pilha.Count - idx); }
                }
                foreach (var a in limpas) a.finalizando = true;
            }
            if (topo != null && topo.estado == Activity.Estado.Retomada)
            {
                if (!topo.finalizando) topo.ChamarOnSave(new Bundle());
                topo.ChamarOnPause();
            }
            Activity nova;
            criando = this;
            try { nova = (Activity)Activator.CreateInstance(intent.component); }
            catch (TargetInvocationException e) when (e.InnerException != null) { throw e.InnerException; }
            finally { criando = null; }
            nova.intent = intent;
            if (codigo >= 0) { nova.chamador = de; nova.codigoPedido = codigo; }
            lock (pilha) pilha.Add(nova);
            nova.ChamarOnCreate(null);
            nova.ChamarOnStart();
            nova.ChamarOnResume();
            if (topo != null && topo.estado == Activity.Estado.Pausada) topo.ChamarOnStop();
            foreach (var a in Enumerable.Reverse(limpas))
            {
                if (a.estado == Activity.Estado.Retomada) a.ChamarOnPause();
                if (a.estado == Activity.Estado.Pausada || a.estado == Activity.Estado.Iniciada) a.ChamarOnStop();
                if (a.estado != Activity.Estado.Destruida) a.ChamarOnDestroy();
            }
        }

        internal void Finalizar(Activity a) => Post(() => Terminar(a));

        void Terminar(Activity a)
        {
            bool eraTopo;
            lock (pilha)
            {
                int idx = pilha.IndexOf(a);
                if (idx < 0) return;
                eraTopo = idx == pilha.Count - 1;
                pilha.RemoveAt(idx);
            }
            if (a.estado == Activity.Estado.Retomada) a.ChamarOnPause();
            if (a.chamador != null && a.codigoPedido >= 0)
            {
                var c = a.chamador; int cod = a.codigoPedido; var r = a.codigoResultado; var d = a.dadosResultado;
                c.resultadosPendentes.Add(() => c.ChamarOnActivityResult(cod, r, d));
            }
            var abaixo = CurrentActivity;
            if (eraTopo && abaixo != null) Retomar(abaixo);
            if (a.estado == Activity.Estado.Pausada || a.estado == Activity.Estado.Iniciada) a.ChamarOnStop();
            if (a.estado != Activity.Estado.Destruida) a.ChamarOnDestroy();
        }

        void Retomar(Activity b)
        {
            if (b.estado == Activity.Estado.Parada) { b.ChamarOnRestart(); b.ChamarOnStart(); }
            var pend = b.resultadosPendentes.ToList();
            b.resultadosPendentes.Clear();
            foreach (var p in pend) p();
            if (b.estado != Activity.Estado.Retomada) b.ChamarOnResume();
        }

        /// <summary>The top activity leaves the foreground (an outside app covers it) and comes back with a result.</summary>
        void VoltarDeFora(Activity de, int codigo, Func<Tuple<Result, Intent>> resposta)
        {
            bool noTopo = de != null && de == CurrentActivity && de.estado == Activity.Estado.Retomada;
            if (noTopo) { de.ChamarOnSave(new Bundle()); de.ChamarOnPause(); de.ChamarOnStop(); }
            var r = resposta();
            if (de == null || codigo < 0) { if (noTopo) Retomar(de); return; }
            de.resultadosPendentes.Add(() => de.ChamarOnActivityResult(codigo, r.Item1, r.Item2));
            if (de == CurrentActivity) Retomar(de);
        }

        /// <summary>Rotates the screen: an activity declaring ConfigChanges.Orientation gets OnConfigurationChanged;
        /// any other is recreated (OnSaveInstanceState, new instance, OnCreate(bundle), OnRestoreInstanceState).</summary>
        public void Rotate()
        {
            ChecarThread();
            var a = CurrentActivity ?? throw new InvalidOperationException("the app is closed");
            var attr = a.GetType().GetCustomAttributes(typeof(ActivityAttribute), false).OfType<ActivityAttribute>().FirstOrDefault();
            if (attr != null && (attr.ConfigurationChanges & ConfigChanges.Orientation) != 0)
                a.OnConfigurationChanged(new Android.Content.Res.Configuration());
            else
            {
                var b = new Bundle();
                a.ChamarOnSave(b); a.ChamarOnPause(); a.ChamarOnStop(); a.ChamarOnDestroy();
                Activity nova;
                criando = this;
                try { nova = (Activity)Activator.CreateInstance(a.GetType()); }
                catch (TargetInvocationException e) when (e.InnerException != null) { throw e.InnerException; }
                finally { criando = null; }
                nova.intent = a.intent; nova.chamador = a.chamador; nova.codigoPedido = a.codigoPedido;
                lock (pilha) pilha[pilha.IndexOf(a)] = nova;
                nova.ChamarOnCreate(b); nova.ChamarOnStart(); nova.ChamarOnRestore(b); nova.ChamarOnResume();
            }
            WaitIdle();
        }

        // =====================================================================================
        // The outside world
        // =====================================================================================

        internal Java.Lang.Object Servico(string nome)
        {
            switch (nome)
            {
                case Context.ConnectivityService: return conectividade;
                case Context.LocationService: return localizacao;
                case Context.InputMethodService: return teclado;
                default: return null;
            }
        }

        static string Tipo(Intent i)
        {
            string esquema = i.data?.Scheme?.ToLowerInvariant();
            switch (i.action)
            {
                case Intent.ActionView:
                    if (esquema == "http" || esquema == "https") return "browser";
                    if (esquema == "geo" || esquema == "google.navigation") return "maps";
                    if (i.type == "application/pdf") return "PDF viewer";
                    return null;
                case Intent.ActionDial: return esquema == "tel" ? "dialler" : null;
                case Intent.ActionSend: return "e-mail";
                default: return null;
            }
        }

        internal bool TemAtividadePara(Intent i)
        {
            if (i.component != null) return true;
            if (i.action == Android.Provider.MediaStore.ActionImageCapture) return HasCamera;
            return ExternalAppsInstalled && Tipo(i) != null;
        }

        void Registrar(string tipo, Intent i) { lock (externos) externos.Add(new OutsideIntent(tipo, i)); Marcar(); }

        internal void Difundir(Intent i) => Registrar("broadcast", i);

        void Fora(Intent i, Activity de, int codigo)
        {
            if (i.action == Android.Provider.MediaStore.ActionImageCapture)
            {
                if (!HasCamera) throw new ActivityNotFoundException("No Activity found to handle " + i);
                var saida = i.extras.Get<Android.Net.Uri>(Android.Provider.MediaStore.ExtraOutput, null);
                Registrar("camera", i);
                Post(() => VoltarDeFora(de, codigo, () =>
                {
                    if (CameraCancels) return Tuple.Create(Result.Canceled, (Intent)null);
                    if (saida?.Path != null) Android.Graphics.Imagens.EscreverJpeg(saida.Path, PhotoWidth, PhotoHeight);
                    return Tuple.Create(Result.Ok, (Intent)null);
                }));
                return;
            }
            if (i.action == Intent.ActionChooser)
            {
                var alvo = i.extras.Get<Intent>(Intent.ExtraIntent, null);
                if (alvo != null && alvo.action == "android.intent.action.GET_CONTENT" && (alvo.type ?? "").StartsWith("image/"))
                {
                    Registrar("gallery", alvo);
                    Post(() => VoltarDeFora(de, codigo, () =>
                    {
                        if (GalleryCancels) return Tuple.Create(Result.Canceled, (Intent)null);
                        string arq = GalleryFile;
                        if (arq == null)
                        {
                            arq = Path.Combine(SdcardFolder, "Pictures", "galeria_" + (proximaMidia) + ".jpg");
                            Android.Graphics.Imagens.EscreverJpeg(arq, PhotoWidth, PhotoHeight);
                        }
                        return Tuple.Create(Result.Ok, new Intent().SetData(Android.Net.Uri.Parse(RegisterMedia(arq))));
                    }));
                    return;
                }
                if (alvo != null) { Fora(alvo, de, codigo); return; }
            }
            string tipo = Tipo(i);
            if (tipo == null || !ExternalAppsInstalled) throw new ActivityNotFoundException("No Activity found to handle " + i);
            Registrar(tipo, i);
        }

        /// <summary>Adds a file to the fake media store; returns its content://media/external/images/media/&lt;id&gt; URI.</summary>
        public string RegisterMedia(string path)
        {
            lock (midias)
            {
                long id = proximaMidia++;
                midias["content://media/external/images/media/" + id] = Path.GetFullPath(path);
                return "content://media/external/images/media/" + id;
            }
        }
        /// <summary>Adds a file to the fake downloads provider; returns its content://downloads/public_downloads/&lt;id&gt; URI.</summary>
        public string RegisterDownload(string path)
        {
            lock (midias)
            {
                long id = proximaMidia++;
                midias["content://downloads/public_downloads/" + id] = Path.GetFullPath(path);
                return "content://downloads/public_downloads/" + id;
            }
        }
        internal string ResolverConteudo(string baseUri, string id)
        {
            lock (midias) return midias.TryGetValue(baseUri + "/" + id, out var p) ? p : null;
        }

        internal void RegistrarToast(string texto) { lock (toasts) toasts.Add(texto); Marcar(); }

        internal void AbrirPopup(PopupMenu p, MenuStandIn m) { popup = p; menuAberto = m; Marcar(); }

        /// <summary>Every toast shown, oldest first.</summary>
        public IReadOnlyList<string> Toasts { get { lock (toasts) return toasts.ToArray(); } }
        /// <summary>Every intent that left the app, oldest first.</summary>
        public IReadOnlyList<OutsideIntent> OutsideIntents { get { lock (externos) return externos.ToArray(); } }
        /// <summary>Forgets the recorded toasts and outside intents.</summary>
        public void ClearRecords()
        {
            lock (toasts) { toasts.Clear(); toastsVistos = 0; }
            lock (externos) { externos.Clear(); externosVistos = 0; }
        }
        /// <summary>Whether a popup menu is open.</summary>
        public bool MenuOpen => popup != null;

        // =====================================================================================
        // Harness actions
        // =====================================================================================

        Activity Atual => CurrentActivity ?? throw new InvalidOperationException("the app is closed (no activity)");
        Recursos RecursosDe(Activity a) => Recursos.De(a.AppAssembly);

        /// <summary>The id (Resource.Id.&lt;name&gt;) of a name; "list" is @android:id/list.</summary>
        public int IdOf(string idName) => RecursosDe(Atual).IdPorNome(idName);
        /// <summary>The name of an id, or null.</summary>
        public string NameOf(int id) => RecursosDe(Atual).NomeDoId(id);

        /// <summary>The view with that id name on the current screen (including drawn list rows); error if none.</summary>
        public View Find(string idName)
        {
            var a = Atual;
            return a.conteudo?.AcharPorId(IdOf(idName))
                ?? throw new InvalidOperationException("no view '" + idName + "' on the screen " + a.GetType().Name);
        }
        public T Find<T>(string idName) where T : View
        {
            var v = Find(idName);
            return v as T ?? throw new InvalidCastException("the view '" + idName + "' is a " + v.GetType().Name + ", not a " + typeof(T).Name);
        }
        /// <summary>The view with that id name, or null.</summary>
        public View TryFind(string idName)
        {
            var a = CurrentActivity;
            if (a?.conteudo == null) return null;
            var r = RecursosDe(a);
            return r.TentarValor("Id", idName, out int id) ? a.conteudo.AcharPorId(id) : null;
        }
        /// <summary>Text of a TextView (EditText, Button...) by id name.</summary>
        public string TextOf(string idName) => Find<TextView>(idName).Text;

        /// <summary>Taps a view: Touch, then focus (EditText), then the click path. False when ignored (disabled or not shown).</summary>
        public bool Tap(string idName) => Tap(Find(idName));
        public bool Tap(View v)
        {
            ChecarThread();
            while (!v.Clicavel && v.pai != null && !(v.pai is AdapterView)) v = v.pai;
            popup = null; menuAberto = null;
            if (!v.Mostrado || !v.Enabled) { WaitIdle(); return false; }
            if (!v.AvisarToque(50, v.Height / 2f))
            {
                bool focou = false;
                if (v.FocusableInTouchMode && v.Atividade?.foco != v) focou = v.RequestFocus();
                if (!focou) v.PerformClick();
            }
            WaitIdle();
            return true;
        }

        /// <summary>Taps the EditText (Touch, focus) and replaces its text (AfterTextChanged fires once).
        /// False when it is disabled, not shown or not typeable (InputType Null).</summary>
        public bool Type(string idName, string text)
        {
            ChecarThread();
            var v = Find<TextView>(idName);
            if (!v.Mostrado || !v.Enabled || v.InputType == Android.Text.InputTypes.Null) { WaitIdle(); return false; }
            popup = null; menuAberto = null;
            if (!v.AvisarToque(50, v.Height / 2f)) v.RequestFocus();
            v.Text = text;
            WaitIdle();
            return true;
        }

        /// <summary>Chooses item n of a spinner (ItemSelected is posted if the position changed). False when ignored.</summary>
        public bool Select(string spinnerId, int n)
        {
            ChecarThread();
            var s = Find<Spinner>(spinnerId);
            if (!s.Mostrado || !s.Enabled) { WaitIdle(); return false; }
            if (n < 0 || n >= s.Count) throw new ArgumentOutOfRangeException(nameof(n), "the spinner '" + spinnerId + "' has " + s.Count + " items, no item " + n);
            s.SetSelection(n);
            WaitIdle();
            return true;
        }

        /// <summary>The list of the screen: the ListActivity's list, else the first shown ListView.</summary>
        public ListView List
        {
            get
            {
                var a = Atual;
                if (a is ListActivity la) return la.ListView;
                if (a is ExpandableListActivity ea) return ea.ExpandableListView;
                return Arvore(a.conteudo).OfType<ListView>().FirstOrDefault(l => l.Mostrado)
                    ?? throw new InvalidOperationException("no list on the screen " + a.GetType().Name);
            }
        }

        /// <summary>Taps row n of the list (OnListItemClick); in an expandable list, group n. False when ignored.</summary>
        public bool TapRow(int n)
        {
            ChecarThread();
            var l = List;
            if (l is ExpandableListView) return TapGroup(n);
            if (!l.Mostrado || !l.Enabled) { WaitIdle(); return false; }
            var row = l.Linha(n);
            if (row.TemClique) row.PerformClick();
            else l.PerformItemClick(row, n, l.IdDaLinha(n));
            WaitIdle();
            return true;
        }

        ExpandableListView Expansivel => List as ExpandableListView
            ?? throw new InvalidOperationException("the screen " + Atual.GetType().Name + " has no expandable list");

        /// <summary>Taps group g of the expandable list: toggles it (redrawn with the new state).</summary>
        public bool TapGroup(int g)
        {
            ChecarThread();
            var l = Expansivel;
            if (!l.Mostrado || !l.Enabled) { WaitIdle(); return false; }
            var v = l.Grupo(g);
            if (v.TemClique) v.PerformClick();
            else l.Alternar(g);
            WaitIdle();
            return true;
        }

        /// <summary>Taps child c of (expanded) group g.</summary>
        public bool TapChild(int g, int c)
        {
            ChecarThread();
            var l = Expansivel;
            if (!l.Mostrado || !l.Enabled) { WaitIdle(); return false; }
            var v = l.Filho(g, c);
            if (v.TemClique) v.PerformClick();
            WaitIdle();
            return true;
        }

        /// <summary>The view drawn for row n (group n of an expandable list).</summary>
        public View Row(int n) { ChecarThread(); var l = List; return l is ExpandableListView e ? e.Grupo(n) : l.Linha(n); }
        /// <summary>The view drawn for child c of group g.</summary>
        public View Child(int g, int c) { ChecarThread(); return Expansivel.Filho(g, c); }
        /// <summary>Number of rows of the list (groups of an expandable list).</summary>
        public int RowCount => List is ExpandableListView e ? (e.AdapterExpansivel?.GroupCount ?? 0) : List.Count;
        /// <summary>The texts of row n, as on the screen.</summary>
        public string RowText(int n) => Resumo(Row(n));

        /// <summary>Taps the view with that id inside row n (group n of an expandable list); a view that takes
        /// no taps (nor do its parents inside the row) passes the tap to the row, as on Android.</summary>
        public bool TapInRow(int n, string idName)
        {
            var v = Dentro(Row(n), idName, "row " + n);
            return Clicavel(v) ? Tap(v) : TapRow(n);
        }
        /// <summary>Taps the view with that id inside child c of group g (or the child itself, as TapInRow).</summary>
        public bool TapInChild(int g, int c, string idName)
        {
            var v = Dentro(Child(g, c), idName, "child " + g + "." + c);
            return Clicavel(v) ? Tap(v) : TapChild(g, c);
        }
        static bool Clicavel(View v)
        {
            for (; v != null && !(v is AdapterView); v = v.pai) if (v.Clicavel) return true;
            return false;
        }

        View Dentro(View row, string idName, string onde)
            => row.AcharPorId(IdOf(idName)) ?? throw new InvalidOperationException("no view '" + idName + "' in " + onde);

        /// <summary>Chooses item i of the open popup menu (MenuItemClick fires; an item with a submenu opens it),
        /// then item j of that submenu when given.</summary>
        public void ChooseMenu(int i, int? j = null)
        {
            ChecarThread();
            if (popup == null) throw new InvalidOperationException("no popup menu is open (tap the view that opens it first)");
            Escolher(i);
            if (j.HasValue)
            {
                if (popup == null) throw new InvalidOperationException("menu item " + i + " has no submenu");
                Escolher(j.Value);
            }
            WaitIdle();
        }
        void Escolher(int i)
        {
            var p = popup; var m = menuAberto;
            if (i < 0 || i >= m.itens.Count) throw new ArgumentOutOfRangeException(nameof(i), "the menu has " + m.itens.Count + " items, no item " + i);
            var item = m.itens[i];
            popup = null; menuAberto = null;
            p.Escolher(item);
            if (item.Sub != null) { popup = p; menuAberto = item.Sub; }
            Pump();
        }

        /// <summary>The Back key: closes an open popup menu; else OnKeyDown(Back), then OnBackPressed if not handled.</summary>
        public void Back()
        {
            ChecarThread();
            if (popup != null) { popup = null; menuAberto = null; WaitIdle(); return; }
            var a = Atual;
            if (!a.OnKeyDown(Keycode.Back, new KeyEvent(Keycode.Back))) a.OnBackPressed();
            WaitIdle();
        }

        /// <summary>A link clicked inside the screen's WebView: the WebViewClient's ShouldOverrideUrlLoading
        /// decides; without a client, or when it returns false, the WebView loads the URL.</summary>
        public void Link(string url)
        {
            ChecarThread();
            var w = Arvore(Atual.conteudo).OfType<WebView>().FirstOrDefault(x => x.Mostrado)
                ?? throw new InvalidOperationException("no WebView shown on the screen " + Atual.GetType().Name);
            w.SeguirLink(url);
            WaitIdle();
        }

        // ---- state readers for tests ----
        public static int TextAppearanceOf(TextView v) => v.Aparencia;
        public static int ImageResourceOf(ImageView v) => v.Imagem;
        public static Android.Graphics.Bitmap BitmapOf(ImageView v) => v.Bitmap;
        public static string UrlOf(WebView v) => v.Url;
        public static string HintOf(TextView v) => v.Dica;
        /// <summary>Visible, with every parent visible.</summary>
        public static bool IsShown(View v) => v.Mostrado;
        public View FocusedView => CurrentActivity?.foco;

        // =====================================================================================
        // The screen as text
        // =====================================================================================

        internal static IEnumerable<View> Arvore(View v)
        {
            if (v == null) yield break;
            yield return v;
            foreach (var f in v.Filhos)
                foreach (var d in Arvore(f)) yield return d;
        }

        /// <summary>Rows drawn per list on the screen text.</summary>
        public int MaxRowsShown { get; set; } = 40;

        /// <summary>The current screen as text: the label, each shown view on a line (id: text or state), spinner
        /// and list rows, an open popup menu, then the toasts and outside intents new since the last call.</summary>
        public string Screen()
        {
            ChecarThread();
            var sb = new StringBuilder();
            var a = CurrentActivity;
            if (a == null) sb.AppendLine("=== (the app is closed) ===");
            else
            {
                string rot = a.Rotulo;
                sb.AppendLine("=== " + (rot.Length > 0 ? rot + " " : "") + "[" + a.GetType().Name + "] ===");
                if (a.conteudo == null) sb.AppendLine("(no content view)");
                else Desenhar(a, a.conteudo, 0, sb);
            }
            if (popup != null)
            {
                sb.AppendLine("--- popup menu ---");
                for (int i = 0; i < menuAberto.itens.Count; i++)
                    sb.AppendLine("  " + i + ": " + menuAberto.itens[i].Titulo + (menuAberto.itens[i].Sub != null ? " >" : ""));
            }
            lock (toasts)
            {
                for (; toastsVistos < toasts.Count; toastsVistos++) sb.AppendLine("[toast] " + toasts[toastsVistos]);
            }
            lock (externos)
            {
                for (; externosVistos < externos.Count; externosVistos++) sb.AppendLine("[outside] " + externos[externosVistos]);
            }
            return sb.ToString();
        }

        void Desenhar(Activity a, View v, int nivel, StringBuilder sb)
        {
            if (v.Visibility != ViewStates.Visible || v.Height == 0) return;
            string ind = new string(' ', 2 * nivel);
            string nome = v.Id != 0 ? (RecursosDe(a).NomeDoId(v.Id) ?? "#" + v.Id) : null;
            string off = v.Enabled ? "" : " (disabled)";
            string cab = nome != null ? nome + " " : "";
            switch (v)
            {
                case ExpandableListView e:
                {
                    var ad = e.AdapterExpansivel;
                    int n = ad?.GroupCount ?? 0;
                    sb.AppendLine(ind + cab + "[ExpandableList] " + n + " groups" + off);
                    for (int g = 0; g < n && g < MaxRowsShown; g++)
                    {
                        bool ex = e.Expandido(g);
                        sb.AppendLine(ind + "  " + (ex ? "v" : ">") + " group " + g + ": " + Tentar(() => Resumo(e.Grupo(g))));
                        if (!ex) continue;
                        int nc = Tentar(() => ad.GetChildrenCount(g), 0);
                        for (int c = 0; c < nc; c++)
                            sb.AppendLine(ind + "      child " + g + "." + c + ": " + Tentar(() => Resumo(e.Filho(g, c))));
                    }
                    if (n > MaxRowsShown) sb.AppendLine(ind + "  ... " + (n - MaxRowsShown) + " more groups");
                    return;
                }
                case ListView l:
                {
                    int n = l.Adapter == null ? 0 : Tentar(() => l.Count, 0);
                    sb.AppendLine(ind + cab + "[List] " + (l.Adapter == null ? "no adapter" : n + " rows") + off);
                    for (int i = 0; i < n && i < MaxRowsShown; i++)
                        sb.AppendLine(ind + "  row " + i + ": " + Tentar(() => Resumo(l.Linha(i))));
                    if (n > MaxRowsShown) sb.AppendLine(ind + "  ... " + (n - MaxRowsShown) + " more rows");
                    return;
                }
                case Spinner s:
                {
                    int n = s.Adapter == null ? 0 : Tentar(() => s.Count, 0);
                    int sel = s.SelectedItemPosition;
                    sb.AppendLine(ind + cab + "[Spinner] " + (sel >= 0 ? "selected " + sel + ": " + Tentar(() => TextoDoItem(s, sel)) : "nothing selected")
                        + " (" + n + " items)" + off);
                    for (int i = 0; i < n && i < MaxRowsShown; i++)
                        sb.AppendLine(ind + "  " + (i == sel ? "*" : " ") + " " + i + ": " + Tentar(() => TextoDoItem(s, i)));
                    if (n > MaxRowsShown) sb.AppendLine(ind + "    ... " + (n - MaxRowsShown) + " more items");
                    return;
                }
                case WebView w:
                    sb.AppendLine(ind + cab + "[WebView] " + (w.Url ?? "(blank)") + (w.CanGoBack() ? " (can go back)" : ""));
                    return;
                case ProgressBar p:
                    sb.AppendLine(ind + cab + "[ProgressBar]" + (p.Progress > 0 ? " " + p.Progress + "%" : " (busy)"));
                    return;
                case TextView t:
                {
                    string linha = Linha(a, t);
                    if (nome != null || t.Text.Length > 0) sb.AppendLine(ind + cab + linha + off);
                    return;
                }
                case ImageView im:
                    if (nome != null)
                        sb.AppendLine(ind + cab + "[" + (im is ImageButton ? "ImageButton" : "Image") + "]" + Imagem(a, im) + off);
                    return;
            }
            foreach (var f in v.Filhos) Desenhar(a, f, nivel, sb);
        }

        string Linha(Activity a, TextView t)
        {
            string q = "\"" + t.Text.Replace("\n", "\\n") + "\"";
            switch (t)
            {
                case RadioButton r: return "[RadioButton] (" + (r.Checked ? "o" : " ") + ") " + q;
                case CheckBox c: return "[CheckBox] [" + (c.Checked ? "x" : " ") + "] " + q;
                case EditText e:
                    return "[EditText] " + q + (t.Text.Length == 0 && e.Dica != null ? " (hint: " + e.Dica + ")" : "")
                        + (e.InputType == Android.Text.InputTypes.Null ? " (not typeable)" : "") + (a.foco == e ? " (focused)" : "");
                case Button _: return "[Button] " + q;
                default: return q;
            }
        }

        string Imagem(Activity a, ImageView im)
        {
            if (im.Bitmap != null) return " bitmap " + im.Bitmap;
            if (im.Imagem != 0) return " @drawable/" + (RecursosDe(a).TentarNome("Drawable", im.Imagem) ?? "#" + im.Imagem);
            return "";
        }

        /// <summary>The texts of a drawn row: its shown TextViews and checkable views, and the ids of its buttons.</summary>
        internal string Resumo(View row)
        {
            var a = Atual;
            var partes = new List<string>();
            foreach (var v in Arvore(row))
            {
                if (!v.Mostrado) continue;
                string nome = v.Id != 0 ? RecursosDe(a).NomeDoId(v.Id) : null;
                if (v is TextView t)
                {
                    if (t is CompoundButton cb) partes.Add((nome ?? "") + (cb.Checked ? "[x]" : "[ ]") + " \"" + t.Text + "\"");
                    else if (t is Button) partes.Add("[" + (nome ?? "button") + " \"" + t.Text + "\"]");
                    else if (t.Text.Length > 0) partes.Add((nome != null ? nome + " " : "") + "\"" + t.Text.Replace("\n", "\\n") + "\"");
                }
                else if (v is ImageButton ib && nome != null) partes.Add("[" + nome + "]" + (ib.Enabled ? "" : "(disabled)"));
                else if (v is ImageView im && nome != null && im.Imagem != 0) partes.Add(nome + Imagem(a, im));
            }
            return string.Join(" | ", partes);
        }

        string TextoDoItem(Spinner s, int i)
        {
            var v = s.Adapter.GetView(i, null, s);
            if (v == null) return "(null view)";
            return string.Join(" | ", Arvore(v).OfType<TextView>().Where(t => t.Mostrado && t.Text.Length > 0).Select(t => t.Text));
        }

        /// <summary>The texts of spinner item i, as on the screen.</summary>
        public string SpinnerItemText(string spinnerId, int i) => TextoDoItem(Find<Spinner>(spinnerId), i);

        static string Tentar(Func<string> f)
        {
            try { return f(); } catch (Exception e) { return "<error " + e.GetType().Name + ": " + e.Message + ">"; }
        }
        static int Tentar(Func<int> f, int def)
        {
            try { return f(); } catch (Exception) { return def; }
        }
    }
}
