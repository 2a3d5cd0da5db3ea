// The start: builds the persistent objects and scene 0, runs frames in real time and reads the
// native app's lines and the user's clicks from standard input, one command a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

Console.OutputEncoding = System.Text.Encoding.UTF8;
BlockingCollection<string> lines = new BlockingCollection<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null) lines.Add(line);
    lines.Add("quit");
}) { IsBackground = true }.Start();

Scenes.Start();
Stopwatch clock = Stopwatch.StartNew();
double last = 0, waitUntil = 0;
while (!Engine.QuitRequested)
{
    double now = clock.Elapsed.TotalSeconds;
    Engine.Frame((float)Math.Min(0.1, now - last));
    last = now;
    if (now >= waitUntil && lines.TryTake(out string command) && command.Trim().Length > 0)
    {
        Console.WriteLine("> " + command);
        string[] parts = command.Trim().Split(' ');
        if (parts[0] == "quit") break;
        if (parts[0] == "wait") waitUntil = now + double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
        else Commands.Run(command);
    }
    Thread.Sleep(16);
}
