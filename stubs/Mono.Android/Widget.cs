// Stand-in for Mono.Android's Android.Widget and Android.Webkit: the widgets the app's layouts use,
// adapters, list/expandable list/spinner behaviour, PopupMenu, Toast and WebView (which loads nothing:
// it records the URL and its history). Only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Widget
{
    using Android.App;
    using Android.Content;
    using Android.Views;

    public enum ToastLength { Short = 0, Long = 1 }

    /// <summary>Show() records the text on the device (shown with the next screen).</summary>
    public class Toast : Java.Lang.Object
    {
        readonly Context context;
        internal readonly string Texto;
        internal readonly ToastLength Duracao;
        internal GravityFlags Gravidade;
        Toast(Context c, string t, ToastLength d) { context = c; Texto = t; Duracao = d; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) => Gravidade = gravity;
        public void Show() => context.Dispositivo.RegistrarToast(Texto);
    }

    public class TextView : View
    {
        volatile string text = "";
        public TextView(Context context) : base(context) { }
        /// <summary>Every set raises AfterTextChanged synchronously, on the setting thread.</summary>
        public string Text
        {
            get => text;
            set
            {
                text = value ?? "";
                Dispositivo.Mexeu(Context);
                AfterTextChanged?.Invoke(this, new Android.Text.AfterTextChangedEventArgs());
            }
        }
        public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;
        public virtual Android.Text.InputTypes InputType { get; set; } = Android.Text.InputTypes.ClassText;
        public virtual GravityFlags Gravity { get; set; }
        public virtual float TextSize { get; set; } = 14;
        internal Android.Graphics.Color? Cor;
        internal volatile int Aparencia;
        internal string Dica;
        public void SetTextColor(Android.Graphics.Color color) => Cor = color;
        /// <summary>Stores the resource id (read it with Dispositivo.TextAppearanceOf).</summary>
        public void SetTextAppearance(Context context, int resId) => Aparencia = resId;
    }

    public class EditText : TextView
    {
        public EditText(Context c) : base(c) { Focusable = true; FocusableInTouchMode = true; }
    }
    public class Button : TextView { public Button(Context c) : base(c) { Focusable = true; Clickable = true; } }

    public class CompoundButton : Button
    {
        volatile bool check;
        public CompoundButton(Context c) : base(c) { }
        public virtual bool Checked
        {
            get => check;
            set { check = value; Dispositivo.Mexeu(Context); }
        }
    }

    /// <summary>A click toggles Checked before the Click handlers run.</summary>
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context c) : base(c) { }
        internal override void AntesDoClique() => Checked = !Checked;
    }

    /// <summary>A click checks it; checking one unchecks the other RadioButtons of its RadioGroup.</summary>
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context c) : base(c) { }
        internal override void AntesDoClique() { if (!Checked) Checked = true; }
        public override bool Checked
        {
            get => base.Checked;
            set
            {
                base.Checked = value;
                if (!value) return;
                View g = pai;
                while (g != null && !(g is RadioGroup)) g = g.pai;
                if (g == null) return;
                // This stub unchecks every other checked RadioButton at any depth under the
                // nearest RadioGroup, but it does not look inside nested RadioGroups. Android's
                // RadioGroup keeps only its direct RadioButton children mutually exclusive.
                foreach (var rb in Descendentes(g).OfType<RadioButton>())
                    if (rb != this && rb.Checked) rb.Checked = false;
            }
        }
        static IEnumerable<View> Descendentes(View v)
        {
            foreach (var f in v.Filhos)
            {
                yield return f;
                if (!(f is RadioGroup)) foreach (var d in Descendentes(f)) yield return d;
            }
        }
    }

    public class ImageView : View
    {
        public ImageView(Context c) : base(c) { }
        internal volatile int Imagem;
        internal volatile Android.Graphics.Bitmap Bitmap;
        /// <summary>Stores the id (read it with Dispositivo.ImageResourceOf).</summary>
        public void SetImageResource(int resId) { Imagem = resId; Bitmap = null; Dispositivo.Mexeu(Context); }
        public void SetImageBitmap(Android.Graphics.Bitmap bm) { Bitmap = bm; if (bm != null) Imagem = 0; Dispositivo.Mexeu(Context); }
    }
    public class ImageButton : ImageView { public ImageButton(Context c) : base(c) { Focusable = true; Clickable = true; } }

    public class ProgressBar : View
    {
        public ProgressBar(Context c) : base(c) { }
        /// <summary>
        /// This stub stores any value as given, with no maximum. Android's ProgressBar clamps
        /// Progress to the range from 0 to its Max.
        /// </summary>
        public int Progress { get; set; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context c) : base(c) { }
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public float Weight { get; set; }
        }
    }
    public class RelativeLayout : ViewGroup { public RelativeLayout(Context c) : base(c) { } }
    public class FrameLayout : ViewGroup { public FrameLayout(Context c) : base(c) { } }
    public class RadioGroup : LinearLayout { public RadioGroup(Context c) : base(c) { } }
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context c) : base(c) { }
        /// <summary>
        /// This stub scrolls nothing and always returns true. Android's FullScroll moves the scroll
        /// position to the top or bottom and returns whether it handled the request.
        /// </summary>
        public bool FullScroll(FocusSearchDirection direction) => true;
    }

    // ---- adapters ----
    public interface IAdapter
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }
    public interface IExpandableListAdapter
    {
        int GroupCount { get; }
        int GetChildrenCount(int groupPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
    }
    public interface ISectionIndexer
    {
        Java.Lang.Object[] GetSections();
        int GetPositionForSection(int sectionIndex);
        int GetSectionForPosition(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public BaseAdapter() { }
        public abstract T this[int position] { get; }
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        public BaseExpandableListAdapter() { }
        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context c) : base(c) { }
        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
        public int Count => ContarItens();
        internal abstract int ContarItens();
        public int SelectedItemPosition => Selecionado();
        internal virtual int Selecionado() => -1;
        internal Action<AdapterView, View, int, long> aoClicarItem;
        /// <summary>Calls the item-click listener (a ListActivity's OnListItemClick); false when there is none.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            var h = aoClicarItem;
            if (h == null) return false;
            h(this, view, position, id);
            Dispositivo.Mexeu(Context);
            return true;
        }
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        internal void AvisarSelecao(int pos, View v, long id) => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, v, pos, id));
    }
    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context c) : base(c) { }
        public abstract T Adapter { get; set; }
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context c) : base(c) { }
        public bool FastScrollAlwaysVisible { get; set; }
        public virtual bool FastScrollEnabled { get; set; }
        internal override int AlturaPadrao => 1000;
    }

    /// <summary>Rows come from the adapter's GetView(i, null, this) whenever they are drawn (the device
    /// draws and taps them); Count is re-read from the adapter each time.</summary>
    public class ListView : AbsListView
    {
        volatile IListAdapter adapter;
        readonly Dictionary<int, View> linhas = new Dictionary<int, View>();
        internal volatile int Rolagem;
        public ListView(Context c) : base(c) { Focusable = true; }
        public override IListAdapter Adapter
        {
            get => adapter;
            set { adapter = value; lock (linhas) linhas.Clear(); Dispositivo.Mexeu(Context); }
        }
        internal override int ContarItens() => adapter?.Count ?? 0;
        /// <summary>
        /// This stub only records the position for the device to read. Android's SetSelection also
        /// scrolls the list so that this row is shown.
        /// </summary>
        public void SetSelection(int position) => Rolagem = position;

        /// <summary>Draws row i (a new view from the adapter) and keeps it for FindViewById.</summary>
        internal virtual View Linha(int i)
        {
            var a = adapter ?? throw new InvalidOperationException("the list has no adapter");
            if (i < 0 || i >= a.Count) throw new ArgumentOutOfRangeException(nameof(i), "the list has " + a.Count + " rows, no row " + i);
            // This stub always passes null as convertView, so each draw asks the adapter for a
            // brand-new row view. Android hands GetView rows that have scrolled off screen to
            // reuse, so an adapter that ignores convertView behaves the same here but is never
            // exercised on reuse.
            var v = a.GetView(i, null, this);
            if (v == null) throw new InvalidOperationException("the adapter's GetView(" + i + ") returned null");
            v.pai = this;
            lock (linhas) linhas[i] = v;
            return v;
        }
        internal virtual long IdDaLinha(int i) => adapter.GetItemId(i);
        internal override IEnumerable<View> Filhos
        {
            get { lock (linhas) return base.Filhos.Concat(linhas.OrderBy(kv => kv.Key).Select(kv => kv.Value)).ToArray(); }
        }
    }

    /// <summary>Groups from GetGroupView; a tap on a group toggles it; expanded groups show their children.</summary>
    public class ExpandableListView : ListView
    {
        volatile IExpandableListAdapter exp;
        readonly HashSet<int> expandidos = new HashSet<int>();
        public ExpandableListView(Context c) : base(c) { }
        public void SetAdapter(IExpandableListAdapter adapter)
        {
            exp = adapter;
            lock (expandidos) expandidos.Clear();
            Dispositivo.Mexeu(Context);
        }
        internal IExpandableListAdapter AdapterExpansivel => exp;
        internal bool Expandido(int g) { lock (expandidos) return expandidos.Contains(g); }
        internal void Alternar(int g)
        {
            lock (expandidos) { if (!expandidos.Remove(g)) expandidos.Add(g); }
            Dispositivo.Mexeu(Context);
        }
        internal override int ContarItens()
        {
            var a = exp;
            if (a == null) return base.ContarItens();
            int n = 0;
            for (int g = 0; g < a.GroupCount; g++) n += 1 + (Expandido(g) ? a.GetChildrenCount(g) : 0);
            return n;
        }
        internal View Grupo(int g)
        {
            var a = exp ?? throw new InvalidOperationException("the expandable list has no adapter");
            if (g < 0 || g >= a.GroupCount) throw new ArgumentOutOfRangeException(nameof(g), "the list has " + a.GroupCount + " groups, no group " + g);
            return Pendurar(a.GetGroupView(g, Expandido(g), null, this));
        }
        internal View Filho(int g, int c)
        {
            var a = exp ?? throw new InvalidOperationException("the expandable list has no adapter");
            if (g < 0 || g >= a.GroupCount) throw new ArgumentOutOfRangeException(nameof(g), "the list has " + a.GroupCount + " groups, no group " + g);
            int n = a.GetChildrenCount(g);
            if (c < 0 || c >= n) throw new ArgumentOutOfRangeException(nameof(c), "group " + g + " has " + n + " children, no child " + c);
            if (!Expandido(g)) throw new InvalidOperationException("group " + g + " is not expanded (tap it first)");
            return Pendurar(a.GetChildView(g, c, c == n - 1, null, this));
        }
        View Pendurar(View v)
        {
            if (v == null) throw new InvalidOperationException("the adapter returned a null view");
            v.pai = this;
            return v;
        }
    }

    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        volatile ISpinnerAdapter adapter;
        volatile int selecionado = -1;
        int avisado = int.MinValue;
        protected AbsSpinner(Context c) : base(c) { }
        /// <summary>A non-empty adapter selects position 0 at once; ItemSelected for it is posted to the UI queue.</summary>
        public override ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                lock (this) avisado = int.MinValue;
                selecionado = value != null && value.Count > 0 ? 0 : -1;
                AgendarAviso();
            }
        }
        internal override int ContarItens() => adapter?.Count ?? 0;
        internal override int Selecionado() => selecionado;
        /// <summary>Changes the selection; ItemSelected is posted when the position changed.</summary>
        public void SetSelection(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return;
            selecionado = position;
            AgendarAviso();
        }
        void AgendarAviso()
        {
            Dispositivo.Mexeu(Context);
            Context.Dispositivo.Postar(() =>
            {
                int s = selecionado;
                lock (this) { if (s == avisado) return; avisado = s; }
                if (s >= 0) AvisarSelecao(s, null, adapter?.GetItemId(s) ?? -1);
            });
        }
    }
    public class Spinner : AbsSpinner { public Spinner(Context c) : base(c) { Focusable = true; } }

    /// <summary>Show() makes it the device's open popup; the device's "menu i [j]" chooses an item:
    /// MenuItemClick fires with it (its intent is not started here) and an item with a SubMenu opens it.</summary>
    public class PopupMenu : Java.Lang.Object
    {
        readonly Context context;
        internal readonly View Ancora;
        readonly MenuStandIn menu = new MenuStandIn();
        public PopupMenu(Context context, View anchor) { this.context = context; Ancora = anchor; MenuInflater = new MenuInflater(context); }
        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
        public IMenu Menu => menu;
        public MenuInflater MenuInflater { get; }
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public void Show() => context.Dispositivo.AbrirPopup(this, menu);
        internal void Escolher(IMenuItem item) => MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item));
    }
}

