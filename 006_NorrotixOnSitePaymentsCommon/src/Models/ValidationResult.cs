namespace Norrotix.OnSitePayments.Common.Models;

/// <summary>
/// The outcome of a configuration or request check: whether it passed, and why not.
/// </summary>
public class ValidationResult(bool isValid, string message = "")
{
    public bool IsValid { get; } = isValid;

    public string Message { get; } = message;
}
