/*
 * Formats a status update event as "code: message" for trace output.
 */
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Extensions;

public static class StatusUpdateEventExtensions
{
    public static string ToTraceString(this StatusUpdateEvent statusUpdateEvent) => $"{statusUpdateEvent.StatusCode}: {statusUpdateEvent.StatusMessage}";
}
