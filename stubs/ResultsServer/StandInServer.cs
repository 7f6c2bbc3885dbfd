// Stand-in for three servers that the program calls over HTTP and that can't be had here:
//  - the venue results system (OVR): /venue-management/... and /events-listener/... (SelreLin.Communication OVRManager);
//  - WT's results API (JSON:API): /status, /matches?filter[mat]=..., /matches/{id}/actions|results (SelreLin.Communication WTOVRManager);
//  - the sign-in service: POST /login (setting LoginUrl_login, SelreLin LoginWindow) and
//    POST /device-activation (setting DeviceActivation_url, SelreLin DeviceUtils).
// It serves the matches and accounts of the data file it is given, keeps every POST (path and body)
// and answers from both: a match whose result has been posted is no longer offered.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using SelreLin.Model.LoginModel;

namespace ResultsServer
{
    public sealed class StandInServer : IDisposable
    {
        readonly JsonObject data;
        readonly HttpListener listener = new HttpListener();
        readonly List<(string Path, string Body)> posts = new List<(string Path, string Body)>();
        readonly object gate = new object();

        public StandInServer(string dataFile, int port)
        {
            data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        /// <summary>What has been posted so far (login posts excepted), oldest first.</summary>
        public List<(string Path, string Body)> Posts
        {
            get { lock (gate) return new List<(string Path, string Body)>(posts); }
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    _ = Task.Run(() => Serve(ctx));
                }
            });
        }

        public void Dispose() => listener.Close();

        void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            int status;
            string reply;
            try
            {
                string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                lock (gate) (status, reply) = Answer(req.HttpMethod, req.Url.AbsolutePath.Trim('/'), req.QueryString["filter[mat]"], body);
                Console.WriteLine(req.HttpMethod + " " + req.RawUrl + " -> " + status + (req.HttpMethod == "POST" && status != 404 && !req.RawUrl.EndsWith("/login") ? " " + body : ""));
            }
            catch (Exception e)
            {
                // a body that isn't the JSON the call sends, or a client that hung up mid-request
                (status, reply) = (400, e.Message);
                Console.WriteLine(req.HttpMethod + " " + req.RawUrl + " -> 400 " + e.Message);
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = reply.StartsWith("{") || reply.StartsWith("[") ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { } // PostMatchEvent aborts without reading the answer
        }

        (int, string) Answer(string method, string path, string mat, string body)
        {
            string[] p = path.Split('/');
            if (method == "GET")
            {
                if (path == "venue-management/ping" || path == "events-listener/ping" || path == "status")
                    return (200, "");
                if (p.Length == 3 && p[0] == "venue-management" && p[2] == "all")
                    return (200, new JsonArray(RingMatches(p[1]).Select(m => m.DeepClone()).ToArray()).ToJsonString());
                if (p.Length == 3 && p[0] == "venue-management" && p[2] == "next-match")
                {
                    var next = RingMatches(p[1]).FirstOrDefault(m => !HasOvrResult(p[1], m));
                    return next == null ? (404, "no match left for ring " + p[1]) : (200, next.ToJsonString());
                }
                if (path == "matches")
                    return (200, WtMatches(mat));
            }
            else if (method == "POST")
            {
                if (path == "login")
                    return (200, Login(Form(body)));
                if (path == "device-activation")
                {
                    posts.Add(("/" + path, body));
                    return (200, "{\"status\":200,\"message\":\"ok\"}");
                }
                if ((p.Length == 3 && p[0] == "venue-management" && p[2] == "match-result")
                    || path == "events-listener/new-match-event" || path == "events-listener/new-match-configured"
                    || (p.Length == 3 && p[0] == "matches" && (p[2] == "actions" || p[2] == "results")))
                {
                    JsonNode.Parse(body).AsObject(); // results, events, actions and configurations are JSON objects
                    posts.Add(("/" + path, body));
                    return (p[0] == "matches" ? 201 : 200, "");
                }
            }
            return (404, "no such endpoint");
        }

        #region OVR
        IEnumerable<JsonObject> RingMatches(string ring) =>
            (data["ovr"]?[ring] as JsonArray ?? new JsonArray()).Select(m => m.AsObject());

        // A posted result names its match by vmMatchInternalId (the internalId the next-match answer
        // carried), or by matchNumber when that is empty.
        bool HasOvrResult(string ring, JsonObject match) =>
            posts.Where(x => x.Path == "/venue-management/" + ring + "/match-result")
                 .Select(x => JsonNode.Parse(x.Body))
                 .Any(r => (string)r["vmMatchInternalId"] is string id && id != ""
                      ? id == (string)match["internalId"]
                      : (string)r["matchNumber"] == (string)match["matchNumber"]);
        #endregion

        #region WT
        // filter[status]=available: the mat's matches with no final result yet, sorted by schedule
        // (sort=scheduled), with the competitors, configurations and events they name (include=...).
        string WtMatches(string mat)
        {
            var matches = (data["wt"]?["matches"] as JsonArray ?? new JsonArray()).Select(m => m.AsObject())
                .Where(m => m["attributes"]?["mat"]?.ToString() == mat && !HasFinalResult((string)m["id"]))
                .OrderBy(m => (string)m["attributes"]?["schedule"]?["scheduledStart"], StringComparer.Ordinal)
                .ToList();
            var named = matches.SelectMany(m => (m["relationships"] as JsonObject ?? new JsonObject()).Select(r => r.Value?["data"]))
                .Where(d => d is JsonObject).Select(d => (string)d["type"] + "/" + (string)d["id"]).ToHashSet();
            var included = (data["wt"]?["included"] as JsonArray ?? new JsonArray())
                .Where(i => named.Contains((string)i["type"] + "/" + (string)i["id"]));
            return new JsonObject
            {
                ["data"] = new JsonArray(matches.Select(m => m.DeepClone()).ToArray()),
                ["included"] = new JsonArray(included.Select(i => i.DeepClone()).ToArray())
            }.ToJsonString();
        }

        // The final result (WTMatchResultJson) carries no attributes.status; the results posted
        // during the match (WTOperationMatchResultJson) always do.
        bool HasFinalResult(string id) =>
            posts.Where(x => x.Path == "/matches/" + id + "/results")
                 .Any(x => JsonNode.Parse(x.Body)?["data"]?["attributes"] is JsonObject a && !a.ContainsKey("status"));
        #endregion

        #region sign-in
        // HttpUtils.CreatePostHttpResponse posts an application/x-www-form-urlencoded body.
        static Dictionary<string, string> Form(string body) =>
            body.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(kv => kv.Split('=', 2))
                .ToDictionary(kv => WebUtility.UrlDecode(kv[0]), kv => kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "");

        // The LoginWindow reads status 200 with result.logincode NormalUser / PwdError / UnRegistered,
        // and shows the message of a DataLoss status.
        string Login(Dictionary<string, string> form)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            if (!form.TryGetValue("account", out var account) || account == "" || !form.TryGetValue("password", out var password) || password == "")
                return new JsonObject { ["status"] = (int)ParamStatus.DataLoss, ["message"] = "account and password are required", ["timestamp"] = now }.ToJsonString();
            var known = (data["accounts"] as JsonArray ?? new JsonArray()).FirstOrDefault(a => (string)a["account"] == account);
            JsonObject result;
            if (known == null)
                result = new JsonObject { ["logincode"] = (int)UserLoginStatus.UnRegistered };
            else if ((string)known["password"] != password)
                result = new JsonObject { ["logincode"] = (int)UserLoginStatus.PwdError };
            else
            {
                result = known["result"].DeepClone().AsObject();
                result["logincode"] = (int)UserLoginStatus.NormalUser;
            }
            return new JsonObject { ["status"] = 200, ["message"] = "ok", ["result"] = result, ["timestamp"] = now }.ToJsonString();
        }
        #endregion
    }
}
