using System.Runtime.InteropServices;
using System.Security;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// A helper class for managing secure strings.
/// </summary>
public static class SecureStringHelper
{
    /// <summary>
    /// Creates a secure string from a regular string.
    /// </summary>
    /// <param name="str">Regular string value.</param>
    /// <returns>A secure string.</returns>
    public static SecureString CreateSecureString(string str)
    {
        // Characters are appended one at a time, and the result is made read-only so it cannot
        // change afterwards.
        var secureString = new SecureString();

        foreach (char ch in str)
        {
            secureString.AppendChar(ch);
        }

        secureString.MakeReadOnly();
        return secureString;
    }

    /// <summary>
    /// Converts a secure string to an insecure string.
    /// </summary>
    /// <param name="secureString">SecureString value.</param>
    /// <returns>An insecure string.</returns>
    public static string ConvertToUnsecureString(SecureString secureString)
    {
        // A null secure string throws here, before any unmanaged memory is allocated.
        ArgumentNullException.ThrowIfNull(secureString, nameof(secureString));

        var unmanagedZeroBuffer = IntPtr.Zero;
        try
        {
            unmanagedZeroBuffer = Marshal.SecureStringToGlobalAllocUnicode(secureString);
            // The managed copy stays in memory until collected; only the unmanaged buffer is
            // cleared below.
            return Marshal.PtrToStringUni(unmanagedZeroBuffer) ?? string.Empty;
        }
        finally
        {
            // Runs even when conversion throws, so the unmanaged copy of the secret is zeroed and
            // freed on every path.
            Marshal.ZeroFreeGlobalAllocUnicode(unmanagedZeroBuffer);
        }
    }
}
