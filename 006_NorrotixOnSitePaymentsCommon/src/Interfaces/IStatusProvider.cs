using Norrotix.OnSitePayments.Contracts.Status;

namespace Norrotix.OnSitePayments.Common.Interfaces;

/// <summary>
/// Answers a ping for a device or gateway.
/// </summary>
public interface IStatusProvider
{
    Task<PingResponse> PingAsync(PingRequest request);
}
