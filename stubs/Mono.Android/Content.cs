// Stand-in for Mono.Android's Android.Content, Android.Content.PM, Android.Content.Res, Android.Util,
// Android.OS, Android.Net, Android.Locations, Android.Provider, Android.Database (and the placeholder
// namespaces Android.Database.Sqlite, Android.Media): intents, extras, bundles, URIs, system services,
// the package manager and the fake media store. Only the members the app calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Content
{
    using Android.App;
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
        /// <summary>Stand-in only: the device this context runs on.</summary>
        internal abstract Dispositivo Dispositivo { get; }
        /// <summary>Stand-in only: the app assembly whose Resource class and Resources folder apply.</summary>
        internal abstract System.Reflection.Assembly AppAssembly { get; }
    }

    /// <summary>Thrown by StartActivity when no activity handles an intent (as on Android).</summary>
    public class ActivityNotFoundException : System.Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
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
        internal const string ActionChooser = "android.intent.action.CHOOSER";
        internal const string ExtraIntent = "android.intent.extra.INTENT";

        internal string action, type;
        internal Android.Net.Uri data;
        internal Type component;
        internal ActivityFlags flags;
        internal readonly Bundle extras = new Bundle();

        public Intent() { }
        public Intent(string action) { this.action = action; }
        public Intent(string action, Android.Net.Uri uri) { this.action = action; data = uri; }
        /// <summary>
        /// The context argument is ignored and only the class is kept, whereas on Android the
        /// context supplies the package name of the component.
        /// </summary>
        public Intent(Context packageContext, Type type) { component = type; }

        public Android.Net.Uri Data => data;
        public Intent AddFlags(ActivityFlags flags) { this.flags |= flags; return this; }
        public Intent PutExtra(string name, string value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { extras.Put(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { extras.Put(name, value?.ToArray()); return this; }
        public Intent PutExtra(string name, IParcelable value) { extras.Put(name, value); return this; }
        public Intent PutStringArrayListExtra(string name, IList<string> value)
        { extras.Put(name, value == null ? null : new List<string>(value)); return this; }
        public string GetStringExtra(string name) => extras.Get<string>(name, null);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras.Get(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => extras.Get(name, defaultValue);
        public IList<string> GetStringArrayListExtra(string name) => extras.Get<List<string>>(name, null);
        /// <summary>As on Android, setting the data clears the type and setting the type clears the data.</summary>
        public Intent SetData(Android.Net.Uri data) { this.data = data; type = null; return this; }
        public Intent SetType(string type) { this.type = type; data = null; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { this.data = data; this.type = type; return this; }
        public Intent SetAction(string action) { this.action = action; return this; }
        public static Intent CreateChooser(Intent target, string title)
        {
            var i = new Intent(ActionChooser);
            i.extras.Put(ExtraIntent, target);
            i.extras.Put("android.intent.extra.TITLE", title);
            return i;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (component != null) parts.Add("cmp=" + component.Name);
            if (action != null) parts.Add("act=" + action);
            if (data != null) parts.Add("dat=" + data);
            if (type != null) parts.Add("typ=" + type);
            if (flags != 0) parts.Add("flg=" + flags);
            if (extras.Count > 0) parts.Add("extras=" + extras);
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id)
            => Android.Net.Uri.Parse(contentUri.ToString().TrimEnd('/') + "/" + id);
    }

    /// <summary>A fake media store: content://media/external/images/media/&lt;id&gt; (and the downloads
    /// provider) resolve, in the "_data" column, to files registered by the device's gallery.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        readonly Dispositivo dev;
        internal ContentResolver(Dispositivo dev) { this.dev = dev; }

        /// <summary>
        /// Only a selection of "_id=?" (spaces ignored) is honoured; any other selection and the
        /// sort order are ignored, and the cursor has at most one row in which only "_data" gets a
        /// value, other projected columns being null, unlike a real provider.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            string s = uri.ToString().TrimEnd('/');
            string id = null;
            if (selection != null && selection.Replace(" ", "") == "_id=?" && selectionArgs != null && selectionArgs.Length > 0)
            {
                id = selectionArgs[0];
            }
            else
            {
                int slash = s.LastIndexOf('/');
                id = s.Substring(slash + 1);
                s = s.Substring(0, slash);
            }
            string path = dev.ResolverConteudo(s, id);
            var row = path == null ? null : (projection ?? new[] { "_data" }).Select(c => c == "_data" ? path : null).ToArray();
            return new Cursor(projection ?? new[] { "_data" }, row);
        }

        sealed class Cursor : Java.Lang.Object, ICursor
        {
            readonly string[] cols, row;
            bool on;
            public Cursor(string[] cols, string[] row) { this.cols = cols; this.row = row; }
            public bool MoveToFirst() => on = row != null;
            public int GetColumnIndexOrThrow(string columnName)
            {
                int i = Array.IndexOf(cols, columnName);
                // A missing column throws ArgumentException here; Mono.Android surfaces Java's
                // IllegalArgumentException instead.
                if (i < 0) throw new ArgumentException("column '" + columnName + "' does not exist");
                return i;
            }
            public string GetString(int columnIndex)
            {
                // Reading with no current row throws InvalidOperationException here, where Android
                // throws CursorIndexOutOfBoundsException.
                if (!on) throw new InvalidOperationException("CursorIndexOutOfBoundsException: cursor is not on a row");
                return row[columnIndex];
            }
            public void Close() { }
        }
    }
}

namespace Android.Content.PM
{
    using Android.App;
    [Flags] public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }
    [Flags] public enum PackageInfoFlags { MatchDefaultOnly = 0x10000 }
    public class PackageInfo : Java.Lang.Object { public string VersionName { get; set; } }
    public class ResolveInfo : Java.Lang.Object { }

    public class PackageManager : Java.Lang.Object
    {
        readonly Dispositivo dev;
        readonly System.Reflection.Assembly app;
        internal PackageManager(Dispositivo dev, System.Reflection.Assembly app) { this.dev = dev; this.app = app; }

        /// <summary>One match when the device has an app for the intent (the camera is switchable).</summary>
        public IList<ResolveInfo> QueryIntentActivities(Android.Content.Intent intent, PackageInfoFlags flags)
        {
            // The flags are ignored and the list holds at most one empty ResolveInfo, unlike
            // Android, which filters by the flags and fills in each match.
            var list = new List<ResolveInfo>();
            if (dev.TemAtividadePara(intent)) list.Add(new ResolveInfo());
            return list;
        }

        /// <summary>VersionName comes from the app's Properties/AndroidManifest.xml (android:versionName).</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var r = Recursos.De(app);
            // An unknown package throws InvalidOperationException here; Android throws
            // PackageManager.NameNotFoundException.
            if (packageName != r.PackageName)
                throw new InvalidOperationException("NameNotFoundException: " + packageName);
            return new PackageInfo { VersionName = dev.VersionNameOverride ?? r.VersionName };
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object { }

    public class Resources : Java.Lang.Object
    {
        readonly System.Reflection.Assembly app;
        internal Resources(System.Reflection.Assembly app) { this.app = app; }
        /// <summary>
        /// Fixed at 1080 by 1920 pixels whatever the screen, unlike Android, which reports the
        /// device's real metrics.
        /// </summary>
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { HeightPixels = 1920, WidthPixels = 1080 };
        /// <summary>Resource.String.&lt;name&gt; looked up in Resources/values/Strings.xml.</summary>
        public string GetString(int id)
        {
            var r = Recursos.De(app);
            return r.Texto(r.Nome("String", id));
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int HeightPixels { get; set; }
        public int WidthPixels { get; set; }
    }
}

namespace Android.OS
{
    public interface IParcelable { }

    /// <summary>Typed key/value store; a getter returns its default when the key is missing or holds another type.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        internal void Put(string key, object value) { lock (map) map[key] = value; }
        internal T Get<T>(string key, T def)
        {
            lock (map) return map.TryGetValue(key, out var v) && v is T t ? t : def;
        }
        internal int Count { get { lock (map) return map.Count; } }
        internal Dictionary<string, object> Copia() { lock (map) return new Dictionary<string, object>(map); }
        public void PutString(string key, string value) => Put(key, value);
        public void PutInt(string key, int value) => Put(key, value);
        public void PutBoolean(string key, bool value) => Put(key, value);
        public string GetString(string key) => Get<string>(key, null);
        public int GetInt(string key) => Get(key, 0);
        public int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public bool GetBoolean(string key, bool defaultValue) => Get(key, defaultValue);
        public override string ToString()
            => "{" + string.Join(", ", Copia().Select(kv => kv.Key + "=" + Mostrar(kv.Value))) + "}";
        internal static string Mostrar(object v)
        {
            if (v == null) return "null";
            if (v is string s) return "\"" + s + "\"";
            if (v is System.Collections.IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Mostrar)) + "]";
            if (v is bool b) return b ? "true" : "false";
            return v.ToString();
        }
    }

    public sealed class Message : Java.Lang.Object { }

    /// <summary>External storage is $HOME/sdcard (Dispositivo.SdcardFolder), created on demand.</summary>
    public class Environment : Java.Lang.Object
    {
        public static string DirectoryDownloads => "Download";
        public static string DirectoryPictures => "Pictures";
        public static Java.IO.File ExternalStorageDirectory
        {
            // Reading this property, like GetExternalStoragePublicDirectory, creates the folder;
            // on Android neither creates any directory.
            get { System.IO.Directory.CreateDirectory(Android.App.Dispositivo.SdcardFolder); return new Java.IO.File(Android.App.Dispositivo.SdcardFolder); }
        }
        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            string p = System.IO.Path.Combine(Android.App.Dispositivo.SdcardFolder, type);
            System.IO.Directory.CreateDirectory(p);
            return new Java.IO.File(p);
        }
    }
}

