/*
 * Supplies fixed error message strings and a lookup from two-letter response codes to readable
 * descriptions. The constants and the table are independent, and nothing here ties a constant to a
 * code.
 */
namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

public static class ErrorConstants
{
    /// <summary>
    /// These are plain fallback texts; being const, their values are copied into each compiled
    /// caller.
    /// </summary>
    public const string UnknownError = "Unknown error";
    public const string BankError = "Bank error";
    public const string InsufficientFunds = "Insufficient Funds";

    /// <summary>
    /// Expression-bodied, so every read builds a fresh dictionary: a caller's changes are not seen
    /// by the next reader, and each read allocates again. Keys use the default ordinal comparer, so
    /// "xa" does not match "XA". Indexing an absent code throws KeyNotFoundException, where
    /// TryGetValue returns false instead. A duplicate key added here throws when the property is
    /// read.
    /// </summary>
    public static Dictionary<string, string> Mapping => new()
    {
        { "XA", "Rejected as an transaction has already been uploaded and cannot be cancelled"},
        { "XB", "Rejected as bad card type"},
        { "XD", "Rejected as duplicate transaction request"},
        { "XE", "Rejected as internal error in the application. This might be due to a wrong configuration"},
        { "XF", "Rejected as wrong card function requested"},
        { "XG", "Rejected in case we don't find a DCC request when we search it in DB"},
        { "XH", "Rejected as hot card"},
        { "XI", "Rejected as invalid card number"},
        { "XJ", "Rejected DCC request"},
        { "XK", "Rejected if the card number in top-up is different to card number in pre-auth"},
        { "XO", "Accepted, locally approved (floor limit)"},
        { "XR", "Rejected for other reason"},
        { "XS", "Rejected as settlement failed shift is closed (Open shift and retry)"},
        { "XU", "Rejected as tried to call out for authorization but host unavailable (connection problem, protocol problem)"},
        { "XX", "Rejected as card expired"},
        { "XZ", "Might be locally rejected or accepted. If rejected then amount was above floor limit, and not allowed to call or no auth path existing. If accepted for a completion request it was above floor limit but an authorization exists."},
        { "PF", "Generated when transaction request pending not found"},
        { "RD", "duplicate request"},
        { "SC", "Generated in case DCC selection is requested"},
        { "TB", "Rejected Terminal Busy"},
        { "TC", "Rejected as cancelled on terminal"},
        { "TE", "Rejected as error on terminal"},
        { "TF", "Rejected Terminal Not Found"},
        { "TO", "Locally accepted by terminal (EMV terminal)"},
        { "TR", "Rejected by terminal"},
        { "TX", "Rejected Terminal not configured"},
    };
}
