/*
 * Holds one folio window of a reservation, with its payee, balance and payment method, bound to
 * fixed JSON keys.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

public record ReservationFolioWindow(
    [property: JsonPropertyName("payeeInfo")] PayeeInfo PayeeInfo,
    [property: JsonPropertyName("balance")] Amount Balance,
    [property: JsonPropertyName("paymentMethod")] string PaymentMethod,
    [property: JsonPropertyName("folioWindowNo")] int FolioWindowNo
);
