namespace Norrotix.OnSitePayments.Common.Models;

/// <summary>
/// One embedded language file: its locale and its message strings by key.
/// </summary>
public class LanguageResource
{
    public string? Locale { get; set; }

    public Dictionary<string, string>? StringMap { get; set; }
}
