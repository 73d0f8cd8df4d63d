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

        public AssetManager Assets { get; } = new AssetManager();

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            new SharedPreferences(Path.Combine(Device.Folder, "data", Device.Package, "shared_prefs", name + ".xml"));

        public object GetSystemService(string name) => name == InputMethodService ? new InputMethodManager() : null;

        /// <summary>
        /// An intent naming an activity starts it once the current handler has returned.
        /// </summary>
        public void StartActivity(Intent intent) => Device.Post(() => Device.Start(intent.Component));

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
        internal readonly Type Component;
        ActivityFlags flags;

        public Intent(Context packageContext, Type type) => Component = type;

        public Intent AddFlags(ActivityFlags flags)
        {
            this.flags |= flags;
            return this;
        }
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
