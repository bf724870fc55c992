using NLog;

namespace Norrotix.OnSitePayments.Common.Helpers.Hotels;

/// <summary>
/// ResponseHelper class contains methods to help with serialization and deserialization of response.
/// </summary>
public static class ResponseHelper
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// This function would deserialize the response.
    /// </summary>
    /// <typeparam name="T">This is the type of class to which the json needs to be deserialized.</typeparam>
    /// <param name="httpResponseAsString">This is the response in json.</param>
    /// <returns>Returns the deserialized response.</returns>
    public static T DeserializeResponse<T>(string httpResponseAsString)
    {
        object deserializedResponse;
        try
        {
            // Deserialization errors are wrapped in IOException with only the message, so the
            // original stack trace is lost.
            deserializedResponse = SerializationHelper.Deserialize<T>(httpResponseAsString)!;
            // The raw response is logged only after it parses, at Debug level.
            _log.Debug($"Response : {httpResponseAsString}");
        }
        catch (Exception exception)
        {
            throw new IOException($"Failed to deserialize response. {exception.Message}");
        }

        // A JSON "null" response returns default(T), which is null for reference types.
        return (T)deserializedResponse;
    }
}
