using System.Reflection;
using System.Text.RegularExpressions;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for working with embedded resources in assemblies.
/// </summary>
public static class EmbeddedResources
{
    /// <summary>
    /// Lists and deserializes embedded resources that match the specified namespace and optional regex pattern.
    /// </summary>
    /// <typeparam name="TResult">The type to which the embedded resources will be deserialized.</typeparam>
    /// <param name="resourceNamespace">The namespace prefix to filter embedded resources.</param>
    /// <param name="regex">An optional regex pattern to further filter the embedded resource names.</param>
    /// <param name="assembly">The assembly to search for embedded resources. If null, uses the entry assembly.</param>
    /// <returns>A list of deserialized resources of type <typeparamref name="TResult"/>.</returns>
    public static List<TResult> List<TResult>(string resourceNamespace, string? regex = null, Assembly? assembly = null)
    {
        var resources = new List<TResult>();

        // A null assembly falls back to the entry assembly, which can itself be null under some
        // hosts; the null checks below then yield an empty list.
        assembly ??= Assembly.GetEntryAssembly();
        var resourceNames = assembly
            ?.GetManifestResourceNames()
            .Where(name => name.StartsWith(resourceNamespace));

        if (!string.IsNullOrWhiteSpace(regex))
        {
            // The regex is applied on top of the namespace prefix, so both filters must match;
            // StartsWith uses the current culture.
            resourceNames = resourceNames?.Where(name => Regex.IsMatch(name, regex));
        }

        if (resourceNames is not null)
        {
            foreach (var embeddedResource in resourceNames)
            {
                using Stream? stream = assembly?.GetManifestResourceStream(embeddedResource);
                // A name returned by GetManifestResourceNames is expected to open, so the stream
                // is assumed non-null here.
                using var reader = new StreamReader(stream!);

                var contents = reader.ReadToEnd();
                // A resource whose JSON is "null" would add a null entry despite the non-null
                // assertion.
                resources.Add(SerializationHelper.Deserialize<TResult>(contents)!);
            }
        }

        return resources;
    }
}
