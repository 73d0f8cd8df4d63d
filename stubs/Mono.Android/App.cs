// Stand-in of Android, not Android itself: activities, the application context and dialogs.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        internal View Content;
        internal Menu OptionsMenu;

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnPostCreate(Bundle savedInstanceState) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void SetContentView(int layoutResID) => Content = Device.Inflate(this, layoutResID);
        public T FindViewById<T>(int id) where T : View => (T)Content?.FindViewById(id);

        public void Finish()
        {
            // Removal is immediate and no lifecycle callback follows, whereas Android finishes the
            // activity later and calls OnPause, OnStop and OnDestroy.
            Device.Activities.Remove(this);
            Device.Dialogs.RemoveAll(d => d.Context == this);
        }

        /// <summary>
        /// The launcher comes to the front; this device has no way back to the task.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot)
        {
            Device.InBackground = true;
            return true;
        }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    public class Dialog : Java.Lang.Object
    {
        internal readonly Context Context;
        internal string Title, Message;

        internal Dialog(Context context) => Context = context;

        public void Show() => Device.Dialogs.Add(this);
        public void Dismiss() => Device.Dialogs.Remove(this);

        internal virtual string Describe() => Title + "\n" + Message;
    }

    public class AlertDialog : Dialog
    {
        internal string Button;
        internal EventHandler<DialogClickEventArgs> Click;

        internal AlertDialog(Context context) : base(context) { }

        internal override string Describe() => base.Describe() + (Button == null ? "" : "\n[" + Button + "]");

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog;

            public Builder(Context context) => dialog = new AlertDialog(context);

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Button = text;
                dialog.Click = handler;
                return this;
            }

            /// <summary>
            /// Every call returns the same dialog, whereas Android's Create builds a new one each
            /// time.
            /// </summary>
            public AlertDialog Create() => dialog;
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        /// <summary>
        /// The indeterminate argument is ignored in this stub.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialog = new ProgressDialog(context) { Title = title, Message = message };
            dialog.Show();
            return dialog;
        }
    }
}
