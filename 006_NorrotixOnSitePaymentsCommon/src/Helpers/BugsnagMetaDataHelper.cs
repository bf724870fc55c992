using System.Text.Json;
using System.Text.Json.Serialization;

using Norrotix.OnSitePayments.Contracts.Configuration;

using NLog;
using NLog.Config;
using NLog.Layouts;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for collecting MetaData diagnostic information for Bugsnag crash reports.
/// </summary>
public static class BugsnagMetaDataHelper
{
    private static readonly JsonSerializerOptions _serializationOptions = new()
    {
        WriteIndented = true,
        Converters = { new JsonStringEnumConverter() },
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
    };

    /// <summary>
    /// Retrieves the serialized OPS configuration from the specified OpsConfiguration contract.
    /// </summary>
    /// <param name="opsConfiguration">The OpsConfiguration contract containing the configuration data to serialize.</param>
    /// <returns>
    /// A JSON string representation of the OPS configuration, or an error message if serialization fails or if the configuration is null.
    /// </returns>
    public static string GetSerializedConfiguration(OpsConfiguration? opsConfiguration)
    {
        // A fixed text is returned instead of throwing, so a crash report can still be built
        // without a configuration.
        if (opsConfiguration is null)
        {
            return "Configuration unavailable";
        }

        try
        {
            // Return clean JSON that user can easily copy/paste
            return JsonSerializer.Serialize(opsConfiguration, _serializationOptions);
        }
        catch (Exception ex)
        {
            // The error text goes into the report in place of the JSON, so a serialization failure
            // never hides the original crash.
            return $"Error serializing OpsConfiguration: {ex.Message}";
        }
    }

    /// <summary>
    /// Reads and retrieves the last 100 lines of content from the OpsService current log file.
    /// </summary>
    /// <returns>
    /// <para>
    /// A string containing the last 100 lines of log content. If an error occurs during file reading or processing,
    /// returns a descriptive error message.
    /// </para>
    /// <para>
    /// Make sure NLog is configured with diagnosticPath and fileName variables in nlog.config and that the file is accessible.
    /// </para>
    /// </returns>
    public static string ReadRecentLogContent()
    {
        try
        {
            // Flushing first writes buffered log events to disk, so the tail read below includes
            // the latest entries.
            LogManager.Flush();

            var logFilePath = GetCurrentLogFilePath();

            if (string.IsNullOrEmpty(logFilePath) || !File.Exists(logFilePath))
            {
                return "Log file not found.";
            }

            // FileShare.ReadWrite is needed because NLog keeps the file open for writing; without
            // it opening the file can fail.
            using var fileStream = new FileStream(logFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            using var reader = new StreamReader(fileStream);
            var allLines = new List<string>();

            while (!reader.EndOfStream)
            {
                var line = reader.ReadLine();
                allLines.Add(line);
            }

            // Keeps at most the last 100 lines; with 40 lines Math.Max gives 0 and all 40 are
            // returned, with 250 the first 150 are skipped.
            var lastLines = allLines.Skip(Math.Max(0, allLines.Count - 100));

            return string.Join(Environment.NewLine, lastLines);
        }
        catch (Exception ex)
        {
            return $"Could not read log file: {ex.Message}";
        }
    }

    /// <summary>
    /// Determines the current log file path by reading NLog configuration variables without string replacement.
    /// Uses NLog's built-in configuration system to read the diagnosticPath and fileName variables,
    /// then constructs the full path using Path.Combine.
    /// </summary>
    /// <returns>
    /// The full path to the current log file, or null if the configuration variables cannot be resolved.
    /// </returns>
    private static string? GetCurrentLogFilePath()
    {
        try
        {
            var loggingConfiguration = LogManager.Configuration;

            if (loggingConfiguration is null)
            {
                return null;
            }

            // Both variables must be defined in the NLog configuration; a missing one makes this
            // return null and the caller reports "Log file not found."
            var diagnosticPath = loggingConfiguration.Variables["diagnosticPath"]?.ToString();
            var fileName = loggingConfiguration.Variables["fileName"]?.ToString();

            if (string.IsNullOrEmpty(diagnosticPath) || string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // The fileName variable may hold layout renderers, so it is rendered against an empty
            // event to get the literal name before ".log" is appended.
            var renderedFileName = new SimpleLayout(fileName).Render(LogEventInfo.CreateNullEvent());

            return Path.Combine(diagnosticPath, renderedFileName + ".log");
        }
        catch
        {
            // Any failure while resolving the path is treated the same as a missing configuration.
            return null;
        }
    }
}
