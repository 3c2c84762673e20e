// Stand-in for Android.Widget of Mono.Android: the widgets that the app's layouts and code use, their
// adapters, toasts and popup menus, as the device stand-in shows and drives them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get => text;
            set { Device.Current.CheckThread(); text = value ?? ""; }
        }

        public Typeface Typeface { get; set; }
        public GravityFlags Gravity { get; set; }
        internal bool Password { get; set; }

        public void SetTextColor(Color color)
        {
        }

        public void SetMaxWidth(int maxpixels)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context)
        {
        }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context)
        {
        }
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }
        public abstract object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override object GetItem(int position) => this[position];
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly int resource;
        readonly T[] objects;

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects;
        }

        public override int Count => objects.Length;
        public override T this[int position] => objects[position];
        public override long GetItemId(int position) => position;

        /// <summary>
        /// Ignored, so drop-down rows use the same resource as GetView, where Android inflates this
        /// one for the open list.
        /// </summary>
        public void SetDropDownViewResource(int resource)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = (TextView)(convertView ?? LayoutInflater.FromContext(context).Inflate(resource, null));
            view.Text = objects[position]?.ToString();
            return view;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        public BaseAdapter Adapter { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        /// <summary>
        /// With no adapter this throws, where Android returns null for a missing adapter or a
        /// negative position.
        /// </summary>
        public object GetItemAtPosition(int position) => Adapter.GetItem(position);

        internal void PerformItemClick(int position) =>
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context)
        {
        }

        /// <summary>
        /// Starts at 0 even with no rows, and changing it raises no selection event; Android
        /// reports -1 when nothing is selected and notifies the ItemSelected listener.
        /// </summary>
        public int SelectedItemPosition { get; set; }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public bool FastScrollEnabled { get; set; }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The context and duration are ignored; Show only records the text on the device instead
        /// of displaying it.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Device.Current.ShowToast(text);
    }

    public class PopupMenu
    {
        public PopupMenu(Context context, View anchor)
        {
        }

        public IMenu Menu { get; } = new MenuBuilder();

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public void Inflate(int menuRes) => Device.Current.InflateMenu(menuRes, (MenuBuilder)Menu);

        public void Show() => Device.Current.Popup = this;

        internal void Click(IMenuItem item) => MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
            }

            public IMenuItem Item { get; }
        }
    }
}
