/*
 * Lists stock-take items, split by whether they were scanned, and opens the detail page for a
 * tapped item. OnCreate filters Globals.TmpStockTakeList into a new list once, so later changes to
 * the global list appear only when the activity is created again. The adapter and the click
 * handler use that same list by position.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using static Android.Widget.AdapterView;

namespace EvmeVik.Droid
{
    [Activity(Label = "StockTakeListActivity")]
    public class StockTakeListActivity : Activity
    {
        private ListView lstView;

        private StockTakeListAdaptor lstAdaptor;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.StockTakeListPage);

            // Only the exact text "scanned" shows scanned items; any other value, or a missing
            // extra, shows the unscanned ones.
            var answer = Intent.GetStringExtra("ItemType");

            lstView = FindViewById<ListView>(Resource.Id.stocklist);
            lstView.ItemClick += LstView_ItemClick;

            
            lstAdaptor = new StockTakeListAdaptor(this, answer == "scanned" ? Globals.TmpStockTakeList.Where(i => i.Scanned != null).ToList() : Globals.TmpStockTakeList.Where(i => i.Scanned == null).ToList());

            FindViewById<TextView>(Resource.Id.listtype).Text = (answer == "scanned") ? "Found Items" : "Items Not Found";

            lstView.FastScrollEnabled = true;
            lstView.Adapter = lstAdaptor;
        }

        private void LstView_ItemClick(object sender, ItemClickEventArgs e)
        {
            var intent = new Intent(this, typeof(StockDetailActivity));
            // The stock code is sent as "barcode", which the detail page matches against
            // StockCode.
            intent.PutExtra("barcode", lstAdaptor[e.Position].StockCode);
            StartActivity(intent);
        }
    }

    public class StockTakeListAdaptor : BaseAdapter<Models.StockTakeItem>
    {
        System.Collections.Generic.List<Models.StockTakeItem> Items;
        Activity context;
        public StockTakeListAdaptor(Activity context, System.Collections.Generic.List<Models.StockTakeItem> items) : base() { this.context = context; Items = items; }
        /// <summary>
        /// The row's position doubles as its id.
        /// </summary>
        public override long GetItemId(int position) { return position; }
        public override Models.StockTakeItem this[int position] { get { return Items[position]; } }

        public override int Count { get { return Items.Count; } }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // A recycled row is reused as it is and only its two texts are overwritten; a new row
            // uses the platform's two-line list item.
            if (view == null) view = context.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem2, null);
            view.FindViewById<TextView>(Android.Resource.Id.Text1).Text = Items[position].StockCode;
            var make = Globals.Makes.FirstOrDefault(i => i.Id == Items[position].MakeId)?.Description;
            // A missing make leaves a leading space before the model.
            view.FindViewById<TextView>(Android.Resource.Id.Text2).Text = $"{make} {Items[position].Model} {Items[position].Description}";
            return view;
        }
    }
}
