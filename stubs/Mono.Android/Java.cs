// Stand-in of Android, not Android itself: the OS, text, log and graphics pieces that the code
// calls, Android's own resource ids, and the Java classes beneath them.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.Runtime;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Layout
        {
            // aapt resource value: 0x01090008
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public interface IBinder { }

    public static class Environment
    {
        /// <summary>
        /// The device folder's sdcard.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(Directory.CreateDirectory(Path.Combine(Device.Folder, "sdcard")).FullName);
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 0x1,
        TextFlagNoSuggestions = 0x80000,
    }
}

namespace Android.Util
{
    public enum LogPriority
    {
        Verbose = 2, Debug, Info, Warn, Error, Assert,
    }

    public static class Log
    {
        /// <summary>
        /// The device's log is its standard error, one "E/TAG: message" line each.
        /// </summary>
        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            var line = $"{priority.ToString()[0]}/{tag}: {msg}";
            Console.Error.WriteLine(line);
            return line.Length;
        }
    }
}

namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal, Bold, Italic, BoldItalic,
    }

    public class Typeface : Java.Lang.Object
    {
        public TypefaceStyle Style { get; private set; }

        /// <summary>
        /// The font must be one of the app's assets, as on Android.
        /// </summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            using (mgr.Open(path))
                return new Typeface();
        }
    }
}

namespace Java.Lang
{
    /// <summary>
    /// Disposing releases only the managed peer: the object itself lives on, as a shown dialog does.
    /// </summary>
    public class Object : IDisposable
    {
        public void Dispose() { }
    }
}

namespace Java.Util
{
    public interface IMap
    {
        object Put(object key, object value);
        object Get(object key);
        bool ContainsKey(object key);
    }

    public class Hashtable : Java.Lang.Object, IMap
    {
        readonly Dictionary<object, object> map = new Dictionary<object, object>();

        public object Put(object key, object value)
        {
            map.TryGetValue(key, out var previous);
            map[key] = value;
            return previous;
        }

        public object Get(object key) => map.TryGetValue(key, out var value) ? value : null;
        public bool ContainsKey(object key) => map.ContainsKey(key);
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        readonly string path;

        public File(string path) => this.path = path;

        public string AbsolutePath => Path.GetFullPath(path);
    }
}
