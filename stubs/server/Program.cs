// Starts the backend stand-in: dotnet run --project stubs/server -- PORT
using System;
using System.Threading;

int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
Backend backend = new Backend();
backend.Start(port);
Console.WriteLine("backend stand-in on port " + port);
Thread.Sleep(Timeout.Infinite);
