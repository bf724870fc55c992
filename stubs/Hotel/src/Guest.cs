// Stand-in for the hotel systems 014 posts room charges to (they can't be had here), written from
// the providers' client code (011 Maestro, 012 Oracle). What the hotel holds: guests and their folios.
namespace HotelReplacement;

/// <summary>A guest in a room; Index tells guests on one room (Maestro account) apart.</summary>
public class Guest
{
    public string ReservationId, Room, RoomKey, FirstName, LastName;
    public int Index = 1;
    public decimal CreditLimit;
    public bool CanPost = true;
    public readonly List<Posting> Folio = [];
    /// <summary>Receipt lines of the checks sent to Maestro with check details.</summary>
    public readonly List<string> Receipts = [];
}

public record Posting(string Reference, string Check, string TransactionCode, decimal Amount);

/// <summary>The guests and what the hotel system expects of its callers (Oracle credentials, Maestro account width).</summary>
public class HotelSetup
{
    public string AppKey, ClientId, ClientSecret, Username, Password;
    public int AccountNumberLength = 6;
    public List<Guest> Guests = [];
}
