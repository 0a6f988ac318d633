// Stand-in for Mono.Android (the Android platform): the members the app calls.
using System;
using System.Collections.Generic;
namespace Java.Lang
{
    public class Object : System.IDisposable
    {
        public virtual void Dispose() { }
    }
    public sealed class String : Object
    {
        readonly string value;
        public String(string s) { value = s; }
        public override string ToString() => value;
    }
}
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }
        public File(string parent, string child) { Path = System.IO.Path.Combine(parent, child); }
        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool Mkdirs() { System.IO.Directory.CreateDirectory(Path); return true; }
        public long Length() => System.IO.File.Exists(Path) ? new System.IO.FileInfo(Path).Length : 0;
        public override string ToString() => Path;
    }
}
namespace Java.Net { public class URL : Java.Lang.Object { } }
namespace Java.Security { public class KeyStore : Java.Lang.Object { } }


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
        public IntentFilterAttribute(string[] actions) { }
        public bool AutoVerify { get; set; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
    }
    public enum Result { Canceled = 0, Ok = -1 }
    public class ActionBar : Java.Lang.Object { public virtual void Hide() { } }

    public class Activity : Context
    {
        public override void StartActivity(Intent intent) { }
        public override Java.Lang.Object GetSystemService(string name) => null;
        public override PackageManager PackageManager => null;
        public override string PackageName => null;
        public override Context ApplicationContext => null;
        public override ContentResolver ContentResolver => null;
        public override Android.Content.Res.Resources Resources => null;
        public override void SendBroadcast(Intent intent) { }
        public virtual Intent Intent { get; set; }
        public ActionBar ActionBar { get; }
        public Window Window { get; }
        public virtual LayoutInflater LayoutInflater { get; }
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnStop() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { }
        public virtual bool OnKeyDown([Android.Runtime.GeneratedEnum] Keycode keyCode, KeyEvent e) => false;
        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }
        public virtual void SetContentView(int layoutResID) { }
        public T FindViewById<T>(int id) where T : View => null;
        public virtual View FindViewById(int id) => null;
        public virtual void StartActivityForResult(Intent intent, int requestCode) { }
        public void SetResult([Android.Runtime.GeneratedEnum] Result resultCode) { }
        public void SetResult([Android.Runtime.GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void Finish() { }
        public void RunOnUiThread(Action action) { }
    }
    public class ListActivity : Activity
    {
        public ListView ListView { get; }
        public IListAdapter ListAdapter { get; set; }
        protected virtual void OnListItemClick(ListView l, View v, int position, long id) { }
        public virtual void SetSelection(int position) { }
    }
    public class ExpandableListActivity : Activity
    {
        public ExpandableListView ExpandableListView { get; }
        public virtual void SetListAdapter(IExpandableListAdapter adapter) { }
    }
}

namespace Android.Content
{
    using Android.Content.PM;
    using Android.Content.Res;
    using Android.Database;
    using Android.OS;

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";
        public const string InputMethodService = "input_method";
        public abstract void StartActivity(Intent intent);
        public abstract Java.Lang.Object GetSystemService(string name);
        public abstract PackageManager PackageManager { get; }
        public abstract string PackageName { get; }
        public abstract Context ApplicationContext { get; }
        public abstract ContentResolver ContentResolver { get; }
        public abstract Resources Resources { get; }
        public abstract void SendBroadcast(Intent intent);
    }
    [Flags] public enum ActivityFlags { ClearTop = 0x04000000 }
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public Intent() { }
        public Intent(string action) { }
        public Intent(string action, Android.Net.Uri uri) { }
        public Intent(Context packageContext, Type type) { }
        public Android.Net.Uri Data { get; }
        public Intent AddFlags(ActivityFlags flags) => this;
        public Intent PutExtra(string name, string value) => this;
        public Intent PutExtra(string name, bool value) => this;
        public Intent PutExtra(string name, int value) => this;
        public Intent PutExtra(string name, string[] value) => this;
        public Intent PutExtra(string name, IParcelable value) => this;
        public Intent PutStringArrayListExtra(string name, IList<string> value) => this;
        public string GetStringExtra(string name) => null;
        public bool GetBooleanExtra(string name, bool defaultValue) => defaultValue;
        public int GetIntExtra(string name, int defaultValue) => defaultValue;
        public IList<string> GetStringArrayListExtra(string name) => null;
        public Intent SetData(Android.Net.Uri data) => this;
        public Intent SetType(string type) => this;
        public Intent SetDataAndType(Android.Net.Uri data, string type) => this;
        public Intent SetAction(string action) => this;
        public static Intent CreateChooser(Intent target, string title) => target;
    }
    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => contentUri;
    }
    public class ContentResolver : Java.Lang.Object
    {
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null;
    }
}

