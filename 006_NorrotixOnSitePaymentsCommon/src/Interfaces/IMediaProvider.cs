using Norrotix.OnSitePayments.Contracts.Media;

namespace Norrotix.OnSitePayments.Common.Interfaces;

/// <summary>
/// Reads a card without a payment, and cancels the read.
/// </summary>
public interface IMediaProvider
{
    Task<ReadResponse> ReadAsync(ReadRequest request);
    Task<CancelResponse> CancelAsync(CancelRequest request);
}
