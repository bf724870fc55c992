// Stands in for the FreedomPay controller (Freeway Commerce Connect), the device-side program that
// 009's FreedomPayClient posts <POSRequest> XML to on 127.0.0.1, and for the Freeway server's
// GET /Freeway/HealthCheck.ashx. Written from 009's client code and models; it keeps what it
// approved and answers each request from its own content:
// - The reader holds one card. A Sale, Auth or Refund without a token in CardNumber, and a CardRead,
//   wait CardWait for that card; an Abort or Cancel meanwhile ends them with ErrorCode 3033.
// - A charge over the card's limit of 1000.00 is declined (Decision R).
// - Void, Capture, re-Auth (Auth with a RequestId) and GetReplayStatus need a RequestId it gave,
//   and a token must be the one it gave, else Decision E. Error codes other than 3033 are its own.
// Start: dotnet run --project stubs/FreedomPayController -- <port> (FccServer:Port; FreewayServerUrl http://127.0.0.1:<port>/)
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace FreedomPayStandIn;

public sealed class FreedomPayController
{
    private const decimal CardLimit = 1000m;
    private const string Pan = "4111111111111111";
    private readonly HttpListener _listener = new();
    private readonly TimeSpan _cardWait;
    private readonly string _token = Guid.NewGuid().ToString("N");
    private readonly string _expiry = DateTime.Today.AddYears(3).ToString("MMyy");
    private readonly Dictionary<string, (string Type, decimal Amount, XElement Answer)> _done = new();
    private readonly HashSet<string> _voided = new();
    private CancellationTokenSource _card;
    private int _next;

    public int Port { get; }
    public bool WaitingForCard => _card != null;

    public static async Task Main(string[] args)
    {
        var controller = new FreedomPayController(int.Parse(args[0]), TimeSpan.FromSeconds(5));
        Console.WriteLine($"FreedomPay controller stand-in on http://127.0.0.1:{controller.Port}/");
        await Task.Delay(Timeout.Infinite);
    }

    /// <summary>Port 0 takes a free one.</summary>
    public FreedomPayController(int port, TimeSpan cardWait)
    {
        if (port == 0)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
        }
        Port = port;
        _cardWait = cardWait;
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var context = await _listener.GetContextAsync();
                _ = Task.Run(() => HandleAsync(context));
            }
        });
    }

    private async Task HandleAsync(HttpListenerContext context)
    {
        var body = "OK";
        if (context.Request.HttpMethod == "POST")
        {
            var request = XElement.Parse(await new StreamReader(context.Request.InputStream).ReadToEndAsync());
            body = (await AnswerAsync(request.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value))).ToString();
            context.Response.ContentType = "text/xml";
        }
        else if (context.Request.Url.AbsolutePath != "/Freeway/HealthCheck.ashx")
        {
            context.Response.StatusCode = 404;
        }
        var bytes = Encoding.UTF8.GetBytes(body);
        await context.Response.OutputStream.WriteAsync(bytes);
        context.Response.Close();
    }

    private async Task<XElement> AnswerAsync(Dictionary<string, string> request)
    {
        string Field(string name) => request.GetValueOrDefault(name, "");
        var type = Field("RequestType");
        var amount = decimal.Parse(Field("ChargeAmount") is "" ? "0" : Field("ChargeAmount"), CultureInfo.InvariantCulture);
        var requestId = Field("RequestId");
        var known = _done.TryGetValue(requestId, out var original);
        var token = Field("CardNumber");

        switch (type)
        {
            case "SupportDeviceInfo":
                return Answer("A", "", $"Lane {Field("LaneId")} ready");
            case "Abort" or "Cancel":
                _card?.Cancel();
                lock (_done)
                {
                    // A Cancel follows a timed-out request and reverses what that request's reference got.
                    _voided.UnionWith(_done.Where(t => type == "Cancel" && t.Value.Answer.Element("MerchantReferenceCode")?.Value == Field("MerchantReferenceCode")).Select(t => t.Key));
                }
                return Answer("A", "", type + " done");
            case "GetReplayStatus":
                return known
                    ? new XElement("POSResponse", original.Answer.Elements(), new XElement("LastReplayAttempt", DateTime.Now.ToString("s")))
                    : Answer("E", "3002", "Unknown RequestId " + requestId);
            case "Void" or "Capture" when !known || _voided.Contains(requestId) || (type == "Capture" && original.Type != "Auth"):
            case "Auth" when requestId != "" && (!known || original.Type != "Auth"):
                return Answer("E", "3002", $"No transaction {requestId} to {type}");
            case "Sale" or "Auth" or "Refund" when token != "" && token != _token && requestId == "":
                return Answer("E", "3002", "Unknown token");
            case "Void":
                _voided.Add(requestId);
                amount = original.Amount;
                break;
        }

        var cardPresent = type == "CardRead" || (type is "Sale" or "Auth" or "Refund" && token == "" && requestId == "");
        if (cardPresent)
        {
            var card = _card = new CancellationTokenSource();
            try
            {
                await Task.Delay(_cardWait, card.Token);
            }
            catch (TaskCanceledException)
            {
                return Answer("E", "3033", "Aborted by the POS");
            }
            finally
            {
                _card = null;
            }
        }

        if (type == "CardRead")
        {
            return Answer("A", "", "Card read", new XElement("Track2", $";{Pan}={_expiry[2..]}{_expiry[..2]}101?"), new XElement("EntryMode", "swiped"));
        }

        if (amount > CardLimit && type is "Sale" or "Auth" or "Capture")
        {
            return Answer("R", "3001", "Declined: over the card limit", new XElement("MerchantReferenceCode", Field("MerchantReferenceCode")));
        }

        var id = $"FP{Interlocked.Increment(ref _next):D6}";
        var answer = Answer("A", "", "Approved",
            new XElement("ApprovalCode", id[^6..]),
            new XElement("ApprovedAmount", amount.ToString("0.00", CultureInfo.InvariantCulture)),
            new XElement("TipAmount", Field("TipAmount")),
            new XElement("MerchantReferenceCode", Field("MerchantReferenceCode")),
            new XElement("RequestId", id),
            new XElement("Brand", "vs"),
            new XElement("MaskedCardNumber", Pan[..6] + "******" + Pan[^4..]),
            new XElement("ExpiryDate", _expiry),
            new XElement("Token", _token),
            new XElement("EntryMode", cardPresent ? "swiped" : "keyed"),
            new XElement("ReceiptText", $"{type} {amount:0.00}\nCard {Pan[^4..]}\nAuth {id[^6..]}"));
        answer.Elements().Where(e => e.Value == "").Remove();
        lock (_done)
        {
            _done[id] = (type, amount, answer);
        }
        return answer;
    }

    private static XElement Answer(string decision, string errorCode, string message, params XElement[] more) =>
        new("POSResponse", new XElement("Decision", decision), errorCode == "" ? null : new XElement("ErrorCode", errorCode), new XElement("Message", message), more);
}
