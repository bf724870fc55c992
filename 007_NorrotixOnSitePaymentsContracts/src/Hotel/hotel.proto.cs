#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norrotix.OnSitePayments.Contracts.Hotel {

  /// <summary>Holder for reflection information generated from Proto/hotel.proto</summary>
  public static class HotelReflection {
    #region Descriptor
    /// <summary>File descriptor for Proto/hotel.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Any access to this getter first triggers the static constructor, so the field is already
      // populated when it is returned. If that constructor threw (bad Base64, mismatched
      // dependencies or type list), the runtime rethrows a TypeInitializationException here on
      // this and every later access. It never returns a half-built descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor, and read only through Descriptor. Keeping it
    /// private means no caller can swap the descriptor after the type metadata has been bound to
    /// it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this static constructor exactly once, before the first use of any static
    /// member, and serializes concurrent first accesses. This gives lazy, thread-safe, one-time
    /// construction without an explicit lock. Because it reads the Descriptor properties of the
    /// four dependency reflection classes, their static constructors run first. Their descriptors
    /// exist before this one is built.
    /// </summary>
    static HotelReflection() {
      // The serialized descriptor is stored as Base64 text split into many string literals, which
      // string.Concat joins in the order written before decoding. The chunks must stay in this
      // exact order and unedited. Reordering or dropping one either makes Convert.FromBase64String
      // throw a FormatException or yields bytes that fail to parse as a descriptor. Either failure
      // surfaces as a TypeInitializationException. The decoded array is passed once to
      // FromGeneratedCode and not kept afterwards.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChFQcm90by9ob3RlbC5wcm90bxIoYWNjZXNzby5vbl9zaXRlX3BheW1lbnRz",
            "LmNvbnRyYWN0cy5ob3RlbBocZ29vZ2xlL2FwaS9hbm5vdGF0aW9ucy5wcm90",
            "bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3RvGhlQcm90by9jb25m",
            "aWd1cmF0aW9uLnByb3RvGhhQcm90by9jdXN0b21fdHlwZXMucHJvdG8imQIK",
            "C1Jlc2VydmF0aW9uEhIKCmZpcnN0X25hbWUYASABKAkSEQoJbGFzdF9uYW1l",
            "GAIgASgJEhMKC3Jvb21fbnVtYmVyGAMgASgJEhIKCmhvdGVsX25hbWUYBCAB",
            "KAkSUwoMY3JlZGl0X2xpbWl0GAUgASgLMj0uYWNjZXNzby5vbl9zaXRlX3Bh",
            "eW1lbnRzLmNvbnRyYWN0cy5jdXN0b21fdHlwZXMuRGVjaW1hbFZhbHVlEhYK",
            "DnJlc2VydmF0aW9uX2lkGAYgASgJEk0KDWNoYXJnZV9zdGF0dXMYByABKA4y",
            "Ni5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmhvdGVsLkNo",
            "YXJnZVN0YXR1cyKWBAoQSG90ZWxUcmFuc2FjdGlvbhJZChN0cmFuc2FjdGlv",
            "bl9kZXRhaWxzGAEgASgLMjwuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNv",
            "bnRyYWN0cy5ob3RlbC5UcmFuc2FjdGlvbkRldGFpbHMSVwoSdHJhbnNhY3Rp",
            "b25fdG90YWxzGAIgASgLMjsuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNv",
            "bnRyYWN0cy5ob3RlbC5UcmFuc2FjdGlvblRvdGFscxJUChF0cmFuc2FjdGlv",
            "bl9pdGVtcxgDIAMoCzI5LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMuaG90ZWwuVHJhbnNhY3Rpb25JdGVtEmcKG3RyYW5zYWN0aW9uX3Nl",
            "cnZpY2VfY2hhcmdlcxgEIAMoCzJCLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50",
            "cy5jb250cmFjdHMuaG90ZWwuVHJhbnNhY3Rpb25TZXJ2aWNlQ2hhcmdlEjoK",
            "FHRpcF90cmFuc2FjdGlvbl9jb2RlGAUgASgLMhwuZ29vZ2xlLnByb3RvYnVm",
            "LlN0cmluZ1ZhbHVlElMKEXRyYW5zYWN0aW9uX3RheGVzGAYgAygLMjguYWNj",
            "ZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5ob3RlbC5UcmFuc2Fj",
            "dGlvblRheCLAAQoSVHJhbnNhY3Rpb25EZXRhaWxzEhcKD3Rlcm1pbmFsX251",
            "bWJlchgBIAEoBRIaChJ0cmFuc2FjdGlvbl9udW1iZXIYAiABKAUSEAoIY3Vy",
            "cmVuY3kYAyABKAkSMAoLZ3Vlc3RfY291bnQYBCABKAsyGy5nb29nbGUucHJv",
            "dG9idWYuSW50MzJWYWx1ZRIxCgxzdG9yZV9udW1iZXIYBSABKAsyGy5nb29n",
            "bGUucHJvdG9idWYuSW50MzJWYWx1ZSJoChFUcmFuc2FjdGlvblRvdGFscxJT",
            "Cgx0b3RhbF9hbW91bnQYASABKAsyPS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVu",
            "dHMuY29udHJhY3RzLmN1c3RvbV90eXBlcy5EZWNpbWFsVmFsdWUihgMKD1Ry",
            "YW5zYWN0aW9uSXRlbRIRCglpc19yZWZ1bmQYASABKAgSNgoQdHJhbnNhY3Rp",
            "b25fY29kZRgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIM",
            "CgRjb2RlGAMgASgJEhMKC2Rlc2NyaXB0aW9uGAQgASgJElMKDHRvdGFsX2Ft",
            "b3VudBgFIAEoCzI9LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFj",
            "dHMuY3VzdG9tX3R5cGVzLkRlY2ltYWxWYWx1ZRJUCgltb2RpZmllcnMYBiAD",
            "KAsyQS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmhvdGVs",
            "LlRyYW5zYWN0aW9uSXRlbU1vZGlmaWVyEloKE2V4Y2x1c2l2ZV90YXhfdG90",
            "YWwYByABKAsyPS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3Rz",
            "LmN1c3RvbV90eXBlcy5EZWNpbWFsVmFsdWUipQIKF1RyYW5zYWN0aW9uSXRl",
            "bU1vZGlmaWVyEjYKEHRyYW5zYWN0aW9uX2NvZGUYASABKAsyHC5nb29nbGUu",
            "cHJvdG9idWYuU3RyaW5nVmFsdWUSDAoEY29kZRgCIAEoCRITCgtkZXNjcmlw",
            "dGlvbhgDIAEoCRJTCgx0b3RhbF9hbW91bnQYBCABKAsyPS5hY2Nlc3NvLm9u",
            "X3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmN1c3RvbV90eXBlcy5EZWNpbWFs",
            "VmFsdWUSWgoTZXhjbHVzaXZlX3RheF90b3RhbBgFIAEoCzI9LmFjY2Vzc28u",
            "b25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2lt",
            "YWxWYWx1ZSKrAgoYVHJhbnNhY3Rpb25TZXJ2aWNlQ2hhcmdlEhEKCWlzX3Jl",
            "ZnVuZBgBIAEoCBI2ChB0cmFuc2FjdGlvbl9jb2RlGAIgASgLMhwuZ29vZ2xl",
            "LnByb3RvYnVmLlN0cmluZ1ZhbHVlEhMKC2Rlc2NyaXB0aW9uGAMgASgJElMK",
            "DHRvdGFsX2Ftb3VudBgEIAEoCzI9LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50",
            "cy5jb250cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2ltYWxWYWx1ZRJaChNleGNs",
            "dXNpdmVfdGF4X3RvdGFsGAUgASgLMj0uYWNjZXNzby5vbl9zaXRlX3BheW1l",
            "bnRzLmNvbnRyYWN0cy5jdXN0b21fdHlwZXMuRGVjaW1hbFZhbHVlItsBCg5U",
            "cmFuc2FjdGlvblRheBIRCglpc19yZWZ1bmQYASABKAgSNgoQdHJhbnNhY3Rp",
            "b25fY29kZRgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIT",
            "CgtkZXNjcmlwdGlvbhgDIAEoCRJTCgx0b3RhbF9hbW91bnQYBCABKAsyPS5h",
            "Y2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmN1c3RvbV90eXBl",
            "cy5EZWNpbWFsVmFsdWUSFAoMaXNfZXhjbHVzaXZlGAUgASgIIhMKEUxpc3RI",
            "b3RlbHNSZXF1ZXN0ImcKEkxpc3RIb3RlbHNSZXNwb25zZRJRCgZob3RlbHMY",
            "ASADKAsyQS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmNv",
            "bmZpZ3VyYXRpb24uSG90ZWxEZWZpbml0aW9uIvQBChdMaXN0UmVzZXJ2YXRp",
            "b25zUmVxdWVzdBIQCghob3RlbF9pZBgBIAEoCRIwCgpmaXJzdF9uYW1lGAIg",
            "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEi8KCWxhc3RfbmFt",
            "ZRgDIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIxCgtyb29t",
            "X251bWJlchgEIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIx",
            "Cgtyb29tX2tleV9pZBgFIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdW",
            "YWx1ZSJiChhMaXN0UmVzZXJ2YXRpb25zUmVzcG9uc2USRgoHcmVzdWx0cxgB",
            "IAMoCzI1LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuaG90",
            "ZWwuUmVzZXJ2YXRpb24iQQoVR2V0UmVzZXJ2YXRpb25SZXF1ZXN0EhYKDnJl",
            "c2VydmF0aW9uX2lkGAEgASgJEhAKCGhvdGVsX2lkGAIgASgJImQKFkdldFJl",
            "c2VydmF0aW9uUmVzcG9uc2USSgoLcmVzZXJ2YXRpb24YASABKAsyNS5hY2Nl",
            "c3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmhvdGVsLlJlc2VydmF0",
            "aW9uIrcCChhSb29tQ2hhcmdlUGF5bWVudFJlcXVlc3QSFgoOcmVzZXJ2YXRp",
            "b25faWQYASABKAkSEAoIaG90ZWxfaWQYAiABKAkSTQoGYW1vdW50GAMgASgL",
            "Mj0uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jdXN0b21f",
            "dHlwZXMuRGVjaW1hbFZhbHVlElEKCnRpcF9hbW91bnQYBCABKAsyPS5hY2Nl",
            "c3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmN1c3RvbV90eXBlcy5E",
            "ZWNpbWFsVmFsdWUSTwoLdHJhbnNhY3Rpb24YBSABKAsyOi5hY2Nlc3NvLm9u",
            "X3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmhvdGVsLkhvdGVsVHJhbnNhY3Rp",
            "b24igQEKGVJvb21DaGFyZ2VQYXltZW50UmVzcG9uc2USUQoGcmVzdWx0GAEg",
            "ASgOMkEuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5ob3Rl",
            "bC5Sb29tQ2hhcmdlUmVzcG9uc2VDb2RlcxIRCglyZWZlcmVuY2UYAiABKAki",
            "tgIKF1Jvb21DaGFyZ2VSZWZ1bmRSZXF1ZXN0EhYKDnJlc2VydmF0aW9uX2lk",
            "GAEgASgJEhAKCGhvdGVsX2lkGAIgASgJEk0KBmFtb3VudBgDIAEoCzI9LmFj",
            "Y2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuY3VzdG9tX3R5cGVz",
            "LkRlY2ltYWxWYWx1ZRJRCgp0aXBfYW1vdW50GAQgASgLMj0uYWNjZXNzby5v",
            "bl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jdXN0b21fdHlwZXMuRGVjaW1h",
            "bFZhbHVlEk8KC3RyYW5zYWN0aW9uGAUgASgLMjouYWNjZXNzby5vbl9zaXRl",
            "X3BheW1lbnRzLmNvbnRyYWN0cy5ob3RlbC5Ib3RlbFRyYW5zYWN0aW9uIoAB",
            "ChhSb29tQ2hhcmdlUmVmdW5kUmVzcG9uc2USUQoGcmVzdWx0GAEgASgOMkEu",
            "YWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5ob3RlbC5Sb29t",
            "Q2hhcmdlUmVzcG9uc2VDb2RlcxIRCglyZWZlcmVuY2UYAiABKAkiuwIKHFJv",
            "b21DaGFyZ2VQYXltZW50Vm9pZFJlcXVlc3QSFgoOcmVzZXJ2YXRpb25faWQY",
            "ASABKAkSEAoIaG90ZWxfaWQYAiABKAkSTQoGYW1vdW50GAMgASgLMj0uYWNj",
            "ZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jdXN0b21fdHlwZXMu",
            "RGVjaW1hbFZhbHVlElEKCnRpcF9hbW91bnQYBCABKAsyPS5hY2Nlc3NvLm9u",
            "X3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmN1c3RvbV90eXBlcy5EZWNpbWFs",
            "VmFsdWUSTwoLdHJhbnNhY3Rpb24YBSABKAsyOi5hY2Nlc3NvLm9uX3NpdGVf",
            "cGF5bWVudHMuY29udHJhY3RzLmhvdGVsLkhvdGVsVHJhbnNhY3Rpb24iugIK",
            "G1Jvb21DaGFyZ2VSZWZ1bmRWb2lkUmVxdWVzdBIWCg5yZXNlcnZhdGlvbl9p",
            "ZBgBIAEoCRIQCghob3RlbF9pZBgCIAEoCRJNCgZhbW91bnQYAyABKAsyPS5h",
            "Y2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmN1c3RvbV90eXBl",
            "cy5EZWNpbWFsVmFsdWUSUQoKdGlwX2Ftb3VudBgEIAEoCzI9LmFjY2Vzc28u",
            "b25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuY3VzdG9tX3R5cGVzLkRlY2lt",
            "YWxWYWx1ZRJPCgt0cmFuc2FjdGlvbhgFIAEoCzI6LmFjY2Vzc28ub25fc2l0",
            "ZV9wYXltZW50cy5jb250cmFjdHMuaG90ZWwuSG90ZWxUcmFuc2FjdGlvbiJ+",
            "ChZSb29tQ2hhcmdlVm9pZFJlc3BvbnNlElEKBnJlc3VsdBgBIAEoDjJBLmFj",
            "Y2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuaG90ZWwuUm9vbUNo",
            "YXJnZVJlc3BvbnNlQ29kZXMSEQoJcmVmZXJlbmNlGAIgASgJIpMCCh1TZW5k",
            "VHJhbnNhY3Rpb25EZXRhaWxzUmVxdWVzdBJPCgt0cmFuc2FjdGlvbhgBIAEo",
            "CzI6LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuaG90ZWwu",
            "SG90ZWxUcmFuc2FjdGlvbhIRCglpc19yZWZ1bmQYAiABKAgSTQoGYW1vdW50",
            "GAMgASgLMj0uYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5j",
            "dXN0b21fdHlwZXMuRGVjaW1hbFZhbHVlEhYKDnJlc2VydmF0aW9uX2lkGAQg",
            "ASgJEhAKCGhvdGVsX2lkGAUgASgJEhUKDXJlY2VpcHRfbGluZXMYBiADKAki",
            "IAoeU2VuZFRyYW5zYWN0aW9uRGV0YWlsc1Jlc3BvbnNlKjEKDENoYXJnZVN0",
            "YXR1cxIOCgpDQU5fQ0hBUkdFEAASEQoNQ0FOTk9UX0NIQVJHRRABKmcKF1Jv",
            "b21DaGFyZ2VSZXNwb25zZUNvZGVzEgwKCERFQ0xJTkVEEAASDAoIQVBQUk9W",
            "RUQQARIXChNERUNMSU5FRF9NQVhfQU1PVU5UEAISFwoTREVDTElORURfTUlO",
            "X0FNT1VOVBADMpYMCg1Ib3RlbENvbnRyYWN0EqUBCgpMaXN0SG90ZWxzEjsu",
            "YWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5ob3RlbC5MaXN0",
            "SG90ZWxzUmVxdWVzdBo8LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMuaG90ZWwuTGlzdEhvdGVsc1Jlc3BvbnNlIhyC0+STAhYiES9ob3Rl",
            "bC9saXN0aG90ZWxzOgEqEr0BChBMaXN0UmVzZXJ2YXRpb25zEkEuYWNjZXNz",
            "by5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5ob3RlbC5MaXN0UmVzZXJ2",
            "YXRpb25zUmVxdWVzdBpCLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMuaG90ZWwuTGlzdFJlc2VydmF0aW9uc1Jlc3BvbnNlIiKC0+STAhwi",
            "Fy9ob3RlbC9saXN0cmVzZXJ2YXRpb25zOgEqErUBCg5HZXRSZXNlcnZhdGlv",
            "bhI/LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuaG90ZWwu",
            "R2V0UmVzZXJ2YXRpb25SZXF1ZXN0GkAuYWNjZXNzby5vbl9zaXRlX3BheW1l",
            "bnRzLmNvbnRyYWN0cy5ob3RlbC5HZXRSZXNlcnZhdGlvblJlc3BvbnNlIiCC",
            "0+STAhoiFS9ob3RlbC9nZXRyZXNlcnZhdGlvbjoBKhLBAQoRUm9vbUNoYXJn",
            "ZVBheW1lbnQSQi5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3Rz",
            "LmhvdGVsLlJvb21DaGFyZ2VQYXltZW50UmVxdWVzdBpDLmFjY2Vzc28ub25f",
            "c2l0ZV9wYXltZW50cy5jb250cmFjdHMuaG90ZWwuUm9vbUNoYXJnZVBheW1l",
            "bnRSZXNwb25zZSIjgtPkkwIdIhgvaG90ZWwvcm9vbWNoYXJnZXBheW1lbnQ6",
            "ASoSvQEKEFJvb21DaGFyZ2VSZWZ1bmQSQS5hY2Nlc3NvLm9uX3NpdGVfcGF5",
            "bWVudHMuY29udHJhY3RzLmhvdGVsLlJvb21DaGFyZ2VSZWZ1bmRSZXF1ZXN0",
            "GkIuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5ob3RlbC5S",
            "b29tQ2hhcmdlUmVmdW5kUmVzcG9uc2UiIoLT5JMCHCIXL2hvdGVsL3Jvb21j",
            "aGFyZ2VyZWZ1bmQ6ASoSygEKFVJvb21DaGFyZ2VQYXltZW50Vm9pZBJGLmFj",
            "Y2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuaG90ZWwuUm9vbUNo",
            "YXJnZVBheW1lbnRWb2lkUmVxdWVzdBpALmFjY2Vzc28ub25fc2l0ZV9wYXlt",
            "ZW50cy5jb250cmFjdHMuaG90ZWwuUm9vbUNoYXJnZVZvaWRSZXNwb25zZSIn",
            "gtPkkwIhIhwvaG90ZWwvcm9vbWNoYXJnZXBheW1lbnR2b2lkOgEqEscBChRS",
            "b29tQ2hhcmdlUmVmdW5kVm9pZBJFLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50",
            "cy5jb250cmFjdHMuaG90ZWwuUm9vbUNoYXJnZVJlZnVuZFZvaWRSZXF1ZXN0",
            "GkAuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5ob3RlbC5S",
            "b29tQ2hhcmdlVm9pZFJlc3BvbnNlIiaC0+STAiAiGy9ob3RlbC9yb29tY2hh",
            "cmdlcmVmdW5kdm9pZDoBKhLJAQoWU2VuZFRyYW5zYWN0aW9uRGV0YWlscxJH",
            "LmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFjdHMuaG90ZWwuU2Vu",
            "ZFRyYW5zYWN0aW9uRGV0YWlsc1JlcXVlc3QaSC5hY2Nlc3NvLm9uX3NpdGVf",
            "cGF5bWVudHMuY29udHJhY3RzLmhvdGVsLlNlbmRUcmFuc2FjdGlvbkRldGFp",
            "bHNSZXNwb25zZSIcgtPkkwIWIhEvaG90ZWwvbGlzdGhvdGVsczoBKmIGcHJv",
            "dG8z"));
      // FromGeneratedCode parses the bytes, resolves them against the four dependency descriptors,
      // and binds the CLR types. The dependency array must match the imports recorded in the
      // bytes, or the library rejects the descriptor. The first GeneratedClrTypeInfo lists the two
      // enum types. It has null for extensions and one entry per message in declaration order.
      // Each entry gives the type, its static Parser, and its property names in field order, which
      // reflection uses to locate accessors. ListHotelsRequest and SendTransactionDetailsResponse
      // pass null because they have no fields. The four room-charge request types share one
      // property list, and both void requests answer with RoomChargeVoidResponse.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Norrotix.OnSitePayments.Contracts.Configuration.ConfigurationReflection.Descriptor, global::Norrotix.OnSitePayments.Contracts.CustomTypes.CustomTypesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.ChargeStatus), typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeResponseCodes), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.Reservation), global::Norrotix.OnSitePayments.Contracts.Hotel.Reservation.Parser, new[]{ "FirstName", "LastName", "RoomNumber", "HotelName", "CreditLimit", "ReservationId", "ChargeStatus" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.HotelTransaction), global::Norrotix.OnSitePayments.Contracts.Hotel.HotelTransaction.Parser, new[]{ "TransactionDetails", "TransactionTotals", "TransactionItems", "TransactionServiceCharges", "TipTransactionCode", "TransactionTaxes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionDetails), global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionDetails.Parser, new[]{ "TerminalNumber", "TransactionNumber", "Currency", "GuestCount", "StoreNumber" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionTotals), global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionTotals.Parser, new[]{ "TotalAmount" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionItem), global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionItem.Parser, new[]{ "IsRefund", "TransactionCode", "Code", "Description", "TotalAmount", "Modifiers", "ExclusiveTaxTotal" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionItemModifier), global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionItemModifier.Parser, new[]{ "TransactionCode", "Code", "Description", "TotalAmount", "ExclusiveTaxTotal" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionServiceCharge), global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionServiceCharge.Parser, new[]{ "IsRefund", "TransactionCode", "Description", "TotalAmount", "ExclusiveTaxTotal" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionTax), global::Norrotix.OnSitePayments.Contracts.Hotel.TransactionTax.Parser, new[]{ "IsRefund", "TransactionCode", "Description", "TotalAmount", "IsExclusive" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.ListHotelsRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.ListHotelsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.ListHotelsResponse), global::Norrotix.OnSitePayments.Contracts.Hotel.ListHotelsResponse.Parser, new[]{ "Hotels" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.ListReservationsRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.ListReservationsRequest.Parser, new[]{ "HotelId", "FirstName", "LastName", "RoomNumber", "RoomKeyId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.ListReservationsResponse), global::Norrotix.OnSitePayments.Contracts.Hotel.ListReservationsResponse.Parser, new[]{ "Results" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.GetReservationRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.GetReservationRequest.Parser, new[]{ "ReservationId", "HotelId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.GetReservationResponse), global::Norrotix.OnSitePayments.Contracts.Hotel.GetReservationResponse.Parser, new[]{ "Reservation" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargePaymentRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargePaymentRequest.Parser, new[]{ "ReservationId", "HotelId", "Amount", "TipAmount", "Transaction" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargePaymentResponse), global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargePaymentResponse.Parser, new[]{ "Result", "Reference" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeRefundRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeRefundRequest.Parser, new[]{ "ReservationId", "HotelId", "Amount", "TipAmount", "Transaction" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeRefundResponse), global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeRefundResponse.Parser, new[]{ "Result", "Reference" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargePaymentVoidRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargePaymentVoidRequest.Parser, new[]{ "ReservationId", "HotelId", "Amount", "TipAmount", "Transaction" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeRefundVoidRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeRefundVoidRequest.Parser, new[]{ "ReservationId", "HotelId", "Amount", "TipAmount", "Transaction" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeVoidResponse), global::Norrotix.OnSitePayments.Contracts.Hotel.RoomChargeVoidResponse.Parser, new[]{ "Result", "Reference" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.SendTransactionDetailsRequest), global::Norrotix.OnSitePayments.Contracts.Hotel.SendTransactionDetailsRequest.Parser, new[]{ "Transaction", "IsRefund", "Amount", "ReservationId", "HotelId", "ReceiptLines" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Hotel.SendTransactionDetailsResponse), global::Norrotix.OnSitePayments.Contracts.Hotel.SendTransactionDetailsResponse.Parser, null, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
