using System.Net;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Serilog;

namespace norrotix.OnsitePaymentService
{
    /// <summary>
    /// Reads appsettings.json beside the program (command-line "--section:key=value" pairs override
    /// it), logs to a daily file under Logging:Location, serves the OPS gRPC contract as plain
    /// HTTP/2 on 127.0.0.1:paymentCommonConfig:Port and, when 3CxPayment:EnablePayAtTable is true,
    /// runs the Pay@Table listener.
    /// </summary>
    public class Program
    {
        public static IConfigurationRoot Configuration;
        public static Serilog.ILogger logger;
        /// <summary>
        /// The client's (001) socket port, found by MonitorSynchronousClient.
        /// </summary>
        public static ushort monitorPort;
        /// <summary>
        /// Path of the client (001) program that shows the terminal's messages.
        /// </summary>
        public static string monitorUtility;
        public static string applicationName = "norrotix.OnsitePaymentService";
        public static string applicationVersion = typeof(Program).Assembly.GetName().Version.ToString();

        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            Configuration = builder.Configuration;
            logger = new LoggerConfiguration().WriteTo.File(Path.Combine(Configuration["Logging:Location"] ?? "", applicationName + ".txt"),
                rollingInterval: RollingInterval.Day, retainedFileTimeLimit: TimeSpan.FromDays(int.Parse(Configuration["Logging:opsLogFileDays"] ?? "5"))).CreateLogger();
            monitorUtility = Configuration["paymentCommonConfig:MonitorUtility"] ?? "";

            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, int.Parse(Configuration["paymentCommonConfig:Port"]), listen => listen.Protocols = HttpProtocols.Http2));
            builder.Services.AddGrpc();
            var app = builder.Build();
            app.MapGrpcService<GlobalPaymentService>();

            if (string.Equals(Configuration["3CxPayment:EnablePayAtTable"], "true", StringComparison.OrdinalIgnoreCase))
            {
                new Thread(() => new PaymentServiceListener(new GlobalPaymentService()).Listen(app.Lifetime.ApplicationStopping)) { IsBackground = true }.Start();
            }
            logger.Information("{0} {1} started on port {2}", applicationName, applicationVersion, Configuration["paymentCommonConfig:Port"]);
            app.Run();
        }
    }
}
