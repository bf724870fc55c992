/*
 * Extension helpers read typed values from a Newtonsoft JObject by key, returning a default
 * instead of throwing when the key is missing, null or empty. Each scalar getter first checks the
 * token with IsNullOrEmpty and then casts it. GetJsonArray also accepts a string holding JSON
 * array text.
 */
using System;
using Newtonsoft.Json.Linq;

public static class JsonExtensions
{
    /// <summary>
    /// Tests a JToken for Null Objects as well as Empty Objects
    /// </summary>
    /// <param name="token">JToken</param>
    /// <returns>True if JToken is Null or Empty, otherwise False</returns>
    public static bool IsNullOrEmpty(this JToken token)
    {
        // A whitespace string such as " " is not empty, and a JSON 0 or false counts as a value.
        return ((token == null) ||
                ((token.Type == JTokenType.String) && (token.ToString() == string.Empty)) ||
                ((token.Type == JTokenType.Array || token.Type == JTokenType.Object) && (!token.HasValues)) ||
                (token.Type == JTokenType.Null));
    }

    /// <summary>
    /// Returns null when the key is missing or holds anything other than an object.
    /// </summary>
    public static JObject GetJsonObject(this JObject joParams, string param)
    {
        JObject retObj = null;

        JToken subTokens = joParams[param];
        if (subTokens != null && (JTokenType.Object == subTokens.Type))
        {
            retObj = (JObject)subTokens;
        }

        return retObj;
    }

    public static JArray GetJsonArray(this JObject joParams, string param)
    {
        JArray retObj = null;

        JToken subTokens = joParams[param];
        if (subTokens != null && (JTokenType.Array == subTokens.Type))
        {
            retObj = (JArray)subTokens;
        }
        else if (subTokens != null && (JTokenType.String == subTokens.Type))
        {
            // "[1,2]" becomes a two-element array, while string text that is not a JSON array
            // makes JArray.Parse throw.
            retObj = JArray.Parse((string)subTokens);
        }

        return retObj;
    }

    public static string GetJsonString(this JObject joParams, string param)
    {
        string retString = "";

        if (!IsNullOrEmpty(joParams[param]))
        {
            try
            {
                retString = (string)joParams[param];
            }
            catch (Exception ex)
            {
                // Every exception type except Exception itself passes this test, so only an
                // exception of exactly that type is swallowed and leaves "".
                if (ex.GetType().IsSubclassOf(typeof(Exception)))
                {
                    throw;
                }
            }
        }

        return retString;
    }

    public static int GetJsonInt(this JObject joParams, string param)
    {
        int retInt = 0;

        if (!IsNullOrEmpty(joParams[param]))
        {
            // The cast throws for a value that cannot convert, such as the text "abc".
            retInt = (int)joParams[param];
        }

        return retInt;
    }

    public static bool GetJsonBool(this JObject joParams, string param)
    {
        bool retBool = false;

        if (!IsNullOrEmpty(joParams[param]))
        {
            retBool = (bool)joParams[param];
        }

        return retBool;
    }

    public static double GetJsonDouble(this JObject joParams, string param)
    {
        double retDouble = 0.00;

        // Magic number - set floorlimit to -1 when not set
        if (param.Equals("floorLimit", StringComparison.OrdinalIgnoreCase))
        {
            retDouble = -1;
        }

        // A missing "FloorLimit" therefore yields -1, but any present value, including 0,
        // overrides it; other keys default to 0.
        if (!IsNullOrEmpty(joParams[param]))
        {
            retDouble = (double)joParams[param];
        }

        return retDouble;
    }
}