namespace Android.Net
{
    /// <summary>android.net.Uri: hierarchical (scheme://authority/path?query) and opaque (scheme:ssp) forms.
    /// PathSegments are decoded; Authority and Path are null for opaque URIs.</summary>
    public sealed class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;
        readonly string scheme, authority, encodedPath;
        readonly bool opaque;

        Uri(string s)
        {
            text = s;
            int end = s.IndexOfAny(new[] { '/', '?', '#' });
            int colon = s.IndexOf(':');
            string rest = s;
            if (colon > 0 && (end < 0 || colon < end))
            {
                scheme = s.Substring(0, colon);
                rest = s.Substring(colon + 1);
                opaque = !rest.StartsWith("/");
            }
            if (opaque) return;
            int q = rest.IndexOfAny(new[] { '?', '#' });
            if (q >= 0) rest = rest.Substring(0, q);
            if (rest.StartsWith("//"))
            {
                rest = rest.Substring(2);
                int slash = rest.IndexOf('/');
                authority = System.Uri.UnescapeDataString(slash < 0 ? rest : rest.Substring(0, slash));
                rest = slash < 0 ? "" : rest.Substring(slash);
            }
            encodedPath = rest;
        }

        public static Uri Parse(string uriString)
        {
            if (uriString == null) throw new ArgumentNullException(nameof(uriString));
            return new Uri(uriString);
        }
        public static Uri FromFile(Java.IO.File file)
        {
            string path = file.AbsolutePath;
            string enc = string.Join("/", path.Split('/').Select(System.Uri.EscapeDataString));
            return new Uri("file://" + enc);
        }
        public IList<string> PathSegments
            => opaque || string.IsNullOrEmpty(encodedPath)
                ? new List<string>()
                : encodedPath.Split('/').Where(x => x.Length > 0).Select(System.Uri.UnescapeDataString).ToList();
        public string Path => opaque ? null : System.Uri.UnescapeDataString(encodedPath ?? "");
        public string Authority => opaque ? null : authority;
        internal string Scheme => scheme;
        public override string ToString() => text;
    }

    public class NetworkInfo : Java.Lang.Object { public bool IsConnected { get; internal set; } }

    /// <summary>Online unless Dispositivo.Online is false (then ActiveNetworkInfo is null).</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        readonly Android.App.Dispositivo dev;
        internal ConnectivityManager(Android.App.Dispositivo dev) { this.dev = dev; }
        public NetworkInfo ActiveNetworkInfo => dev.Online ? new NetworkInfo { IsConnected = true } : null;
    }
}

