// Stand-in of Android, not Android itself: the device that the app runs on here. It holds the
// app's assembly, the activity stack, the main looper (one thread at a time with its
// SynchronizationContext) and what the screen shows. The Device launcher and the tests start the
// app and touch it through this class alone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // The app's ids are fixed when it is built, so there is nothing to update on this device.
        public static void UpdateIdValues() { }
    }

    public static class Device
    {
        static readonly Looper looper = new Looper();
        internal static readonly List<Activity> Activities = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly List<string> Toasts = new List<string>();
        internal static readonly List<Intent> HandedOn = new List<Intent>();
        internal static ClipData Clip;
        internal static bool InBackground;

        public static Assembly App { get; private set; }

        /// <summary>
        /// The device folder: the environment variable ANDROID_DEVICE, else "device" in the current folder.
        /// </summary>
        public static string Folder => Path.GetFullPath(System.Environment.GetEnvironmentVariable("ANDROID_DEVICE") ?? "device");

        internal static string Package => (string)XElement.Load(App.GetManifestResourceStream("AndroidManifest.xml")).Attribute("package");

        /// <summary>
        /// The activity on the screen; null once the app is closed or moved behind the launcher.
        /// </summary>
        public static Activity Current => InBackground ? null : Activities.LastOrDefault();

        /// <summary>
        /// Starts the app's MainLauncher activity afresh and runs until it is idle.
        /// </summary>
        public static void Launch(Assembly app)
        {
            App = app;
            Activities.Clear();
            Dialogs.Clear();
            Toasts.Clear();
            HandedOn.Clear();
            Clip = null;
            InBackground = false;
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Run(() => Start(launcher));
        }

        internal static void Start(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            Activities.Add(activity);
            activity.OnCreate(null);
            activity.OnPostCreate(null);
            var menu = new Menu();
            if (activity.OnCreateOptionsMenu(menu))
                activity.OptionsMenu = menu;
        }

        /// <summary>
        /// Runs the action on the UI thread, then all that it posts, until nothing is left to do.
        /// </summary>
        public static void Run(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(looper);
            try
            {
                Post(action);
                looper.RunUntilIdle();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        internal static void Post(Action action) => looper.Post(_ => action(), null);

        /// <summary>
        /// One touch of the screen: tap ID, type ID TEXT, pick ID POSITION, check ID, menu TITLE, ok
        /// or back. A command that the screen cannot take throws ArgumentException before the app sees it.
        /// </summary>
        public static void Touch(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, 3);
            var activity = Current ?? throw new ArgumentException("The app is not on the screen.");
            var dialog = Dialogs.LastOrDefault();
            View view = null;
            if (words[0] == "tap" || words[0] == "type" || words[0] == "pick" || words[0] == "check")
            {
                if (dialog != null)
                    throw new ArgumentException("A dialog is open: ok closes it.");
                var field = words.Length > 1 ? ResourceClass("Id").GetField(words[1]) : null;
                view = field == null ? null : activity.FindViewById<View>((int)field.GetValue(null));
                if (view == null)
                    throw new ArgumentException("No view " + (words.Length > 1 ? words[1] : "named") + " on this screen.");
                if (!view.Enabled)
                    throw new ArgumentException(words[1] + " is disabled.");
            }
            Action touch;
            switch (words[0])
            {
                case "tap": touch = () => view.PerformClick(); break;
                case "type": touch = () => ((TextView)view).Text = words.Length > 2 ? words[2] : ""; break;
                case "pick": touch = () => ((Spinner)view).SetSelection(int.Parse(words[2])); break;
                case "check": touch = () => ((CompoundButton)view).Checked = !((CompoundButton)view).Checked; break;
                case "menu":
                    var item = activity.OptionsMenu?.Items.FirstOrDefault(i => i.Title == command.Trim().Substring(4).Trim())
                        ?? throw new ArgumentException("No such menu item.");
                    touch = () => activity.OnOptionsItemSelected(item);
                    break;
                case "ok":
                    var alert = dialog as AlertDialog;
                    if (alert?.Button == null)
                        throw new ArgumentException("No dialog with OK is open.");
                    touch = () => { alert.Click?.Invoke(alert, new DialogClickEventArgs(-3)); alert.Dismiss(); };
                    break;
                case "back": touch = () => { if (dialog != null) dialog.Dismiss(); else activity.Finish(); }; break;
                default: throw new ArgumentException("Unknown command: " + command);
            }
            Run(touch);
        }

        /// <summary>
        /// What the screen shows: each view by id, the menu, dialogs, the clipboard, and the toasts
        /// and what other apps received since the last look.
        /// </summary>
        public static string Screen()
        {
            var screen = new StringBuilder();
            // Each entry's further lines are indented under its first.
            void Show(string entry) => screen.AppendLine(entry.Replace("\n", "\n  "));
            var activity = Current;
            if (activity == null)
                Show("(home screen: the app is closed)");
            else
            {
                Show("== " + activity.GetType().GetCustomAttribute<ActivityAttribute>()?.Label + " ==");
                foreach (var view in Views(activity.Content).Where(v => v.Name != null))
                    Show(view.Name + ": " + view.Describe() + (view.Enabled ? "" : " (disabled)"));
                if (activity.OptionsMenu != null)
                    Show("menu: " + string.Join(" | ", activity.OptionsMenu.Items.Select(i => i.Title)));
            }
            foreach (var dialog in Dialogs)
                Show("dialog: " + dialog.Describe());
            foreach (var toast in Toasts)
                Show("toast: " + toast);
            Toasts.Clear();
            if (Clip != null)
                Show("clipboard: " + Clip.Text);
            foreach (var intent in HandedOn)
                Show("handed on: " + intent.Describe());
            HandedOn.Clear();
            return screen.ToString();
        }

        static IEnumerable<View> Views(View view) =>
            view == null ? Enumerable.Empty<View>() : new[] { view }.Concat((view as ViewGroup)?.Children.SelectMany(Views) ?? Enumerable.Empty<View>());

        static Type ResourceClass(string kind) => App.GetTypes().First(t => t.Name == "Resource").GetNestedType(kind);

        /// <summary>
        /// Inflates the app's layout with this id from its assembly, as an APK carries it.
        /// </summary>
        internal static View Inflate(Context context, int layoutResId)
        {
            var name = ResourceClass("Layout").GetFields().First(f => (int)f.GetValue(null) == layoutResId).Name;
            using var stream = App.GetManifestResourceStream("layout/" + name + ".xml");
            return Inflate(context, XElement.Load(stream));
        }

        static View Inflate(Context context, XElement element)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName), context);
            var id = (string)element.Attribute(android + "id");
            if (id != null)
            {
                view.Name = id.Substring(id.IndexOf('/') + 1);
                view.Id = (int)ResourceClass("Id").GetField(view.Name).GetValue(null);
            }
            if (view is TextView text)
                text.Text = (string)element.Attribute(android + "text") ?? "";
            if (view is ViewGroup group)
                group.Children.AddRange(element.Elements().Select(e => Inflate(context, e)));
            return view;
        }

        /// <summary>
        /// The main looper: work posted to the UI thread, and the async void handlers still
        /// running, which keep it from being idle.
        /// </summary>
        sealed class Looper : SynchronizationContext
        {
            readonly Queue<(SendOrPostCallback callback, object state)> queue = new Queue<(SendOrPostCallback, object)>();
            int operations;

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (queue)
                {
                    queue.Enqueue((d, state));
                    Monitor.PulseAll(queue);
                }
            }

            public override void OperationStarted()
            {
                lock (queue)
                    operations++;
            }

            public override void OperationCompleted()
            {
                lock (queue)
                {
                    operations--;
                    Monitor.PulseAll(queue);
                }
            }

            public override SynchronizationContext CreateCopy() => this;

            public void RunUntilIdle()
            {
                while (true)
                {
                    (SendOrPostCallback callback, object state) work;
                    lock (queue)
                    {
                        while (queue.Count == 0)
                        {
                            if (operations == 0)
                                return;
                            Monitor.Wait(queue);
                        }
                        work = queue.Dequeue();
                    }
                    work.callback(work.state);
                }
            }
        }
    }
}