namespace Android.Content.PM
{
    [Flags] public enum ConfigChanges { Orientation = 0x80 }
    [Flags] public enum PackageInfoFlags { MatchDefaultOnly = 0x10000 }
    public class PackageInfo : Java.Lang.Object { public string VersionName { get; set; } }
    public class ResolveInfo : Java.Lang.Object { }
    public abstract class PackageManager : Java.Lang.Object
    {
        public abstract IList<ResolveInfo> QueryIntentActivities(Android.Content.Intent intent, PackageInfoFlags flags);
        public abstract PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags);
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object { }
    public class Resources : Java.Lang.Object
    {
        public virtual Android.Util.DisplayMetrics DisplayMetrics { get; }
        public virtual string GetString(int id) => null;
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object { public int HeightPixels { get; set; } }
}

namespace Android.OS
{
    public interface IParcelable { }
    public sealed class Bundle : Java.Lang.Object
    {
        public void PutString(string key, string value) { }
        public void PutInt(string key, int value) { }
        public void PutBoolean(string key, bool value) { }
        public string GetString(string key) => null;
        public int GetInt(string key) => 0;
        public int GetInt(string key, int defaultValue) => defaultValue;
        public bool GetBoolean(string key, bool defaultValue) => defaultValue;
    }
    public sealed class Message : Java.Lang.Object { }
    public class Environment : Java.Lang.Object
    {
        public static string DirectoryDownloads => "Download";
        public static string DirectoryPictures => "Pictures";
        public static Java.IO.File ExternalStorageDirectory => null;
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => null;
    }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        public static Uri Parse(string uriString) => null;
        public static Uri FromFile(Java.IO.File file) => null;
        public abstract IList<string> PathSegments { get; }
        public abstract string Path { get; }
        public abstract string Authority { get; }
    }
    public class NetworkInfo : Java.Lang.Object { public bool IsConnected { get; } }
    public class ConnectivityManager : Java.Lang.Object { public virtual NetworkInfo ActiveNetworkInfo { get; } }
}

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public virtual IList<string> AllProviders { get; }
        public virtual bool IsProviderEnabled(string provider) => false;
    }
}

namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
        public sealed class Images : Java.Lang.Object { public sealed class Media : Java.Lang.Object { public static Android.Net.Uri ExternalContentUri => null; } }
        public sealed class Video : Java.Lang.Object { public sealed class Media : Java.Lang.Object { public static Android.Net.Uri ExternalContentUri => null; } }
        public sealed class Audio : Java.Lang.Object { public sealed class Media : Java.Lang.Object { public static Android.Net.Uri ExternalContentUri => null; } }
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        bool MoveToFirst();
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        void Close();
    }
}
namespace Android.Database.Sqlite { public class SQLiteOpenHelper : Java.Lang.Object { } }
namespace Android.Media { public class MediaScannerConnection : Java.Lang.Object { } }
namespace Android.Graphics.Drawables { public class Drawable : Java.Lang.Object { } }

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object { }
    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutHeight { get; set; }
            public int OutWidth { get; set; }
        }
        public static Bitmap DecodeFile(string pathName, Options opts) => null;
    }
    public struct Color
    {
        public Color(int r, int g, int b) { R = (byte)r; G = (byte)g; B = (byte)b; A = 255; }
        public byte R, G, B, A;
    }
}

namespace Android.Text
{
    [Flags] public enum InputTypes { Null = 0, ClassNumber = 2, ClassPhone = 3, TextVariationEmailAddress = 0x20, TextVariationPersonName = 0x60 }
    public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.Views
{
    using Android.Content;
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum GravityFlags { Center = 17 }
    [Flags] public enum SoftInput { StateHidden = 2, StateAlwaysHidden = 3, AdjustPan = 0x20 }
    public enum FocusSearchDirection { Down = 130 }
    public enum Keycode { Back = 4 }
    public enum ScrollbarStyles { OutsideOverlay = 0x2000000 }
    public class KeyEvent : Java.Lang.Object { }
    public sealed class MotionEvent : Java.Lang.Object { public float GetX() => 0; public float GetY() => 0; }
    public class View : Java.Lang.Object
    {
        public View(Context context) { }
        public class TouchEventArgs : EventArgs { public bool Handled { get; set; } public MotionEvent Event { get; } }
        public class FocusChangeEventArgs : EventArgs { }
        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public T FindViewById<T>(int id) where T : View => null;
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; }
        public virtual int Id { get; set; }
        public int Height { get; }
        public Context Context { get; }
        public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
        public virtual bool Focusable { get; set; }
        public virtual bool FocusableInTouchMode { get; set; }
        public virtual bool Clickable { get; set; }
        public virtual ScrollbarStyles ScrollBarStyle { get; set; }
        public virtual bool ScrollbarFadingEnabled { get; set; }
        public virtual bool PerformClick() => true;
        public bool RequestFocus() => true;
    }
    public abstract class ViewGroup : View
    {
        protected ViewGroup(Context context) : base(context) { }
        public class LayoutParams : Java.Lang.Object
        {
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Height = height; }
            public int Height { get; set; }
        }
        public virtual void AddView(View child) { }
        public virtual void RemoveAllViews() { }
    }
    public abstract class Window : Java.Lang.Object { public virtual void SetSoftInputMode(SoftInput mode) { } }
    public abstract class LayoutInflater : Java.Lang.Object { public virtual View Inflate(int resource, ViewGroup root) => null; }
    public interface IMenu { IMenuItem GetItem(int index); }
    public interface ISubMenu : IMenu { }
    public interface IMenuItem { IMenuItem SetIntent(Intent intent); Intent Intent { get; } ISubMenu SubMenu { get; } }
    public class MenuInflater : Java.Lang.Object { public virtual void Inflate(int menuRes, IMenu menu) { } }
}

