/*
 * Validates incoming gRPC request values and rejects a bad one by throwing an RpcException with
 * status InvalidArgument and a message naming the field. Each check returns normally when its rule
 * holds and otherwise calls GrpcResponse.RpcException, which throws, so callers chain checks as
 * plain statements and the first failing one ends the call. Several checks run another check
 * first, such as the string length checks calling IsNotNullOrWhiteSpace, so a blank value gets the
 * blank-value message rather than the length message. Every nullable numeric overload treats null
 * as a failure.
 */
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Grpc.Core;

namespace Norrotix.OnSitePayments.Common.Grpc;

public static class GrpcGuard
{
    /// <summary>
    /// Inverted guard that fails when a value is present. Because the parameter is object, a
    /// non-nullable value type is boxed and is never null, so it always fails here; a
    /// Nullable&lt;T&gt; with no value boxes to null and passes.
    /// </summary>
    public static void IsNull(object value, string name)
    {
        if (value is not null)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeNull(name));
        }
    }

    /// <summary>
    /// Used first by several other checks here, so a null input gets this missing-or-malformed
    /// message before any other rule is tested.
    /// </summary>
    public static void IsNotNull(object value, string name)
    {
        if (value is null)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMissingOrMalformed(name));
        }
    }

    /// <summary>
    /// Passes null, "" and "   "; any string with a visible character fails.
    /// </summary>
    public static void IsNullOrWhiteSpace(string value, string name)
    {
        if (!string.IsNullOrWhiteSpace(value))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeNullOrWhitespace(name));
        }
    }

    public static void IsNotNullOrWhiteSpace(string value, string name)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueNullOrWhitespace(name));
        }
    }

    /// <summary>
    /// A null or blank value returns early and passes, so "   " is accepted. Only space and tab
    /// count as white space here: "a b" fails but "a\nb" passes.
    /// </summary>
    public static void HasNoWhiteSpace(string value, string name)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return;
        }

        if (value.Contains(' ') || value.Contains('\t'))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueContainsWhiteSpace(name));
        }
    }

    public static void IsEmpty<T>(IEnumerable<T> value, string name)
    {
        if (value.Any())
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsMustBeEmpty(name));
        }
    }

    /// <summary>
    /// Unlike IsNullOrWhiteSpace, a string of spaces such as " " fails; only null and "" pass.
    /// </summary>
    public static void IsNullOrEmpty(string value, string name)
    {
        if (!string.IsNullOrEmpty(value))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeNullOrEmpty(name));
        }
    }

    /// <summary>
    /// The null check runs first, so Any is never called on null, and the two failures give
    /// different messages: null gets the missing message and an empty sequence gets the items
    /// message.
    /// </summary>
    public static void IsNotNullOrEmpty<T>(IEnumerable<T> value, string name)
    {
        IsNotNull(value, name);

        if (!value.Any())
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsMustNotBeNullOrEmpty(name));
        }
    }

    public static void AllItemsNullOrWhiteSpace(IEnumerable<string> value, string name)
    {
        // This passes only when every item is null or whitespace. An empty collection passes.
        if (!value.All(string.IsNullOrWhiteSpace))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsMustBeNullOrEmpty(name));
        }
    }

    /// <summary>
    /// An empty sequence passes; a single null or blank item anywhere fails the whole sequence.
    /// </summary>
    public static void AllItemsNotNullOrWhiteSpace(IEnumerable<string> value, string name)
    {
        if (value.Any(string.IsNullOrWhiteSpace))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsNullOrWhitespace(name));
        }
    }

    /// <summary>
    /// ToList lets the sequence be read twice without enumerating the source twice. Blank and null
    /// items are rejected before lengths are read, so Length is never taken on null. Bounds are
    /// inclusive: with minimum 2 and maximum 4, "ab" and "abcd" pass, while "a" and "abcde" fail.
    /// </summary>
    public static void AllItemsHaveLengthInRange(IEnumerable<string> value, int minimum, int maximum, string name)
    {
        var enumerated = value.ToList();

        AllItemsNotNullOrWhiteSpace(enumerated, name);

        if (enumerated.Any(x => x.Length < minimum || x.Length > maximum))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeInLengthRange(name, minimum.ToString(), maximum.ToString()));
        }
    }

    /// <summary>
    /// An empty sequence fails because All is true when there are no items; ["", "x"] passes
    /// because one item has text.
    /// </summary>
    public static void AtLeastOneItemNotNullOrWhiteSpace(IEnumerable<string> value, string name)
    {
        if (value.All(string.IsNullOrWhiteSpace))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueAtLeastOneItemMustNotBeNullOrWhitespace(name));
        }
    }

    /// <summary>
    /// A new Regex is built on each call. IsMatch finds a match anywhere in the value unless the
    /// pattern anchors itself with ^ and $, so the pattern \d+ accepts "ab1". The raw pattern goes
    /// into the error message.
    /// </summary>
    public static void IsRegexMatch(string value, string name, string pattern)
    {
        var regexp = new Regex(pattern);
        if (!regexp.IsMatch(value))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustMatchRegex(name, pattern));
        }
    }

    /// <summary>
    /// Zero fails as well as negatives; an empty sequence passes.
    /// </summary>
    public static void AllItemsGreaterThanZero(IEnumerable<int> value, string name)
    {
        if (value.Any(v => v <= 0))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsMustBeGreaterThanZero(name));
        }
    }

    /// <summary>
    /// Strict bound: with minimum 5, a value of 5 fails and 6 passes; null fails.
    /// </summary>
    public static void IsGreaterThan(int? value, string name, int minimum)
    {
        if (value is null || value <= minimum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanValue(name, minimum.ToString()));
        }
    }

    /// <summary>
    /// Ordering comes from DateOnlyValue.CompareTo, so an equal date fails; the message shows the
    /// minimum via ToDateString.
    /// </summary>
    public static void IsGreaterThan(DateOnlyValue value, string name, DateOnlyValue minimum)
    {
        if (value.CompareTo(minimum) <= 0)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanValue(name, minimum.ToDateString()));
        }
    }

    public static void IsGreaterThan(TimeSpan value, string name, TimeSpan minimum)
    {
        if (value <= minimum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanValue(name, minimum.ToString()));
        }
    }

    public static void IsGreaterThanZero(int value, string name)
    {
        if (value <= 0)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanZero(name));
        }
    }

    /// <summary>
    /// Zero, negatives and null all fail.
    /// </summary>
    public static void IsGreaterThanZero(decimal? value, string name)
    {
        if (value is null or <= 0)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanZero(name));
        }
    }

    /// <summary>
    /// Inclusive bound: with minimum 5, a value of 5 passes and 4 fails; null fails.
    /// </summary>
    public static void IsGreaterThanOrEqualTo(int? value, string name, int minimum)
    {
        if (value is null || value < minimum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanOrEqualToValue(name, minimum.ToString()));
        }
    }

    /// <summary>
    /// The minimum is formatted with the invariant culture, so the message shows 1.5 rather than
    /// 1,5 whatever the server culture.
    /// </summary>
    public static void IsGreaterThanOrEqualTo(decimal? value, string name, decimal minimum)
    {
        if (value is null || value < minimum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanOrEqualToValue(name, minimum.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// An equal date passes here, unlike the strict IsGreaterThan overload.
    /// </summary>
    public static void IsGreaterThanOrEqualTo(DateOnlyValue value, string name, DateOnlyValue minimum)
    {
        if (value.CompareTo(minimum) < 0)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanOrEqualToValue(name, minimum.ToDateString()));
        }
    }

    /// <summary>
    /// Zero passes, -0.01 fails, and null fails.
    /// </summary>
    public static void IsGreaterThanOrEqualToZero(decimal? value, string name)
    {
        if (value is null or < 0)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanOrEqualToZero(name));
        }
    }

    public static void IsGreaterThanOrEqualToZero(int value, string name)
    {
        if (value < 0)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeGreaterThanOrEqualToZero(name));
        }
    }

    /// <summary>
    /// Strict bound: with maximum 10, a value of 10 fails and 9 passes; null fails.
    /// </summary>
    public static void IsLessThan(int? value, string name, int maximum)
    {
        if (value is null || value >= maximum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeLessThanValue(name, maximum.ToString()));
        }
    }

    public static void IsLessThan(decimal? value, string name, decimal maximum)
    {
        if (value is null || value >= maximum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeLessThanValue(name, maximum.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// Inclusive bound: with maximum 10, a value of 10 passes and 11 fails.
    /// </summary>
    public static void IsLessThanOrEqualTo(int? value, string name, int maximum)
    {
        if (value is null || value > maximum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeLessThanOrEqualToValue(name, maximum.ToString()));
        }
    }

    public static void IsLessThanOrEqualTo(decimal? value, string name, decimal maximum)
    {
        if (value is null || value > maximum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeLessThanOrEqualToValue(name, maximum.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// Duplicates are found with the default equality of TSource, which both Distinct and GroupBy
    /// use.
    /// </summary>
    public static void IsDistinct<TSource>(IEnumerable<TSource> value, string name)
    {
        // Return early if the value is null since we're just going to check for duplicates
        if (value is null)
        {
            return;
        }

        // Materialising once lets the distinct count, the total count and the grouping all see the
        // same items.
        var enumerated = value.ToList();
        // Equal counts mean there are no duplicates. Otherwise the value reported is the
        // first-seen value that repeats: [5, 3, 3, 5] has 2 distinct items out of 4, groups come
        // out in first-appearance order (5, then 3), and 5 is reported.
        if (enumerated.Distinct().Count() == enumerated.Count)
        {
            return;
        }

        // Groups the items by their value, and then grabs the first group that has more than one item.
        // Does not track which item in the group is the duplicate, but it's easier that way and we just need one duplicate
        var firstNonUniqueValue = enumerated.GroupBy(item => item)
            .Where(grouping => grouping.Count() > 1)
            .First()
            .First();

        // An additional check is needed to prevent lengthy error messages when dates or times were used by showing string formatted values
        var valueForMessage = GetValueForNonUniqueErrorMessage(firstNonUniqueValue);

        GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsMustBeDistinct(name, valueForMessage));
    }

    /// <summary>
    /// Same rule as the generic overload for day lists, but the list already has Count, so it is
    /// not copied first. The duplicate is reported by enum name: [Monday, Friday, Monday] reports
    /// Monday.
    /// </summary>
    public static void IsDistinct(IList<DayOfWeek> value, string name)
    {
        // Return early if the value is null since we're just going to check for duplicates
        if (value is null)
        {
            return;
        }

        if (value.Distinct().Count() != value.Count)
        {
            var duplicateValue = value.GroupBy(item => item)
                                      .Where(grouping => grouping.Count() > 1)
                                      .First()
                                      .First();

            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueItemsMustBeDistinct(name, duplicateValue.ToString()));
        }
    }

    /// <summary>
    /// string.Equals compares ordinally and is case-sensitive, so "abc" against "ABC" fails; two
    /// nulls count as equal.
    /// </summary>
    public static void IsEqualTo(string value, string target, string name)
    {
        if (!string.Equals(value, target))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeEqualTo(name, target));
        }
    }

    public static void IsEqualTo(long value, long target, string name)
    {
        if (value != target)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeEqualTo(name, target.ToString()));
        }
    }

    /// <summary>
    /// Decimal equality compares numeric value, so 1.0 and 1.00 are equal and pass.
    /// </summary>
    public static void IsEqualTo(decimal value, decimal target, string name)
    {
        if (value != target)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeEqualTo(name, target.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public static void IsEqualTo(bool value, bool target, string name)
    {
        if (value != target)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeEqualTo(name, target.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public static void IsNotEqualTo(string value, string target, string name)
    {
        if (string.Equals(value, target))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustNotBeEqualTo(name, target));
        }
    }

    /// <summary>
    /// The static object.Equals first checks for two nulls, which count as equal and so fail, and
    /// otherwise uses the value's own Equals override; value types are boxed for the comparison.
    /// </summary>
    public static void IsNotEqualTo<T>(T value, T target, string name)
    {
        if (Equals(value, target))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustNotBeEqualTo(name, target.ToString()));
        }
    }

    /// <summary>
    /// The blank check runs first, so the length is never read on null, and a blank string of the
    /// right length still fails: with length 3, "   " fails with the blank-value message.
    /// </summary>
    public static void HasLengthEqualTo(string value, int length, string name)
    {
        IsNotNullOrWhiteSpace(value, name);

        if (value.Length != length)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeEqualToLength(name, length.ToString()));
        }
    }

    public static void HasMinimumLength(string value, int minimum, string name)
    {
        IsNotNullOrWhiteSpace(value, name);

        if (value.Length < minimum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeAtLeastLength(name, minimum.ToString()));
        }
    }

    /// <summary>
    /// Inclusive bounds after the blank check: with minimum 1 and maximum 5, "a" and "abcde" pass.
    /// </summary>
    public static void HasLengthInRange(string value, int minimum, int maximum, string name)
    {
        IsNotNullOrWhiteSpace(value, name);

        if (value.Length < minimum || value.Length > maximum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeInLengthRange(name, minimum.ToString(), maximum.ToString()));
        }
    }

    /// <summary>
    /// Inclusive bounds: with range 1 to 10, both 1 and 10 pass.
    /// </summary>
    public static void IsInRange(int value, int minimum, int maximum, string name)
    {
        if (value < minimum || value > maximum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeInRange(name, minimum.ToString(), maximum.ToString()));
        }
    }

    public static void IsInRange(decimal? value, decimal minimum, decimal maximum, string name)
    {
        if (value is null || value < minimum || value > maximum)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeInRange(name, minimum.ToString(CultureInfo.InvariantCulture), maximum.ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>
    /// Passes for null and for default(T) and fails for anything else. The message shows the
    /// default value rather than the rejected one: an int of 5 fails with "0" in the message.
    /// </summary>
    public static void IsDefault<T>(T value, string name)
    {
        var defaultValue = default(T);

        if (value is not null && !EqualityComparer<T>.Default.Equals(value, defaultValue))
        {
            // For reference types the default is null, so the message text falls back to "null".
            var valueString = defaultValue?.ToString() ?? "null";
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeDefault(name, valueString));
        }
    }

    /// <summary>
    /// A null value gets the missing message before IsValid is read; an invalid value is shown
    /// formatted by ToDateString.
    /// </summary>
    public static void IsValid(DateOnlyValue value, string name)
    {
        IsNotNull(value, name);

        if (!value.IsValid)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeValidForType(name, value.ToDateString(), nameof(DateOnlyValue)));
        }
    }

    public static void IsValid(TimeOnlyValue value, string name)
    {
        IsNotNull(value, name);

        if (!value.IsValid)
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeValidForType(name, value.ToTimeString(true, true), nameof(TimeOnlyValue)));
        }
    }

    /// <summary>
    /// Unicode letters and digits all count, and an empty string passes because All is true with no
    /// characters; "ab-1" fails on the hyphen.
    /// </summary>
    public static void IsAlphaNumeric(string value, string name)
    {
        if (!value.All(char.IsLetterOrDigit))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeAlphanumeric(name));
        }
    }

    public static void IsLetters(string value, string name)
    {
        if (!value.All(char.IsLetter))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeLetters(name));
        }
    }

    /// <summary>
    /// char.IsDigit accepts Unicode decimal digits beyond ASCII 0 to 9.
    /// </summary>
    public static void IsDigits(string value, string name)
    {
        if (!value.All(char.IsDigit))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentValueMustBeDigits(name));
        }
    }

    /// <summary>
    /// Each item is looked up in target with Contains. An empty value passes, and the message lists
    /// every allowed item joined by commas, such as "A,B".
    /// </summary>
    public static void AllItemsInList<T>(IEnumerable<T> value, IEnumerable<T> target, string name)
    {
        if (value.Any(s => !target.Contains(s)))
        {
            GrpcResponse.RpcException(StatusCode.InvalidArgument, CommonErrorMessages.InvalidArgumentItemsMustBeInList(name, string.Join(",", target)));
        }
    }

    /// <summary>
    /// Builds the duplicate's text for IsDistinct's error message.
    /// </summary>
    private static string GetValueForNonUniqueErrorMessage<TSource>(TSource firstNonUniqueValue)
    {
        // A repeated null, such as two null entries, is reported as "null".
        if (firstNonUniqueValue is null)
        {
            return "null";
        }

        var type = firstNonUniqueValue.GetType();

        if (type == typeof(DateOnlyValue))
        {
            return ((DateOnlyValue) Convert.ChangeType(firstNonUniqueValue, typeof(DateOnlyValue))).ToDateString();
        }
        else if (type == typeof(TimeOnlyValue))
        {
            return ((TimeOnlyValue) Convert.ChangeType(firstNonUniqueValue, typeof(TimeOnlyValue))).ToTimeString(true, true);
        }

        // Any other type uses its own ToString; a null result falls back to "null".
        return firstNonUniqueValue.ToString() ?? "null";
    }
}
