// Server replacement (the company's web API cannot be had): console entry. Listens on 127.0.0.1:<GAME_SERVER_PORT,
// default 18080> until Ctrl+C or standard input closes; state kept in data/state.json.
using System;
using System.Threading;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out port)) port = 18080;
            var server = new ApiServer(port) { Persist = true };
            server.Start();
            Console.WriteLine("Server replacement listening on " + server.BaseUrl + " (data: " + server.DataDir + ")");
            var done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
            done.WaitOne();
            server.Stop();
        }
    }
}