namespace Android.Views.InputMethods
{
    [Flags] public enum ShowFlags { Implicit = 1 }
    public sealed class InputMethodManager : Java.Lang.Object { public bool ShowSoftInput(Android.Views.View view, ShowFlags flags) => true; }
}

namespace Android.Widget
{
    using Android.Content;
    using Android.Views;
    public enum ToastLength { Short = 0, Long = 1 }
    public class Toast : Java.Lang.Object
    {
        public static Toast MakeText(Context context, string text, ToastLength duration) => null;
        public virtual void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
        public virtual void Show() { }
    }
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; }
        public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;
        public virtual Android.Text.InputTypes InputType { get; set; }
        public virtual GravityFlags Gravity { get; set; }
        public virtual float TextSize { get; set; }
        public virtual void SetTextColor(Android.Graphics.Color color) { }
        public virtual void SetTextAppearance(Context context, int resId) { }
    }
    public class EditText : TextView { public EditText(Context c) : base(c) { } }
    public class Button : TextView { public Button(Context c) : base(c) { } }
    public class CompoundButton : Button { public CompoundButton(Context c) : base(c) { } public virtual bool Checked { get; set; } }
    public class CheckBox : CompoundButton { public CheckBox(Context c) : base(c) { } }
    public class RadioButton : CompoundButton { public RadioButton(Context c) : base(c) { } }
    public class ImageView : View
    {
        public ImageView(Context c) : base(c) { }
        public virtual void SetImageResource(int resId) { }
        public virtual void SetImageBitmap(Android.Graphics.Bitmap bm) { }
    }
    public class ImageButton : ImageView { public ImageButton(Context c) : base(c) { } }
    public class ProgressBar : View { public ProgressBar(Context c) : base(c) { } public virtual int Progress { get; set; } }
    public class ScrollView : ViewGroup { public ScrollView(Context c) : base(c) { } public bool FullScroll(FocusSearchDirection direction) => true; }
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context c) : base(c) { }
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height, float weight) : base(width, height) { }
        }
    }
    public interface IAdapter { int Count { get; } }
    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }
    public interface IExpandableListAdapter { }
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
        public class ItemSelectedEventArgs : EventArgs { public int Position { get; } }
        public int Count { get; }
        public int SelectedItemPosition { get; }
        public virtual bool PerformItemClick(View view, int position, long id) => true;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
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
    }
    public class ListView : AbsListView { public ListView(Context c) : base(c) { } public override IListAdapter Adapter { get; set; } }
    public class ExpandableListView : ListView { public ExpandableListView(Context c) : base(c) { } }
    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context c) : base(c) { }
        public override ISpinnerAdapter Adapter { get; set; }
        public void SetSelection(int position) { }
    }
    public class Spinner : AbsSpinner { public Spinner(Context c) : base(c) { } }
    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context context, View anchor) { }
        public class MenuItemClickEventArgs : EventArgs { public IMenuItem Item { get; } }
        public IMenu Menu { get; }
        public MenuInflater MenuInflater { get; }
        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
        public void Show() { }
    }
}

namespace Android.Webkit
{
    using Android.Content;
    public abstract class WebSettings : Java.Lang.Object
    {
        public enum ZoomDensity { Medium = 100 }
        public abstract bool LoadWithOverviewMode { get; set; }
        public abstract bool UseWideViewPort { get; set; }
        public abstract bool JavaScriptEnabled { get; set; }
        public abstract bool BuiltInZoomControls { get; set; }
        public abstract bool DisplayZoomControls { get; set; }
        public abstract bool AllowContentAccess { get; set; }
        public abstract bool AllowFileAccess { get; set; }
        public abstract ZoomDensity DefaultZoom { get; set; }
        public abstract void SetSupportZoom(bool support);
    }
    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Context c) : base(c) { }
        public virtual WebSettings Settings { get; }
        public virtual void SetWebViewClient(WebViewClient client) { }
        public virtual void LoadUrl(string url) { }
        public virtual void ClearCache(bool includeDiskFiles) { }
        public virtual bool CanGoBack() => false;
        public virtual void GoBack() { }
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
