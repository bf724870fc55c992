/*
 * Starts one service per hotel provider, Oracle and Maestro, each pointed at its own hotel server
 * seeded with the same three guests. Tests call the hotel jobs over gRPC, or through JSON routes
 * over HTTP. They check the answers and what the hotel recorded on a guest's folio and receipts.
 * Most tests are theories run once per provider, choosing the channel through Ops and the
 * reservation id form through Id. Each test uses its own transaction number (11 to 18). Postings
 * to the shared first guest's folio can then be told apart by check number.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Google.Protobuf;
using Grpc.Core;
using HotelReplacement;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Contracts.Hotel;
using NorrotixOnSitePayments.Tests.Service;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Hotel;

/// <summary>
/// Passes its settings string straight to RunningService.
/// </summary>
public sealed class HotelOps(string appSettings) : RunningService(appSettings);

/// <summary>The Oracle and Maestro stand-ins (each with its own guests) and a started service for each provider.</summary>
public sealed class HotelServices : IDisposable
{
    /// <summary>
    /// Each server gets its own Setup() result, so guests, folios and receipts are not shared
    /// between the two providers.
    /// </summary>
    public readonly OracleHotel Oracle = new(Setup());
    public readonly MaestroHotel Maestro = new(Setup());
    /// <summary>
    /// Keyed by provider name, and looked up by Client and PostJson.
    /// </summary>
    public readonly Dictionary<string, RunningService> Ops = [];

    public HotelServices()
    {
        foreach (var provider in new[] { "Oracle", "Maestro" })
        {
            // Both provider sections are always present; HotelProvider chooses which one the
            // service uses. Maestro's AccountNumberLength of 6 matches the six-digit padding in
            // Id. The default transaction codes at keys 0 and 2 are the ones charges (2000) and
            // tips (2200) are posted under.
            Ops[provider] = new HotelOps($$"""
                {"Common":{"Currency":"USD","PosClientName":"POS","PosClientVersion":"1.0","Locale":"en-US"},
                 "Hotel":{"HotelProvider":"{{provider}}","Hotels":[{"Id":"H1","ProviderHotelId":"GRAND","Name":"Grand","DefaultTransactionCodes":{"0":"2000","1":"2100","2":"2200","3":"2300"} }],
                  "Oracle":{"BaseUrl":"http://127.0.0.1:{{Oracle.Port}}","AppKey":"app","ClientId":"pos","ClientSecret":"secret","Username":"clerk","Password":"pass","EnterpriseKey":"ent","CashierId":"7"},
                  "Maestro":{"IpAddress":"127.0.0.1","Port":{{Maestro.Port}},"RoomChargePaymentMethodId":"RC","AccountNumberLength":6} } }
                """);
        }
    }

    /// <summary>
    /// Guests are reached by position. Index 0 (R1) and index 1 (R2, Index 2) share room 101. Index
    /// 2 (R3, room 102) has CanPost false. The credentials match the Oracle section of the
    /// settings.
    /// </summary>
    private static HotelSetup Setup() => new()
    {
        AppKey = "app", ClientId = "pos", ClientSecret = "secret", Username = "clerk", Password = "pass",
        Guests =
        [
            new() { ReservationId = "R1", Room = "101", FirstName = "John", LastName = "Smith", CreditLimit = 500 },
            new() { ReservationId = "R2", Room = "101", Index = 2, FirstName = "Ann", LastName = "Smith", CreditLimit = 250 },
            new() { ReservationId = "R3", Room = "102", FirstName = "Mary", LastName = "Jones", CanPost = false },
        ],
    };

    /// <summary>
    /// The services are disposed before the hotel servers they call.
    /// </summary>
    public void Dispose()
    {
        foreach (var ops in Ops.Values) ops.Dispose();
        Oracle.Dispose();
        Maestro.Dispose();
    }
}

public class HotelJobsTests(HotelServices services) : IClassFixture<HotelServices>
{
    private HotelContract.HotelContractClient Client(string provider) => new(services.Ops[provider].Channel);

    /// <summary>
    /// Returns the guest from the server belonging to that provider, so folio checks read that
    /// server's own records.
    /// </summary>
    private Guest Guest(string provider, int guest) => (provider == "Oracle" ? services.Oracle.Setup : services.Maestro.Setup).Guests[guest];

    /// <summary>Oracle's own reservation id; Maestro's reads account|index|last name|first name.</summary>
    private string Id(string provider, int guest)
    {
        var g = Guest(provider, guest);
        // Example: Maestro guest 1 gives room "101" padded to "000101", then "|2|Smith|Ann".
        return provider == "Oracle" ? g.ReservationId : $"{g.Room.PadLeft(6, '0')}|{g.Index}|{g.LastName}|{g.FirstName}";
    }

    /// <summary>A 12.50 burger; the transaction number makes the check number 1-number.</summary>
    private static HotelTransaction Transaction(int number) => new()
    {
        TransactionDetails = new() { TerminalNumber = 1, TransactionNumber = number, Currency = "USD" },
        TransactionTotals = new() { TotalAmount = 12.5m },
        TransactionItems = { new TransactionItem { Code = "B1", Description = "Burger", TotalAmount = 12.5m } },
    };

    /// <summary>
    /// Looks only at guest 0's folio and keeps entries whose Check is "1-" plus the number.
    /// Transaction(11) matches "1-11". It returns (code, amount) pairs in folio order.
    /// </summary>
    private (string, decimal)[] Posted(string provider, int number) =>
        Guest(provider, 0).Folio.Where(p => p.Check == $"1-{number}").Select(p => (p.TransactionCode, p.Amount)).ToArray();

    private async Task<HttpResponseMessage> PostJson(string provider, string route, IMessage body)
    {
        // The body is the protobuf message formatted as JSON. Basic authentication uses
        // RunningService.Credentials, and the request goes out on the service's own HttpClient.
        var request = new HttpRequestMessage(HttpMethod.Post, route) { Content = new StringContent(JsonFormatter.Default.Format(body), Encoding.UTF8, "application/json") };
        request.Headers.Authorization = new AuthenticationHeaderValue("Basic", RunningService.Credentials);
        return await services.Ops[provider].Http.SendAsync(request);
    }

    [Fact]
    public async Task ListHotels_on_its_json_route_returns_the_configured_hotels()
    {
        var response = await PostJson("Oracle", "/hotel/listhotels", new ListHotelsRequest());

        var hotel = JsonParser.Default.Parse<ListHotelsResponse>(await response.Content.ReadAsStringAsync()).Hotels.Single();
        // Key 2 of DefaultTransactionCodes maps to "2200" in the settings.
        Assert.Equal(("H1", "GRAND", "Grand", "2200"), (hotel.Id, hotel.ProviderHotelId, hotel.Name, hotel.DefaultTransactionCodes[2]));
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task ListReservations_finds_the_guests_in_the_room_by_name(string provider)
    {
        // Room 101 holds John and Ann. Only John matches the lowercase partial first name "jo", so
        // Single() succeeds.
        var response = await Client(provider).ListReservationsAsync(new ListReservationsRequest { HotelId = "H1", RoomNumber = "101", FirstName = "jo" }, RunningService.Auth);

        var found = response.Results.Single();
        Assert.Equal((Id(provider, 0), "John", "Smith", "101", "Grand", ChargeStatus.CanCharge), (found.ReservationId, found.FirstName, found.LastName, found.RoomNumber, found.HotelName, found.ChargeStatus));
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task GetReservation_returns_the_guest_and_whether_the_room_may_be_charged(string provider)
    {
        // Guest 1 is Ann in room 101, which may be charged. Guest 2 is Mary, whose CanPost false
        // must show up as CannotCharge.
        var second = (await Client(provider).GetReservationAsync(new GetReservationRequest { HotelId = "H1", ReservationId = Id(provider, 1) }, RunningService.Auth)).Reservation;
        var blocked = (await Client(provider).GetReservationAsync(new GetReservationRequest { HotelId = "H1", ReservationId = Id(provider, 2) }, RunningService.Auth)).Reservation;

        Assert.Equal(("Ann", "Smith", "101", ChargeStatus.CanCharge), (second.FirstName, second.LastName, second.RoomNumber, second.ChargeStatus));
        Assert.Equal(("Mary", "102", ChargeStatus.CannotCharge), (blocked.FirstName, blocked.RoomNumber, blocked.ChargeStatus));
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task RoomChargePayment_posts_the_charge_and_the_tip_to_the_folio(string provider)
    {
        var response = await Client(provider).RoomChargePaymentAsync(new RoomChargePaymentRequest { HotelId = "H1", ReservationId = Id(provider, 0), Amount = 12.5m, TipAmount = 2m, Transaction = Transaction(11) }, RunningService.Auth);

        Assert.Equal(RoomChargeResponseCodes.Approved, response.Result);
        // The charge is posted under 2000 and the tip under 2200, in that order and as separate
        // entries.
        Assert.Equal([("2000", 12.5m), ("2200", 2m)], Posted(provider, 11));
        Assert.Contains(Guest(provider, 0).Folio, p => p.Reference == response.Reference);
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task RoomChargeRefund_posts_its_share_back(string provider)
    {
        var response = await Client(provider).RoomChargeRefundAsync(new RoomChargeRefundRequest { HotelId = "H1", ReservationId = Id(provider, 0), Amount = 5m, Transaction = Transaction(12) }, RunningService.Auth);

        Assert.Equal(RoomChargeResponseCodes.Approved, response.Result);
        // A refund posts the amount as a negative charge.
        Assert.Equal([("2000", -5m)], Posted(provider, 12));
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task RoomChargePaymentVoid_takes_the_charge_and_the_tip_back(string provider)
    {
        var response = await Client(provider).RoomChargePaymentVoidAsync(new RoomChargePaymentVoidRequest { HotelId = "H1", ReservationId = Id(provider, 0), Amount = 12.5m, TipAmount = 2m, Transaction = Transaction(13) }, RunningService.Auth);

        Assert.Equal(RoomChargeResponseCodes.Approved, response.Result);
        // Voiding a payment posts both the charge and the tip negated.
        Assert.Equal([("2000", -12.5m), ("2200", -2m)], Posted(provider, 13));
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task RoomChargeRefundVoid_posts_the_refund_again(string provider)
    {
        var response = await Client(provider).RoomChargeRefundVoidAsync(new RoomChargeRefundVoidRequest { HotelId = "H1", ReservationId = Id(provider, 0), Amount = 5m, Transaction = Transaction(14) }, RunningService.Auth);

        Assert.Equal(RoomChargeResponseCodes.Approved, response.Result);
        // Voiding a refund posts the amount positive again, undoing the refund's negative entry.
        Assert.Equal([("2000", 5m)], Posted(provider, 14));
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task SendTransactionDetails_on_its_own_json_route_sends_the_receipt_where_the_provider_does(string provider)
    {
        var request = new SendTransactionDetailsRequest { HotelId = "H1", ReservationId = Id(provider, 0), Amount = 12.5m, Transaction = Transaction(15), ReceiptLines = { "Burger 12.50", "Total 12.50" } };

        var response = await PostJson(provider, "/hotel/sendtransactiondetails", request);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // Maestro stores the receipt lines on the guest; Oracle stores none, so the expected list
        // is empty.
        Assert.Equal(provider == "Maestro" ? ["Burger 12.50", "Total 12.50"] : [], Guest(provider, 0).Receipts);
    }

    [Theory, InlineData("Oracle"), InlineData("Maestro")]
    public async Task A_charge_to_a_reservation_that_may_not_post_is_refused_as_its_provider_answers(string provider)
    {
        // Guest 2 may not post. Oracle's 403 becomes Unavailable, carrying its API error inside
        // the provider message. Maestro instead answers Declined with an empty reference.
        var call = Client(provider).RoomChargePaymentAsync(new RoomChargePaymentRequest { HotelId = "H1", ReservationId = Id(provider, 2), Amount = 12.5m, Transaction = Transaction(16) }, RunningService.Auth).ResponseAsync;

        if (provider == "Oracle")
        {
            var error = await Assert.ThrowsAsync<RpcException>(() => call);
            var apiError = "Failed to send request to Oracle. Status code : Forbidden. Api Error Response : Type: Title:Posting is not allowed for this reservation Status:403 Detail: ErrorCode:NOPOST";
            Assert.Equal((StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider("Oracle", apiError)), (error.StatusCode, error.Status.Detail));
        }
        else
        {
            Assert.Equal((RoomChargeResponseCodes.Declined, ""), ((await call).Result, (await call).Reference));
        }
        // Whichever path the provider takes, nothing may land on the blocked guest's folio.
        Assert.Empty(Guest(provider, 2).Folio);
    }

    /// <summary>
    /// Ids no server knows, each in its provider's form; the Maestro one is padded to six digits.
    /// </summary>
    [Theory, InlineData("Oracle", "R9"), InlineData("Maestro", "000999|1|Nobody|None")]
    public async Task A_charge_to_an_unknown_reservation_is_refused_as_not_found(string provider, string reservationId)
    {
        var error = await Assert.ThrowsAsync<RpcException>(() => Client(provider).RoomChargePaymentAsync(new RoomChargePaymentRequest { HotelId = "H1", ReservationId = reservationId, Amount = 12.5m, Transaction = Transaction(17) }, RunningService.Auth).ResponseAsync);

        Assert.Equal((StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(reservationId, "Grand")), (error.StatusCode, error.Status.Detail));
    }

    [Fact]
    public async Task A_charge_failing_validation_is_refused_with_the_helpers_message()
    {
        var transaction = Transaction(18);
        // TerminalNumber 0 breaks the rule that it must be greater than zero, so the call is
        // refused with InvalidArgument.
        transaction.TransactionDetails.TerminalNumber = 0;

        var error = await Assert.ThrowsAsync<RpcException>(() => Client("Maestro").RoomChargePaymentAsync(new RoomChargePaymentRequest { HotelId = "H1", ReservationId = Id("Maestro", 0), Amount = 12.5m, Transaction = transaction }, RunningService.Auth).ResponseAsync);

        Assert.Equal((StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanZero("TerminalNumber")), (error.StatusCode, error.Status.Detail));
    }
}
