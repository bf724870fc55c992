// Stand-in for Oracle's hotel REST API (it can't be had here), written from 012 OracleHotelProvider:
// password-grant token, in-house reservation search, one reservation, charges posted to the folio.
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace HotelReplacement;

public sealed class OracleHotel : IDisposable
{
    public readonly HotelSetup Setup;
    public readonly int Port;
    private readonly WebApplication _app;
    private readonly HashSet<string> _tokens = [];

    public OracleHotel(HotelSetup setup, int port = 0)
    {
        Setup = setup;
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        _app = builder.Build();
        _app.MapPost("/oauth/v1/tokens", Token);
        _app.MapGet("/rsv/v1/hotels/{hotel}/reservations", List);
        _app.MapGet("/rsv/v1/hotels/{hotel}/reservations/{id}", Get);
        _app.MapPost("/csh/v1/hotels/{hotel}/reservations/{id}/charges", Post);
        _app.StartAsync().Wait();
        Port = new Uri(_app.Urls.First()).Port;
    }

    /// <summary>Client id and secret come in a Basic header, user and password in the form, with the app key header.</summary>
    private async Task<IResult> Token(HttpRequest request)
    {
        var form = await request.ReadFormAsync();
        var client = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Uri.EscapeDataString(Setup.ClientId)}:{Uri.EscapeDataString(Setup.ClientSecret)}"));
        if (form["grant_type"] != "password" || form["username"] != Setup.Username || form["password"] != Setup.Password
            || request.Headers["x-app-key"] != Setup.AppKey || request.Headers.Authorization != client)
        {
            return Results.Json(new { error = "invalid_grant" }, statusCode: 400);
        }
        var token = Guid.NewGuid().ToString("N");
        // Tokens are kept for the life of the stub and never expire, although the reply states
        // expires_in of 3600; under OAuth 2.0 a token stops being accepted once that many seconds
        // have passed.
        _tokens.Add("Bearer " + token);
        return Results.Json(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
    }

    private bool Allowed(HttpRequest request, string hotel) =>
        _tokens.Contains(request.Headers.Authorization.ToString()) && request.Headers["x-app-key"] == Setup.AppKey && request.Headers["x-hotelid"] == hotel;

    private Guest Find(string id) => Setup.Guests.FirstOrDefault(g => g.ReservationId == id);

    private static object Ids(Guest g) => new[] { new { id = g.ReservationId, type = "Reservation" } };

    private static object Indicators(Guest g) => g.CanPost ? null : new[] { new { indicatorName = "NOPOST" } };

    /// <summary>Names match from their start ignoring case, room and key exactly; a missing filter matches all.</summary>
    private IResult List(HttpRequest request, string hotel)
    {
        if (!Allowed(request, hotel)) return Results.Unauthorized();
        var q = request.Query;
        static bool Starts(string value, string filter) => string.IsNullOrEmpty(filter) || value?.StartsWith(filter, StringComparison.OrdinalIgnoreCase) == true;
        var found = Setup.Guests
            .Where(g => Starts(g.FirstName, q["givenName"]) && Starts(g.LastName, q["surname"])
                && (string.IsNullOrEmpty(q["roomId"]) || g.Room == q["roomId"]) && (string.IsNullOrEmpty(q["keyTrack2"]) || g.RoomKey == q["keyTrack2"]))
            .Select(g => new { reservationIdList = Ids(g), roomStay = new { roomId = g.Room }, reservationGuest = new { givenName = g.FirstName, surname = g.LastName }, reservationIndicators = Indicators(g) })
            .ToList();
        return Results.Json(new { reservations = new { reservationInfo = found, totalResults = found.Count } });
    }

    /// <summary>The folio window's balance is the sum of the postings.</summary>
    private IResult Get(HttpRequest request, string hotel, string id)
    {
        if (!Allowed(request, hotel)) return Results.Unauthorized();
        if (Find(id) is not { } g) return Results.NotFound();
        var name = new { givenName = g.FirstName, surname = g.LastName };
        return Results.Json(new { reservations = new { reservation = new[] { new
        {
            reservationIdList = Ids(g), roomStay = new { currentRoomInfo = new { roomId = g.Room } },
            reservationGuests = new[] { new { profileInfo = new { profile = new { customer = new { personName = new[] { name } } } }, primary = true } },
            reservationIndicators = Indicators(g),
            reservationFolioWindows = new[] { new { folioWindowNo = 1, balance = new { amount = g.Folio.Sum(p => p.Amount) } } },
        } } } });
    }

    /// <summary>A reservation with the NOPOST indicator refuses postings with an API error.</summary>
    private async Task<IResult> Post(HttpRequest request, string hotel, string id)
    {
        if (!Allowed(request, hotel)) return Results.Unauthorized();
        if (Find(id) is not { } g) return Results.NotFound();
        if (!g.CanPost)
        {
            return Results.Json(new Dictionary<string, string> { ["title"] = "Posting is not allowed for this reservation", ["status"] = "403", ["o:errorCode"] = "NOPOST" }, statusCode: 403);
        }
        var charges = (await JsonDocument.ParseAsync(request.Body)).RootElement.GetProperty("criteria").GetProperty("charges").EnumerateArray();
        var postings = charges.Select(c => new Posting(c.GetProperty("postingReference").GetString(), c.GetProperty("checkNumber").GetString(),
            c.GetProperty("transactionCode").GetString(), c.GetProperty("price").GetProperty("amount").GetDecimal())).ToList();
        g.Folio.AddRange(postings);
        Console.WriteLine($"Posted {string.Join(", ", postings)} to {id}");
        return Results.Json(new { postings = postings.Select(p => new { reference = p.Reference, checkNo = p.Check, transactionCode = p.TransactionCode, transactionAmount = p.Amount }) });
    }

    public void Dispose() => _app.DisposeAsync().AsTask().Wait();
}