namespace Android.Locations
{
    /// <summary>Has a "gps" provider, enabled only when Dispositivo.GpsLigado (default off).</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        readonly Android.App.Dispositivo dev;
        internal LocationManager(Android.App.Dispositivo dev) { this.dev = dev; }
        /// <summary>
        /// A fixed list; "network" always reports enabled and "passive" never, whereas Android
        /// reports each provider from the device's settings.
        /// </summary>
        public IList<string> AllProviders => new List<string> { "passive", "network", GpsProvider };
        public bool IsProviderEnabled(string provider) => provider == GpsProvider ? dev.GpsEnabled : provider == "network";
    }
}

namespace Android.Provider
{
    public sealed class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
        public sealed class Images : Java.Lang.Object { public sealed class Media : Java.Lang.Object { public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media"); } }
        public sealed class Video : Java.Lang.Object { public sealed class Media : Java.Lang.Object { public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/video/media"); } }
        public sealed class Audio : Java.Lang.Object { public sealed class Media : Java.Lang.Object { public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/audio/media"); } }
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

// Imported by the app but unused: placeholders so the namespaces exist (see android-surface.md §1.99
// for the names that must NOT be defined here).
namespace Android.Database.Sqlite { public class SQLiteOpenHelper : Java.Lang.Object { } }
namespace Android.Media { public class MediaScannerConnection : Java.Lang.Object { } }
