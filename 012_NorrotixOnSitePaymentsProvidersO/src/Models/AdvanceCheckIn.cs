namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Whether the reservation was checked in ahead of arrival, and when the guest is expected back.
/// </summary>
public record AdvanceCheckIn(
    [property: JsonPropertyName("advanceCheckedIn")] bool AdvanceCheckedIn,
    [property: JsonPropertyName("expectedReturnTime")] string ExpectedReturnTime);
