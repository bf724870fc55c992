namespace Norrotix.OnSitePayments.Properties
{
    /// <summary>
    /// Provider names as they appear in error messages.
    /// </summary>
    internal enum ProviderEnum
    {
        Maestro
    }
}
