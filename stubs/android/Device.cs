// Stand-in for the Android phone that runs the app: one UI thread, the activity stack, the app's
// resources, the data folder for preferences, Wi-Fi settings, toasts, and the input a person gives.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android
{
    public sealed class Device : IDisposable
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly TimeSpan SettleCap = TimeSpan.FromSeconds(60);

        public static Device Current { get; private set; }

        public string AppDir { get; }
        public string DataDir { get; }
        public bool WifiOn { get; }
        public string WifiIp { get; }
        public Exception Crash { get; private set; }
        public List<string> Toasts { get; } = new List<string>();
        internal PopupMenu Popup { get; set; }
        public bool Running => Crash == null && stack.Count > 0;
        public Activity Top => stack.LastOrDefault();

        internal Application Application { get; } = new Application();
        internal int CameraWaits;
        /// <summary>The app's Resource class, which aapt writes.</summary>
        internal Type Resources { get; }

        readonly List<Activity> stack = new List<Activity>();
        readonly UiThread ui;

        Device(Assembly app, string dataDir, bool wifiOn, string wifiIp)
        {
            AppDir = Path.GetDirectoryName(app.Location);
            DataDir = dataDir;
            WifiOn = wifiOn;
            WifiIp = wifiIp;
            Resources = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            ui = new UiThread(CrashWith);
        }

        /// <summary>Switches the phone on and starts the app's activity marked MainLauncher.</summary>
        public static Device Start(Assembly app, string dataDir, bool wifiOn = true, string wifiIp = "127.0.0.1")
        {
            Current?.Dispose();
            var device = Current = new Device(app, dataDir, wifiOn, wifiIp);
            var main = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            device.StartActivity(new Intent(device.Application, main));
            device.WaitSettled();
            return device;
        }

        public void Dispose()
        {
            ui.Stop();
            if (Current == this)
                Current = null;
        }

        // ---- what the app's classes ask of the phone ----

        internal void StartActivity(Intent intent) => ui.Run(() =>
        {
            // The activity below gets no pause or stop call, unlike Android, which pauses it
            // before the new one starts.
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Popup = null;
            stack.Add(activity);
            activity.OnCreate(null);
            activity.OnResume();
        });

        internal void Finish(Activity activity) => ui.Run(() =>
        {
            var index = stack.IndexOf(activity);
            if (index < 0)
                return;
            stack.RemoveAt(index);
            if (index == stack.Count && stack.Count > 0)
            {
                Popup = null;
                stack[index - 1].OnResume();
            }
        });

        internal void RunOnUiThread(Action action)
        {
            if (ui.OnThread)
                action();
            else
                ui.Run(action);
        }

        internal void CheckThread()
        {
            // Every guarded setter runs this check, whether or not the view is on a screen, and
            // fails with an InvalidOperationException; Android throws
            // CalledFromWrongThreadException, and only for views attached to a window.
            if (!ui.OnThread)
                throw new InvalidOperationException("Only the original thread that created a view hierarchy can touch its views.");
        }

        /// <summary>Runs work off the UI thread (a camera callback); the phone counts it as busy until it ends.</summary>
        internal void Background(Action work)
        {
            ui.OperationStarted();
            Task.Run(() =>
            {
                try { work(); }
                catch (Exception e) { CrashWith(e); }
                finally { ui.OperationCompleted(); }
            });
        }

        internal void ShowToast(string text)
        {
            // Toasts have no duration here: their texts stay in this list until the next input
            // clears it, while Android hides each after a short or long delay.
            lock (Toasts)
                Toasts.Add(text);
        }

        void CrashWith(Exception e)
        {
            Crash ??= e;
            Util.Log.Error("AndroidRuntime", "FATAL EXCEPTION: " + e);
            ui.Stop();
        }

        // ---- resources ----

        internal View Inflate(int layout, Context context)
        {
            switch (layout)
            {
                case Resource.Layout.SimpleListItem2:
                    var item = new LinearLayout(context);
                    item.AddView(new TextView(context) { Id = Resource.Id.Text1 });
                    item.AddView(new TextView(context) { Id = Resource.Id.Text2 });
                    return item;
                case Resource.Layout.SimpleSpinnerItem:
                case Resource.Layout.SimpleSpinnerDropDownItem:
                    return new TextView(context) { Id = Resource.Id.Text1 };
            }
            return Build(Load("layout", "Layout", layout), context);
        }

        internal void InflateMenu(int menu, MenuBuilder into)
        {
            foreach (var item in Load("menu", "Menu", menu).Elements("item"))
                into.Items.Add(new MenuItemImpl(IdOf((string)item.Attribute(android + "id")), (string)item.Attribute(android + "title")));
        }

        XElement Load(string folder, string kind, int value)
        {
            var field = Resources.GetNestedType(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetValue(null) == value)
                ?? throw new InvalidOperationException($"No {kind} resource with id {value}.");
            var ext = folder == "layout" ? ".axml" : ".xml";
            return XDocument.Load(Path.Combine(AppDir, "Resources", folder, field.Name + ext)).Root;
        }

        View Build(XElement element, Context context)
        {
            // A tag matches only by simple name among this stub's Android.Widget and Android.Views
            // types, so a tag with a package prefix, such as a custom view, fails; Android loads
            // such classes and reports a failure as InflateException.
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName
                    && (t.Namespace == "Android.Widget" || t.Namespace == "Android.Views") && typeof(View).IsAssignableFrom(t))
                ?? throw new InvalidOperationException($"Error inflating class {element.Name.LocalName}");
            var view = (View)Activator.CreateInstance(type, context);
            // Of the layout XML only id, text, inputType, enabled, visibility and child elements
            // take effect; sizes, margins, hints and all other attributes are ignored, where
            // Android applies them.
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = IdOf(id);
            if (view is TextView text)
            {
                text.Text = (string)element.Attribute(android + "text") ?? "";
                // Masks only when inputType is exactly textPassword, so a combination such as
                // text|textPassword stays unmasked, unlike Android.
                text.Password = (string)element.Attribute(android + "inputType") == "textPassword";
            }
            view.Enabled = (string)element.Attribute(android + "enabled") != "false";
            switch ((string)element.Attribute(android + "visibility"))
            {
                case "invisible": view.Visibility = ViewStates.Invisible; break;
                case "gone": view.Visibility = ViewStates.Gone; break;
            }
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child, context));
            return view;
        }

        int IdOf(string reference)
        {
            var name = reference.Substring(reference.IndexOf('/') + 1);
            var field = Resources.GetNestedType("Id").GetField(name)
                ?? throw new InvalidOperationException($"No resource id {name} in the app's Resource.Id.");
            return (int)field.GetValue(null);
        }

        string IdName(int id) => id == Resource.Id.Text1 ? "text1" : id == Resource.Id.Text2 ? "text2"
            : Resources.GetNestedType("Id").GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetValue(null) == id)?.Name;

        // ---- input ----

        /// <summary>Finds a view on the top screen by its id name, or null.</summary>
        public T Find<T>(string id) where T : View => Top?.FindViewById<T>(IdOf(id));

        public void Type(string id, string text) => Input(() =>
        {
            var view = Usable<TextView>(id);
            return () => view.Text = text;
        });

        public void Tap(string id) => Input(() =>
        {
            var view = Usable<View>(id);
            return () => view.CallOnClick();
        });

        public void Pick(string id, int position) => Input(() =>
        {
            var spinner = Usable<Spinner>(id);
            Row(spinner, position);
            return () => spinner.SelectedItemPosition = position;
        });

        public void Item(string id, int position) => Input(() =>
        {
            var list = Usable<ListView>(id);
            Row(list, position);
            return () => list.PerformItemClick(position);
        });

        public void Menu(string id) => Input(() =>
        {
            var popup = Popup ?? throw new InvalidOperationException("No menu is open.");
            var item = ((MenuBuilder)popup.Menu).Items.FirstOrDefault(i => i.Visible && i.ItemId == IdOf(id))
                ?? throw new InvalidOperationException($"The menu has no item {id}.");
            Popup = null;
            return () => popup.Click(item);
        }, keepPopup: true);

        /// <summary>The camera sees a barcode.</summary>
        public void Scan(string code) => Input(() =>
        {
            var scanner = Top as ZXing.Mobile.ScannerActivity ?? throw new InvalidOperationException("No scanner is open.");
            return () => scanner.Seen(code);
        });

        public void Back() => Input(() =>
        {
            if (Popup != null)
            {
                Popup = null;
                return () => { };
            }
            var top = Top;
            return () => top.OnBackPressed();
        }, keepPopup: true);

        T Usable<T>(string id) where T : View
        {
            var view = Find<View>(id) ?? throw new InvalidOperationException($"No view {id} on this screen.");
            if (!(view is T typed))
                throw new InvalidOperationException($"{id} is a {view.GetType().Name}.");
            if (!view.Shown || !view.Enabled)
                throw new InvalidOperationException($"{id} is hidden or disabled.");
            return typed;
        }

        static void Row(AdapterView view, int position)
        {
            if (view.Adapter == null || position < 0 || position >= view.Adapter.Count)
                throw new InvalidOperationException($"No row {position}.");
        }

        void Input(Func<Action> resolve, bool keepPopup = false)
        {
            if (!Running)
                throw new InvalidOperationException("The app is not running.");
            lock (Toasts)
                Toasts.Clear();
            Action act = null;
            Exception error = null;
            ui.Send(_ =>
            {
                try
                {
                    if (!keepPopup)
                        Popup = null;
                    act = resolve();
                }
                catch (Exception e) { error = e; }
            }, null);
            if (error != null)
                throw error;
            ui.Run(act);
            WaitSettled();
        }

        /// <summary>Waits until the app has nothing left to do but wait for the camera, or the cap runs out.</summary>
        public bool WaitSettled()
        {
            var end = DateTime.UtcNow + SettleCap;
            for (var calm = 0; Crash == null && DateTime.UtcNow < end; Thread.Sleep(10))
                if (ui.Idle(CameraWaits) && ++calm == 3)
                    return true;
            return Crash == null;
        }

        // ---- the screen ----

        public string Screen()
        {
            if (Crash != null)
                return "CRASH: " + Crash + Environment.NewLine;
            if (stack.Count == 0)
                return "(app closed)" + Environment.NewLine;
            var text = new StringBuilder();
            ui.Send(_ => Render(text), null);
            return text.ToString();
        }

        void Render(StringBuilder text)
        {
            text.AppendLine($"== {Top.GetType().Name} ==");
            Describe(Top.Content, text);
            if (Popup != null)
                foreach (var item in ((MenuBuilder)Popup.Menu).Items.Where(i => i.Visible))
                    text.AppendLine($"  menu {IdName(item.ItemId)}: {item.Title}");
            lock (Toasts)
                foreach (var toast in Toasts.Where(t => t != ""))
                    text.AppendLine($"  toast: {toast}");
        }

        void Describe(View view, StringBuilder text)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                return;
            var name = IdName(view.Id);
            var state = view.Enabled ? "" : " (disabled)";
            switch (view)
            {
                case Spinner spinner:
                    text.AppendLine($"  {name}: [{spinner.SelectedItemPosition}] {spinner.GetItemAtPosition(spinner.SelectedItemPosition)}{state}");
                    break;
                case ListView list:
                    text.AppendLine($"  {name}:");
                    for (var i = 0; i < (list.Adapter?.Count ?? 0); i++)
                        text.AppendLine($"    {i}: {Texts(list.Adapter.GetView(i, null, list))}");
                    break;
                case TableLayout table:
                    text.AppendLine($"  {name}:");
                    foreach (var row in table.Children)
                        text.AppendLine($"    |{Texts(row)}|");
                    break;
                case TextView textView when name != null:
                    text.AppendLine($"  {name}: \"{(textView.Password ? new string('*', textView.Text.Length) : textView.Text)}\"{state}");
                    break;
                case ViewGroup group:
                    foreach (var child in group.Children)
                        Describe(child, text);
                    break;
                default:
                    if (name != null)
                        text.AppendLine($"  {name}{state}");
                    break;
            }
        }

        static string Texts(View view) => view is ViewGroup group
            ? string.Join("|", group.Children.Select(Texts))
            : (view as TextView)?.Text;

        /// <summary>The phone's one UI thread, with the SynchronizationContext that awaits in the app return to.</summary>
        sealed class UiThread : SynchronizationContext
        {
            readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
            readonly Thread thread;
            readonly Action<Exception> crash;
            int pending, operations;

            public UiThread(Action<Exception> crash)
            {
                this.crash = crash;
                thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                thread.Start();
            }

            public bool OnThread => Thread.CurrentThread == thread;
            public bool Alive => !queue.IsAddingCompleted;

            void Loop()
            {
                SetSynchronizationContext(this);
                foreach (var action in queue.GetConsumingEnumerable())
                {
                    try { action(); }
                    catch (Exception e) { crash(e); }
                    finally { Interlocked.Decrement(ref pending); }
                }
            }

            public void Run(Action action)
            {
                Interlocked.Increment(ref pending);
                try { queue.Add(action); }
                catch (InvalidOperationException) { Interlocked.Decrement(ref pending); }
            }

            public void Stop()
            {
                if (Alive)
                    queue.CompleteAdding();
            }

            public bool Idle(int cameraWaits) => Volatile.Read(ref pending) == 0 && Volatile.Read(ref operations) <= cameraWaits;

            public override void Post(SendOrPostCallback d, object state) => Run(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (OnThread || !Alive)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    Run(() => { try { d(state); } finally { done.Set(); } });
                    done.Wait();
                }
            }

            public override void OperationStarted() => Interlocked.Increment(ref operations);
            public override void OperationCompleted() => Interlocked.Decrement(ref operations);
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
