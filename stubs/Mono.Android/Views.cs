// Stand-in for Mono.Android's Android.Views, Android.Views.InputMethods and Android.Text: the view tree
// (ids, visibility, enabled state, click/touch/focus events), layout inflation from the app's
// Resources/layout files, the window, menus and the soft keyboard. Only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Text
{
    [Flags] public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, TextVariationEmailAddress = 0x20, TextVariationPersonName = 0x60 }
    public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.Views
{
    using Android.App;
    using Android.Content;

    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum GravityFlags { Center = 17 }
    [Flags] public enum SoftInput { StateHidden = 2, StateAlwaysHidden = 3, AdjustPan = 0x20 }
    public enum FocusSearchDirection { Down = 130 }
    public enum Keycode { Back = 4 }
    public enum ScrollbarStyles { OutsideOverlay = 0x2000000 }

    public class KeyEvent : Java.Lang.Object
    {
        internal KeyEvent(Keycode code) { KeyCode = code; }
        public Keycode KeyCode { get; }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;
        internal MotionEvent(float x, float y) { this.x = x; this.y = y; }
        public float GetX() => x;
        public float GetY() => y;
    }

    public class View : Java.Lang.Object
    {
        readonly Context context;
        internal volatile ViewGroup pai;
        /// <summary>
        /// An unset id is 0 here, while Android's View starts at NO_ID (-1). AcharPorId skips 0, so
        /// views without an id never match.
        /// </summary>
        volatile int id;
        volatile ViewStates visibility;
        volatile bool enabled = true;

        public View(Context context) { this.context = context; }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool handled, bool hasFocus) { Handled = handled; HasFocus = hasFocus; }
            public bool Handled { get; set; }
            public bool HasFocus { get; }
        }

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        /// <summary>The view with that id in this view's subtree, or null (like Android). A view of another
        /// class than T is an error.</summary>
        public T FindViewById<T>(int id) where T : View => Converter<T>(AcharPorId(id), id, context);

        internal static T Converter<T>(View v, int id, Context ctx) where T : View
        {
            if (v == null || v is T t) return (T)v;
            throw new InvalidCastException("FindViewById<" + typeof(T).Name + ">: the view '" + Recursos.NomeId(ctx, id)
                + "' is a " + v.GetType().Name + " in the layout, not a " + typeof(T).Name);
        }

        public virtual ViewStates Visibility
        {
            get => visibility;
            set { visibility = value; Dispositivo.Mexeu(context); }
        }
        public virtual bool Enabled
        {
            get => enabled;
            set { enabled = value; Dispositivo.Mexeu(context); }
        }
        public virtual int Id { get => id; set => id = value; }
        /// <summary>Views are "laid out" with a fixed height (0 when Gone or given a layout height of 0).</summary>
        public int Height => Visibility == ViewStates.Gone || LayoutParameters?.Height == 0 ? 0 : AlturaPadrao;
        internal virtual int AlturaPadrao => 100;
        public Context Context => context;
        /// <summary>
        /// A new view already has MatchParent width and WrapContent height here. On Android,
        /// getLayoutParams stays null until the view is added to a parent or given parameters.
        /// </summary>
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-1, -2);
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual bool Clickable { get; set; }
        /// <summary>Any object the app keeps with the view (an int converts to Java.Lang.Object, as in Xamarin).</summary>
        public virtual Java.Lang.Object Tag { get; set; }
        public virtual ScrollbarStyles ScrollBarStyle { get; set; }
        public virtual bool ScrollbarFadingEnabled { get; set; } = true;

        /// <summary>The tap path: CheckBox/RadioButton change state first, then the Click handlers run.</summary>
        public virtual bool PerformClick()
        {
            AntesDoClique();
            var h = Click;
            h?.Invoke(this, EventArgs.Empty);
            Dispositivo.Mexeu(context);
            return h != null;
        }
        internal virtual void AntesDoClique() { }
        internal bool TemClique => Click != null;
        internal bool TemToque => Touch != null;
        /// <summary>Takes a tap itself; a tap on any other view goes to its parent (as on Android).</summary>
        internal bool Clicavel => Click != null || Touch != null || Clickable || FocusableInTouchMode;

        public bool RequestFocus()
        {
            if (!(Focusable || FocusableInTouchMode) || !Mostrado) return false;
            (Atividade)?.MudarFoco(this);
            return true;
        }

        internal Activity Atividade => context as Activity;

        internal void AvisarFoco(bool tem) => FocusChange?.Invoke(this, new FocusChangeEventArgs(true, tem));

        /// <summary>Raises Touch (Handled defaults to true, as in Xamarin); returns whether it was consumed.</summary>
        internal bool AvisarToque(float x, float y)
        {
            var h = Touch;
            if (h == null) return false;
            var e = new TouchEventArgs(true, new MotionEvent(x, y));
            h(this, e);
            return e.Handled;
        }

        /// <summary>Visible, and so are all its parents; a layout height of 0 leaves nothing to see or tap.</summary>
        internal bool Mostrado
        {
            get
            {
                for (View v = this; v != null; v = v.pai)
                    if (v.Visibility != ViewStates.Visible || v.LayoutParameters?.Height == 0) return false;
                return true;
            }
        }

        internal virtual View AcharPorId(int id) => id != 0 && this.id == id ? this : null;
        internal virtual IEnumerable<View> Filhos => Enumerable.Empty<View>();
    }

    public abstract class ViewGroup : View
    {
        internal readonly List<View> filhos = new List<View>();
        protected ViewGroup(Context context) : base(context) { }

        public class LayoutParams : Java.Lang.Object
        {
            public const int WrapContent = -2;
            public const int MatchParent = -1;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public virtual void AddView(View child)
        {
            // This is raised as InvalidOperationException rather than the
            // Java.Lang.IllegalStateException seen in Xamarin, so code catching the Java type will
            // not see it.
            if (child.pai != null) throw new InvalidOperationException("IllegalStateException: The specified child already has a parent.");
            child.pai = this;
            lock (filhos) filhos.Add(child);
            Dispositivo.Mexeu(Context);
        }
        public virtual void RemoveAllViews()
        {
            lock (filhos) { foreach (var f in filhos) f.pai = null; filhos.Clear(); }
            Dispositivo.Mexeu(Context);
        }
        internal override IEnumerable<View> Filhos { get { lock (filhos) return filhos.ToArray(); } }
        internal override View AcharPorId(int id)
        {
            var v = base.AcharPorId(id);
            if (v != null) return v;
            foreach (var f in Filhos)
                if ((v = f.AcharPorId(id)) != null) return v;
            return null;
        }
    }

    public sealed class Window : Java.Lang.Object
    {
        internal Window() { }
        internal SoftInput Modo;
        public void SetSoftInputMode(SoftInput mode) => Modo = mode;
    }

    /// <summary>Inflates Resources/layout/&lt;name&gt;.axml of the app: a new tree on every call.</summary>
    public sealed class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        internal LayoutInflater(Context context) { this.context = context; }
        public View Inflate(int resource, ViewGroup root)
        {
            var v = Recursos.De(context.AppAssembly).Inflar(context, resource);
            if (root == null) return v;
            root.AddView(v);
            return root;
        }
    }

    public interface IMenu { IMenuItem GetItem(int index); }
    public interface ISubMenu : IMenu { }
    public interface IMenuItem { IMenuItem SetIntent(Intent intent); Intent Intent { get; } ISubMenu SubMenu { get; } }

    /// <summary>Stand-in only: a menu built from Resources/menu/&lt;name&gt;.xml.</summary>
    internal class MenuStandIn : IMenu
    {
        internal readonly List<MenuItemStandIn> itens = new List<MenuItemStandIn>();
        public IMenuItem GetItem(int index)
        {
            if (index < 0 || index >= itens.Count)
                throw new IndexOutOfRangeException("menu has " + itens.Count + " items, no item " + index);
            return itens[index];
        }
    }
    internal sealed class SubMenuStandIn : MenuStandIn, ISubMenu { }
    internal sealed class MenuItemStandIn : IMenuItem
    {
        internal int Id;
        internal string Titulo;
        internal SubMenuStandIn Sub;
        public Intent Intent { get; private set; }
        public IMenuItem SetIntent(Intent intent) { Intent = intent; return this; }
        public ISubMenu SubMenu => Sub;
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context context;
        internal MenuInflater(Context context) { this.context = context; }
        public void Inflate(int menuRes, IMenu menu)
            => Recursos.De(context.AppAssembly).CarregarMenu(context, menuRes, (MenuStandIn)menu);
    }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum ShowFlags { Implicit = 1 }

    /// <summary>The soft keyboard: ShowSoftInput only records the view.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        readonly Android.App.Dispositivo dev;
        internal InputMethodManager(Android.App.Dispositivo dev) { this.dev = dev; }
        public bool ShowSoftInput(Android.Views.View view, ShowFlags flags) { dev.KeyboardFor = view; return true; }
    }
}
