// Stand-in for the maker's WCF server: the console program.
// Usage: mono Server.exe [updateFolder] [logFile]   (defaults: update and Server.log beside Server.exe); runs until
// Enter or Ctrl+C.
using System;
using System.IO;
using System.Threading;

namespace ObreTo.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string home = AppDomain.CurrentDomain.BaseDirectory;
            string updateFolder = args.Length > 0 ? args[0] : Path.Combine(home, "update");
            string logFile = args.Length > 1 ? args[1] : Path.Combine(home, "Server.log");
            Directory.CreateDirectory(updateFolder);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (StandIn.Start(updateFolder, logFile))
            {
                foreach (var service in StandIn.Services)
                    Console.WriteLine(StandIn.BaseAddress + service.Key);
                Console.WriteLine("Update folder: " + Path.GetFullPath(updateFolder) + ", log: " + Path.GetFullPath(logFile));
                Console.WriteLine("Enter or Ctrl+C to stop");
                // with no console input (stdin closed) only Ctrl+C / a signal stops it
                new Thread(() => { if (Console.In.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
        }
    }
}
