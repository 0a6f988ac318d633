// Stand-in for the Java runtime types of Mono.Android (Java.Lang, Java.IO, Java.Net, Java.Security):
// only the members the app calls, mapped onto the host's .NET types and real file system.
namespace Java.Lang
{
    /// <summary>Base of every Android object. Dispose is a no-op: the object stays usable.</summary>
    public class Object : System.IDisposable
    {
        public virtual void Dispose() { }
        /// <summary>An int becomes a java.lang.Integer and converts back, as in Xamarin.</summary>
        public static implicit operator Object(int value) => new Integer(value);
        public static explicit operator int(Object value) => ((Integer)value).IntValue();
    }
    public sealed class Integer : Object
    {
        readonly int value;
        public Integer(int value) { this.value = value; }
        public int IntValue() => value;
        public override string ToString() => value.ToString();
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
    /// <summary>java.io.File on the host file system; ToString returns the path.</summary>
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }
        public File(string parent, string child) { Path = System.IO.Path.Combine(parent, child); }
        public File(File parent, string child) { Path = System.IO.Path.Combine(parent.Path, child); }
        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool Mkdirs()
        {
            if (Exists()) return false;
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }
        public long Length() => System.IO.File.Exists(Path) ? new System.IO.FileInfo(Path).Length : 0;
        public override string ToString() => Path;
    }
}

// Imported by the app but no type of them is used: one placeholder each so the namespaces exist.
namespace Java.Net { public class URL : Java.Lang.Object { } }
namespace Java.Security { public class KeyStore : Java.Lang.Object { } }
