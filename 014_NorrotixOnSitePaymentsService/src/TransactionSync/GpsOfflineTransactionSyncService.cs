/*
 * Runs a hosted background loop that drains the local offline GPS queue: after a start-up wait it
 * reads every queued message, handles them oldest first, then sleeps before the next pass. Each
 * message is routed by type to a handler that retries a failed GPS store, completes a provisional
 * approval once the payment provider confirms it online, or retries a failed GPS refund. A handler
 * returning true deletes the message; false keeps it and bumps its retry count. Services are
 * resolved in a fresh scope for each message, and GPS is pinged before each one.
 */
using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Gps;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Norrotix.OnSitePayments.Providers.Gps.Models;
using Norrotix.OnSitePayments.Service.Exceptions;
using Norrotix.OnSitePayments.Service.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NLog;
using System;
using System.Text.Json;
using static Norrotix.OnSitePayments.Service.TransactionSync.GpsOfflineTransactionDbAccess;

namespace Norrotix.OnSitePayments.Service.TransactionSync
{
	public class GpsOfflineTransactionSyncService : BackgroundService
	{
		private static readonly Logger _log = LogManager.GetCurrentClassLogger();
		private GpsOfflineTransactionDbAccess _dbAccess;
		private IServiceProvider _serviceProvider;

		/// <summary>
		/// Minutes waited once before the first pass, and between passes afterwards.
		/// </summary>
		private const int InitialDelayMinutes = 2;
		private const int NextExecutionDelayMinutes = 10;

		public GpsOfflineTransactionSyncService(GpsOfflineTransactionDbAccess dbAccess, IServiceProvider serviceProvider)
		{
			_dbAccess = dbAccess;
			_serviceProvider = serviceProvider;
		}

		protected override async Task ExecuteAsync(CancellationToken stoppingToken)
		{
			_log.Info("GpsOfflineTransactionSyncService is starting.");

			// This wait sits outside the loop's try, so a shutdown during it ends ExecuteAsync at
			// once.
			await Task.Delay(TimeSpan.FromMinutes(InitialDelayMinutes), stoppingToken);

			while (!stoppingToken.IsCancellationRequested)
			{
				try
				{
					var transactions = await _dbAccess.ReadDataAsync();

					if (transactions.Count == 0)
					{
						_log.Info($"No GPS Offline transactions to sync. Waiting {NextExecutionDelayMinutes} minutes for next execution.");
						// The empty case waits here and skips the wait at the end of the loop, so
						// each pass is followed by exactly one delay.
						await Task.Delay(TimeSpan.FromMinutes(NextExecutionDelayMinutes), stoppingToken);
						continue;
					}
					_log.Info($"Found {transactions.Count} GPS Offline transactions to sync.");
					// Timestamps are SQLite's year-month-day hour:minute:second text, so this
					// string sort puts the oldest entries first.
					transactions = [.. transactions.OrderBy(t => t.Timestamp)];

					foreach (var transaction in transactions)
					{
						_log.Info($"Syncing GPS Offline transaction {transaction.Id}.  This has previously been attempted {transaction.RetryCount} times.");
						// RetryCount is only logged here; nothing in this loop stops retrying an
						// entry however often it has failed.
						if (await ProcessTransactionFromQueueAsync(transaction))
						{
							// Transaction was processed successfully and can be deleted from the queue
							await _dbAccess.DeleteDataAsync(transaction.Id);
							_log.Info($"Synced GPS Offline transaction: {transaction.Id} from {transaction.Timestamp}: {transaction.Content}");
						}
						else
						{
							// Transaction was not processed successfully and should be checked again
							await _dbAccess.IncrementRetryCountAsync(transaction.Id);
							_log.Info($"Failed to sync GPS Offline transaction: {transaction.Id} from {transaction.Timestamp}: {transaction.Content}");
						}
					}

					_log.Info($"Processed {transactions.Count} GPS Offline transactions.");
				}
				catch (TaskCanceledException)
				{
					// Ignore exception, this is used to exit the loop cleanly on shutdown
				}
				catch (Exception e)
				{
					// Errors that escape a message handler, such as GPS not being configured,
					// abandon the rest of this pass; the remaining messages wait for the next one.
					_log.Info(e, $"Exception while syncing GPS Offline transactions, will try again after {NextExecutionDelayMinutes} minutes.");
				}

				await Task.Delay(TimeSpan.FromMinutes(NextExecutionDelayMinutes), stoppingToken);
			}
		}

