// A plain local stand-in of the game's PHP server (the backend behind PhpVersionTest), not the real server.
// It listens on 127.0.0.1 at a free port, keeps profiles and fleets in memory, checks each request's
// hash the way PhpVersionTest builds it, applies the request and answers in the forms the client parses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class PhpServer : IDisposable
    {
        private const string IncorrectHash = "incorrect hash";
        private const string Ok = "ok";

        private readonly string hashKey;
        private readonly object sync = new object();
        private readonly Dictionary<string, Dictionary<string, object>> profiles = new Dictionary<string, Dictionary<string, object>>();
        private readonly Dictionary<string, string> fleets = new Dictionary<string, string>();
        private HttpListener listener;
        private Thread thread;
        private int port;

        public PhpServer(string hashKey)
        {
            this.hashKey = hashKey;
        }

        // "127.0.0.1:PORT/", the form of PhpVersionTest.baseUrl (no scheme).
        public string BaseUrl
        {
            get { return "127.0.0.1:" + port + "/"; }
        }

        public void Start()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Name = "GameServer.PhpServer";
            thread.Start();
        }

        public void Dispose()
        {
            HttpListener l = listener;
            listener = null;
            if (l != null)
            {
                try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
            }
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join(2000);
            }
            thread = null;
        }

        // The stored profile of that uid (the live dictionary), or null.
        public Dictionary<string, object> Profile(string uid)
        {
            lock (sync)
            {
                Dictionary<string, object> p;
                return uid != null && profiles.TryGetValue(uid, out p) ? p : null;
            }
        }

        private void Loop()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (HttpListenerException) { break; }
                catch (ObjectDisposedException) { break; }
                catch (InvalidOperationException) { break; }

                int status = 200;
                string body;
                try
                {
                    body = Handle(ctx.Request);
                    if (body == null) { status = 404; body = "404 Not Found"; }
                }
                catch (Exception e)
                {
                    status = 500;
                    body = e.Message;
                }
                try
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "text/plain; charset=utf-8";
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch (Exception) { }
            }
        }

        // The answer text, or null for an unknown path (404).
        private string Handle(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            string name = path.Substring(path.LastIndexOf('/') + 1);

            string text;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }
            NameValueCollection f = HttpUtility.ParseQueryString(text);
            foreach (string key in request.QueryString.AllKeys)
            {
                if (key != null && f[key] == null) f[key] = request.QueryString[key];
            }

            switch (name)
            {
                case "getprofile4.php": return GetProfile(f);
                case "leads50.php": return GetLeads(f);
                case "createfleet.php": return CreateFleet(f);
                case "getfleet.php": return GetFleet(f);
                case "setprofile_new_end3.php": return SetProfile(Args(f));
                case "buyitem_new.php": return BuyItem(Args(f));
                case "setconsumable.php": return SetField(f, "item_rkit", "item_rkit");
                case "banself.php": return SetField(f, "item_rkit", "status_ban");
                case "setname.php": return SetName(f);
                case "setpremium.php": return SetPremium(f);
                case "seteq.php": return SetSmx(f);
                case "convmng.php": return ConvertMoney(f);
                case "findplayer.php": return FindPlayer(f);
                default: return null;
            }
        }

        private string GetProfile(NameValueCollection f)
        {
            string uid = S(f, "user_id");
            string rnd = S(f, "rnd");
            if (!HashOk(f, uid, rnd)) return IncorrectHash;

            Dictionary<string, object> answer;
            lock (sync)
            {
                Dictionary<string, object> p = GetOrCreate(uid);
                string nick = S(f, "nickname");
                if (nick != "") p["nick"] = nick;
                answer = new Dictionary<string, object>(p);
            }
            answer["rnd"] = rnd;
            answer["responseHash"] = ProfileFields.Md5(ProfileFields.SignedLine(answer, rnd, hashKey));
            return JsonConvert.SerializeObject(answer);
        }

        private string GetLeads(NameValueCollection f)
        {
            if (!HashOk(f, S(f, "user_id"), S(f, "rnd"))) return IncorrectHash;
            List<Dictionary<string, object>> rows;
            lock (sync)
            {
                rows = profiles.Values
                    .OrderByDescending(p => ToInt(p["frags"]))
                    .Take(50)
                    .Select(p => new Dictionary<string, object> { { "uid", p["uid"] }, { "nick", p["nick"] }, { "frags", p["frags"] } })
                    .ToList();
            }
            return JsonConvert.SerializeObject(rows);
        }

        private string CreateFleet(NameValueCollection f)
        {
            string id = S(f, "fleet_id");
            if (!HashOk(f, id, S(f, "rnd"))) return IncorrectHash;
            lock (sync) { fleets[id] = S(f, "name"); }
            return Ok;
        }

        private string GetFleet(NameValueCollection f)
        {
            string id = S(f, "fleet_id");
            if (!HashOk(f, id, S(f, "rnd"))) return IncorrectHash;
            string fleetName;
            lock (sync)
            {
                if (!fleets.TryGetValue(id, out fleetName)) return "{}";
            }
            return JsonConvert.SerializeObject(new Dictionary<string, object> { { "fleet_id", id }, { "name", fleetName } });
        }

        private string SetProfile(NameValueCollection a)
        {
            string uid = S(a, "user_id");
            if (!HashOk(a, uid, S(a, "money_plus"), S(a, "gold_plus"), S(a, "frags"), S(a, "deaths"), S(a, "rnd"))) return IncorrectHash;
            lock (sync)
            {
                Dictionary<string, object> p = GetOrCreate(uid);
                Add(p, "money", I(a, "money_plus"));
                Add(p, "gold", I(a, "gold_plus"));
                Add(p, "frags", I(a, "frags"));
                Add(p, "deaths", I(a, "deaths"));
            }
            return Ok;
        }

        private string BuyItem(NameValueCollection a)
        {
            string uid = S(a, "user_id");
            string item = S(a, "itemidx");
            if (!HashOk(a, uid, S(a, "price"), S(a, "priceGold"), S(a, "cnt"), item, S(a, "rnd"))) return IncorrectHash;
            int price = I(a, "price");
            int priceGold = I(a, "priceGold");
            lock (sync)
            {
                Dictionary<string, object> p = GetOrCreate(uid);
                if (ToInt(p["money"]) - price < 0 || ToInt(p["gold"]) - priceGold < 0) return "not enough money";
                Add(p, "money", -price);
                Add(p, "gold", -priceGold);
                Add(p, item, I(a, "cnt"));
            }
            return Ok;
        }

        // setconsumable.php and banself.php: both send the value in the form field item_rkit.
        private string SetField(NameValueCollection f, string formField, string profileField)
        {
            string uid = S(f, "user_id");
            if (!HashOk(f, uid, S(f, formField), S(f, "rnd"))) return IncorrectHash;
            lock (sync) { GetOrCreate(uid)[profileField] = I(f, formField); }
            return Ok;
        }

        private string SetName(NameValueCollection f)
        {
            string uid = S(f, "user_id");
            if (!HashOk(f, uid, S(f, "rnd"))) return IncorrectHash;
            lock (sync) { GetOrCreate(uid)["nick"] = S(f, "nick"); }
            return Ok;
        }

        private string SetPremium(NameValueCollection f)
        {
            string uid = S(f, "user_id");
            if (!HashOk(f, uid, S(f, "gold"), S(f, "rnd"))) return IncorrectHash;
            lock (sync)
            {
                Dictionary<string, object> p = GetOrCreate(uid);
                Add(p, "gold", -I(f, "gold"));
                p["premium"] = 1;
            }
            return Ok;
        }

        private string SetSmx(NameValueCollection f)
        {
            string uid = S(f, "user_id");
            if (!HashOk(f, uid, S(f, "rnd"))) return IncorrectHash;
            lock (sync) { GetOrCreate(uid)["smx"] = S(f, "smx"); }
            return Ok;
        }

        private string ConvertMoney(NameValueCollection f)
        {
            string uid = S(f, "user_id");
            if (!HashOk(f, uid, S(f, "cnvmoney"), S(f, "cnvgold"), S(f, "rnd"))) return IncorrectHash;
            lock (sync)
            {
                Dictionary<string, object> p = GetOrCreate(uid);
                Add(p, "money", I(f, "cnvmoney"));
                Add(p, "gold", -I(f, "cnvgold"));
            }
            return Ok;
        }

        private string FindPlayer(NameValueCollection f)
        {
            string nick = S(f, "nick");
            if (!HashOk(f, S(f, "user_id"), nick, S(f, "rnd"))) return IncorrectHash;
            lock (sync)
            {
                foreach (Dictionary<string, object> p in profiles.Values)
                {
                    if (nick != "" && (string)p["nick"] == nick)
                    {
                        return JsonConvert.SerializeObject(new Dictionary<string, object> { { "uid", p["uid"] }, { "nick", p["nick"] } });
                    }
                }
            }
            return "";
        }

        // The field "args": base64 of ASCII JSON; numbers may come as numbers or strings.
        private static NameValueCollection Args(NameValueCollection f)
        {
            NameValueCollection a = new NameValueCollection();
            string b64 = S(f, "args").Replace(' ', '+');
            if (b64 == "") return a;
            JObject obj = JObject.Parse(Encoding.ASCII.GetString(Convert.FromBase64String(b64)));
            foreach (KeyValuePair<string, JToken> pair in obj)
            {
                a[pair.Key] = pair.Value.Type == JTokenType.Null ? "" : (string)pair.Value;
            }
            return a;
        }

        // md5 of "part-part-...-key", compared with the request's field hash.
        private bool HashOk(NameValueCollection f, params string[] parts)
        {
            string expected = ProfileFields.Md5(string.Join("-", parts) + "-" + hashKey);
            return string.Equals(expected, S(f, "hash"), StringComparison.OrdinalIgnoreCase);
        }

        private Dictionary<string, object> GetOrCreate(string uid)
        {
            Dictionary<string, object> p;
            if (!profiles.TryGetValue(uid, out p))
            {
                p = ProfileFields.NewProfile(uid);
                profiles[uid] = p;
            }
            return p;
        }

        private static void Add(Dictionary<string, object> p, string field, int delta)
        {
            object old;
            p.TryGetValue(field, out old);
            p[field] = ToInt(old) + delta;
        }

        private static string S(NameValueCollection f, string name)
        {
            return f[name] ?? "";
        }

        private static int I(NameValueCollection f, string name)
        {
            return ToInt(f[name]);
        }

        private static int ToInt(object value)
        {
            if (value is int) return (int)value;
            int n;
            return int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
        }
    }
}
