/*
 * Starts and stops Windows services by name through ServiceController, with each call opening its
 * own controller and disposing it on return. Both methods take the same path. On non-Windows
 * platforms they log an error and refuse. If the service is already in the wanted state they
 * return true at once; otherwise they send the command and wait up to TimeoutSeconds for that
 * state. A timeout or any other exception inside the try is logged and turned into false.
 */
using System.ServiceProcess;

using NLog;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// A helper class for managing Windows services.
/// </summary>
public static class ServicesHelper
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// TimeoutSeconds is a constant, so it is already 5 when this field initializes, even though it
    /// is declared after it.
    /// </summary>
    private static readonly TimeSpan _timeout = TimeSpan.FromSeconds(TimeoutSeconds);
    private const int TimeoutSeconds = 5;

    /// <summary>
    /// Starts the specified Windows service.
    /// </summary>
    /// <param name="serviceName">The name of the service.</param>
    /// <returns>True if the service is running.</returns>
    public static bool Start(string serviceName)
    {
        if (!OperatingSystem.IsWindows())
        {
            _log.Error($"Error starting {serviceName} service: Windows services are not supported on this platform.");
            return false;
        }

        using var service = new ServiceController(serviceName);

        try
        {
            // Reading DisplayName queries the service and can throw for an unknown name. Because
            // it is inside the try, that failure reaches the general catch and returns false.
            _log.Info($"Starting {service.DisplayName} service.");

            if (service.Status == ServiceControllerStatus.Running)
            {
                return true;
            }

            // Any status other than Running, including pending states, reaches this Start call.
            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, _timeout);

            return true;
        }
        catch (System.ServiceProcess.TimeoutException)
        {
            _log.Error($"Timeout starting {service.DisplayName} service after {TimeoutSeconds} seconds.");
            return false;
        }
        catch (Exception ex)
        {
            _log.Error(ex, $"Error starting {serviceName} service.");
            return false;
        }
    }

    /// <summary>
    /// Stops the specified Windows service.
    /// </summary>
    /// <param name="serviceName">Name of the service.</param>
    /// <returns>True if the service is stopped.</returns>
    public static bool Stop(string serviceName)
    {
        if (!OperatingSystem.IsWindows())
        {
            _log.Error($"Error stopping {serviceName} service: Windows services are not supported on this platform.");
            return false;
        }

        using var service = new ServiceController(serviceName);

        try
        {
            _log.Info($"Stopping {service.DisplayName} service.");

            if (service.Status == ServiceControllerStatus.Stopped)
            {
                return true;
            }

            // Mirrors Start: only a status other than Stopped reaches here, and true means Stopped
            // was observed within the 5-second wait.
            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped, _timeout);

            return true;
        }
        catch (System.ServiceProcess.TimeoutException)
        {
            _log.Error($"Timeout stopping {service.DisplayName} service after {TimeoutSeconds} seconds.");
            return false;
        }
        catch (Exception ex)
        {
            _log.Error(ex, $"Error stopping {serviceName} service.");
            return false;
        }
    }
}
