// Stand-in of Android, not Android itself: contexts, intents and SharedPreferences kept in a
// file under the device folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Runtime;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string ClipboardService = "clipboard";

        public AssetManager Assets { get; } = new AssetManager();

        /// <summary>
        /// Each call reads the file afresh into a new object and ignores the mode. Android instead
        /// hands out one shared instance per name, so here a commit through one instance is not
        /// seen by an instance got earlier.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            new SharedPreferences(Path.Combine(Device.Folder, "data", Device.Package, "shared_prefs", name + ".xml"));

        public object GetSystemService(string name) =>
            name == InputMethodService ? new InputMethodManager() : name == ClipboardService ? new ClipboardManager() : (object)null;

        /// <summary>
        /// An intent naming an activity starts it once the current handler has returned; any
        /// other is handed on to the app that takes it, and the screen shows what that app receives.
        /// </summary>
        public void StartActivity(Intent intent)
        {
            // Android throws ActivityNotFoundException when no installed app takes an implicit
            // intent; this stub never fails and only records the intent.
            if (intent.Component != null)
                Device.Post(() => Device.Start(intent.Component));
            else
                Device.HandedOn.Add(intent);
        }

        public Java.IO.File[] GetExternalFilesDirs(string type)
        {
            var files = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Android", "data", Device.Package, "files");
            Directory.CreateDirectory(files);
            return new[] { new Java.IO.File(files) };
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraText = "android.intent.extra.TEXT";

        internal readonly Type Component;
        readonly string action;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        string type, package;
        ActivityFlags flags;

        public Intent(Context packageContext, Type type) => Component = type;
        public Intent(string action) => this.action = action;

        public Intent AddFlags(ActivityFlags flags)
        {
            this.flags |= flags;
            return this;
        }

        public Intent SetType(string type)
        {
            this.type = type;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            package = packageName;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent("android.intent.action.CHOOSER").PutExtra("android.intent.extra.TITLE", title);
            chooser.extras["android.intent.extra.INTENT"] = target;
            return chooser;
        }

        internal string Describe() => action + (package == null ? "" : " to " + package) + (type == null ? "" : " as " + type) +
            string.Concat(extras.Select(e => "\n" + e.Key + ": " + ((e.Value as Intent)?.Describe().Replace("\n", "\n  ") ?? e.Value)));
    }

    public class ClipboardManager : Java.Lang.Object
    {
        /// <summary>
        /// One clipboard for the whole device, kept until something else is put on it.
        /// </summary>
        public ClipData PrimaryClip
        {
            get => Device.Clip;
            set => Device.Clip = value;
        }
    }

    public class ClipData : Java.Lang.Object
    {
        internal string Label, Text;

        public static ClipData NewPlainText(string label, string text) => new ClipData { Label = label, Text = text };
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;
        public int Which { get; }
    }

    public interface ISharedPreferences : IDisposable
    {
        IDictionary<string, object> All { get; }
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    /// <summary>
    /// Kept as Android keeps it: a map of boolean, int and string elements in an XML file.
    /// </summary>
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public SharedPreferences(string file)
        {
            this.file = file;
            if (File.Exists(file))
                foreach (var e in XElement.Load(file).Elements())
                    values[(string)e.Attribute("name")] = e.Name == "boolean" ? (bool)e.Attribute("value")
                        : e.Name == "int" ? (int)e.Attribute("value") : (object)e.Value;
        }

        public IDictionary<string, object> All => values;
        public bool GetBoolean(string key, bool defValue) => values.TryGetValue(key, out var v) ? (bool)v : defValue;
        public int GetInt(string key, int defValue) => values.TryGetValue(key, out var v) ? (int)v : defValue;
        public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) ? (string)v : defValue;
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences preferences;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences preferences) => this.preferences = preferences;

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }

            /// <summary>
            /// A failed write throws here through XElement.Save, while Android's Commit returns
            /// false instead.
            /// </summary>
            public bool Commit()
            {
                foreach (var change in changes)
                    preferences.values[change.Key] = change.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(preferences.file));
                new XElement("map", preferences.values.Select(v => v.Value is string s
                    ? new XElement("string", new XAttribute("name", v.Key), s)
                    : new XElement(v.Value is bool ? "boolean" : "int", new XAttribute("name", v.Key), new XAttribute("value", v.Value))))
                    .Save(preferences.file);
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1,
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The app's assets, carried in its assembly under "Assets/".
    /// </summary>
    public class AssetManager : Java.Lang.Object
    {
        internal Stream Open(string fileName) =>
            Device.App.GetManifestResourceStream("Assets/" + fileName) ?? throw new FileNotFoundException(fileName);
    }
}