		public override async Task StopAsync(CancellationToken cancellationToken)
		{
			// Logs before the base class cancels the stopping token and waits for ExecuteAsync to
			// finish.
			_log.Info("GpsOfflineTransactionSyncService is stopping.");
			await base.StopAsync(cancellationToken);
		}

		private async Task<bool> ProcessTransactionFromQueueAsync(TransactionMessage transaction)
		{
			// A new scope per message gives each attempt its own scoped services, disposed when
			// the method returns.
			using var scope = _serviceProvider.CreateScope();

			var globalPaymentsProvider = scope.ServiceProvider.GetService<GpsPaymentProvider>();
			var globalPaymentsStatusProvider = scope.ServiceProvider.GetKeyedService<IStatusProvider>("Gps");
			var paymentProvider = scope.ServiceProvider.GetRequiredService<IPaymentProvider>();
			var offlineGpsQueueHelper = scope.ServiceProvider.GetService<IOfflineGpsQueueHelper>();

			// This check and the required IPaymentProvider lookup above sit outside the try, so
			// their exceptions reach ExecuteAsync instead of returning false.
			if (globalPaymentsProvider == null)
			{
				_log.Error("GPS is not configured - We cannot process the GPS Offline transactions.");

				throw new InvalidOperationException("GPS is not configured");
			}

			try
			{
				// GPS is pinged before every message, so a pass over n messages sends n pings; an
				// offline result fails the message without reading its payload.
				await EnsureGpsIsOnlineAsync(globalPaymentsStatusProvider);

				switch (transaction.Type)
				{
					case GpsOfflineTransactionTypes.SaveToGpsFailed:
						_log.Info($"Processing transaction: {GpsOfflineTransactionTypes.SaveToGpsFailed}");
						if (await ProcessSaveToGpsFailedAsync(transaction, globalPaymentsProvider, paymentProvider, offlineGpsQueueHelper))
						{
							return true;
						}
						break;
					case GpsOfflineTransactionTypes.ProvisionalApproval:
						_log.Info($"Processing transaction: {GpsOfflineTransactionTypes.ProvisionalApproval}");
						if (await ProcessProvisionalApprovalAsync(transaction, globalPaymentsProvider, paymentProvider))
						{
							return true;
						}
						break;
					case GpsOfflineTransactionTypes.GpsRefundFailed:
						_log.Info($"Processing transaction: {GpsOfflineTransactionTypes.GpsRefundFailed}");
						if (await ProcessGpsRefundFailedAsync(transaction, globalPaymentsProvider))
						{
							return true;
						}
						break;
					// An unknown type falls through to false, so the entry stays queued and its
					// retry count grows each pass.
					default:
						_log.Error("Unknown transaction type in queue: " + transaction.Type);
						break;
				}
			}
			catch (GpsOfflineException)
			{
				_log.Info("GPS is offline, cannot process queued transaction.");
				return false;
			}
			catch (Exception ex)
			{
				// Any other failure, including a payload that will not deserialize, counts as
				// retryable and leaves the entry in the queue.
				_log.Info(ex, "GPS queued transaction failed.");
				return false;
			}

			return false;
		}

		private async Task<bool> ProcessSaveToGpsFailedAsync(TransactionMessage transaction, GpsPaymentProvider globalPaymentsProvider, IPaymentProvider paymentProvider, IOfflineGpsQueueHelper? offlineGpsQueueHelper)
		{
			var spayload = JsonSerializer.Deserialize<SaveToGpsFailedPayload>(transaction.Content);

			if (spayload == null)
			{
				_log.Error("Failed to deserialize GPS Offline transaction payload: " + transaction.Content + ".");
				throw new ArgumentException("Failed to deserialize GPS Offline transaction.");
			}

			// The offline authorization id is passed and no GPS payment reference, the reverse of
			// the provisional-approval path below.
			var gpsTransactionResponse = await globalPaymentsProvider.StoreApprovedResultToGpsAsync(spayload.SaleRequest, spayload.ProviderSaleResponse, spayload.OfflineAuthId, null);

			if (gpsTransactionResponse.IsSuccess)
			{
				_log.Info("GPS store transaction succeeded.");

				// A sale approved offline is queued again as a provisional approval when a helper
				// exists and the provider supports that flow; if that save throws, the whole
				// message counts as failed and the GPS store runs again next pass.
				if (offlineGpsQueueHelper != null &&
					spayload.ProviderSaleResponse.SaleResponse.IsOffline &&
					paymentProvider.SupportsProvisionalApprovalFlow)
				{
					_log.Info("Saving offline transaction to provisional approval queue.");
					await offlineGpsQueueHelper.SaveProvisionalApprovalToOfflineQueueAsync(spayload.SaleRequest, spayload.ProviderSaleResponse, gpsTransactionResponse);
				}

				return true;
			}
			else
			{
				_log.Info("Failed to store GPS transaction.");
				return false;
			}
		}

