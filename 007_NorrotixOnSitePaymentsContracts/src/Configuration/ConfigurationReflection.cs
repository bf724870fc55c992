/*
 * Builds the protobuf file descriptor for the configuration contract and hands it out through one
 * static property. The static constructor joins an embedded Base64 text into the serialized
 * descriptor bytes and links them against five dependency descriptors that are built first. It
 * then binds each described message to its C# class, parser and property names, and binds one
 * top-level enum. Nothing happens until Descriptor is first read. That read triggers the whole
 * build, and every later caller gets the same FileDescriptor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norrotix.OnSitePayments.Contracts.Configuration {

  /// <summary>Holder for reflection information generated from Proto/configuration.proto</summary>
  public static partial class ConfigurationReflection {

    #region Descriptor
    /// <summary>File descriptor for Proto/configuration.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The first read of this property, like any first use of the class's static members, runs
      // the static constructor first, so a successful read never returns null. If the constructor
      // threw, the runtime records the failure, and every later read throws
      // TypeInitializationException instead of retrying.
      get { return descriptor; }
    }
    /// <summary>
    /// Written exactly once, by the static constructor; nothing else in the class assigns it, so
    /// after type initialization it keeps the same FileDescriptor instance for the life of the
    /// application domain.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs at most once, before the first access to Descriptor. Order matters here: the bytes must
    /// be decoded before FromGeneratedCode parses them. The dependency descriptors passed below are
    /// read through their own static Descriptor properties, which initializes those classes first,
    /// so every imported file is already built when this one is linked.
    /// </summary>
    static ConfigurationReflection() {
      // The string pieces are joined into one Base64 text and decoded into the serialized
      // descriptor bytes; splitting it into short literals only keeps lines short. Editing any
      // character changes the decoded bytes. Text that is not valid Base64 makes FromBase64String
      // throw FormatException, which escapes the static constructor as a
      // TypeInitializationException. The bytes must stay in step with the type list below, because
      // message order, field order and oneof names are matched against that list by position.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlQcm90by9jb25maWd1cmF0aW9uLnByb3RvEjBhY2Nlc3NvLm9uX3NpdGVf",
            "cGF5bWVudHMuY29udHJhY3RzLmNvbmZpZ3VyYXRpb24aElByb3RvL3N0YXR1",
            "cy5wcm90bxobZ29vZ2xlL3Byb3RvYnVmL2VtcHR5LnByb3RvGhxnb29nbGUv",
            "YXBpL2Fubm90YXRpb25zLnByb3RvGh5nb29nbGUvcHJvdG9idWYvd3JhcHBl",
            "cnMucHJvdG8aEFByb3RvL21hc2sucHJvdG8ilwQKEE9wc0NvbmZpZ3VyYXRp",
            "b24SUQoEaG9zdBgBIAEoCzJDLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5j",
            "b250cmFjdHMuY29uZmlndXJhdGlvbi5Ib3N0Q29uZmlndXJhdGlvbhJPCgNn",
            "cHMYAiABKAsyQi5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3Rz",
            "LmNvbmZpZ3VyYXRpb24uR3BzQ29uZmlndXJhdGlvbhJVCgZjb21tb24YAyAB",
            "KAsyRS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmNvbmZp",
            "Z3VyYXRpb24uQ29tbW9uQ29uZmlndXJhdGlvbhJXCgdwYXltZW50GAQgASgL",
            "MkYuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jb25maWd1",
            "cmF0aW9uLlBheW1lbnRDb25maWd1cmF0aW9uElMKBWhvdGVsGAUgASgLMkQu",
            "YWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jb25maWd1cmF0",
            "aW9uLkhvdGVsQ29uZmlndXJhdGlvbhJaCglnaWZ0X2NhcmQYBiABKAsyRy5h",
            "Y2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmNvbmZpZ3VyYXRp",
            "b24uR2lmdENhcmRDb25maWd1cmF0aW9uIpYDChRQYXltZW50Q29uZmlndXJh",
            "dGlvbhIYChBwYXltZW50X3Byb3ZpZGVyGAEgASgJEhMKC3Rlcm1pbmFsX2lk",
            "GAMgASgJEh8KF2FsbG93X3BhcnRpYWxfYXBwcm92YWxzGAQgASgIEmMKDXBs",
            "YW5ldDNfY194bWwYBSABKAsySi5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMu",
            "Y29udHJhY3RzLmNvbmZpZ3VyYXRpb24uUGxhbmV0M0NYbWxDb25maWd1cmF0",
            "aW9uSAASYAoLZnJlZWRvbV9wYXkYBiABKAsySS5hY2Nlc3NvLm9uX3NpdGVf",
            "cGF5bWVudHMuY29udHJhY3RzLmNvbmZpZ3VyYXRpb24uRnJlZWRvbVBheUNv",
            "bmZpZ3VyYXRpb25IABJVCgVhZHllbhgHIAEoCzJELmFjY2Vzc28ub25fc2l0",
            "ZV9wYXltZW50cy5jb250cmFjdHMuY29uZmlndXJhdGlvbi5BZHllbkNvbmZp",
            "Z3VyYXRpb25IAEIKCghwcm92aWRlckoECAIQAyIhChFIb3N0Q29uZmlndXJh",
            "dGlvbhIMCgRwb3J0GAEgASgFIsgBCgtHZXRSZXNwb25zZRIQCghpc192YWxp",
            "ZBgBIAEoCBJZCg1jb25maWd1cmF0aW9uGAIgASgLMkIuYWNjZXNzby5vbl9z",
            "aXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jb25maWd1cmF0aW9uLk9wc0NvbmZp",
            "Z3VyYXRpb24STAoMc2VydmljZV9pbmZvGAMgASgLMjYuYWNjZXNzby5vbl9z",
            "aXRlX3BheW1lbnRzLmNvbnRyYWN0cy5zdGF0dXMuU2VydmljZUluZm8ivgMK",
            "ClNldFJlcXVlc3QSTwoDZ3BzGAEgASgLMkIuYWNjZXNzby5vbl9zaXRlX3Bh",
            "eW1lbnRzLmNvbnRyYWN0cy5jb25maWd1cmF0aW9uLkdwc0NvbmZpZ3VyYXRp",
            "b24SVQoGY29tbW9uGAIgASgLMkUuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRz",
            "LmNvbnRyYWN0cy5jb25maWd1cmF0aW9uLkNvbW1vbkNvbmZpZ3VyYXRpb24S",
            "VwoHcGF5bWVudBgDIAEoCzJGLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5j",
            "b250cmFjdHMuY29uZmlndXJhdGlvbi5QYXltZW50Q29uZmlndXJhdGlvbhJT",
            "CgVob3RlbBgEIAEoCzJELmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMuY29uZmlndXJhdGlvbi5Ib3RlbENvbmZpZ3VyYXRpb24SWgoJZ2lm",
            "dF9jYXJkGAUgASgLMkcuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRy",
            "YWN0cy5jb25maWd1cmF0aW9uLkdpZnRDYXJkQ29uZmlndXJhdGlvbiIkCgtT",
            "ZXRSZXNwb25zZRIVCg1pc19yZXN0YXJ0aW5nGAEgASgIImkKGFBsYW5ldDND",
            "WG1sQ29uZmlndXJhdGlvbhITCgtsb2NhdGlvbl9pZBgBIAEoCRITCgtwZWRf",
            "YWRkcmVzcxgCIAEoCRIQCghwZWRfcG9ydBgDIAEoBRIRCglmZV9zZXJ2ZXIY",
            "BCABKAkixQEKF0ZyZWVkb21QYXlDb25maWd1cmF0aW9uEnAKEWZjY19jb25m",
            "aWd1cmF0aW9uGAEgASgLMlUuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNv",
            "bnRyYWN0cy5jb25maWd1cmF0aW9uLkZyZWV3YXlDb21tZXJjZUNvbm5lY3RD",
            "b25maWd1cmF0aW9uEhIKCmVuYWJsZV9hdnMYAiABKAgSEgoKZW5hYmxlX2Rj",
            "YxgDIAEoCBIQCghzdG9yZV9pZBgEIAEoCSLSAwojRnJlZXdheUNvbW1lcmNl",
            "Q29ubmVjdENvbmZpZ3VyYXRpb24SHQoVZmNjX2luc3RhbGxhdGlvbl9wYXRo",
            "GAEgASgJEhYKDmNhcmRfc3RvcmVfdXJsGAIgASgJEhkKEXJlY2VpcHRfZm9y",
            "bWF0dGVyGAMgASgJEm8KCmZjY19zZXJ2ZXIYBCABKAsyWy5hY2Nlc3NvLm9u",
            "X3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmNvbmZpZ3VyYXRpb24uRnJlZXdh",
            "eUNvbW1lcmNlQ29ubmVjdFNlcnZlckNvbmZpZ3VyYXRpb24SbwoKZmNjX2Ns",
            "aWVudBgFIAEoCzJbLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250cmFj",
            "dHMuY29uZmlndXJhdGlvbi5GcmVld2F5Q29tbWVyY2VDb25uZWN0Q2xpZW50",
            "Q29uZmlndXJhdGlvbhI5ChRsYW5lX3RpbWVvdXRfc2Vjb25kcxgGIAEoCzIb",
            "Lmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlEjwKF2ZyZWV3YXlfdGltZW91",
            "dF9zZWNvbmRzGAcgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWUi",
            "kAEKKUZyZWV3YXlDb21tZXJjZUNvbm5lY3RTZXJ2ZXJDb25maWd1cmF0aW9u",
            "EgwKBHBvcnQYASABKAUSHAoUc2VuZF9nZW5fMl9jaGlwX2RhdGEYAiABKAgS",
            "GgoSZnJlZXdheV9zZXJ2ZXJfdXJsGAMgASgJEhsKE29mZmxpbmVfZmxvb3Jf",
            "bGltaXQYBCABKAkihwYKKUZyZWV3YXlDb21tZXJjZUNvbm5lY3RDbGllbnRD",
            "b25maWd1cmF0aW9uEiEKGXRldHJhX2RlZmF1bHRfZGV2aWNlX3R5cGUYASAB",
            "KAkSIgoadGVsaXVtX2RlZmF1bHRfZGV2aWNlX3R5cGUYAiABKAkSGwoTcGF5",
            "bWVudF9nYXRld2F5X3VybBgDIAEoCRKWAQoZZGV2aWNlX2NvbW11bmljYXRp",
            "b25fdHlwZRgEIAEoDjJzLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMuY29uZmlndXJhdGlvbi5GcmVld2F5Q29tbWVyY2VDb25uZWN0Q2xp",
            "ZW50Q29uZmlndXJhdGlvbi5EZXZpY2VDb21tdW5pY2F0aW9uVHlwZRJuCg5u",
            "ZXR3b3JrX2RldmljZRgFIAEoCzJWLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50",
            "cy5jb250cmFjdHMuY29uZmlndXJhdGlvbi5GcmVlZG9tUGF5TmV0d29ya0Rl",
            "dmljZUNvbmZpZ3VyYXRpb24ShgEKDnByb21wdF9mb3JfdGlwGAYgASgOMm4u",
            "YWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jb25maWd1cmF0",
            "aW9uLkZyZWV3YXlDb21tZXJjZUNvbm5lY3RDbGllbnRDb25maWd1cmF0aW9u",
            "LlByb21wdEZvclRpcFZhbHVlcxJ4ChlzdWdnZXN0ZWRfdGlwX3BlcmNlbnRh",
            "Z2VzGAcgASgLMlUuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0",
            "cy5jb25maWd1cmF0aW9uLkZyZWVkb21QYXlTdWdnZXN0ZWRUaXBDb25maWd1",
            "cmF0aW9uIi8KF0RldmljZUNvbW11bmljYXRpb25UeXBlEgcKA1VTQhAAEgsK",
            "B05FVFdPUksQASI5ChJQcm9tcHRGb3JUaXBWYWx1ZXMSBwoDT0ZGEAASDAoI",
            "U1RBTkRBUkQQARIMCghFWFRFTkRFRBACIl0KJEZyZWVkb21QYXlOZXR3b3Jr",
            "RGV2aWNlQ29uZmlndXJhdGlvbhISCgppcF9hZGRyZXNzGAEgASgJEgwKBHBv",
            "cnQYAiABKAUSEwoLZGV2aWNlX3R5cGUYAyABKAkikQEKI0ZyZWVkb21QYXlT",
            "dWdnZXN0ZWRUaXBDb25maWd1cmF0aW9uEiIKGnN1Z2dlc3RlZF90aXBfcGVy",
            "Y2VudGFnZV8xGAEgASgNEiIKGnN1Z2dlc3RlZF90aXBfcGVyY2VudGFnZV8y",
            "GAIgASgNEiIKGnN1Z2dlc3RlZF90aXBfcGVyY2VudGFnZV8zGAMgASgNIqsC",
            "ChJBZHllbkNvbmZpZ3VyYXRpb24SXQoRYWR5ZW5fY3JlZGVudGlhbHMYASAB",
            "KAsyQi5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmNvbmZp",
            "Z3VyYXRpb24uQWR5ZW5DcmVkZW50aWFscxITCgtwZWRfYWRkcmVzcxgCIAEo",
            "CRIQCghwZWRfcG9ydBgDIAEoBRIWCg5wcm9tcHRfZm9yX3RpcBgEIAEoCBIb",
            "ChNpc190ZXN0X2Vudmlyb25tZW50GAUgASgIEjkKFHN0YXR1c19saXN0ZW5l",
            "cl9wb3J0GAYgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWUSHwoX",
            "aXNfdG9rZW5pemF0aW9uX2VuYWJsZWQYByABKAgitwEKEEFkeWVuQ3JlZGVu",
            "dGlhbHMSEwoLa2V5X3ZlcnNpb24YASABKAUSHAoUYWR5ZW5fY3J5cHRvX3Zl",
            "cnNpb24YAiABKAUSOgoOa2V5X2lkZW50aWZpZXIYAyABKAsyHC5nb29nbGUu",
            "cHJvdG9idWYuU3RyaW5nVmFsdWVCBIi1GAESNAoIcGFzc3dvcmQYBCABKAsy",
            "HC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWVCBIi1GAEi6AEKEEdwc0Nv",
            "bmZpZ3VyYXRpb24SFAoMdG9rZW5fc2VydmVyGAEgASgJEhIKCmFwaV9zZXJ2",
            "ZXIYAiABKAkSFwoPcGFzc3BvcnRfY2xpZW50GAMgASgJEjUKCWNsaWVudF9p",
            "ZBgEIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUIEiLUYARI5",
            "Cg1jbGllbnRfc2VjcmV0GAUgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmlu",
            "Z1ZhbHVlQgSItRgBEh8KF2dwc19wYXltZW50X21lcmNoYW50X2lkGAYgASgJ",
            "IooBChNDb21tb25Db25maWd1cmF0aW9uEhAKCGN1cnJlbmN5GAEgASgJEhcK",
            "D3Bvc19jbGllbnRfbmFtZRgCIAEoCRIaChJwb3NfY2xpZW50X3ZlcnNpb24Y",
            "AyABKAkSLAoGbG9jYWxlGAQgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmlu",
            "Z1ZhbHVlIskCChJIb3RlbENvbmZpZ3VyYXRpb24SUQoGaG90ZWxzGAEgAygL",
            "MkEuYWNjZXNzby5vbl9zaXRlX3BheW1lbnRzLmNvbnRyYWN0cy5jb25maWd1",
            "cmF0aW9uLkhvdGVsRGVmaW5pdGlvbhIWCg5ob3RlbF9wcm92aWRlchgCIAEo",
            "CRJcCgZvcmFjbGUYAyABKAsySi5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMu",
            "Y29udHJhY3RzLmNvbmZpZ3VyYXRpb24uT3JhY2xlSG90ZWxDb25maWd1cmF0",
            "aW9uSAASXgoHbWFlc3RybxgEIAEoCzJLLmFjY2Vzc28ub25fc2l0ZV9wYXlt",
            "ZW50cy5jb250cmFjdHMuY29uZmlndXJhdGlvbi5NYWVzdHJvSG90ZWxDb25m",
            "aWd1cmF0aW9uSABCCgoIcHJvdmlkZXIigwMKGE9yYWNsZUhvdGVsQ29uZmln",
            "dXJhdGlvbhIQCghiYXNlX3VybBgBIAEoCRIzCgdhcHBfa2V5GAIgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlQgSItRgBEi8KCWNsaWVudF9p",
            "ZBgDIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRI5Cg1jbGll",
            "bnRfc2VjcmV0GAQgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVl",
            "QgSItRgBEi4KCHVzZXJuYW1lGAUgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0",
            "cmluZ1ZhbHVlEjQKCHBhc3N3b3JkGAYgASgLMhwuZ29vZ2xlLnByb3RvYnVm",
            "LlN0cmluZ1ZhbHVlQgSItRgBEjoKDmVudGVycHJpc2Vfa2V5GAcgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlQgSItRgBEhIKCmNhc2hpZXJf",
            "aWQYCCABKAkigwEKGU1hZXN0cm9Ib3RlbENvbmZpZ3VyYXRpb24SEgoKaXBf",
            "YWRkcmVzcxgBIAEoCRIMCgRwb3J0GAIgASgFEiUKHXJvb21fY2hhcmdlX3Bh",
            "eW1lbnRfbWV0aG9kX2lkGAMgASgJEh0KFWFjY291bnRfbnVtYmVyX2xlbmd0",
            "aBgEIAEoBSKoAgoPSG90ZWxEZWZpbml0aW9uEgoKAmlkGAEgASgJEjcKEXBy",
            "b3ZpZGVyX2hvdGVsX2lkGAIgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmlu",
            "Z1ZhbHVlEgwKBG5hbWUYAyABKAkSgQEKGWRlZmF1bHRfdHJhbnNhY3Rpb25f",
            "Y29kZXMYBCADKAsyXi5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJh",
            "Y3RzLmNvbmZpZ3VyYXRpb24uSG90ZWxEZWZpbml0aW9uLkRlZmF1bHRUcmFu",
            "c2FjdGlvbkNvZGVzRW50cnkaPgocRGVmYXVsdFRyYW5zYWN0aW9uQ29kZXNF",
            "bnRyeRILCgNrZXkYASABKAUSDQoFdmFsdWUYAiABKAk6AjgBIpoBChVHaWZ0",
            "Q2FyZENvbmZpZ3VyYXRpb24SGgoSZ2lmdF9jYXJkX3Byb3ZpZGVyGAEgASgJ",
            "ElkKA2dwcxgCIAEoCzJKLmFjY2Vzc28ub25fc2l0ZV9wYXltZW50cy5jb250",
            "cmFjdHMuY29uZmlndXJhdGlvbi5HcHNHaWZ0Q2FyZENvbmZpZ3VyYXRpb25I",
            "AEIKCghwcm92aWRlciIvChhHcHNHaWZ0Q2FyZENvbmZpZ3VyYXRpb24SEwoL",
            "bWVyY2hhbnRfaWQYASABKAkqVwoYSG90ZWxUcmFuc2FjdGlvbkNvZGVUeXBl",
            "EhEKDVBST0RVQ1RfU0FMRVMQABITCg9TRVJWSUNFX0NIQVJHRVMQARIICgRU",
            "SVBTEAISCQoFVEFYRVMQAzKtAgoVQ29uZmlndXJhdGlvbkNvbnRyYWN0Ep0B",
            "CgNTZXQSPC5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3RzLmNv",
            "bmZpZ3VyYXRpb24uU2V0UmVxdWVzdBo9LmFjY2Vzc28ub25fc2l0ZV9wYXlt",
            "ZW50cy5jb250cmFjdHMuY29uZmlndXJhdGlvbi5TZXRSZXNwb25zZSIZgtPk",
            "kwITIg4vY29uZmlndXJhdGlvbjoBKhJ0CgNHZXQSFi5nb29nbGUucHJvdG9i",
            "dWYuRW1wdHkaPS5hY2Nlc3NvLm9uX3NpdGVfcGF5bWVudHMuY29udHJhY3Rz",
            "LmNvbmZpZ3VyYXRpb24uR2V0UmVzcG9uc2UiFoLT5JMCEBIOL2NvbmZpZ3Vy",
            "YXRpb25iBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes and resolves imports against the five descriptors
      // passed in, which must match the serialized import list in number and order or building
      // throws. The GeneratedClrTypeInfo arguments are, in order: top-level enums (only
      // HotelTransactionCodeType), no extensions, then one entry per top-level message in
      // declaration order. Each entry gives the class, its static parser, property names in field
      // order, oneof names (Provider, for PaymentConfiguration, HotelConfiguration and
      // GiftCardConfiguration), nested enums, extensions and nested messages. HotelDefinition's
      // single null nested slot marks a nested message with no class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Norrotix.OnSitePayments.Contracts.Status.StatusReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::MaskReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.HotelTransactionCodeType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.OpsConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.OpsConfiguration.Parser, new[]{ "Host", "Gps", "Common", "Payment", "Hotel", "GiftCard" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.PaymentConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.PaymentConfiguration.Parser, new[]{ "PaymentProvider", "TerminalId", "AllowPartialApprovals", "Planet3CXml", "FreedomPay", "Adyen" }, new[]{ "Provider" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.HostConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.HostConfiguration.Parser, new[]{ "Port" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.GetResponse), global::Norrotix.OnSitePayments.Contracts.Configuration.GetResponse.Parser, new[]{ "IsValid", "Configuration", "ServiceInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.SetRequest), global::Norrotix.OnSitePayments.Contracts.Configuration.SetRequest.Parser, new[]{ "Gps", "Common", "Payment", "Hotel", "GiftCard" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.SetResponse), global::Norrotix.OnSitePayments.Contracts.Configuration.SetResponse.Parser, new[]{ "IsRestarting" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.Planet3CXmlConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.Planet3CXmlConfiguration.Parser, new[]{ "LocationId", "PedAddress", "PedPort", "FeServer" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreedomPayConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.FreedomPayConfiguration.Parser, new[]{ "FccConfiguration", "EnableAvs", "EnableDcc", "StoreId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectConfiguration.Parser, new[]{ "FccInstallationPath", "CardStoreUrl", "ReceiptFormatter", "FccServer", "FccClient", "LaneTimeoutSeconds", "FreewayTimeoutSeconds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectServerConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectServerConfiguration.Parser, new[]{ "Port", "SendGen2ChipData", "FreewayServerUrl", "OfflineFloorLimit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectClientConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectClientConfiguration.Parser, new[]{ "TetraDefaultDeviceType", "TeliumDefaultDeviceType", "PaymentGatewayUrl", "DeviceCommunicationType", "NetworkDevice", "PromptForTip", "SuggestedTipPercentages" }, null, new[]{ typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType), typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreewayCommerceConnectClientConfiguration.Types.PromptForTipValues) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreedomPayNetworkDeviceConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.FreedomPayNetworkDeviceConfiguration.Parser, new[]{ "IpAddress", "Port", "DeviceType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.FreedomPaySuggestedTipConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.FreedomPaySuggestedTipConfiguration.Parser, new[]{ "SuggestedTipPercentage1", "SuggestedTipPercentage2", "SuggestedTipPercentage3" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.AdyenConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.AdyenConfiguration.Parser, new[]{ "AdyenCredentials", "PedAddress", "PedPort", "PromptForTip", "IsTestEnvironment", "StatusListenerPort", "IsTokenizationEnabled" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.AdyenCredentials), global::Norrotix.OnSitePayments.Contracts.Configuration.AdyenCredentials.Parser, new[]{ "KeyVersion", "AdyenCryptoVersion", "KeyIdentifier", "Password" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.GpsConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.GpsConfiguration.Parser, new[]{ "TokenServer", "ApiServer", "PassportClient", "ClientId", "ClientSecret", "GpsPaymentMerchantId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.CommonConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.CommonConfiguration.Parser, new[]{ "Currency", "PosClientName", "PosClientVersion", "Locale" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.HotelConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.HotelConfiguration.Parser, new[]{ "Hotels", "HotelProvider", "Oracle", "Maestro" }, new[]{ "Provider" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.OracleHotelConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.OracleHotelConfiguration.Parser, new[]{ "BaseUrl", "AppKey", "ClientId", "ClientSecret", "Username", "Password", "EnterpriseKey", "CashierId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.MaestroHotelConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.MaestroHotelConfiguration.Parser, new[]{ "IpAddress", "Port", "RoomChargePaymentMethodId", "AccountNumberLength" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.HotelDefinition), global::Norrotix.OnSitePayments.Contracts.Configuration.HotelDefinition.Parser, new[]{ "Id", "ProviderHotelId", "Name", "DefaultTransactionCodes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.GiftCardConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.GiftCardConfiguration.Parser, new[]{ "GiftCardProvider", "Gps" }, new[]{ "Provider" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norrotix.OnSitePayments.Contracts.Configuration.GpsGiftCardConfiguration), global::Norrotix.OnSitePayments.Contracts.Configuration.GpsGiftCardConfiguration.Parser, new[]{ "MerchantId" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
