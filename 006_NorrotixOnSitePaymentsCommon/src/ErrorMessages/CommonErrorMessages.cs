/*
 * Builds validation and error message text from a field name and, where needed, a value, limit or
 * type passed in as already-formatted strings. Every member is a stateless expression, and most
 * repeat the name twice. For example, InvalidArgumentValueMustBeGreaterThanZero("Amount") gives
 * "Invalid Amount. Amount must be greater than zero."
 */
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.ErrorMessages;

public static class CommonErrorMessages
{
    /// <summary>
    /// The only fixed message; every other member formats its text from its arguments.
    /// </summary>
    public const string NotFoundTransaction = "Transaction not found.";

    public static string InvalidArgumentValueMissingOrMalformed(string name) => $"Invalid {name}. {name} missing or malformed.";

    public static string InvalidArgumentValueNullOrWhitespace(string name) => $"Invalid {name}. {name} can't be empty.";

    public static string InvalidArgumentValueItemsNullOrWhitespace(string name) => $"Invalid {name}. {name} items can't be empty.";

    public static string InvalidArgumentValueMustBeNull(string name) => $"Invalid {name}. {name} must be null.";

    /// <summary>
    /// This one has no second sentence or final period: ("Pin", "card") gives "Invalid Pin for
    /// card".
    /// </summary>
    public static string InvalidArgumentValueForType(string name, string type) => $"Invalid {name} for {type}";

    public static string InvalidArgumentValueItemsKeysMustBeUnique(string name) => $"Invalid {name}. Keys not unique.";

    public static string InvalidArgumentValueMustBeNullOrWhitespace(string name) => $"Invalid {name}. {name} must be null or whitespace.";

    public static string InvalidArgumentValueMustBeNullOrEmpty(string name) => $"Invalid {name}. {name} must be null or empty.";

    /// <summary>
    /// The pattern is inserted verbatim, so ("Code", "^[0-9]{4}$") ends with "must satisfy regex
    /// pattern, ^[0-9]{4}$."
    /// </summary>
    public static string InvalidArgumentValueMustMatchRegex(string name, string value) => $"Invalid {name}. {name} must satisfy regex pattern, {value}.";

    public static string InvalidArgumentValueItemsMustBeNullOrEmpty(string name) => $"Invalid {name}. {name} items must be null or empty.";

    /// <summary>
    /// The first duplicate is quoted: ("Tags", "vip") ends with: The first non-unique value was
    /// "vip".
    /// </summary>
    public static string InvalidArgumentValueItemsMustBeDistinct(string name, string value) => $"Invalid {name}. {name} entries must be unique. The first non-unique value was \"{value}\".";

    public static string InvalidArgumentValueMustBeGreaterThanZero(string name) => $"Invalid {name}. {name} must be greater than zero.";

    public static string InvalidArgumentValueItemsMustBeGreaterThanZero(string name) => $"Invalid {name}. {name} items must be greater than zero.";

    public static string InvalidArgumentValueMustBeGreaterThanOrEqualToZero(string name) => $"Invalid {name}. {name} must be greater than or equal to zero.";

    public static string InvalidArgumentValueMustBeGreaterThanValue(string name, string value) => $"Invalid {name}. {name} must be greater than {value}.";

    public static string InvalidArgumentValueMustBeGreaterThanOrEqualToValue(string name, string value) => $"Invalid {name}. {name} must be greater than or equal to {value}.";

    public static string InvalidArgumentValueMustBeLessThanValue(string name, string value) => $"Invalid {name}. {name} must be less than {value}.";

    /// <summary>
    /// The second argument is only the limit text: ("Quantity", "99") ends with "must be less than
    /// or equal to 99."
    /// </summary>
    public static string InvalidArgumentValueMustBeLessThanOrEqualToValue(string name, string maximum) => $"Invalid {name}. {name} must be less than or equal to {maximum}.";

    /// <summary>
    /// The text does not mention items: ("Lines") gives "Invalid Lines. Lines must not be empty."
    /// </summary>
    public static string InvalidArgumentValueItemsMustNotBeNullOrEmpty(string name) => $"Invalid {name}. {name} must not be empty.";

