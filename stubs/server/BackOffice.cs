// Stand-in for the store's back-office server: serves the URLs that EvmeVik's RestClient builds, from
// data.json beside it. Start it with --urls (the app's network search reaches only port 80).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using EvmeVik;
using EvmeVik.Models;
using EvmeVik.Models.StockHistory;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackOfficeServer
{
    public static class BackOffice
    {
        const string Key = "API_KEY_PLACEHOLDER";

        public static void Main(string[] args) => Create(args).Run();

        public static WebApplication Create(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var data = JsonConvert.DeserializeObject<StoreData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));

            app.MapGet($"/api/secure/whoami/{Key}", () => Json(data.Store));
            app.MapGet($"/api/secure/{{username}}/{{password}}/{Key}", (string username, string password) =>
            {
                var user = data.Users.FirstOrDefault(u => u.Username == Segment(username) && u.Password == Segment(password));
                return user == null ? Results.Unauthorized()
                    : Json(new Token { TokenId = Guid.NewGuid(), SystemUserId = user.SystemUserId, Expires = DateTime.Now.AddHours(8), Name = user.Name });
            });
            app.MapGet($"/api/stock/{Key}", () => Json(data.Stock));
            app.MapGet($"/api/stock/categories/{Key}", () => Json(data.Categories));
            app.MapGet($"/api/stock/makes/{Key}", () => Json(data.Makes));
            app.MapGet($"/api/stock/update/rrp/{Key}/{{userId}}/{{stockItemId}}/{{newRrp}}", (int userId, long stockItemId, string newRrp) =>
                Update(data, userId, stockItemId, (user, item) =>
                {
                    if (!decimal.TryParse(newRrp, NumberStyles.Number, CultureInfo.InvariantCulture, out var price) || price <= 0)
                        return "The retail price must be a number above 0.";
                    item.RetailPrice = price;
                    data.Add("price", item, new StockHistPrice { AdjustMentDate = DateTime.Now, Price = price, Authorizer = user.Name });
                    return null;
                }));
            app.MapGet($"/api/stock/update/status/{Key}/{{userId}}/{{stockItemId}}/{{oldStatus}}/{{newStatus}}/{{qty}}/{{reason}}",
                (int userId, long stockItemId, int oldStatus, int newStatus, int qty, string reason) =>
                Update(data, userId, stockItemId, (user, item) =>
                {
                    if (oldStatus != item.StockHoldingGroupId)
                        return "The item's status has changed, please reload.";
                    if (!Enum.IsDefined(typeof(StockHoldingGroupE), newStatus) || newStatus == oldStatus)
                        return "The new status is not valid for this item.";
                    if (qty <= 0 || qty > item.StockHolding)
                        return "The qty must be above 0 and not above the on hand qty.";
                    item.StockHolding -= qty;
                    data.Add("movement", item, new StockHistStockMove
                    {
                        MovementDate = DateTime.Now, Status = $"{(StockHoldingGroupE)oldStatus} to {(StockHoldingGroupE)newStatus}", Direction = -1, Qty = qty,
                        DocumentType = "Status Update", DocNo = "", Reason = Segment(reason), Authorizer = user.Name,
                        FromStore = data.Store.StoreName, ToStore = data.Store.StoreName, Additionals = "",
                    });
                    return null;
                }));
            app.MapGet($"/api/stock/history/{{kind}}/{Key}/{{stockItemId}}", (string kind, long stockItemId) =>
            {
                if (!data.History.TryGetValue(kind, out var rows))
                    return Results.NotFound();
                lock (data)
                    return rows.TryGetValue(stockItemId, out var found) ? Json(found)
                        : Json(kind == "secondPurch" || kind == "quarintine" ? null : new JArray());
            });
            return app;
        }

        static IResult Json(object value) => Results.Content(JsonConvert.SerializeObject(value), "application/json");

        /// <summary>The web server unescapes every character of a path segment but the slash, which it leaves as %2F.</summary>
        static string Segment(string value) => value.Replace("%2F", "/");

        /// <summary>Checks the user and the item, then applies the change, which answers a reason to refuse it or null.</summary>
        static IResult Update(StoreData data, int userId, long stockItemId, Func<User, StockItem, string> change)
        {
            var user = data.Users.FirstOrDefault(u => u.SystemUserId == userId);
            if (user == null)
                return Results.Unauthorized();
            lock (data)
            {
                var item = data.Stock.FirstOrDefault(i => i.StockItemId == stockItemId);
                var refused = item == null ? "Stock item not found." : change(user, item);
                return Json(new BasicCallResult(refused == null, refused));
            }
        }
    }

    public class User
    {
        public int SystemUserId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
    }

    public class StoreData
    {
        public ServerInfo Store { get; set; }
        public List<User> Users { get; set; }
        public List<Reference> Makes { get; set; }
        public List<VwProductCategory> Categories { get; set; }
        public List<StockItem> Stock { get; set; }
        /// <summary>History rows by kind (the URL's segment), then by stock item.</summary>
        public Dictionary<string, Dictionary<long, JToken>> History { get; set; }

        public void Add(string kind, StockItem item, object row)
        {
            if (!History[kind].TryGetValue(item.StockItemId, out var rows))
                History[kind][item.StockItemId] = rows = new JArray();
            ((JArray)rows).Add(JObject.FromObject(row));
        }
    }
}
