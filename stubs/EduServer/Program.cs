// Stand-in for the education server: console start-up (mono EduServer.exe <port>).
using System;
using System.IO;
using System.Threading;

namespace EduServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port)) { Console.Error.WriteLine("usage: mono EduServer.exe <port>"); return 2; }
            var server = new Server(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            server.Start(port);
            Console.WriteLine("EduServer: http://127.0.0.1:{0}/EduWeb/  ws://127.0.0.1:{0}/imws  (a line \"quit\" or Ctrl-C stops it)", port);
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            // Reads "quit"; an input that closes (or none, in the background) leaves the server running.
            new Thread(() =>
            {
                try { string line; while ((line = Console.ReadLine()) != null) if (line.Trim() == "quit") { done.Set(); return; } } catch { }
            }) { IsBackground = true }.Start();
            done.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