    public static string InvalidArgumentValueItemsMustBeEmpty(string name) => $"Invalid {name}. {name} must have no entries.";

    public static string InvalidArgumentValueMustBeEqualTo(string name, string value) => $"Invalid {name}. The value of {name} should be {value}.";

    public static string InvalidArgumentValueMustNotBeEqualTo(string name, string value) => $"Invalid {name}. The value of {name} cannot be {value}.";

    /// <summary>
    /// The offending value, not the name, opens the second sentence: ("Currency", "XYZ", "ISO
    /// code") gives "Invalid Currency. XYZ is not a valid ISO code."
    /// </summary>
    public static string InvalidArgumentValueMustBeValidForType(string name, string value, string type) => $"Invalid {name}. {value} is not a valid {type}.";

    public static string InvalidArgumentValueMustBeEqualToLength(string name, string value) => $"Invalid {name}. The length of {name} must be {value}.";

    public static string InvalidArgumentValueMustBeAtLeastLength(string name, string toString) => $"Invalid {name}. The length of {name} must be at least {toString}.";

    /// <summary>
    /// ("Pin", "4", "8") gives "Invalid Pin. The length of Pin must be between 4 and 8."
    /// </summary>
    public static string InvalidArgumentValueMustBeInLengthRange(string name, string minimum, string maximum) => $"Invalid {name}. The length of {name} must be between {minimum} and {maximum}.";

    /// <summary>
    /// The limits are joined by a hyphen: ("Tip", "0", "100") gives "Invalid Tip. The value of Tip
    /// must be within the range, 0-100."
    /// </summary>
    public static string InvalidArgumentValueMustBeInRange(string name, string minimum, string maximum) => $"Invalid {name}. The value of {name} must be within the range, {minimum}-{maximum}.";

    public static string InvalidArgumentValueMustBeDefault(string name, string type) => $"Invalid {name}. {name} must be the type default of {type}.";

    /// <summary>
    /// The text does not say which characters are allowed, unlike the numeric and alphanumeric
    /// variants below.
    /// </summary>
    public static string InvalidArgumentValueMustBeLetters(string name) => $"Invalid {name}. {name} contains invalid characters.";

    public static string InvalidArgumentValueMustBeDigits(string name) => $"Invalid {name}. {name} contains invalid characters and should be numeric only.";

    public static string InvalidArgumentValueMustBeAlphanumeric(string name) => $"Invalid {name}. {name} contains invalid characters and should be alphanumeric only.";

    /// <summary>
    /// The allowed list arrives as one string, so the caller formats it, for example "A, B, C".
    /// </summary>
    public static string InvalidArgumentItemsMustBeInList(string name, string value) => $"Invalid values for {name}. All items must be from list {value}.";

    public static string InvalidArgumentValueContainsWhiteSpace(string name) => $"Invalid {name}. {name} must not contain any whitespace.";

    /// <summary>
    /// This message and the next take only a provider or device name and carry no "Invalid" prefix.
    /// </summary>
    public static string InvalidArgumentProviderNotSupported(string name) => $"Provider {name} not supported.";

    public static string InvalidArgumentProviderDeviceNotSupported(string name) => $"Provider device {name} not supported.";

    public static string InvalidArgumentValueAtLeastOneItemMustNotBeNullOrWhitespace(string name) => $"Invalid {name}. At least one of the {name} items must not be null or whitespace.";

    #region "Fault, Failed, Unavailable, Unknown" error messages

    /// <summary>
    /// The messages in this region are example texts for failed, unknown and unavailable statuses,
    /// each embedding the caller's type, id or description.
    /// </summary>
    public static string FailedPreconditionExample(string type, string id) => $"Failed Precondition example with Type, {type} and Id, {id}.";
	public static string UnknownErrorExample(string description) => $"Unknown example with description {description}.";
    public static string UnavailableExample(string description) => $"Unavailable example with description {description}.";

    #endregion "Fault, Failed, Unavailable, Unknown" error messages
}
