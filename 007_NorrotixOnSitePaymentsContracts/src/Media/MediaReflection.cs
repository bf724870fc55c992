/*
 * Builds the protobuf file descriptor for the media contract once and exposes it through the
 * static Descriptor property. The static constructor decodes an embedded serialized descriptor and
 * links it to the wrappers, API annotations and mask descriptors it depends on. It then pairs each
 * described enum and message with its C# type and parser, so the message classes can reflect over
 * their fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norrotix.OnSitePayments.Contracts.Media {

  /// <summary>Holder for reflection information generated from Proto/media.proto</summary>
  public static class MediaReflection {

    #region Descriptor
    /// <summary>File descriptor for Proto/media.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime finishes the static constructor before this getter first runs, so after a
      // successful initialization the value is never null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// If anything in this constructor throws, the type fails to initialize, and every later use of
    /// the class throws TypeInitializationException.
    /// </summary>
    static MediaReflection() {
      // The Base64 chunks are joined before decoding; text that is not valid Base64 makes
      // FromBase64String throw FormatException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChFQcm90by9tZWRpYS5wcm90bxIoYWNjZXNzby5vbl9zaXRlX3BheW1lbnRz",
            "LmNvbnRyYWN0cy5tZWRpYRoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnBy",
            "b3RvGhxnb29nbGUvYXBpL2Fubm90YXRpb25zLnByb3RvGhBQcm90by9tYXNr",
            "LnByb3RvIg0KC1JlYWRSZXF1ZXN0IssCCgxSZWFkUmVzcG9uc2USRAoGcmVz",
            "dWx0GAEgASgOMjQuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0",
            "cy5tZWRpYS5SZWFkUmVzdWx0EjIKDGV4cGlyeV9tb250aBgCIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIxCgtleHBpcnlfeWVhchgDIAEo",
            "CzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRJLCgxpbnB1dF9tZXRo",
            "b2QYBCABKA4yNS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3Rz",
            "Lm1lZGlhLklucHV0TWV0aG9kEjEKBW1lZGlhGAUgASgLMhwuZ29vZ2xlLnBy",
            "b3RvYnVmLlN0cmluZ1ZhbHVlQgSItRgBEg4KBmVycm9ycxgGIAMoCSIPCg1D",
            "YW5jZWxSZXF1ZXN0IhAKDkNhbmNlbFJlc3BvbnNlKjMKClJlYWRSZXN1bHQS",
            "CwoHU1VDQ0VTUxAAEgoKBkZBSUxFRBABEgwKCENBTkNFTEVEEAIqUQoLSW5w",
            "dXRNZXRob2QSCAoETk9ORRAAEgkKBVNXSVBFEAESEAoMTUFOVUFMX0VOVFJZ",
            "EAISDwoLQ09OVEFDVExFU1MQAxIKCgZJTlNFUlQQBDK3AgoNTWVkaWFDb250",
            "cmFjdBKNAQoEUmVhZBI1LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMubWVkaWEuUmVhZFJlcXVlc3QaNi5hY2Nlc3NvLm9uX3NpdGVfcGF5",
            "bWVudHMuY29udHJhY3RzLm1lZGlhLlJlYWRSZXNwb25zZSIWgtPkkwIQIgsv",
            "bWVkaWEvcmVhZDoBKhKVAQoGQ2FuY2VsEjcuYWNjZXNzby5vbl9zaXRlX3Bh",
            "eW1lbnRzLmNvbnRyYWN0cy5tZWRpYS5DYW5jZWxSZXF1ZXN0GjguYWNjZXNz",
            "by5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5tZWRpYS5DYW5jZWxSZXNw",
            "b25zZSIYgtPkkwISIg0vbWVkaWEvY2FuY2VsOgEqYgZwcm90bzM="));
      // Dependency descriptors come first so that type names referenced inside the data can
      // resolve. The two enums and four messages are matched to the descriptor's types by
      // position, so their order matters. Only ReadResponse lists property names, in field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, MaskReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(ReadResult), typeof(InputMethod), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(ReadRequest), ReadRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(ReadResponse), ReadResponse.Parser, new[]{ "Result", "ExpiryMonth", "ExpiryYear", "InputMethod", "Media", "Errors" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CancelRequest), CancelRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(CancelResponse), CancelResponse.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
