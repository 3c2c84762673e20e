/*
 * Finds a store server on the local network and then calls its HTTP API. FindServerAsync must
 * succeed first: it tries a previously known address, otherwise probes every host of a derived
 * subnet, and stores the result in Globals.CurrentServerInfo. Every other call builds its URL from
 * Globals.CurrentServerInfo.ServerIp, sends a GET with a fresh HttpClient, deserializes the JSON
 * body with Newtonsoft.Json and wraps the outcome in a BasicCallResult. Failures are returned, not
 * thrown: a 401 becomes the invalid-credentials message and any other failure or exception the
 * generic server-problem message. Updates are also sent as GET requests, with their values in the
 * path.
 */
using EvmeVik.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace EvmeVik.Droid
{
    /// <summary>
    /// Holds no state of its own; each method creates and disposes its own HttpClient, and all
    /// shared state lives in Globals.
    /// </summary>
    public class RestClient
    {
        /// <summary>
        /// A non-blank prevIp is tried first, and the subnet is scanned only if that probe fails.
        /// On success the server address is returned as CallResult and Globals.CurrentServerInfo is
        /// updated; on failure Globals is left unchanged and Reason carries the support message.
        /// </summary>
        public async Task<BasicCallResult<string>> FindServerAsync(int ipAddress, string prevIp = null)
        {
            if (string.IsNullOrWhiteSpace(prevIp) == false)
            {
                // The Reason from CheckPreviousIp is ignored; any failure there, including its
                // 20-second timeout, simply falls through to the full scan.
                var pingResult = await CheckPreviousIp(prevIp).ConfigureAwait(false);

                if (pingResult.Success == true)
                {
                    Globals.CurrentServerInfo = pingResult.CallResult;
                    return new BasicCallResult<string>(true, pingResult.CallResult.ServerIp);
                }
            }

            var rootAddress = Utility.LongToIP((uint)ipAddress).Split('.');

            var result = await RunServerSearchAsync(rootAddress[3] + "." + rootAddress[2] + "." + rootAddress[1]).ConfigureAwait(false);

            if (result.Success == false)
            {
                // The scan's own Reason is replaced, so a full miss and a scan error both surface
                // as this one message.
                return new BasicCallResult<string>(false, "", "Unable to locate server on local network, please contact support");
            }

            // Every later call reads ServerIp from this assignment.
            Globals.CurrentServerInfo = result.CallResult;

            return new BasicCallResult<string>(true, result.CallResult.ServerIp);
        }

        /// <summary>
        /// Probes the whoami route at one address with a 20-second timeout. A 2xx body is parsed as
        /// ServerInfo and its ServerIp is overwritten with prevIp, the address that answered. A
        /// non-2xx status leaves the using block and ends in the not-found message; any exception,
        /// such as a timeout, a refused connection or an unparseable body, gives the server-problem
        /// message.
        /// </summary>
        private async Task<BasicCallResult<ServerInfo>> CheckPreviousIp(string prevIp)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var uri = new Uri(string.Format("http://{0}/api/secure/whoami/API_KEY_PLACEHOLDER", prevIp));
                    client.Timeout = new TimeSpan(0, 0, 20);

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode)
                    {
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var deserializedServer = JsonConvert.DeserializeObject<ServerInfo>(content);

                        deserializedServer.ServerIp = prevIp;

                        return new BasicCallResult<ServerInfo>(true, deserializedServer);
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult<ServerInfo>(false, null, "Server is experiencing a problem. Please try again later.");
            }

            return new BasicCallResult<ServerInfo>(false, null, "Unable to locate server on local network, please contact support.");
        }

        /// <summary>
        /// Probes subnet.1 through subnet.255 one at a time on a single client with a 10-second
        /// timeout per request, so a subnet with no server can take up to 255 × 10 s, about 42
        /// minutes, before failing. The first host that answers 2xx wins and later hosts are never
        /// tried.
        /// </summary>
        private async Task<BasicCallResult<ServerInfo>> RunServerSearchAsync(string subnet)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // Timeout has to be set before the first request, because HttpClient refuses
                    // changes to it once it has started sending.
                    client.Timeout = new TimeSpan(0, 0, 10);
                    for (int i = 1; i <= 255; i++)
                    {
                        // The Uri is built outside the inner try, so a malformed subnet throws to
                        // the outer catch and ends the whole scan with the server-problem message
                        // instead of skipping one host.
                        var uri = new Uri(string.Format("http://{0}.{1}/api/secure/whoami/API_KEY_PLACEHOLDER", subnet, i));

                        // Per-host failures (timeouts, refused connections, bad JSON) are
                        // swallowed here so the loop moves on to the next host; a non-2xx answer
                        // is skipped the same way.
                        try
                        {
                            var response = await client.GetAsync(uri).ConfigureAwait(false);

                            if (response.IsSuccessStatusCode)
                            {
                                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                                var deserializedServer = JsonConvert.DeserializeObject<ServerInfo>(content);

                                deserializedServer.ServerIp = subnet + "." + i.ToString();

                                return new BasicCallResult<ServerInfo>(true, deserializedServer);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult<ServerInfo>(false, null, "Server is experiencing a problem. Please try again later.");
            }

            // Reached only when every one of the 255 hosts failed or answered non-2xx.
            return new BasicCallResult<ServerInfo>(false, null, "Unable to locate server on local network, please contact support.");
        }

        /// <summary>
        /// Sends username and password as path segments to the server in Globals.CurrentServerInfo
        /// and returns the deserialized Token on 2xx. No Timeout is set, so HttpClient's default
        /// applies, unlike the five-minute limit of the list and update calls. The token is only
        /// returned; nothing here writes Globals.UserToken.
        /// </summary>
        public async Task<BasicCallResult<Token>> Authenticate(string username, string password)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.MaxResponseContentBufferSize = int.MaxValue;

                    // Uri.EscapeDataString stops characters such as '/', '?' or '#' in the
                    // credentials from splitting the path, e.g. "a/b" is sent as "a%2Fb". If
                    // FindServerAsync has not succeeded, CurrentServerInfo is null, and the
                    // resulting exception becomes the server-problem message in the catch below.
                    var uri = new Uri(string.Format("http://{0}/api/secure/{1}/{2}/API_KEY_PLACEHOLDER", Globals.CurrentServerInfo.ServerIp, Uri.EscapeDataString(username), Uri.EscapeDataString(password)));

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode == true)
                    {
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var deserializedToken = JsonConvert.DeserializeObject<Token>(content);

                        return new BasicCallResult<Token>(true, deserializedToken);
                    }
                    else
                    {
                        // Only 401 maps to the credentials message; 403, 404, 500 and every other
                        // failure status share the generic text.
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            return new BasicCallResult<Token>(false, null, "Username or password invalid.");
                        }

                        return new BasicCallResult<Token>(false, null, "Server is experiencing a problem. Please try again later.");
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult<Token>(false, null, "Server is experiencing a problem. Please try again later.");
            }
        }

        /// <summary>
        /// Downloads the full stock list and deserializes it into StockItem objects, with a
        /// five-minute timeout and an int.MaxValue buffer limit for the response. The list is
        /// returned to the caller; this method does not write Globals.MasterStockList.
        /// </summary>
        public async Task<BasicCallResult<List<StockItem>>> GetMasterItemList()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 5, 0);
                    client.MaxResponseContentBufferSize = int.MaxValue;

                    var uri = new Uri(string.Format("http://{0}/api/stock/API_KEY_PLACEHOLDER", Globals.CurrentServerInfo.ServerIp));

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode == true)
                    {
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var deserializeditems = JsonConvert.DeserializeObject<List<StockItem>>(content);

                        // An empty JSON array gives an empty list, while a body of null gives
                        // Success true with a null CallResult.
                        return new BasicCallResult<List<StockItem>>(true, deserializeditems);
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            return new BasicCallResult<List<StockItem>>(false, null, "Username or password invalid.");
                        }

                        return new BasicCallResult<List<StockItem>>(false, null, "Server is experiencing a problem. Please try again later.");
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult<List<StockItem>>(false, null, "Server is experiencing a problem. Please try again later.");
            }
        }

        /// <summary>
        /// Same request settings and error mapping as GetMasterItemList, against the categories
        /// route, yielding VwProductCategory rows.
        /// </summary>
        public async Task<BasicCallResult<List<VwProductCategory>>> GetMasterCategoryList()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 5, 0);
                    client.MaxResponseContentBufferSize = int.MaxValue;

                    var uri = new Uri(string.Format("http://{0}/api/stock/categories/API_KEY_PLACEHOLDER", Globals.CurrentServerInfo.ServerIp));

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode == true)
                    {
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var deserializeditems = JsonConvert.DeserializeObject<List<VwProductCategory>>(content);

                        return new BasicCallResult<List<VwProductCategory>>(true, deserializeditems);
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            return new BasicCallResult<List<VwProductCategory>>(false, null, "Username or password invalid.");
                        }

                        return new BasicCallResult<List<VwProductCategory>>(false, null, "Server is experiencing a problem. Please try again later.");
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult<List<VwProductCategory>>(false, null, "Server is experiencing a problem. Please try again later.");
            }
        }

        /// <summary>
        /// Same pattern again, against the makes route; each make arrives as a Reference with Id
        /// and Description.
        /// </summary>
        public async Task<BasicCallResult<List<Reference>>> GetMasterMakeList()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 5, 0);
                    client.MaxResponseContentBufferSize = int.MaxValue;

                    var uri = new Uri(string.Format("http://{0}/api/stock/makes/API_KEY_PLACEHOLDER", Globals.CurrentServerInfo.ServerIp));

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode == true)
                    {

                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var deserializeditems = JsonConvert.DeserializeObject<List<Reference>>(content);

                        return new BasicCallResult<List<Reference>>(true, deserializeditems);
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            return new BasicCallResult<List<Reference>>(false, null, "Username or password invalid.");
                        }

                        return new BasicCallResult<List<Reference>>(false, null, "Server is experiencing a problem. Please try again later.");
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult<List<Reference>>(false, null, "Server is experiencing a problem. Please try again later.");
            }
        }

        /// <summary>
        /// Puts userId, stockItemId and newRrp into the path in that order, followed by a trailing
        /// slash. On 2xx the server's own JSON BasicCallResult is returned as it is, so Success and
        /// Reason come from the server and a 2xx answer can still report failure; only non-2xx
        /// statuses and exceptions are mapped here.
        /// </summary>
        public async Task<BasicCallResult> UpdateRrp(long userId, long stockItemId, string newRrp)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 5, 0);
                    client.MaxResponseContentBufferSize = int.MaxValue;

                    var uri = new Uri(string.Format("http://{0}/api/stock/update/rrp/API_KEY_PLACEHOLDER/{1}/{2}/{3}/", Globals.CurrentServerInfo.ServerIp, userId, stockItemId, newRrp));

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode == true)
                    {
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        return JsonConvert.DeserializeObject<BasicCallResult>(content);
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            return new BasicCallResult(false, "Username or password invalid.");
                        }

                        return new BasicCallResult(false, "Server is experiencing a problem. Please try again later.");
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult(false, "Server is experiencing a problem. Please try again later.");
            }
        }

        /// <summary>
        /// userId, stockItemId, oldStatus, newStatus and qty go into the path in that order, with
        /// reason last. Results are handled as in UpdateRrp, so the server's JSON decides Success.
        /// </summary>
        public async Task<BasicCallResult> UpdateStatus(long userId, long stockItemId, int oldStatus, int newStatus, int qty, string reason)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 5, 0);
                    client.MaxResponseContentBufferSize = int.MaxValue;

                    // reason is the only string segment and is escaped, e.g. "damaged box" is sent
                    // as "damaged%20box"; the numeric values need no escaping.
                    var uri = new Uri(string.Format("http://{0}/api/stock/update/status/API_KEY_PLACEHOLDER/{1}/{2}/{3}/{4}/{5}/{6}", Globals.CurrentServerInfo.ServerIp, userId, stockItemId, oldStatus, newStatus, qty, Uri.EscapeDataString(reason)));

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode == true)
                    {
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        return JsonConvert.DeserializeObject<BasicCallResult>(content);
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            return new BasicCallResult(false, "Username or password invalid.");
                        }

                        return new BasicCallResult(false, "Server is experiencing a problem. Please try again later.");
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult(false, "Server is experiencing a problem. Please try again later.");
            }
        }

        /// <summary>
        /// The history wrappers differ only in route segment and result type: secondPurch and
        /// quarintine deserialize to one object, all the others to a list of rows. Each one
        /// delegates to GetHistoryFromClient.
        /// </summary>
        public async Task<BasicCallResult<EvmeVik.Models.StockHistory.StockHistSecondPurch>> GetStockHistSecondPurchAsync(long stockItemId)
        {
            return await GetHistoryFromClient<Models.StockHistory.StockHistSecondPurch>("secondPurch", stockItemId).ConfigureAwait(false);
        }
        public async Task<BasicCallResult<EvmeVik.Models.StockHistory.StockHistQuarRel>> GetStockHistQuarAsync(long stockItemId)
        {
            return await GetHistoryFromClient<Models.StockHistory.StockHistQuarRel>("quarintine", stockItemId).ConfigureAwait(false);

        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistSsbcs>>> GetStockhistSSBAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistSsbcs>>("ssb", stockItemId).ConfigureAwait(false);
        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistNewPurch>>> GetStockHistNewPurchAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistNewPurch>>("newPurch", stockItemId).ConfigureAwait(false);

        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistCredit>>> GetStockHistCreditsAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistCredit>>("supcredits", stockItemId).ConfigureAwait(false);
        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistSalesTrans>>> GetStockHistSalesAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistSalesTrans>>("sales", stockItemId).ConfigureAwait(false);
        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistLaybye>>> GetStockHistLaybyeAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistLaybye>>("laybye", stockItemId).ConfigureAwait(false);
        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistGoodReturn>>> GetStockHistReturnsAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistGoodReturn>>("returns", stockItemId).ConfigureAwait(false);
        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistStockMove>>> GetStockHistMovementAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistStockMove>>("movement", stockItemId).ConfigureAwait(false);
        }
        public async Task<BasicCallResult<List<EvmeVik.Models.StockHistory.StockHistPrice>>> GetStockHistPriceAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistPrice>>("price", stockItemId).ConfigureAwait(false);
        }

        public async Task<BasicCallResult<List<Models.StockHistory.StockHistStockCost>>> GetStockCostHistAsync(long stockItemId)
        {
            return await GetHistoryFromClient<List<Models.StockHistory.StockHistStockCost>>("cost", stockItemId).ConfigureAwait(false);
        }

        /// <summary>
        /// Requests the history route for apisubpath and stockItemId and deserializes the body
        /// straight into T, so T must match the JSON shape, an object or an array. The class
        /// constraint lets every failure path return null as CallResult. For example, apisubpath
        /// "price" and stockItemId 42 put "price" right after "history/" and 42 as the final path
        /// segment.
        /// </summary>
        private async Task<BasicCallResult<T>> GetHistoryFromClient<T>(string apisubpath, long stockItemId) where T : class
        {
            try
            {
                using (var client = new HttpClient())
                {
                    client.Timeout = new TimeSpan(0, 5, 0);
                    client.MaxResponseContentBufferSize = int.MaxValue;

                    var uri = new Uri(string.Format("http://{0}/api/stock/history/{1}/API_KEY_PLACEHOLDER/{2}", Globals.CurrentServerInfo.ServerIp, apisubpath, stockItemId));

                    var response = await client.GetAsync(uri).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode == true)
                    {
                        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var deserializeditems = JsonConvert.DeserializeObject<T>(content);

                        return new BasicCallResult<T>(true, deserializeditems);
                    }
                    else
                    {
                        if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            return new BasicCallResult<T>(false, null, "Username or password invalid.");
                        }

                        return new BasicCallResult<T>(false, null, "Server is experiencing a problem. Please try again later.");
                    }
                }
            }
            catch (Exception)
            {
                return new BasicCallResult<T>(false, null, "Server is experiencing a problem. Please try again later.");
            }
        }
    }
}
