/*
 * Logs incoming gRPC requests and outgoing responses at Info level through one shared NLog logger,
 * rendering protobuf messages as readable text with sensitive fields masked. LogRequest and
 * LogResponse are extension methods on any class, but only protobuf messages are rendered. They do
 * this through LogString, which walks the message descriptor's fields in field-number order and
 * recurses into nested messages, map values and repeated items. Any exception while rendering is
 * caught and replaced by a fixed line, so logging does not fail the call it records.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Google.Protobuf;

using NLog;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for gRPC request and response logging with sensitive data masking.
/// </summary>
public static class GrpcLoggingHelper
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    private const string MaskValue = "**********";

    /// <summary>
    /// Logs the current gRPC request with sensitive fields masked.
    /// </summary>
    /// <typeparam name="TRequest">The type of the request.</typeparam>
    /// <param name="request">The request to log.</param>
    public static void LogRequest<TRequest>(this TRequest request) where TRequest : class
    {
        try
        {
            if (request is IMessage message)
            {
                _log.Info($"Request Received - {message.LogString()}");
            }
            else
            {
                _log.Info("Request Received - Not a protobuf message");
            }
        }
        catch (Exception)
        {
            _log.Info("Request Received - Unable to log");
        }
    }

    /// <summary>
    /// Logs the current gRPC response with sensitive fields masked.
    /// </summary>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="response">The response to log.</param>
    public static void LogResponse<TResponse>(this TResponse response) where TResponse : class
    {
        try
        {
            if (response is IMessage protoResponse)
            {
                _log.Info($"Response Sent - {protoResponse.LogString()}");
            }
            else
            {
                _log.Info("Response Sent - Not a protobuf message");
            }
        }
        catch (Exception)
        {
            _log.Info("Response Sent - Unable to log");
        }
    }

    internal static string LogString(this IMessage message)
    {
        var fields = message.Descriptor.Fields.InFieldNumberOrder();
        var logBuilder = new StringBuilder();
        logBuilder.Append("{ ");
        bool first = true;

        foreach (var field in fields)
        {
            var options = field.GetOptions();
            // A field is masked only when its options carry the IsSensitive extension set to true.
            // For a field without options, null is compared to true, so the field stays unmasked.
            var masked = options?.GetExtension(MaskExtensions.IsSensitive) == true;
            var fieldValue = field.Accessor.GetValue(message);

            string valueString;
            if (fieldValue == null)
            {
                valueString = "null";
            }
            else if (masked && !IsEmpty(fieldValue))
            {
                valueString = MaskValue;
            }
            else if (fieldValue is IMessage nested)
            {
                valueString = nested.LogString();
            }
            else if (field.IsMap && fieldValue is IDictionary map)
            {
                // Each map entry is written as key : value, and values go through ItemString so
                // that message values expand recursively.
                var parts = new List<string>();
                foreach (DictionaryEntry entry in map)
                {
                    parts.Add($"{entry.Key} : {ItemString(entry.Value)}");
                }
                valueString = "{ " + string.Join(", ", parts) + " }";
            }
            else if (field.IsRepeated && fieldValue is IEnumerable items)
            {
                var parts = new List<string>();
                foreach (var item in items)
                {
                    parts.Add(ItemString(item));
                }
                valueString = "[ " + string.Join(", ", parts) + " ]";
            }
            else
            {
                // Scalar fields use their own ToString.
                valueString = fieldValue.ToString()!;
            }

            // The first flag puts ", " only between fields, giving output such as { id : 5, name :
            // abc }.
            if (!first)
            {
                logBuilder.Append(", ");
            }
            else
            {
                first = false;
            }

            logBuilder.Append(field.Name);
            logBuilder.Append(" : ");
            logBuilder.Append(valueString);
        }

        logBuilder.Append(" }");
        return logBuilder.ToString();
    }

    private static string ItemString(object? item) =>
        item is IMessage message ? message.LogString() : item?.ToString() ?? "null";

    /// <summary>
    /// Only null and blank strings count as empty. Any other value, including an empty repeated
    /// field, is not, so it is still masked when sensitive.
    /// </summary>
    private static bool IsEmpty(object? value) => value switch
    {
        null => true,
        string s => string.IsNullOrWhiteSpace(s),
        _ => false
    };
}
