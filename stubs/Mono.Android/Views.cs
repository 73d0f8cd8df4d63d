// Stand-in of Android, not Android itself: views, the options menu and the soft keyboard's manager.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        internal string Name;

        public View(Context context) => Context = context;

        public Context Context { get; }
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// This device has no soft keyboard, so no window token is handed out for one.
        /// </summary>
        public IBinder WindowToken => null;

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        /// <summary>
        /// Focus only decides where a soft keyboard types, and this device has none.
        /// </summary>
        public bool RequestFocus() => Enabled;

        internal virtual View FindViewById(int id) => Id == id ? this : null;
        internal virtual string Describe() => "";
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        internal override View FindViewById(int id) => base.FindViewById(id) ?? Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    sealed class Menu : IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem { ItemId = itemId, Title = title };
            Items.Add(item);
            return item;
        }
    }

    sealed class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        public string Title;
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        /// <summary>
        /// No soft keyboard is ever shown on this device, so there is none to hide.
        /// </summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}
