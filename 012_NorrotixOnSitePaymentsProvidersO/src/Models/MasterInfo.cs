using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Description of codes.
/// </summary>
public record MasterInfo
{
    /// <summary>
    /// Construct a new instance of MasterInfo
    /// </summary>
    public MasterInfo(List<CodeInfo> CodeInfo, string CodeType)
    {
        // The list reference is kept, not copied. Changes made by the caller later show through
        // this record, and its value equality compares the list by reference, not by contents.
        this.CodeInfo = CodeInfo;
        this.CodeType = CodeType;
    }

    /// <summary>
    /// A list of CodeInfo
    /// </summary>
    [JsonPropertyName("codeInfo")]
    public List<CodeInfo> CodeInfo { get; init; }

    /// <summary>
    /// Code type
    /// </summary>
    [JsonPropertyName("codeType")]
    public string CodeType { get; init; }

    /// <summary>
    /// Deconstruct this instance into its values
    /// </summary>
    public void Deconstruct(out List<CodeInfo> CodeInfo, out string CodeType)
    {
        // This hands back the same list instance, so changes to it alter this record.
        CodeInfo = this.CodeInfo;
        CodeType = this.CodeType;
    }
}
