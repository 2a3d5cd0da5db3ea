// Stand-in for the app's backend: answers the requests of WWWManager, GetVideoList, GetLiveList and
// LoadImage from data.json and its own state (balances, viewers, task progress), in the shapes
// their readers parse. Requests reach it through the http_proxy setting, so it answers any host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public class Backend
{
    /// <summary>Every balance starts at 0; recharging is the native pay screen's.</summary>
    public readonly Dictionary<string, int> Balances = new Dictionary<string, int>();
    /// <summary>The paths of the pictures asked for, in the order they were asked.</summary>
    public readonly List<string> Requests = new List<string>();
    /// <summary>The type the pictures are served as; a test may set another.</summary>
    public string PictureType;
    readonly Dictionary<string, HashSet<string>> viewers = new Dictionary<string, HashSet<string>>();
    readonly Dictionary<string, Dictionary<string, int>> given = new Dictionary<string, Dictionary<string, int>>();
    readonly string folder = AppContext.BaseDirectory;
    HttpListener listener;
    JsonNode data;

    public Backend() { Reset(); }

    public void Reset()
    {
        lock (Balances)
        {
            data = JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "data.json")));
            Balances.Clear(); viewers.Clear(); given.Clear(); Requests.Clear();
            PictureType = "image/png";
        }
    }

    public void Start(int port)
    {
        listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        listener.BeginGetContext(OnRequest, null);
    }

    public void Stop() { listener.Close(); }

    void OnRequest(IAsyncResult result)
    {
        HttpListenerContext context;
        try { context = listener.EndGetContext(result); } catch (Exception) { return; }
        listener.BeginGetContext(OnRequest, null);
        HttpListenerResponse response = context.Response;
        byte[] body;
        try
        {
            lock (Balances) body = Answer(context.Request.Url, response);
        }
        catch (Exception e)
        {
            response.StatusCode = 500;
            body = Encoding.UTF8.GetBytes(e.Message);
        }
        response.ContentLength64 = body.Length;
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }

    static byte[] Json(object value) { return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(value)); }

    byte[] Answer(Uri url, HttpListenerResponse response)
    {
        var query = System.Web.HttpUtility.ParseQueryString(url.Query);
        string path = url.AbsolutePath;
        response.ContentType = "application/json";
        if (path.Contains("/pic/") || path.Contains("/static/"))
        {
            response.ContentType = path.EndsWith(".png") ? PictureType : "application/octet-stream";
            Requests.Add(path);
            return File.ReadAllBytes(Path.Combine(folder, "blank.png"));
        }
        if (path.Contains("/video/") || path.Contains("/live/"))
        {
            response.ContentType = "video/mp4";
            response.AddHeader("X-Content-Duration", path.Contains("/live/") ? "3600" : (string)data["videoSeconds"]);
            return new byte[16];
        }
        if (query["ctl"] == "videoList") return VideoPage(query["subcategoryid"], int.Parse(query["p"]), response);
        if (query["mod"] != "live") { response.StatusCode = 404; return Json(new { error = "unknown request" }); }
        string uid = query["uid"], lid = query["lid"];
        JsonNode room = lid == null ? null : data["rooms"][lid];
        switch (query["act"])
        {
            case "getUnityLiveList": return Json(LiveRooms().Select(r => new { id = r.Key, title = (string)r.Value["title"], coverpic = Pic("cover", r.Key) }));
            case "getOnlineList": return LivePage(int.Parse(query["p"]), response);
            case "getGiftList": return Json(new { body = new { code = "1", msg = "", gift = Gifts().Select(g => new { id = (int)g["id"], name = (string)g["name"], logo = Pic("gift", g["id"].ToString()), price = (int)g["price"], isTask = (int)g["isTask"] }) } });
            case "getAccount": return Json(new { body = new { code = "1", message = "", amount = Balance(uid).ToString() } });
            case "getChatList": return Json(new { body = new { code = "1", msg = "", list = data["phrases"].AsArray().Select(p => new { content = (string)p }) } });
        }
        if (room == null) return Json(new { body = new { code = "0", msg = "直播间不存在" } });
        switch (query["act"])
        {
            case "getLiveInfo":
                Viewers(lid).Add(uid);
                return Json(new { body = new { code = "1", msg = "", user = User(uid, 0), onlineNumber = Online(lid),
                    live = new { id = lid, groupId = (string)room["groupId"], title = (string)room["title"], notice = (string)room["notice"], toastmaster = User((string)room["host"], 0) },
                    memberList = room["members"].AsArray().Select(m => User((string)m, 0)) } });
            case "getLiveUrl":
                bool live = (int)room["live"] == 1;
                return Json(new { body = new { data = new { state = live ? "1" : "0", message = live ? "" : (string)room["message"], url = live ? "http://mms.vrvideo.example/live/" + lid + ".flv" : "", title = (string)room["title"] } } });
            case "getOnlineNum": return Json(new { body = new { code = "1", msg = "", onlineNumber = Online(lid) } });
            case "getTask": return Json(new { body = new { code = "1", msg = "", task = room["tasks"].AsArray().Select(t => Task(lid, t)) } });
            case "sendGift":
                JsonNode gift = Gifts().First(g => g["id"].ToString() == query["giftId"]);
                int price = (int)gift["price"];
                if (Balance(uid) < price) return Json(new { body = new { code = "0", message = "余额不足" } });
                Balances[uid] = Balance(uid) - price;
                string key = lid + "/" + query["giftId"];
                if (!given.ContainsKey(key)) given[key] = new Dictionary<string, int>();
                given[key][uid] = given[key].GetValueOrDefault(uid) + 1;
                return Json(new { body = new { code = "1", message = "", amount = Balances[uid].ToString(),
                    sysInfo = new { liveId = lid, uid, nickname = Name(uid), headpic = Pic("head", uid), giftname = (string)gift["name"], giftlogo = Pic("gift", query["giftId"]) } } });
        }
        response.StatusCode = 404;
        return Json(new { error = "unknown request" });
    }

    IEnumerable<JsonNode> Gifts() { return data["gifts"].AsArray(); }
    IEnumerable<KeyValuePair<string, JsonNode>> LiveRooms() { return data["rooms"].AsObject().Where(r => (int)r.Value["live"] == 1); }
    int Balance(string uid) { return Balances.GetValueOrDefault(uid ?? string.Empty); }
    HashSet<string> Viewers(string lid) { return viewers.TryGetValue(lid, out var set) ? set : viewers[lid] = new HashSet<string>(); }
    string Online(string lid) { return ((int)data["rooms"][lid]["online"] + Viewers(lid).Count).ToString(); }
    string Name(string uid) { return (string)data["users"][uid]?["nickname"] ?? "游客" + uid; }
    static string Pic(string kind, string id) { return "http://mms.vrvideo.example/pic/" + kind + "/" + id + ".png"; }
    object User(string uid, int count) { return new { uid, nickname = Name(uid), headpic = Pic("head", uid), enForbid = "0", count = count.ToString() }; }

    object Task(string lid, JsonNode task)
    {
        string giftId = (string)task["giftId"];
        var users = given.GetValueOrDefault(lid + "/" + giftId, new Dictionary<string, int>()).OrderByDescending(u => u.Value).ToList();
        int done = users.Sum(u => u.Value), goal = (int)task["taskValue"];
        object top = users.Count > 0 ? User(users[0].Key, users[0].Value) : new { uid = "", nickname = "", headpic = "", count = "" };
        return new { giftId, giftLogo = Pic("gift", giftId), taskName = (string)task["taskName"], taskBrief = (string)task["taskBrief"],
            taskValue = goal.ToString(), completeValue = Math.Min(done, goal).ToString(), isCompleted = done >= goal ? 1 : 0,
            userList = users.Take(3).Select(u => User(u.Key, u.Value)), user = top };
    }

    byte[] VideoPage(string cid, int page, HttpListenerResponse response)
    {
        JsonArray videos = data["categories"][cid ?? string.Empty]?.AsArray();
        if (videos == null || page < 0 || page * 8 >= videos.Count) { response.StatusCode = 404; return Json(new { error = "no such page" }); }
        return Json(new { pageNum = ((videos.Count + 7) / 8).ToString(), data = videos.Skip(page * 8).Take(8).Select(v => new {
            id = (string)v["id"], name_cn = (string)v["name"], pic = Pic("cover", (string)v["id"]), store_uri = "http://mms.vrvideo.example/video/" + v["id"] + ".mp4" }) });
    }

    byte[] LivePage(int page, HttpListenerResponse response)
    {
        var rooms = data["rooms"].AsObject().ToList();
        if (page < 0 || page * 8 >= rooms.Count) { response.StatusCode = 404; return Json(new { error = "no such page" }); }
        return Json(new { body = new { pageNum = ((rooms.Count + 7) / 8).ToString(), data = rooms.Skip(page * 8).Take(8).Select(r => new {
            id = r.Key, title = (string)r.Value["title"], livestate = r.Value["live"].ToString(), coverpic = Pic("cover", r.Key) }) } });
    }
}