namespace Android.Webkit
{
    using Android.App;
    using Android.Content;

    public sealed class WebSettings : Java.Lang.Object
    {
        internal WebSettings() { }
        public enum ZoomDensity { Medium = 100 }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; } = true;
        public bool AllowContentAccess { get; set; } = true;
        public bool AllowFileAccess { get; set; } = true;
        public ZoomDensity DefaultZoom { get; set; } = ZoomDensity.Medium;
        internal bool SuportaZoom = true;
        public void SetSupportZoom(bool support) => SuportaZoom = support;
    }

    /// <summary>Loads nothing: LoadUrl records the URL and pushes it on the history.</summary>
    public class WebView : Android.Views.ViewGroup
    {
        readonly List<string> historico = new List<string>();
        public WebView(Context c) : base(c) { FocusableInTouchMode = true; }
        public WebSettings Settings { get; } = new WebSettings();
        internal volatile WebViewClient Cliente;
        public void SetWebViewClient(WebViewClient client) => Cliente = client;
        public void LoadUrl(string url)
        {
            lock (historico) historico.Add(url);
            Dispositivo.Mexeu(Context);
        }
        /// <summary>
        /// This stub's body is empty and the argument is ignored. Android's ClearCache empties the
        /// WebView's resource cache, and with includeDiskFiles true also the files stored on disk.
        /// </summary>
        public void ClearCache(bool includeDiskFiles) { }
        public bool CanGoBack() { lock (historico) return historico.Count > 1; }
        /// <summary>
        /// The last URL is deleted from the list, so there is nothing to go forward to afterwards.
        /// Android keeps it in the back-forward list, where CanGoForward and GoForward can reach
        /// it.
        /// </summary>
        public void GoBack() { lock (historico) if (historico.Count > 1) historico.RemoveAt(historico.Count - 1); Dispositivo.Mexeu(Context); }
        internal string Url { get { lock (historico) return historico.LastOrDefault(); } }
        /// <summary>A page-initiated navigation: the client may take it over, else the view loads it.</summary>
        internal void SeguirLink(string url)
        {
            var c = Cliente;
            if (c == null || !c.ShouldOverrideUrlLoading(this, url)) LoadUrl(url);
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
    }
    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnCreateWindow(WebView view, bool isDialog, bool isUserGesture, Android.OS.Message resultMsg) => false;
    }
}
