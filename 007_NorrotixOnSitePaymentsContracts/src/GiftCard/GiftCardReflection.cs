#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norrotix.OnSitePayments.Contracts.GiftCard {

  /// <summary>
  /// Holds no state other than the descriptor and has no instance members, so callers reach message
  /// metadata through Descriptor rather than by creating anything.
  /// </summary>
  public static class GiftCardReflection {

    #region Descriptor
    /// <summary>
    /// Written only by the static constructor, and every outside read goes through Descriptor. By
    /// the time any caller can see this field it is already set. If the constructor throws, the
    /// field is never observed, because each later access to the class raises
    /// TypeInitializationException instead.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The first read of this property triggers the static constructor. Any first touch of the
    /// class does the same, including the parsers referenced from the type info below.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // Needs no lock or null check. The runtime runs a static constructor once, even when several
      // threads make their first access at the same moment, and the others wait for it to finish.
      get { return descriptor; }
    }

    /// <summary>
    /// The order matters in two places. The bytes are decoded before the descriptor is built. The
    /// dependency list reads each imported file's Descriptor, which runs that file's own static
    /// constructor first, so every import is fully built before this file is linked against it.
    /// </summary>
    static GiftCardReflection() {
      // The string pieces are concatenated in order and then decoded from Base64 into the
      // serialized descriptor bytes. Editing, reordering or dropping any piece makes the decode
      // throw FormatException, or yields bytes that fail to parse in the next step. Either failure
      // surfaces as TypeInitializationException on every later use of this class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVQcm90by9naWZ0X2NhcmQucHJvdG8SLGFjY2Vzc28ub25fc2l0ZV9wYXlt",
            "ZW50cy5jb250cmFjdHMuZ2lmdF9jYXJkGhhQcm90by9jdXN0b21fdHlwZXMu",
            "cHJvdG8aHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90bxocZ29vZ2xl",
            "L2FwaS9hbm5vdGF0aW9ucy5wcm90bxoQUHJvdG8vbWFzay5wcm90byKsAQoP",
            "QWN0aXZhdGVSZXF1ZXN0EhkKC2NhcmRfbnVtYmVyGAEgASgJQgSItRgBEi8K",
            "A3BpbhgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUIEiLUY",
            "ARJNCgZhbW91bnQYAyABKAsyPS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMu",
            "Y29udHJhY3RzLmN1c3RvbV90eXBlcy5EZWNpbWFsVmFsdWUiwAEKEEFjdGl2",
            "YXRlUmVzcG9uc2USTAoGcmVzdWx0GAEgASgOMjwuYWNjZXNzby5vbl9zaXRl",
            "X3BheW1lbnRzLmNvbnRyYWN0cy5naWZ0X2NhcmQuQXBwcm92YWxSZXN1bHQS",
            "TgoHYmFsYW5jZRgCIAEoCzI9LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5j",
            "b250cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2ltYWxWYWx1ZRIOCgZlcnJvcnMY",
            "AyADKAkiYwoVQmFsYW5jZUlucXVpcnlSZXF1ZXN0EhkKC2NhcmRfbnVtYmVy",
            "GAEgASgJQgSItRgBEi8KA3BpbhgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5T",
            "dHJpbmdWYWx1ZUIEiLUYASLGAQoWQmFsYW5jZUlucXVpcnlSZXNwb25zZRJM",
            "CgZyZXN1bHQYASABKA4yPC5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29u",
            "dHJhY3RzLmdpZnRfY2FyZC5BcHByb3ZhbFJlc3VsdBJOCgdiYWxhbmNlGAIg",
            "ASgLMj0uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jdXN0",
            "b21fdHlwZXMuRGVjaW1hbFZhbHVlEg4KBmVycm9ycxgDIAMoCSKqAQoNUmVs",
            "b2FkUmVxdWVzdBIZCgtjYXJkX251bWJlchgBIAEoCUIEiLUYARIvCgNwaW4Y",
            "AiABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVCBIi1GAESTQoG",
            "YW1vdW50GAMgASgLMj0uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRy",
            "YWN0cy5jdXN0b21fdHlwZXMuRGVjaW1hbFZhbHVlIr4BCg5SZWxvYWRSZXNw",
            "b25zZRJMCgZyZXN1bHQYASABKA4yPC5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVu",
            "dHMuY29udHJhY3RzLmdpZnRfY2FyZC5BcHByb3ZhbFJlc3VsdBJOCgdiYWxh",
            "bmNlGAIgASgLMj0uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0",
            "cy5jdXN0b21fdHlwZXMuRGVjaW1hbFZhbHVlEg4KBmVycm9ycxgDIAMoCSLZ",
            "AQoLU2FsZVJlcXVlc3QSGQoLY2FyZF9udW1iZXIYASABKAlCBIi1GAESLwoD",
            "cGluGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlQgSItRgB",
            "Ek0KBmFtb3VudBgDIAEoCzI9LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5j",
            "b250cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2ltYWxWYWx1ZRIvCglyZWZlcmVu",
            "Y2UYBCABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUihAMKDFNh",
            "bGVSZXNwb25zZRJMCgZyZXN1bHQYASABKA4yPC5hY2Nlc3NvLm9uX3NpdGVf",
            "cGF5bWVudHMuY29udHJhY3RzLmdpZnRfY2FyZC5BcHByb3ZhbFJlc3VsdBJW",
            "Cg9hcHByb3ZlZF9hbW91bnQYAiABKAsyPS5hY2Nlc3NvLm9uX3NpdGVfcGF5",
            "bWVudHMuY29udHJhY3RzLmN1c3RvbV90eXBlcy5EZWNpbWFsVmFsdWUSTgoH",
            "YmFsYW5jZRgDIAEoCzI9LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2ltYWxWYWx1ZRIOCgZlcnJvcnMYBCAD",
            "KAkSbgoccHJvdmlkZXJfdHJhbnNhY3Rpb25fZGV0YWlscxgFIAEoCzJILmFj",
            "Y2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuZ2lmdF9jYXJkLlBy",
            "b3ZpZGVyVHJhbnNhY3Rpb25EZXRhaWxzIlUKGlByb3ZpZGVyVHJhbnNhY3Rp",
            "b25EZXRhaWxzEjcKEXBheW1lbnRfcmVmZXJlbmNlGAEgASgLMhwuZ29vZ2xl",
            "LnByb3RvYnVmLlN0cmluZ1ZhbHVlIr4CChNTYWxlUmV2ZXJzYWxSZXF1ZXN0",
            "Ek0KBmFtb3VudBgBIAEoCzI9LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5j",
            "b250cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2ltYWxWYWx1ZRJuChxwcm92aWRl",
            "cl90cmFuc2FjdGlvbl9kZXRhaWxzGAIgASgLMkguYWNjZXNzby5vbl9zaXRl",
            "X3BheW1lbnRzLmNvbnRyYWN0cy5naWZ0X2NhcmQuUHJvdmlkZXJUcmFuc2Fj",
            "dGlvbkRldGFpbHMSNwoLY2FyZF9udW1iZXIYAyABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuU3RyaW5nVmFsdWVCBIi1GAESLwoDcGluGAQgASgLMhwuZ29vZ2xl",
            "LnByb3RvYnVmLlN0cmluZ1ZhbHVlQgSItRgBIsQBChRTYWxlUmV2ZXJzYWxS",
            "ZXNwb25zZRJMCgZyZXN1bHQYASABKA4yPC5hY2Nlc3NvLm9uX3NpdGVfcGF5",
            "bWVudHMuY29udHJhY3RzLmdpZnRfY2FyZC5BcHByb3ZhbFJlc3VsdBJOCgdi",
            "YWxhbmNlGAIgASgLMj0uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRy",
            "YWN0cy5jdXN0b21fdHlwZXMuRGVjaW1hbFZhbHVlEg4KBmVycm9ycxgDIAMo",
            "CSK4AgoNUmVmdW5kUmVxdWVzdBJNCgZhbW91bnQYASABKAsyPS5hY2Nlc3Nv",
            "Lm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmN1c3RvbV90eXBlcy5EZWNp",
            "bWFsVmFsdWUSbgoccHJvdmlkZXJfdHJhbnNhY3Rpb25fZGV0YWlscxgCIAEo",
            "CzJILmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuZ2lmdF9j",
            "YXJkLlByb3ZpZGVyVHJhbnNhY3Rpb25EZXRhaWxzEjcKC2NhcmRfbnVtYmVy",
            "GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlQgSItRgBEi8K",
            "A3BpbhgEIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUIEiLUY",
            "ASK+AQoOUmVmdW5kUmVzcG9uc2USTAoGcmVzdWx0GAEgASgOMjwuYWNjZXNz",
            "by5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5naWZ0X2NhcmQuQXBwcm92",
            "YWxSZXN1bHQSTgoHYmFsYW5jZRgCIAEoCzI9LmFjY2Vzc28ub25fc2l0ZV9w",
            "YXltZW50cy5jb250cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2ltYWxWYWx1ZRIO",
            "CgZlcnJvcnMYAyADKAkiwAIKFVJlZnVuZFJldmVyc2FsUmVxdWVzdBJNCgZh",
            "bW91bnQYASABKAsyPS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJh",
            "Y3RzLmN1c3RvbV90eXBlcy5EZWNpbWFsVmFsdWUSbgoccHJvdmlkZXJfdHJh",
            "bnNhY3Rpb25fZGV0YWlscxgCIAEoCzJILmFjY2Vzc28ub25fc2l0ZV9wYXlt",
            "ZW50cy5jb250cmFjdHMuZ2lmdF9jYXJkLlByb3ZpZGVyVHJhbnNhY3Rpb25E",
            "ZXRhaWxzEjcKC2NhcmRfbnVtYmVyGAMgASgLMhwuZ29vZ2xlLnByb3RvYnVm",
            "LlN0cmluZ1ZhbHVlQgSItRgBEi8KA3BpbhgEIAEoCzIcLmdvb2dsZS5wcm90",
            "b2J1Zi5TdHJpbmdWYWx1ZUIEiLUYASLGAQoWUmVmdW5kUmV2ZXJzYWxSZXNw",
            "b25zZRJMCgZyZXN1bHQYASABKA4yPC5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVu",
            "dHMuY29udHJhY3RzLmdpZnRfY2FyZC5BcHByb3ZhbFJlc3VsdBJOCgdiYWxh",
            "bmNlGAIgASgLMj0uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0",
            "cy5jdXN0b21fdHlwZXMuRGVjaW1hbFZhbHVlEg4KBmVycm9ycxgDIAMoCSos",
            "Cg5BcHByb3ZhbFJlc3VsdBIMCghERUNMSU5FRBAAEgwKCEFQUFJPVkVEEAEy",
            "3wkKEEdpZnRDYXJkQ29udHJhY3QSqAEKCEFjdGl2YXRlEj0uYWNjZXNzby5v",
            "bl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5naWZ0X2NhcmQuQWN0aXZhdGVS",
            "ZXF1ZXN0Gj4uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5n",
            "aWZ0X2NhcmQuQWN0aXZhdGVSZXNwb25zZSIdgtPkkwIXIhIvZ2lmdGNhcmQv",
            "YWN0aXZhdGU6ASoSwAEKDkJhbGFuY2VJbnF1aXJ5EkMuYWNjZXNzby5vbl9z",
            "aXRlX3BheW1lbnRzLmNvbnRyYWN0cy5naWZ0X2NhcmQuQmFsYW5jZUlucXVp",
            "cnlSZXF1ZXN0GkQuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0",
            "cy5naWZ0X2NhcmQuQmFsYW5jZUlucXVpcnlSZXNwb25zZSIjgtPkkwIdIhgv",
            "Z2lmdGNhcmQvYmFsYW5jZWlucXVpcnk6ASoSoAEKBlJlbG9hZBI7LmFjY2Vz",
            "c28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuZ2lmdF9jYXJkLlJlbG9h",
            "ZFJlcXVlc3QaPC5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3Rz",
            "LmdpZnRfY2FyZC5SZWxvYWRSZXNwb25zZSIbgtPkkwIVIhAvZ2lmdGNhcmQv",
            "cmVsb2FkOgEqEpgBCgRTYWxlEjkuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRz",
            "LmNvbnRyYWN0cy5naWZ0X2NhcmQuU2FsZVJlcXVlc3QaOi5hY2Nlc3NvLm9u",
            "X3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmdpZnRfY2FyZC5TYWxlUmVzcG9u",
            "c2UiGYLT5JMCEyIOL2dpZnRjYXJkL3NhbGU6ASoSuAEKDFNhbGVSZXZlcnNh",
            "bBJBLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuZ2lmdF9j",
            "YXJkLlNhbGVSZXZlcnNhbFJlcXVlc3QaQi5hY2Nlc3NvLm9uX3NpdGVfcGF5",
            "bWVudHMuY29udHJhY3RzLmdpZnRfY2FyZC5TYWxlUmV2ZXJzYWxSZXNwb25z",
            "ZSIhgtPkkwIbIhYvZ2lmdGNhcmQvc2FsZXJldmVyc2FsOgEqEqABCgZSZWZ1",
            "bmQSOy5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmdpZnRf",
            "Y2FyZC5SZWZ1bmRSZXF1ZXN0GjwuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRz",
            "LmNvbnRyYWN0cy5naWZ0X2NhcmQuUmVmdW5kUmVzcG9uc2UiG4LT5JMCFSIQ",
            "L2dpZnRjYXJkL3JlZnVuZDoBKhLAAQoOUmVmdW5kUmV2ZXJzYWwSQy5hY2Nl",
            "c3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmdpZnRfY2FyZC5SZWZ1",
            "bmRSZXZlcnNhbFJlcXVlc3QaRC5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMu",
            "Y29udHJhY3RzLmdpZnRfY2FyZC5SZWZ1bmRSZXZlcnNhbFJlc3BvbnNlIiOC",
            "0+STAh0iGC9naWZ0Y2FyZC9yZWZ1bmRyZXZlcnNhbDoBKmIGcHJvdG8z"));
      // Links the decoded bytes to the four dependency descriptors, which the library checks
      // against the file's imports by position, so their order matters. ApprovalResult is the
      // single top-level enum, and fifteen message entries follow, paired with the descriptor's
      // messages by position. Each name array is paired with that message's fields in order:
      // SaleReversalRequest lists Amount first and Pin fourth, while SaleRequest starts with
      // CardNumber. The four nulls per entry mean no oneofs, nested enums, extensions or nested
      // messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] {
            global::Norrotix.OnSitePayments.Contracts.CustomTypes.CustomTypesReflection.Descriptor,
            global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor,
            global::Google.Api.AnnotationsReflection.Descriptor,
            MaskReflection.Descriptor,
          },
          new pbr::GeneratedClrTypeInfo(new[] { typeof(ApprovalResult), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(ActivateRequest), ActivateRequest.Parser, new[] { "CardNumber", "Pin", "Amount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ActivateResponse), ActivateResponse.Parser, new[] { "Result", "Balance", "Errors" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(BalanceInquiryRequest), BalanceInquiryRequest.Parser, new[] { "CardNumber", "Pin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(BalanceInquiryResponse), BalanceInquiryResponse.Parser, new[] { "Result", "Balance", "Errors" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ReloadRequest), ReloadRequest.Parser, new[] { "CardNumber", "Pin", "Amount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ReloadResponse), ReloadResponse.Parser, new[] { "Result", "Balance", "Errors" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SaleRequest), SaleRequest.Parser, new[] { "CardNumber", "Pin", "Amount", "Reference" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SaleResponse), SaleResponse.Parser, new[] { "Result", "ApprovedAmount", "Balance", "Errors", "ProviderTransactionDetails" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ProviderTransactionDetails), ProviderTransactionDetails.Parser, new[] { "PaymentReference" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SaleReversalRequest), SaleReversalRequest.Parser, new[] { "Amount", "ProviderTransactionDetails", "CardNumber", "Pin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(SaleReversalResponse), SaleReversalResponse.Parser, new[] { "Result", "Balance", "Errors" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RefundRequest), RefundRequest.Parser, new[] { "Amount", "ProviderTransactionDetails", "CardNumber", "Pin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RefundResponse), RefundResponse.Parser, new[] { "Result", "Balance", "Errors" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RefundReversalRequest), RefundReversalRequest.Parser, new[] { "Amount", "ProviderTransactionDetails", "CardNumber", "Pin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(RefundReversalResponse), RefundReversalResponse.Parser, new[] { "Result", "Balance", "Errors" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
