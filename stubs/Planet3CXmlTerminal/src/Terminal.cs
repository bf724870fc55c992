// Stand-in for a Planet3CXml payment terminal (a device that can't be had here) and the FE server it goes online
// to, written from 013's client code (Planet3CXmlClient, SocketMessageHelper, Crc16Helper, Models).
// Terminal: one TCP connection per request. The request frame 16 16 16 02 FF + ISO-8859-1 <Request> XML + 03 +
// CRC-16/ARC over FF..03 (high byte first) is checked, then ACKed (06 FF) or NAKed (0F). A status block and the
// final <Response> go back as 16 16 16 02 <seq> + XML + 03 + CRC over seq..03, each sent again until it is ACKed.
// FE server: HTTP POST of the same <Request> XML, answered with the <Response> XML.
// Answers come from each request's content and the approvals kept so far (the latest one per reference).
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;

namespace Planet3CXmlTerminal;

public sealed class Terminal : IDisposable
{
    private readonly TcpListener _tcp;
    private readonly HttpListener _http = new();
    private int _count;

    /// <summary>The latest approved response per RequesterTransRefNum, as the FE host has seen them.</summary>
    public readonly ConcurrentDictionary<string, XElement> Seen = new();
    /// <summary>The card held at the terminal, and the most its issuer approves (more is approved in part).</summary>
    public string Card = "4761739001010119", Expiry = "1228";
    public decimal CardLimit = 500;
    /// <summary>How long the customer takes, between the status block and the final response.</summary>
    public TimeSpan CustomerTime;
    /// <summary>This many blocks are sent next with a spoiled CRC.</summary>
    public int CorruptFrames;
    public int NaksReceived;
    /// <summary>The terminal's line to the host is down: a CheckStatus with Command CheckLine fails.</summary>
    public bool HostLineDown;

