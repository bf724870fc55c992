/*
 * RunningService copies the built service into its own temp folder, can overwrite appsettings.json
 * there, and runs it with dotnet on a free loopback port. It returns once a TCP connection
 * succeeds, and its gRPC channel and HttpClient accept any server certificate. ServiceTests share
 * one such instance to check the configuration route, authentication, request validation, the
 * fallback status provider and the held-open status stream. The Set test starts its own instance
 * because setting the configuration makes the service exit and restart.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Grpc.Net.Client;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Service;

/// <summary>
/// The built service (Program.Main) run from a copy of its output folder, with the development
/// certificate on a free loopback port.
/// </summary>
public class RunningService : IDisposable
{
    /// <summary>
    /// Each instance gets its own folder, so the Set test's instance and the class fixture never
    /// share an appsettings.json.
    /// </summary>
    public readonly string Folder = Directory.CreateTempSubdirectory("ops-service").FullName;
    public GrpcChannel Channel;
    public HttpClient Http;
    private Process _process;

    public RunningService() : this(null)
    {
    }

    /// <summary>Starts the service with the given appsettings.json text in place of the shipped one.</summary>
    protected RunningService(string appSettings)
    {
        // Finds the service's build output by swapping the test project's path segment for the
        // service project's folder name, keeping the rest of the output path unchanged.
        var built = AppContext.BaseDirectory.Replace(Path.Combine("tests", "NorrotixOnSitePayments.Tests"), "014_NorrotixOnSitePaymentsService");
        foreach (var file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
        {
            var copy = Path.Combine(Folder, Path.GetRelativePath(built, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        // With null, the shipped appsettings.json copied above stays in use.
        if (appSettings != null)
        {
            File.WriteAllText(Path.Combine(Folder, "appsettings.json"), appSettings);
        }
        Start();
    }

    public static Metadata Auth => new() { { "Authorization", "Basic " + Credentials } };

    /// <summary>
    /// The Basic credentials are the machine name and the current Unix seconds joined by a colon
    /// and base64-encoded. They are rebuilt on each access, so every call carries the current time.
    /// </summary>
    public static string Credentials => Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Environment.MachineName}:{DateTimeOffset.Now.ToUnixTimeSeconds()}"));

    /// <summary>A loopback port that is free now.</summary>
    public static int FreePort()
    {
        // Port 0 lets the operating system pick a free port, which is read back and released for
        // the service to bind.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Start()
    {
        // Each Start takes a new port and replaces Channel and Http, so after a restart callers
        // must use the fields again rather than earlier copies.
        var port = FreePort();
        var start = new ProcessStartInfo("dotnet", [Path.Combine(Folder, "Norrotix.OnSitePayments.Service.dll"), "--localhost=true", $"--Host:Port={port}"])
        {
            WorkingDirectory = Folder, RedirectStandardOutput = true, RedirectStandardError = true
        };
        start.Environment["DOTNET_ENVIRONMENT"] = "Development";
        _process = Process.Start(start);
        // Reading the redirected output and error streams keeps them drained so the child process
        // does not block on a full pipe.
        _process.BeginOutputReadLine();
        _process.BeginErrorReadLine();
        Channel = GrpcChannel.ForAddress($"https://127.0.0.1:{port}", new GrpcChannelOptions { HttpHandler = AcceptingAnyCertificate() });
        Http = new HttpClient(AcceptingAnyCertificate()) { BaseAddress = new Uri($"https://127.0.0.1:{port}") };
        // Polls every 200 ms until a connection succeeds. The SocketException is only swallowed
        // while less than 30000 ms have passed and the process is still running, about 150 tries
        // at most, otherwise it escapes and the start fails.
        for (var waited = 0; ; waited += 200)
        {
            try
            {
                using var client = new TcpClient("127.0.0.1", port);
                return;
            }
            catch (SocketException) when (waited < 30000 && !_process.HasExited)
            {
                Thread.Sleep(200);
            }
        }
    }

    /// <summary>
    /// The callback returns true for any certificate, so the service's development certificate is
    /// accepted on loopback.
    /// </summary>
    private static SocketsHttpHandler AcceptingAnyCertificate() => new() { SslOptions = { RemoteCertificateValidationCallback = delegate { return true; } } };

    /// <summary>
    /// Returns false if the process is still running after 10 seconds.
    /// </summary>
    public bool WaitForExit() => _process.WaitForExit(10000);

    public void Dispose()
    {
        // Kills the whole process tree and waits for it before deleting the folder, whose files
        // the process may still hold.
        _process.Kill(true);
        _process.WaitForExit();
        Directory.Delete(Folder, true);
    }
}

public class ServiceTests(RunningService service) : IClassFixture<RunningService>
{
    [Fact]
    public async Task Get_on_the_json_route_returns_what_appsettings_holds()
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "/configuration");
        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", RunningService.Credentials);
        var response = await service.Http.SendAsync(request);
        // The route answers in camelCase under configuration.common, while the file uses
        // PascalCase under Common.
        var common = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("configuration").GetProperty("common");
        var file = JsonDocument.Parse(File.ReadAllText(Path.Combine(service.Folder, "appsettings.json"))).RootElement.GetProperty("Common");

        foreach (var setting in file.EnumerateObject())
        {
            // Each file setting is looked up under its camelCase name, for example PosClientName
            // as posClientName, and read as a string.
            Assert.Equal(setting.Value.GetString(), common.GetProperty(JsonNamingPolicy.CamelCase.ConvertName(setting.Name)).GetString());
        }
    }

    [Fact]
    public async Task Set_writes_appsettings_and_it_reads_back_after_the_restart()
    {
        // A separate instance, so the restart does not disturb the shared fixture.
        using var own = new RunningService();
        var common = new CommonConfiguration { Currency = "EUR", PosClientName = "Till 2", PosClientVersion = "2.0", Locale = "en-US" };

        var set = await new ConfigurationContract.ConfigurationContractClient(own.Channel).SetAsync(new SetRequest { Common = common }, RunningService.Auth);
        // After reporting IsRestarting the service exits by itself within 10 seconds. Start then
        // launches it again from the same folder, so the rewritten appsettings.json is what Get
        // reads back.
        Assert.True(set.IsRestarting);
        Assert.True(own.WaitForExit());
        own.Start();
        var get = await new ConfigurationContract.ConfigurationContractClient(own.Channel).GetAsync(new Empty(), RunningService.Auth);

        Assert.Equal(common, get.Configuration.Common);
    }

    [Fact]
    public async Task Ping_is_answered_by_the_fallback_status_provider()
    {
        // With the appsettings.json in the fixture's folder, Ping fails with Unimplemented and
        // "Provider not configured" instead of returning a PingResponse.
        var error = await Assert.ThrowsAsync<RpcException>(() => new StatusContract.StatusContractClient(service.Channel).PingAsync(new PingRequest(), RunningService.Auth).ResponseAsync);

        Assert.Equal((StatusCode.Unimplemented, "Provider not configured"), (error.StatusCode, error.Status.Detail));
    }

    [Fact]
    public async Task Status_stream_is_accepted_and_held_open()
    {
        // With a 2-second deadline and no status to send, MoveNext ends in DeadlineExceeded rather
        // than a closed stream, which shows the server kept the stream open.
        using var call = new PaymentContract.PaymentContractClient(service.Channel).MonitorPaymentStatus(new MonitorPaymentStatusRequest(), RunningService.Auth, DateTime.UtcNow.AddSeconds(2));

        var error = await Assert.ThrowsAsync<RpcException>(() => call.ResponseStream.MoveNext());
        Assert.Equal(StatusCode.DeadlineExceeded, error.StatusCode);
    }

    [Fact]
    public async Task A_call_without_credentials_is_refused()
    {
        // No Authorization header is sent here, so the route answers 401.
        var response = await service.Http.GetAsync("/configuration");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task A_sale_failing_validation_is_refused_with_the_helpers_message()
    {
        // 51 characters is one over the allowed FirstName range of 1 to 50.
        var sale = new SaleRequest { TransactionAmount = 1m, Reference = "R1", OperatorName = "Clerk", CustomerBillingDetails = new CustomerBillingDetails { FirstName = new string('x', 51) } };

        var error = await Assert.ThrowsAsync<RpcException>(() => new PaymentContract.PaymentContractClient(service.Channel).SaleAsync(sale, RunningService.Auth).ResponseAsync);

        Assert.Equal((StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeInLengthRange("FirstName", "1", "50")), (error.StatusCode, error.Status.Detail));
    }
}