		private async Task<bool> ProcessProvisionalApprovalAsync(TransactionMessage transaction, GpsPaymentProvider globalPaymentsProvider, IPaymentProvider paymentProvider)
		{
			var isApproved = false;

			var provisionalApprovalPayload = JsonSerializer.Deserialize<ProvisionalApprovalPayload>(transaction.Content);
			if (provisionalApprovalPayload == null)
			{
				_log.Error("Failed to deserialize provisional approval payload: " + transaction.Content + ".");
				throw new ArgumentException("Failed to deserialize provisional approval.");
			}

			_log.Debug("Call TransactionInquiry on the payment provider.");
			var providerTransactionInquiryResponse = await paymentProvider.TransactionInquiryAsync(provisionalApprovalPayload.GetTransactionInquiryRequest(), Common.Helpers.SequenceIdHelper.GenerateOpsSequenceId());

			// Only an online, approved inquiry result moves the sale to GPS; an offline or
			// unapproved answer returns false so the entry is checked again next pass.
			if (!providerTransactionInquiryResponse.TransactionInquiryResponse.IsOffline &&
							providerTransactionInquiryResponse.TransactionInquiryResponse.Result.IsApproved())
			{
				_log.Info("Transaction is now approved online, call GPS");
				// Here the stored GPS payment reference is passed instead of an offline
				// authorization id.
				var gpsTransactionResponse = await globalPaymentsProvider.StoreApprovedResultToGpsAsync(provisionalApprovalPayload.SaleRequest, provisionalApprovalPayload.ProviderSaleResponse, null, provisionalApprovalPayload.GpsPaymentReference);

				if (gpsTransactionResponse.IsSuccess)
				{
					_log.Info("GPS store transaction succeeded.");
					isApproved = true;
				}
				else
				{
					_log.Info("GPS store transaction failed.");
				}
			}
			else
			{
				_log.Info("Transaction has not yet been approved online.");
			}

			return isApproved;
		}

		private async Task<bool> ProcessGpsRefundFailedAsync(TransactionMessage transaction, GpsPaymentProvider globalPaymentsProvider)
		{
			var gpayload = JsonSerializer.Deserialize<GpsRefundFailedPayload>(transaction.Content);

			if (gpayload == null)
			{
				_log.Error("Failed to deserialize GPS refund payload: " + transaction.Content + ".");
				throw new ArgumentException("Failed to deserialize GPS refund.");
			}

			var gpsRefundResponse = await globalPaymentsProvider.RefundAsync(gpayload.RefundRequest);
			var approvalResult = gpsRefundResponse.GetApprovalResult();

			// Only an approved result clears the entry; any other result keeps the refund queued
			// for another attempt.
			if (approvalResult.IsApproved())
			{
				_log.Info("GPS refund succeeded.");
				return true;
			}
			else
			{
				_log.Info("GPS refund failed.");
				return false;
			}
		}

		private async Task EnsureGpsIsOnlineAsync(IStatusProvider? globalPaymentsStatusProvider)
		{
			PingResponse pingResponse;

			try
			{
				// A missing status provider is raised inside the try so it is logged like a ping
				// failure, then rethrown to the caller's general handler, which returns false.
				if (globalPaymentsStatusProvider is null)
				{
					throw new InvalidOperationException("GPS status provider is null.");
				}

				pingResponse = await globalPaymentsStatusProvider.PingAsync(new PingRequest());
			}
			catch (Exception ex)
			{
				_log.Info(ex, "Failed to check if GPS is online.");
				throw;
			}

			// Any ping result other than Ok becomes GpsOfflineException, which the caller turns
			// into a plain false.
			if (pingResponse.Result == PingResult.Ok)
				_log.Debug("GPS is online");
			else
			{
				_log.Info($"GPS is not online: {pingResponse.Result}");
				throw new GpsOfflineException();
			}
		}
	}
}
