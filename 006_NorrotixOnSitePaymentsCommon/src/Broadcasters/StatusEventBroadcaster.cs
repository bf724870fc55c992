/*
 * Keeps open status streams as channel writers, each paired with its stream's cancellation token.
 * It writes each broadcast event to every writer in turn, and drops writers whose token was
 * cancelled.
 */
using System.Collections.Concurrent;
using System.Threading.Channels;

using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Broadcasters;

/// <summary>
/// Hands each terminal status event to every MonitorPaymentStatus stream that is open.
/// </summary>
public class StatusEventBroadcaster
{
    /// <summary>
    /// Keyed by writer, so adding the same writer again only replaces its token.
    /// ConcurrentDictionary allows removal while it is being enumerated.
    /// </summary>
    private readonly ConcurrentDictionary<ChannelWriter<StatusUpdateEvent>, CancellationToken> _clients = new();

    public void AddStatusUpdateClient(ChannelWriter<StatusUpdateEvent> writer, CancellationToken cancellationToken)
    {
        _clients[writer] = cancellationToken;
    }

    public void RemoveClient(ChannelWriter<StatusUpdateEvent> writer)
    {
        _clients.TryRemove(writer, out _);
    }

    public async Task BroadcastAsync(StatusUpdateEvent statusUpdateEvent)
    {
        foreach (var (writer, cancellationToken) in _clients)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                RemoveClient(writer);
                continue;
            }

            // Writes are awaited one after another, so a writer that waits delays the ones after
            // it. A cancellation during that wait throws out of the broadcast.
            await writer.WriteAsync(statusUpdateEvent, cancellationToken);
        }
    }
}
