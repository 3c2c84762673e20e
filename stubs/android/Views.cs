// Stand-in for Android.Views of Mono.Android: the view tree that layouts inflate into, and popup menus'
// items. Nothing is drawn; the device stand-in prints what is visible.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17,
    }

    public class View
    {
        ViewStates visibility;
        bool enabled = true;

        public View(Context context)
        {
        }

        public int Id { get; set; } = -1;
        public ViewGroup Parent { get; internal set; }

        public ViewStates Visibility
        {
            get => visibility;
            set { Device.Current.CheckThread(); visibility = value; }
        }

        public bool Enabled
        {
            get => enabled;
            set { Device.Current.CheckThread(); enabled = value; }
        }

        internal bool Shown => Visibility == ViewStates.Visible && (Parent == null || Parent.Shown);

        public event EventHandler Click;

        public bool CallOnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View => (T)Traverse(id);

        /// <summary>
        /// A view without an id keeps -1, so a search for -1 finds it, where Android's findViewById
        /// returns null for that NO_ID value.
        /// </summary>
        internal virtual View Traverse(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        internal List<View> Children { get; } = new List<View>();

        public void AddView(View child)
        {
            Device.Current.CheckThread();
            // There is no check for a child that already has a parent: it is re-parented and also
            // stays in its old group's list, where Android throws IllegalStateException.
            child.Parent = this;
            Children.Add(child);
        }

        internal override View Traverse(int id) => base.Traverse(id) ?? Children.Select(c => c.Traverse(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        readonly Context context;

        LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root)
        {
            var view = Device.Current.Inflate(resource, context);
            root?.AddView(view);
            return root ?? view;
        }
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetVisible(bool visible);
    }

    sealed class MenuBuilder : IMenu
    {
        public List<MenuItemImpl> Items { get; } = new List<MenuItemImpl>();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
    }

    sealed class MenuItemImpl : IMenuItem
    {
        public MenuItemImpl(int id, string title)
        {
            ItemId = id;
            Title = title;
        }

        public int ItemId { get; }
        public string Title { get; }
        public bool Visible { get; private set; } = true;

        public IMenuItem SetVisible(bool visible)
        {
            Visible = visible;
            return this;
        }
    }
}
