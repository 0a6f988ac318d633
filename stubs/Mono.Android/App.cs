// Stand-in for Mono.Android's Android.App (Activity, ListActivity, ExpandableListActivity, ActionBar,
// the [Activity]/[IntentFilter] attributes), Android.Runtime and the platform's Android.Resource ids.
// The lifecycle itself (back stack, results, ClearTop) is run by the device: see Dispositivo.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android
{
    /// <summary>The platform's own resource ids (android.R): only what the layouts use.</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Empty = 16908292;
            public const int List = 16908298;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class GeneratedEnumAttribute : Attribute { }
    public static class ResourceIdManager { public static void UpdateIdValues() { } }
}

namespace Android.App
{
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public bool AutoVerify { get; set; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
    }
    public enum Result { Canceled = 0, Ok = -1 }
    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar() { }
        internal bool Escondida;
        public void Hide() => Escondida = true;
    }

    public class Activity : Context
    {
        internal readonly Dispositivo dev;
        internal Intent intent;
        internal View conteudo;
        internal volatile View foco;
        internal volatile bool finalizando;
        internal Estado estado = Estado.Nova;
        internal Result codigoResultado = Result.Canceled;
        internal Intent dadosResultado;
        internal Activity chamador;
        internal int codigoPedido = -1;
        internal readonly List<Action> resultadosPendentes = new List<Action>();
        PackageManager pm;
        Android.Content.Res.Resources res;

        internal enum Estado { Nova, Criada, Iniciada, Retomada, Pausada, Parada, Destruida }

        public Activity()
        {
            dev = Dispositivo.ParaNovaAtividade();
            // Every activity gets an ActionBar here, so Hide never meets null; on Android,
            // ActionBar is null when the activity's theme has no action bar.
            ActionBar = new ActionBar();
            Window = new Window();
            LayoutInflater = new LayoutInflater(this);
        }

        internal override Dispositivo Dispositivo => dev;
        internal override System.Reflection.Assembly AppAssembly => GetType().Assembly;

        /// <summary>Stand-in only: the [Activity(Label)] of this class.</summary>
        internal string Rotulo
            => GetType().GetCustomAttributes(typeof(ActivityAttribute), false).OfType<ActivityAttribute>().FirstOrDefault()?.Label ?? "";

        public override void StartActivity(Intent intent) => dev.Iniciar(intent, this, -1);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => dev.Iniciar(intent, this, requestCode);
        public override Java.Lang.Object GetSystemService(string name) => dev.Servico(name);
        public override PackageManager PackageManager => pm ?? (pm = new PackageManager(dev, AppAssembly));
        public override string PackageName => Recursos.De(AppAssembly).PackageName;
        /// <summary>
        /// Returns the activity itself; on Android, the application context is the process-wide
        /// Application, not the activity.
        /// </summary>
        public override Context ApplicationContext => this;
        public override ContentResolver ContentResolver => dev.Conteudo;
        public override Android.Content.Res.Resources Resources => res ?? (res = new Android.Content.Res.Resources(AppAssembly));
        public override void SendBroadcast(Intent intent) => dev.Difundir(intent);

        public virtual Intent Intent { get => intent; set => intent = value; }
        public ActionBar ActionBar { get; }
        public Window Window { get; }
        public LayoutInflater LayoutInflater { get; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        /// <summary>Saves the text of EditTexts, the state of CheckBoxes/RadioButtons and the position of spinners that have an id.</summary>
        protected virtual void OnSaveInstanceState(Bundle outState)
        {
            // On Android, every view with an id saves its own state through the view hierarchy.
            // Here only CompoundButtons, EditTexts and AbsSpinners keep anything, and other views
            // lose their state when the activity is recreated.
            foreach (var v in Dispositivo.Arvore(conteudo))
            {
                if (v.Id == 0) continue;
                if (v is CompoundButton cb) outState.Put("android:view:" + v.Id, cb.Checked);
                else if (v is EditText et) outState.Put("android:view:" + v.Id, et.Text);
                else if (v is AbsSpinner sp) outState.Put("android:view:" + v.Id, sp.SelectedItemPosition);
            }
        }
        /// <summary>Restores what OnSaveInstanceState saved into the views with the same ids.</summary>
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            foreach (var kv in savedInstanceState.Copia().Where(k => k.Key.StartsWith("android:view:")))
            {
                var v = conteudo?.AcharPorId(int.Parse(kv.Key.Substring(13)));
                if (v is CompoundButton cb && kv.Value is bool b) cb.Checked = b;
                else if (v is EditText et && kv.Value is string s) et.Text = s;
                else if (v is AbsSpinner sp && kv.Value is int p) sp.SetSelection(p);
            }
        }
        protected virtual void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data) { }
        /// <summary>Default: Finish().</summary>
        public virtual void OnBackPressed() => Finish();
        /// <summary>Default: not handled (the device then calls OnBackPressed for Back).</summary>
        public virtual bool OnKeyDown([Android.Runtime.GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        // The device drives the protected lifecycle through these.
        internal void ChamarOnCreate(Bundle b) { OnCreate(b); estado = Estado.Criada; }
        internal void ChamarOnStart() { OnStart(); estado = Estado.Iniciada; }
        internal void ChamarOnRestart() => OnRestart();
        internal void ChamarOnResume() { OnResume(); estado = Estado.Retomada; }
        internal void ChamarOnPause() { OnPause(); estado = Estado.Pausada; }
        internal void ChamarOnStop() { OnStop(); estado = Estado.Parada; }
        internal void ChamarOnDestroy() { OnDestroy(); estado = Estado.Destruida; }
        internal void ChamarOnSave(Bundle b) => OnSaveInstanceState(b);
        internal void ChamarOnRestore(Bundle b) => OnRestoreInstanceState(b);
        internal void ChamarOnActivityResult(int c, Result r, Intent d) => OnActivityResult(c, r, d);

        /// <summary>Inflates Resources/layout/&lt;name&gt;.axml (name = the Resource.Layout field with this id).</summary>
        public void SetContentView(int layoutResID)
        {
            conteudo = Recursos.De(AppAssembly).Inflar(this, layoutResID);
            foco = null;
            AoMudarConteudo();
            Dispositivo.Mexeu(this);
        }
        internal virtual void AoMudarConteudo() { }

        public T FindViewById<T>(int id) where T : View => View.Converter<T>(conteudo?.AcharPorId(id), id, this);
        public View FindViewById(int id) => conteudo?.AcharPorId(id);

        public void SetResult([Android.Runtime.GeneratedEnum] Result resultCode) { codigoResultado = resultCode; dadosResultado = null; }
        public void SetResult([Android.Runtime.GeneratedEnum] Result resultCode, Intent data) { codigoResultado = resultCode; dadosResultado = data; }

        /// <summary>Idempotent; the activity leaves the stack when the UI queue runs next.</summary>
        public void Finish()
        {
            if (finalizando) return;
            finalizando = true;
            dev.Finalizar(this);
        }
        public bool IsFinishing => finalizando;

        /// <summary>Inline on the UI thread, posted to it otherwise.</summary>
        public void RunOnUiThread(Action action) => dev.NaThreadUi(action);

        internal void MudarFoco(View v)
        {
            var velho = foco;
            if (velho == v) return;
            foco = v;
            velho?.AvisarFoco(false);
            v?.AvisarFoco(true);
        }
    }

    /// <summary>Its content must hold a ListView with id @android:id/list (a bare one is made if no
    /// content is set); a row tap calls OnListItemClick.</summary>
    public class ListActivity : Activity
    {
        ListView lista;
        public ListView ListView { get { Garantir(); return lista; } }
        public IListAdapter ListAdapter { get => ListView.Adapter; set => ListView.Adapter = value; }
        protected virtual void OnListItemClick(ListView l, View v, int position, long id) { }
        public void SetSelection(int position) => ListView.SetSelection(position);
        void Garantir()
        {
            if (conteudo == null) { conteudo = new ListView(this) { Id = Android.Resource.Id.List }; AoMudarConteudo(); }
        }
        internal override void AoMudarConteudo()
        {
            lista = conteudo?.AcharPorId(Android.Resource.Id.List) as ListView
                ?? throw new InvalidOperationException("RuntimeException: Your content must have a ListView whose id attribute is 'android.R.id.list' (" + GetType().Name + ")");
            lista.aoClicarItem = (l, v, p, id) => OnListItemClick((ListView)l, v, p, id);
        }
    }

    /// <summary>Its content must hold an ExpandableListView with id @android:id/list.</summary>
    public class ExpandableListActivity : Activity
    {
        ExpandableListView lista;
        public ExpandableListView ExpandableListView { get { Garantir(); return lista; } }
        public void SetListAdapter(IExpandableListAdapter adapter) => ExpandableListView.SetAdapter(adapter);
        void Garantir()
        {
            if (conteudo == null) { conteudo = new ExpandableListView(this) { Id = Android.Resource.Id.List }; AoMudarConteudo(); }
        }
        internal override void AoMudarConteudo()
        {
            // Android's ExpandableListActivity registers itself at this step for child clicks and
            // for group expand and collapse. Here no click callbacks are wired, and the class has
            // no OnChildClick to override.
            lista = conteudo?.AcharPorId(Android.Resource.Id.List) as ExpandableListView
                ?? throw new InvalidOperationException("RuntimeException: Your content must have a ExpandableListView whose id attribute is 'android.R.id.list' (" + GetType().Name + ")");
        }
    }
}
