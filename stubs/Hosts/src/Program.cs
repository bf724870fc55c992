// Starts the stand-ins for the older service's (003) outside hosts; see Main.
namespace Hosts
{
    /// <summary>
    /// "3cx &lt;port&gt;" (3CX terminal), "salehost &lt;port&gt;" (Pay@Table sale host; the service
    /// calls port 6000), "windcave &lt;port&gt;" (Windcave HIT API), "gps &lt;port&gt;" (GPS web
    /// API with its token server), "tripos &lt;port&gt; &lt;triPOS.config&gt;" (triPOS REST and Express
    /// XML) or "pat &lt;port&gt;" (FreedomPay Pay-at-Table SOAP), on 127.0.0.1 until stopped.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args[1]);
            WebApplication web = null;
            switch (args[0])
            {
                case "3cx": ThreeCxTerminal.Start(port); break;
                case "salehost": SaleHost.Start(port); break;
                case "windcave": web = WindcaveHost.Start(port); break;
                case "gps": web = GpsGateway.Start(port); break;
                case "tripos": web = TriPosHost.Start(port, args[2]); break;
                case "pat": web = PatCheckMirror.Start(port); break;
                default: throw new ArgumentException("mode: 3cx, salehost, windcave, gps, tripos or pat");
            }
            Console.WriteLine($"{args[0]} on 127.0.0.1:{port}");
            if (web != null)
            {
                web.WaitForShutdown();
            }
            else
            {
                Thread.Sleep(Timeout.Infinite);
            }
        }

        /// <summary>
        /// Accepts connections on 127.0.0.1:port and serves each on its own task.
        /// </summary>
        internal static void Listen(int port, Action<NetworkStream> serve)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() =>
                    {
                        using (client)
                        {
                            serve(client.GetStream());
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Reads as Latin-1 text until it holds end or the peer closes.
        /// </summary>
        internal static string ReadUntil(NetworkStream stream, string end)
        {
            var text = new StringBuilder();
            var buffer = new byte[4096];
            int read;
            while (!text.ToString().Contains(end) && (read = stream.Read(buffer)) > 0)
            {
                text.Append(Encoding.Latin1.GetString(buffer, 0, read));
            }
            return text.ToString();
        }

        /// <summary>
        /// A web host on 127.0.0.1:port with the routes map adds, started.
        /// </summary>
        internal static WebApplication Web(int port, Action<WebApplication> map)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            var app = builder.Build();
            map(app);
            app.StartAsync().Wait();
            return app;
        }
    }
}
