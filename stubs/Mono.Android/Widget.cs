// Stand-in of Android, not Android itself: the widgets that the app's layouts hold, adapters
// and toasts.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        public string Text { get; set; } = "";
        public InputTypes InputType { get; set; }

        internal override string Describe() => Text;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context) { }

        /// <summary>
        /// A change fires CheckedChange at once.
        /// </summary>
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        internal override string Describe() => (Checked ? "[x] " : "[ ] ") + Text;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    /// <summary>
    /// ItemSelected comes from the layout pass after the handler that changed the selection or
    /// the adapter: once for each change of position, and for the first position after a new adapter.
    /// </summary>
    public class AdapterView : ViewGroup
    {
        ISpinnerAdapter adapter;
        int position = -1, reported = -1;
        bool layoutPending;

        public AdapterView(Context context) : base(context) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                reported = -1;
                SetSelection(value.Count > 0 ? 0 : -1);
            }
        }

        public object SelectedItem => position >= 0 ? adapter.GetItem(position) : null;
        public int SelectedItemPosition => position;

        public void SetSelection(int position)
        {
            this.position = position;
            if (layoutPending)
                return;
            layoutPending = true;
            Device.Post(() =>
            {
                layoutPending = false;
                if (this.position < 0 || this.position == reported)
                    return;
                reported = this.position;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(reported));
            });
        }

        internal override string Describe() => adapter == null ? "" : $"{SelectedItem} ({position} of {adapter.Count})";

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(int position) => Position = position;
            public int Position { get; }
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
    }

    public interface ISpinnerAdapter
    {
        int Count { get; }
        object GetItem(int position);
    }

    public class ArrayAdapter<T> : Java.Lang.Object, ISpinnerAdapter
    {
        readonly IList<T> objects;

        /// <summary>
        /// The context and resource id are ignored, and the list is kept only for Count and
        /// GetItem. Android's ArrayAdapter uses the resource id to inflate a view for each item.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) => this.objects = objects;

        public int Count => objects.Count;
        public object GetItem(int position) => objects[position];
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text) => this.text = text;

        /// <summary>
        /// The context and duration are ignored, and Show draws nothing; it only adds the text to
        /// Device.Toasts. On Android the toast appears on screen for a short or long time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Device.Toasts.Add(text);
    }
}
