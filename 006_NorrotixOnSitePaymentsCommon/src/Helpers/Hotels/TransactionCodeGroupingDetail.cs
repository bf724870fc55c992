namespace Norrotix.OnSitePayments.Common.Helpers.Hotels;

/// <summary>
/// TransactionCodeGroupingDetail.
/// </summary>
/// <param name="TransactionCode">TransactionCode.</param>
/// <param name="Amounts">The amounts.</param>
internal record TransactionCodeGroupingDetail(
    string TransactionCode,
    List<decimal> Amounts);
