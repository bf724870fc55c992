// Stand-in for Maestro's framed TCP interface (it can't be had here), written from 011's
// MaestroHotelProvider and the layouts documented in its Helpers/RequestHelper.cs and ResponseHelper.cs:
// one request per connection, SOH header[18] STX body ETX checksum[4] EOT; replies framed alike.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace HotelReplacement;

public sealed class MaestroHotel : IDisposable
{
    public readonly HotelSetup Setup;
    public readonly int Port;
    private readonly TcpListener _listener;
    private int _postings;

    public MaestroHotel(HotelSetup setup, int port = 0)
    {
        Setup = setup;
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _ = Task.Run(ServeAsync);
    }

    /// <summary>A frame that is malformed or fails its checksum gets no reply.</summary>
    private async Task ServeAsync()
    {
        while (true)
        {
            using var client = await _listener.AcceptTcpClientAsync();
            try
            {
                var stream = client.GetStream();
                var frame = new StringBuilder();
                var buffer = new byte[1024];
                int read;
                while ((frame.Length == 0 || frame[^1] != '\u0004') && (read = await stream.ReadAsync(buffer)) > 0)
                {
                    frame.Append(Encoding.ASCII.GetString(buffer, 0, read));
                }
                var text = frame.ToString();
                var etx = text.LastIndexOf('\u0003');
                if (text.Length == etx + 6 && text[0] == '\u0001' && text[19] == '\u0002' && text[^1] == '\u0004' && Checksum(text[1..(etx + 1)]) == text.Substring(etx + 1, 4))
                {
                    var reply = text[1..20] + Answer(text[20..etx]) + "\u0003";
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("\u0001" + reply + Checksum(reply) + "\u0004"));
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
        }
    }

    /// <summary>16-bit sum of the bytes, as 4 upper-case hex digits.</summary>
    private static string Checksum(string text) => (Encoding.ASCII.GetBytes(text).Sum(b => b) & 0xFFFF).ToString("X4");

    /// <summary>
    /// "RI" account: A + index[2] last[20] first[20] credit limit (cents)[10] Y|N per guest; "RC" account index payment
    /// method[10] check[20] count[3] (code[10] bin[1] cents[10])*: A + reference, or D when the guest may not post;
    /// "CD" account index check[20] cents[10] count[3] line[40]*: A. N when the account or index is unknown.
    /// </summary>
    private string Answer(string body)
    {
        var n = Setup.AccountNumberLength;
        var account = body.StartsWith("RI") ? body[2..] : body.Substring(2, n);
        var guests = Setup.Guests.Where(g => g.Room.PadLeft(n, '0') == account).ToList();
        if (body.StartsWith("RI"))
        {
            static string Name(string name) => name.PadRight(20)[..20];
            return guests.Count == 0 ? "N" : "A" + string.Concat(guests.Select(g =>
                $"{g.Index:D2}{Name(g.LastName)}{Name(g.FirstName)}{(long)(g.CreditLimit * 100):0000000000;-000000000}{(g.CanPost ? 'Y' : 'N')}"));
        }
        var index = int.Parse(body.Substring(2 + n, 2), CultureInfo.InvariantCulture);
        if (guests.FirstOrDefault(g => g.Index == index) is not { } guest) return "N";
        var rest = body[(4 + n)..];
        if (body.StartsWith("CD"))
        {
            for (var i = 33; i + 40 <= rest.Length; i += 40) guest.Receipts.Add(rest.Substring(i, 40).TrimEnd());
            return "A";
        }
        if (!body.StartsWith("RC") || !guest.CanPost) return "D";
        var reference = (++_postings).ToString("D6");
        for (var i = 33; i + 21 <= rest.Length; i += 21)
        {
            guest.Folio.Add(new Posting(reference, rest.Substring(10, 20).Trim(), rest.Substring(i, 10).Trim(), long.Parse(rest.Substring(i + 11, 10), CultureInfo.InvariantCulture) / 100m));
        }
        Console.WriteLine($"Posted {string.Join(", ", guest.Folio.Where(p => p.Reference == reference))} to {account}/{index}");
        return "A" + reference;
    }

    public void Dispose() => _listener.Stop();
}
