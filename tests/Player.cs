// What every test shares: the backend stand-in on a free loopback port (reached through the proxy
// setting), and a fresh player per test, built as the host builds it and driven frame by frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Player : IDisposable
{
    protected static readonly Backend Server = new Backend();
    protected static readonly int Port;
    protected const string Self = "1000000";
    protected readonly List<string> Log = new List<string>();

    static Player()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server.Start(Port);
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Port);
    }

    protected Player()
    {
        Engine.Reset();
        Engine.Output = Log.Add;
        Server.Reset();
        NativeApp.Reset();
        Scenes.Start();
    }

    public void Dispose() { Engine.Reset(); }

    protected static void Run(string line) { Commands.Run(line); }

    /// <summary>Runs frames in real time until the condition holds; fails after the time-out.</summary>
    protected void Until(Func<bool> condition, double seconds = 8)
    {
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out; " + Engine.Exceptions.FirstOrDefault() + " last log: " + string.Join(" | ", Log.Skip(Math.Max(0, Log.Count - 5))));
            Thread.Sleep(5);
            double now = clock.Elapsed.TotalSeconds;
            Engine.Frame((float)Math.Min(0.1, now - last));
            last = now;
        }
    }

    protected void Wait(double seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        Until(() => clock.Elapsed.TotalSeconds >= seconds, seconds + 5);
    }

    protected static GameObject Find(string path) { return GameObject.Find(path); }
    protected static bool Shown(string path) { return Find(path) != null; }
    protected static string Text(string path) { return Find(path)?.GetComponent<Text>().text; }
    protected static bool Native(string call) { return NativeApp.Calls.Contains(call); }
    protected static LiveManager Live { get { return PersistentManager<LiveManager>.Instance; } }
    protected static CrossCircleControl Circle { get { return PersistentManager<Manager>.Instance.CircleControl; } }

    protected static string Init(string type, string lid)
    {
        return "IOS Receive_playerInit {\"type\":\"" + type + "\",\"value\":{\"pcode\":\"1\",\"version\":\"2.2\",\"devid\":\"d\",\"useruid\":\"" + Self + "\",\"lid\":\"" + lid + "\",\"token\":\"t\"}}";
    }

    protected static MediaPlayerCtrl.MEDIAPLAYER_STATE Stream(string root)
    {
        return Find(root + "/Screen").GetComponent<MediaPlayerCtrl>().GetCurrentState();
    }

    /// <summary>Enters a live room as the native app does, and waits for its stream to play.</summary>
    protected void Enter(string root, string lid = "109")
    {
        Run(Init(root == "/VRLive" ? "2" : "3", lid));
        Playing(root);
    }

    protected void Playing(string root)
    {
        Until(() => Shown(root) && Stream(root) == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING && !Shown(root + "/Loading"));
    }

    /// <summary>The texts of the chat feed's cells, oldest first.</summary>
    protected static List<string> Feed(string chat)
    {
        return Find(chat).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf)
            .Select(t => t.Find("Title").GetComponent<Text>().text + " " + t.Find("Content").GetComponent<Text>().text).ToList();
    }

    /// <summary>What another viewer's app does against the backend.</summary>
    protected static string Backend(string act, string lid, string uid, string extra = "")
    {
        using HttpClient client = new HttpClient();
        return client.GetStringAsync("http://dynamic.vrvideo.example/vrapp/dynamic.php?mod=live&ctl=live&act=" + act + "&lid=" + lid + "&uid=" + uid + extra).Result;
    }
}