    public Terminal(int port = 0, int fePort = 0)
    {
        _tcp = new TcpListener(IPAddress.Loopback, port);
        _tcp.Start();
        if (fePort == 0)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            fePort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
        }
        FeServer = $"http://127.0.0.1:{fePort}/";
        _http.Prefixes.Add(FeServer);
        _http.Start();
        _ = Task.Run(AcceptAsync);
        _ = Task.Run(ServeFeServerAsync);
    }

    public int Port => ((IPEndPoint)_tcp.LocalEndpoint).Port;

    public string FeServer { get; }

    private async Task AcceptAsync()
    {
        while (true)
        {
            var client = await _tcp.AcceptTcpClientAsync();
            _ = Task.Run(() => ServeAsync(client));
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using var _ = client;
        try
        {
            var stream = client.GetStream();
            var frame = new List<byte>();
            while (true)
            {
                var next = stream.ReadByte();
                if (next < 0) return;
                frame.Add((byte)next);
                if (frame.Count < 8 || frame[^3] != 0x03) continue;
                if (frame.Take(5).SequenceEqual(new byte[] { 0x16, 0x16, 0x16, 0x02, 0xFF }) && Crc(frame.Skip(4).SkipLast(2)) == (frame[^2] << 8 | frame[^1])) break;
                frame.Clear();
                await stream.WriteAsync(new byte[] { 0x0F });
            }
            await stream.WriteAsync(new byte[] { 0x06, 0xFF });
            var request = XElement.Parse(Encoding.Latin1.GetString(frame.ToArray(), 5, frame.Count - 8));
            var amount = (decimal?)request.Element("Amount");
            await SendAsync(stream, 1, new XElement("Response", new XAttribute("Type", "EftTerminalStatus"), request.Attribute("SequenceNumber"),
                new XElement("StatusCode", "1"), new XElement("StatusMessage", amount > 0 ? $"Present card for {amount:0.00}" : "Present card")));
            await Task.Delay(CustomerTime);
            await SendAsync(stream, 2, Answer(request));
        }
        catch (IOException)
        {
            // The client went away (a cancel, or too many NAKs).
        }
    }

    private async Task SendAsync(NetworkStream stream, byte sequence, XElement xml)
    {
        var block = new List<byte> { sequence };
        block.AddRange(Encoding.Latin1.GetBytes(xml.ToString(SaveOptions.DisableFormatting)));
        block.Add(0x03);
        var crc = Crc(block);
        byte[] frame = [0x16, 0x16, 0x16, 0x02, .. block, (byte)(crc >> 8), (byte)crc];
        while (true)
        {
            var sent = frame.ToArray();
            if (CorruptFrames > 0)
            {
                CorruptFrames--;
                sent[^1] ^= 0xFF;
            }
            await stream.WriteAsync(sent);
            var reply = stream.ReadByte();
            if (reply == 0x06 && stream.ReadByte() == sequence) return;
            if (reply != 0x0F) throw new IOException("No ACK");
            Interlocked.Increment(ref NaksReceived);
        }
    }

    private async Task ServeFeServerAsync()
    {
        while (true)
        {
            var context = await _http.GetContextAsync();
            using var reader = new StreamReader(context.Request.InputStream);
            var answer = Encoding.UTF8.GetBytes(Answer(XElement.Parse(await reader.ReadToEndAsync())).ToString());
            context.Response.ContentType = "text/xml";
            await context.Response.OutputStream.WriteAsync(answer);
            context.Response.Close();
        }
    }

    private XElement Answer(XElement request)
    {
        var type = (string)request.Attribute("Type");
        var kindElement = request.Element("EftSettlementType") ?? request.Element("EftAuthorizationType");
        var kind = (string)kindElement ?? "";
        var reference = (string)request.Attribute("RequesterTransRefNum") ?? "";
        var amount = (decimal?)request.Element("Amount") ?? 0;
        var response = new XElement("Response", new XAttribute("Type", type), request.Attribute("RequesterLocationId"), request.Attribute("RequesterTransRefNum"), request.Attribute("SequenceNumber"));
        var card = new[] { new XElement("CardNumber", Card[..6] + "******" + Card[^4..]), new XElement("CardExpiryDate", Expiry), new XElement("CardInputMethod", "E"), new XElement("CardSchemeId", "VI") };
        Seen.TryGetValue(reference, out var original);
        var originalKind = (string)(original?.Element("EftSettlementType") ?? original?.Element("EftAuthorizationType")) ?? "";
        switch (type)
        {
            case "CheckStatus":
                var up = !HostLineDown || (string)request.Element("Command") != "CheckLine";
                response.Add(new XElement("Result", up ? "A" : "D"), new XElement("Status", up ? "1" : "0"));
                return response;
            case "CardCheckEmv":
                response.Add(new XElement("Result", "A"), new XElement("ResultReason", "00"), card);
                return response;
            case "EftTransactionInquiry":
                if (original == null) return Decline(response, "PF", "Transaction not found");
                // Inquiry data carries the customer copy in PrintData1 and the merchant copy in PrintData2.
                response.Add(original.Element("Result"), original.Element("ResultReason"), new XElement("TransactionInquiryList", new XElement("TransactionData",
                    original.Attributes(), new XElement("EftType", originalKind), original.Elements().Where(e => !e.Name.LocalName.StartsWith("PrintData")),
                    new XElement("PrintData1", (string)original.Element("PrintData2")), new XElement("PrintData2", (string)original.Element("PrintData1")))));
                return response;
        }

        // Captures and top-ups need an approved pre-auth under the reference (with its auth code when one is
        // sent); a reversal needs an approved, not yet reversed transaction of its own kind.
        var needs = kind.EndsWith("Reversal") ? Base(kind) : kind is "Completion" or "Completion-Terminal" or "TopUp" ? "PreAuth" : null;
        var authCode = (string)request.Element("BankAuthCode");
        if (needs != null && (original == null || originalKind.EndsWith("Reversal") || Base(originalKind) != needs
                              || (authCode != null && authCode != (string)original.Element("BankAuthCode"))))
        {
            return Decline(response, "PF", $"No {needs} found for {reference}");
        }

        var number = Interlocked.Increment(ref _count);
        authCode = (string)original?.Element("BankAuthCode") ?? (number * 7919 % 1000000).ToString("D6");
        var approved = kind is "Sale-Terminal" or "PreAuth-Terminal" ? Math.Min(amount, CardLimit) : amount;
        var receipt = $"{kind} {approved:0.00}\nCard {card[0].Value}\nAuth code {authCode}";
        response.Add(new XElement("Result", "A"), new XElement("ResultReason", "00"), kindElement, new XElement("Amount", amount), request.Element("AmountExtra"),
            new XElement("AmountUsed", approved), new XElement("BankAuthCode", authCode), new XElement("TransRefNum", number.ToString("D8")),
            new XElement("TimeStamp", DateTime.Now.ToString("yyyyMMddHHmmss")), new XElement("Token", (string)request.Element("Token") ?? $"TK{Card[^4..]}{Expiry}"),
            card, new XElement("PrintData1", "MERCHANT COPY\n" + receipt), new XElement("PrintData2", "CUSTOMER COPY\n" + receipt));
        Seen[reference] = response;
        return response;
    }

    private static XElement Decline(XElement response, string reason, string message)
    {
        response.Add(new XElement("Result", "D"), new XElement("ResultReason", reason), new XElement("Message", message));
        return response;
    }

    /// <summary>What a transaction kind settles: "Sale-Reversal" gives "Sale"; a top-up belongs to its pre-auth.</summary>
    private static string Base(string kind) => kind.Split('-')[0] is "TopUp" ? "PreAuth" : kind.Split('-')[0];

    private static ushort Crc(IEnumerable<byte> bytes)
    {
        ushort crc = 0;
        foreach (var b in bytes)
        {
            crc ^= b;
            for (var bit = 0; bit < 8; bit++)
            {
                crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
        }
        return crc;
    }

    public void Dispose()
    {
        _tcp.Stop();
        _http.Close();
    }
}
