#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/security.proto</summary>
  #pragma warning disable CS0612
  
  public abstract class SecurityReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/security.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the value cached by the static constructor, which runs before this getter is first
      // used, so a successful initialisation never leaves it null. If the constructor throws, for
      // example on malformed descriptor data, every access here raises TypeInitializationException
      // instead of returning a partial descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only once, by the static constructor below, and only read afterwards. The whole
    /// descriptor graph, including every message descriptor it holds, is therefore shared by all
    /// callers for the life of the application domain.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Static constructor of an abstract class that has only static members, so it exists purely to
    /// hold this initialisation. The runtime runs it exactly once, thread-safely, on first use of
    /// the type. Any exception thrown here becomes a TypeInitializationException and leaves the
    /// type unusable from then on.
    /// </summary>
    static SecurityReflection() {
      // The base64 text is split into short literals that string.Concat joins back into one string
      // before Convert.FromBase64String turns it into bytes. The result is the serialized
      // descriptor that FromGeneratedCode parses. A single wrong character can throw
      // FormatException or change the parsed schema, and either would break every message type
      // registered below. The text should be regenerated from the schema, not edited by hand.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChVQcm90b3Mvc2VjdXJpdHkucHJvdG8SCHNlY3VyaXR5Gh9nb29nbGUvcHJv",
            "dG9idWYvdGltZXN0YW1wLnByb3RvIhQKEkN1cnJlbnRVc2VyUmVxdWVzdCIO",
            "CgxMb2dpblJlcXVlc3QiIQoNTG9naW4xUmVxdWVzdBIQCgh1c2VyTmFtZRgB",
            "IAEoCSI0Cg1Mb2dpbjJSZXF1ZXN0EhAKCHVzZXJOYW1lGAEgASgJEhEKCXNQ",
            "YXNzd29yZBgCIAEoCSI4Cg1Mb2dpbjNSZXF1ZXN0EhAKCHVzZXJOYW1lGAEg",
            "ASgJEhUKDWJJc0RvbWFpblVzZXIYAiABKAgiSwoNTG9naW40UmVxdWVzdBIQ",
            "Cgh1c2VyTmFtZRgBIAEoCRIRCglzUGFzc3dvcmQYAiABKAkSFQoNYklzRG9t",
            "YWluVXNlchgDIAEoCCJPChFMb2dpbkxvY2FsUmVxdWVzdBIQCgh1c2VyTmFt",
            "ZRgBIAEoCRIRCglzUGFzc3dvcmQYAiABKAkSFQoNYklzRG9tYWluVXNlchgD",
            "IAEoCCIPCg1Mb2dvZmZSZXF1ZXN0IlQKDkFkZFVzZXJSZXF1ZXN0Eg0KBXNO",
            "YW1lGAEgASgJEg4KBnNMb2dpbhgCIAEoCRIRCglzUGFzc3dvcmQYAyABKAkS",
            "EAoIc1Byb2ZpbGUYBCABKAkiIgoRUmVtb3ZlVXNlclJlcXVlc3QSDQoFc05h",
            "bWUYASABKAkiFAoSQWxsUHJvZmlsZXNSZXF1ZXN0IhUKE1Byb2ZpbGVDb3Vu",
            "dFJlcXVlc3QiFAoSR2V0QWxsVXNlcnNSZXF1ZXN0IkEKGENoYW5nZVVzZXJQ",
            "cm9maWxlUmVxdWVzdBIQCgh1c2VyTmFtZRgBIAEoCRITCgtwcm9maWxlTmFt",
            "ZRgCIAEoCSJ/ChlDaGFuZ2VVc2VyUGFzc3dvcmRSZXF1ZXN0EhAKCHVzZXJO",
            "YW1lGAEgASgJEhMKC25ld1Bhc3N3b3JkGAIgASgJEhMKC29sZFBhc3N3b3Jk",
            "GAMgASgJEg4KBmRvbWFpbhgEIAEoCRIWCg5kb21haW5QYXNzd29yZBgFIAEo",
            "CSJVCg9BdWRpdExvZ1JlcXVlc3QSDwoHbWVzc2FnZRgBIAEoCRIOCgZhY3Rp",
            "b24YAiABKAkSDwoHY29tbWVudBgDIAEoCRIQCgh1c2VyTmFtZRgEIAEoCSJY",
            "ChxHZXRPYmplY3RDYW5Eb0FjdGlvbjFSZXF1ZXN0Eg8KB2RvY05hbWUYASAB",
            "KAkSEgoKb2JqZWN0TmFtZRgCIAEoCRITCgtwcm9maWxlTmFtZRgDIAEoCSJD",
            "ChxHZXRPYmplY3RDYW5Eb0FjdGlvbjJSZXF1ZXN0Eg8KB2RvY05hbWUYASAB",
            "KAkSEgoKb2JqZWN0TmFtZRgCIAEoCSJsChxTZXRPYmplY3RDYW5Eb0FjdGlv",
            "bjFSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSEgoKb2JqZWN0TmFtZRgCIAEo",
            "CRITCgtwcm9maWxlTmFtZRgDIAEoCRISCgpwZXJtaXNzaW9uGAQgASgIImMK",
            "HFNldE9iamVjdENhbkRvQWN0aW9uMlJlcXVlc3QSDwoHZG9jTmFtZRgBIAEo",
            "CRISCgpvYmplY3ROYW1lGAIgASgJEh4KFnByb2ZpbGVzQW5kUGVybWlzc2lv",
            "bnMYAyABKAkiVQoZR2V0T2JqZWN0Q2FuRVNpZ24xUmVxdWVzdBIPCgdkb2NO",
            "YW1lGAEgASgJEhIKCm9iamVjdE5hbWUYAiABKAkSEwoLcHJvZmlsZU5hbWUY",
            "AyABKAkiQAoZR2V0T2JqZWN0Q2FuRVNpZ24yUmVxdWVzdBIPCgdkb2NOYW1l",
            "GAEgASgJEhIKCm9iamVjdE5hbWUYAiABKAkiaQoZU2V0T2JqZWN0Q2FuRVNp",
            "Z24xUmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEhIKCm9iamVjdE5hbWUYAiAB",
            "KAkSEwoLcHJvZmlsZU5hbWUYAyABKAkSEgoKcGVybWlzc2lvbhgEIAEoCCJg",
            "ChlTZXRPYmplY3RDYW5FU2lnbjJSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkS",
            "EgoKb2JqZWN0TmFtZRgCIAEoCRIeChZwcm9maWxlc0FuZFBlcm1pc3Npb25z",
            "GAMgASgJIhcKFUdldEluaXRpYWxVc2VyUmVxdWVzdCIpChVTZXRJbml0aWFs",
            "VXNlclJlcXVlc3QSEAoIdXNlck5hbWUYASABKAkiVQoZR2V0SU9iamVjdFNl",
            "Y3VyaXR5UmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEg8KB29iak5hbWUYAiAB",
            "KAkSFgoOZnVuY3Rpb05hbWVMb2cYAyABKAkiJwoQQ3VycmVudFVzZXJSZXBs",
            "eRITCgtjdXJyZW50VXNlchgBIAEoCSIfCgpMb2dpblJlcGx5EhEKCWhhc0xv",
            "Z2dlZBgBIAEoBSIgCgtMb2dpbjFSZXBseRIRCgloYXNMb2dnZWQYASABKAUi",
            "IAoLTG9naW4yUmVwbHkSEQoJaGFzTG9nZ2VkGAEgASgFIiAKC0xvZ2luM1Jl",
            "cGx5EhEKCWhhc0xvZ2dlZBgBIAEoBSIgCgtMb2dpbjRSZXBseRIRCgloYXNM",
            "b2dnZWQYASABKAUiJAoPTG9naW5Mb2NhbFJlcGx5EhEKCWhhc0xvZ2dlZBgB",
            "IAEoBSINCgtMb2dvZmZSZXBseSIgCgxBZGRVc2VyUmVwbHkSEAoIaGFzQWRk",
            "ZWQYASABKAgiJQoPUmVtb3ZlVXNlclJlcGx5EhIKCmhhc1JlbW92ZWQYASAB",
            "KAgiJAoQQWxsUHJvZmlsZXNSZXBseRIQCghwcm9maWxlcxgBIAMoCSItChFQ",
            "cm9maWxlQ291bnRSZXBseRIYChBudW1iZXJPZlByb2ZpbGVzGAEgASgFIjYK",
            "EEdldEFsbFVzZXJzUmVwbHkSIgoFdXNlcnMYASADKAsyEy5zZWN1cml0eS5V",
            "c2VyUHJvdG8iLAoWQ2hhbmdlVXNlclByb2ZpbGVSZXBseRISCgpoYXNDaGFu",
            "Z2VkGAEgASgIIi0KF0NoYW5nZVVzZXJQYXNzd29yZFJlcGx5EhIKCmhhc0No",
            "YW5nZWQYASABKAgiIgoNQXVkaXRMb2dSZXBseRIRCgloYXNMb2dnZWQYASAB",
            "KAgiMQoaR2V0T2JqZWN0Q2FuRG9BY3Rpb24xUmVwbHkSEwoLY2FuRG9BY3Rp",
            "b24YASABKAgitwEKGkdldE9iamVjdENhbkRvQWN0aW9uMlJlcGx5ElwKFGRp",
            "Y09iamVjdENhbkRvQWN0aW9uGAEgAygLMj4uc2VjdXJpdHkuR2V0T2JqZWN0",
            "Q2FuRG9BY3Rpb24yUmVwbHkuRGljT2JqZWN0Q2FuRG9BY3Rpb25FbnRyeRo7",
            "ChlEaWNPYmplY3RDYW5Eb0FjdGlvbkVudHJ5EgsKA2tleRgBIAEoCRINCgV2",
            "YWx1ZRgCIAEoCDoCOAEiHAoaU2V0T2JqZWN0Q2FuRG9BY3Rpb24xUmVwbHki",
            "HAoaU2V0T2JqZWN0Q2FuRG9BY3Rpb24yUmVwbHkiKwoXR2V0T2JqZWN0Q2Fu",
            "RVNpZ24xUmVwbHkSEAoIY2FuRVNpZ24YASABKAgiqAEKF0dldE9iamVjdENh",
            "bkVTaWduMlJlcGx5ElMKEWRpY09iamVjdENhbkVTaWduGAEgAygLMjguc2Vj",
            "dXJpdHkuR2V0T2JqZWN0Q2FuRVNpZ24yUmVwbHkuRGljT2JqZWN0Q2FuRVNp",
            "Z25FbnRyeRo4ChZEaWNPYmplY3RDYW5FU2lnbkVudHJ5EgsKA2tleRgBIAEo",
            "CRINCgV2YWx1ZRgCIAEoCDoCOAEiGQoXU2V0T2JqZWN0Q2FuRVNpZ24xUmVw",
            "bHkiGQoXU2V0T2JqZWN0Q2FuRVNpZ24yUmVwbHkiNAoWS2V5VmFsdWVQYWly",
            "U3RyaW5nQm9vbBILCgNLZXkYASABKAkSDQoFVmFsdWUYAiABKAgiJwoTR2V0",
            "SW5pdGlhbFVzZXJSZXBseRIQCgh1c2VybmFtZRgBIAEoCSIlChNTZXRJbml0",
            "aWFsVXNlclJlcGx5Eg4KBnN0YXR1cxgBIAEoBSJQChdHZXRJT2JqZWN0U2Vj",
            "dXJpdHlSZXBseRI1Cg5vYmplY3RTZWN1cml0eRgBIAEoCzIdLnNlY3VyaXR5",
            "Lk9iamVjdFNlY3VyaXR5UHJvdG8iyAIKCVVzZXJQcm90bxIXCg9kZWZhdWx0",
            "UGFzc3dvcmQYASABKAkSDAoEbmFtZRgCIAEoCRINCgVsb2dpbhgDIAEoCRIQ",
            "CghwYXNzd29yZBgEIAEoCRIUCgxpc0RvbWFpblVzZXIYBSABKAgSKwoLdXNl",
            "clByb2ZpbGUYBiABKAsyFi5zZWN1cml0eS5Qcm9maWxlUHJvdG8SCgoCaWQY",
            "ByABKAMSNwoTbGFzdFBhc3N3b3JkQ2hhbmdlZBgIIAEoCzIaLmdvb2dsZS5w",
            "cm90b2J1Zi5UaW1lc3RhbXASEgoKZmlyc3RMb2dpbhgJIAEoCBIUCgxvbGRQ",
            "YXNzd29yZHMYCiADKAkSHwoXdHdvRmFjdG9yQXV0aGVudGljYXRpb24YCyAB",
            "KAUSDQoFZW1haWwYDCABKAkSEQoJc2VjcmV0S2V5GA0gASgJIsQCCgxQcm9m",
            "aWxlUHJvdG8SDAoEbmFtZRgBIAEoCRISCgpkb21haW5OYW1lGAIgASgJEhcK",
            "D2lzRG9tYWluUHJvZmlsZRgDIAEoCBIXCg9jYW5PcGVuR3JhcGhpY3MYBCAB",
            "KAgSGAoQY2FuQ2xvc2VHcmFwaGljcxgFIAEoCBITCgtjYW5TdGFydEFwcBgG",
            "IAEoCBIWCg5jYW5TaHV0ZG93bkFwcBgHIAEoCBIVCg1jYW5Td2l0Y2hUYXNr",
            "GAggASgIEhoKEmNhbk9wZW5UYXNrTWFuYWdlchgJIAEoCBIXCg9jYW5FZGl0",
            "RG9BY3Rpb24YCiABKAgSEAoIY2FuRXNpZ24YCyABKAgSEgoKaXNSZWFkT25s",
            "eRgMIAEoCBIKCgJpZBgNIAEoAxIbChNpc0RhdGFXYXRjaGVyRWRpdG9yGA4g",
            "ASgIItYBChNPYmplY3RTZWN1cml0eVByb3RvEjYKDlBhcmVudFNlY3VyaXR5",
            "GAEgASgLMh4uc2VjdXJpdHkuR3JhcGhpY1NlY3VyaXR5UHJvdG8SOwoPQ2Fu",
            "RWRpdERvQWN0aW9uGAIgASgLMiIuc2VjdXJpdHkuTG9jYWxTZWN1cml0eUNv",
            "bmZpZ1Byb3RvEjQKCENhbkVzaWduGAMgASgLMiIuc2VjdXJpdHkuTG9jYWxT",
            "ZWN1cml0eUNvbmZpZ1Byb3RvEhQKDEF1ZGl0TWVzc2FnZRgEIAEoCSLUAQoU",
            "R3JhcGhpY1NlY3VyaXR5UHJvdG8SOwoPQ2FuRWRpdERvQWN0aW9uGAEgASgL",
            "MiIuc2VjdXJpdHkuTG9jYWxTZWN1cml0eUNvbmZpZ1Byb3RvEj4KEkNhbk9w",
            "ZW5UaGlzR3JhcGhpYxgCIAEoCzIiLnNlY3VyaXR5LkxvY2FsU2VjdXJpdHlD",
            "b25maWdQcm90bxI/ChNDYW5DbG9zZVRoaXNHcmFwaGljGAMgASgLMiIuc2Vj",
            "dXJpdHkuTG9jYWxTZWN1cml0eUNvbmZpZ1Byb3RvIqYBChhMb2NhbFNlY3Vy",
            "aXR5Q29uZmlnUHJvdG8SDAoEVHlwZRgBIAEoBRJICgtQZXJtaXNzaW9ucxgC",
            "IAMoCzIzLnNlY3VyaXR5LkxvY2FsU2VjdXJpdHlDb25maWdQcm90by5QZXJt",
            "aXNzaW9uc0VudHJ5GjIKEFBlcm1pc3Npb25zRW50cnkSCwoDa2V5GAEgASgD",
            "Eg0KBXZhbHVlGAIgASgIOgI4ATLiEAoIU2VjdXJpdHkSNQoFTG9naW4SFi5z",
            "ZWN1cml0eS5Mb2dpblJlcXVlc3QaFC5zZWN1cml0eS5Mb2dpblJlcGx5EjgK",
            "BkxvZ2luMRIXLnNlY3VyaXR5LkxvZ2luMVJlcXVlc3QaFS5zZWN1cml0eS5M",
            "b2dpbjFSZXBseRI4CgZMb2dpbjISFy5zZWN1cml0eS5Mb2dpbjJSZXF1ZXN0",
            "GhUuc2VjdXJpdHkuTG9naW4yUmVwbHkSOAoGTG9naW4zEhcuc2VjdXJpdHku",
            "TG9naW4zUmVxdWVzdBoVLnNlY3VyaXR5LkxvZ2luM1JlcGx5EjgKBkxvZ2lu",
            "NBIXLnNlY3VyaXR5LkxvZ2luNFJlcXVlc3QaFS5zZWN1cml0eS5Mb2dpbjRS",
            "ZXBseRJECgpMb2dpbkxvY2FsEhsuc2VjdXJpdHkuTG9naW5Mb2NhbFJlcXVl",
            "c3QaGS5zZWN1cml0eS5Mb2dpbkxvY2FsUmVwbHkSOAoGTG9nb2ZmEhcuc2Vj",
            "dXJpdHkuTG9nb2ZmUmVxdWVzdBoVLnNlY3VyaXR5LkxvZ29mZlJlcGx5EkcK",
            "C0N1cnJlbnRVc2VyEhwuc2VjdXJpdHkuQ3VycmVudFVzZXJSZXF1ZXN0Ghou",
            "c2VjdXJpdHkuQ3VycmVudFVzZXJSZXBseRI7CgdBZGRVc2VyEhguc2VjdXJp",
            "dHkuQWRkVXNlclJlcXVlc3QaFi5zZWN1cml0eS5BZGRVc2VyUmVwbHkSRAoK",
            "UmVtb3ZlVXNlchIbLnNlY3VyaXR5LlJlbW92ZVVzZXJSZXF1ZXN0Ghkuc2Vj",
            "dXJpdHkuUmVtb3ZlVXNlclJlcGx5EkcKC0FsbFByb2ZpbGVzEhwuc2VjdXJp",
            "dHkuQWxsUHJvZmlsZXNSZXF1ZXN0Ghouc2VjdXJpdHkuQWxsUHJvZmlsZXNS",
            "ZXBseRJKCgxQcm9maWxlQ291bnQSHS5zZWN1cml0eS5Qcm9maWxlQ291bnRS",
            "ZXF1ZXN0Ghsuc2VjdXJpdHkuUHJvZmlsZUNvdW50UmVwbHkSRwoLR2V0QWxs",
            "VXNlcnMSHC5zZWN1cml0eS5HZXRBbGxVc2Vyc1JlcXVlc3QaGi5zZWN1cml0",
            "eS5HZXRBbGxVc2Vyc1JlcGx5ElkKEUNoYW5nZVVzZXJQcm9maWxlEiIuc2Vj",
            "dXJpdHkuQ2hhbmdlVXNlclByb2ZpbGVSZXF1ZXN0GiAuc2VjdXJpdHkuQ2hh",
            "bmdlVXNlclByb2ZpbGVSZXBseRJcChJDaGFuZ2VVc2VyUGFzc3dvcmQSIy5z",
            "ZWN1cml0eS5DaGFuZ2VVc2VyUGFzc3dvcmRSZXF1ZXN0GiEuc2VjdXJpdHku",
            "Q2hhbmdlVXNlclBhc3N3b3JkUmVwbHkSPgoIQXVkaXRMb2cSGS5zZWN1cml0",
            "eS5BdWRpdExvZ1JlcXVlc3QaFy5zZWN1cml0eS5BdWRpdExvZ1JlcGx5EmUK",
            "FUdldE9iamVjdENhbkRvQWN0aW9uMRImLnNlY3VyaXR5LkdldE9iamVjdENh",
            "bkRvQWN0aW9uMVJlcXVlc3QaJC5zZWN1cml0eS5HZXRPYmplY3RDYW5Eb0Fj",
            "dGlvbjFSZXBseRJlChVHZXRPYmplY3RDYW5Eb0FjdGlvbjISJi5zZWN1cml0",
            "eS5HZXRPYmplY3RDYW5Eb0FjdGlvbjJSZXF1ZXN0GiQuc2VjdXJpdHkuR2V0",
            "T2JqZWN0Q2FuRG9BY3Rpb24yUmVwbHkSZQoVU2V0T2JqZWN0Q2FuRG9BY3Rp",
            "b24xEiYuc2VjdXJpdHkuU2V0T2JqZWN0Q2FuRG9BY3Rpb24xUmVxdWVzdBok",
            "LnNlY3VyaXR5LlNldE9iamVjdENhbkRvQWN0aW9uMVJlcGx5EmUKFVNldE9i",
            "amVjdENhbkRvQWN0aW9uMhImLnNlY3VyaXR5LlNldE9iamVjdENhbkRvQWN0",
            "aW9uMlJlcXVlc3QaJC5zZWN1cml0eS5TZXRPYmplY3RDYW5Eb0FjdGlvbjJS",
            "ZXBseRJcChJHZXRPYmplY3RDYW5FU2lnbjESIy5zZWN1cml0eS5HZXRPYmpl",
            "Y3RDYW5FU2lnbjFSZXF1ZXN0GiEuc2VjdXJpdHkuR2V0T2JqZWN0Q2FuRVNp",
            "Z24xUmVwbHkSXAoSR2V0T2JqZWN0Q2FuRVNpZ24yEiMuc2VjdXJpdHkuR2V0",
            "T2JqZWN0Q2FuRVNpZ24yUmVxdWVzdBohLnNlY3VyaXR5LkdldE9iamVjdENh",
            "bkVTaWduMlJlcGx5ElwKElNldE9iamVjdENhbkVTaWduMRIjLnNlY3VyaXR5",
            "LlNldE9iamVjdENhbkVTaWduMVJlcXVlc3QaIS5zZWN1cml0eS5TZXRPYmpl",
            "Y3RDYW5FU2lnbjFSZXBseRJcChJTZXRPYmplY3RDYW5FU2lnbjISIy5zZWN1",
            "cml0eS5TZXRPYmplY3RDYW5FU2lnbjJSZXF1ZXN0GiEuc2VjdXJpdHkuU2V0",
            "T2JqZWN0Q2FuRVNpZ24yUmVwbHkSUAoOR2V0SW5pdGlhbFVzZXISHy5zZWN1",
            "cml0eS5HZXRJbml0aWFsVXNlclJlcXVlc3QaHS5zZWN1cml0eS5HZXRJbml0",
            "aWFsVXNlclJlcGx5ElAKDlNldEluaXRpYWxVc2VyEh8uc2VjdXJpdHkuU2V0",
            "SW5pdGlhbFVzZXJSZXF1ZXN0Gh0uc2VjdXJpdHkuU2V0SW5pdGlhbFVzZXJS",
            "ZXBseRJcChJHZXRJT2JqZWN0U2VjdXJpdHkSIy5zZWN1cml0eS5HZXRJT2Jq",
            "ZWN0U2VjdXJpdHlSZXF1ZXN0GiEuc2VjdXJpdHkuR2V0SU9iamVjdFNlY3Vy",
            "aXR5UmVwbHlCE6oCEEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes and resolves imported types against the dependency
      // array. That array holds the Timestamp descriptor, and reading
      // TimestampReflection.Descriptor runs that type's own initialisation first. The outer
      // GeneratedClrTypeInfo passes null for generated enums and extensions, then lists one entry
      // per top-level message, matched to the descriptor by position. Each entry gives the CLR
      // type, its static Parser and its property names in field order, for example three names for
      // Login4Request's three fields. A null name list marks a message without fields, such as
      // LogoffRequest. The arrays holding a single null cover the map-entry types of map fields,
      // which have no class of their own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CurrentUserRequest), global::GrpcProto.Protos.CurrentUserRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoginRequest), global::GrpcProto.Protos.LoginRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login1Request), global::GrpcProto.Protos.Login1Request.Parser, new[]{ "UserName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login2Request), global::GrpcProto.Protos.Login2Request.Parser, new[]{ "UserName", "SPassword" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login3Request), global::GrpcProto.Protos.Login3Request.Parser, new[]{ "UserName", "BIsDomainUser" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login4Request), global::GrpcProto.Protos.Login4Request.Parser, new[]{ "UserName", "SPassword", "BIsDomainUser" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoginLocalRequest), global::GrpcProto.Protos.LoginLocalRequest.Parser, new[]{ "UserName", "SPassword", "BIsDomainUser" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LogoffRequest), global::GrpcProto.Protos.LogoffRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AddUserRequest), global::GrpcProto.Protos.AddUserRequest.Parser, new[]{ "SName", "SLogin", "SPassword", "SProfile" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveUserRequest), global::GrpcProto.Protos.RemoveUserRequest.Parser, new[]{ "SName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AllProfilesRequest), global::GrpcProto.Protos.AllProfilesRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ProfileCountRequest), global::GrpcProto.Protos.ProfileCountRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAllUsersRequest), global::GrpcProto.Protos.GetAllUsersRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeUserProfileRequest), global::GrpcProto.Protos.ChangeUserProfileRequest.Parser, new[]{ "UserName", "ProfileName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeUserPasswordRequest), global::GrpcProto.Protos.ChangeUserPasswordRequest.Parser, new[]{ "UserName", "NewPassword", "OldPassword", "Domain", "DomainPassword" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AuditLogRequest), global::GrpcProto.Protos.AuditLogRequest.Parser, new[]{ "Message", "Action", "Comment", "UserName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanDoAction1Request), global::GrpcProto.Protos.GetObjectCanDoAction1Request.Parser, new[]{ "DocName", "ObjectName", "ProfileName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanDoAction2Request), global::GrpcProto.Protos.GetObjectCanDoAction2Request.Parser, new[]{ "DocName", "ObjectName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanDoAction1Request), global::GrpcProto.Protos.SetObjectCanDoAction1Request.Parser, new[]{ "DocName", "ObjectName", "ProfileName", "Permission" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanDoAction2Request), global::GrpcProto.Protos.SetObjectCanDoAction2Request.Parser, new[]{ "DocName", "ObjectName", "ProfilesAndPermissions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanESign1Request), global::GrpcProto.Protos.GetObjectCanESign1Request.Parser, new[]{ "DocName", "ObjectName", "ProfileName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanESign2Request), global::GrpcProto.Protos.GetObjectCanESign2Request.Parser, new[]{ "DocName", "ObjectName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanESign1Request), global::GrpcProto.Protos.SetObjectCanESign1Request.Parser, new[]{ "DocName", "ObjectName", "ProfileName", "Permission" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanESign2Request), global::GrpcProto.Protos.SetObjectCanESign2Request.Parser, new[]{ "DocName", "ObjectName", "ProfilesAndPermissions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetInitialUserRequest), global::GrpcProto.Protos.GetInitialUserRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetInitialUserRequest), global::GrpcProto.Protos.SetInitialUserRequest.Parser, new[]{ "UserName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetIObjectSecurityRequest), global::GrpcProto.Protos.GetIObjectSecurityRequest.Parser, new[]{ "DocName", "ObjName", "FunctioNameLog" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CurrentUserReply), global::GrpcProto.Protos.CurrentUserReply.Parser, new[]{ "CurrentUser" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoginReply), global::GrpcProto.Protos.LoginReply.Parser, new[]{ "HasLogged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login1Reply), global::GrpcProto.Protos.Login1Reply.Parser, new[]{ "HasLogged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login2Reply), global::GrpcProto.Protos.Login2Reply.Parser, new[]{ "HasLogged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login3Reply), global::GrpcProto.Protos.Login3Reply.Parser, new[]{ "HasLogged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.Login4Reply), global::GrpcProto.Protos.Login4Reply.Parser, new[]{ "HasLogged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoginLocalReply), global::GrpcProto.Protos.LoginLocalReply.Parser, new[]{ "HasLogged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LogoffReply), global::GrpcProto.Protos.LogoffReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AddUserReply), global::GrpcProto.Protos.AddUserReply.Parser, new[]{ "HasAdded" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveUserReply), global::GrpcProto.Protos.RemoveUserReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AllProfilesReply), global::GrpcProto.Protos.AllProfilesReply.Parser, new[]{ "Profiles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ProfileCountReply), global::GrpcProto.Protos.ProfileCountReply.Parser, new[]{ "NumberOfProfiles" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetAllUsersReply), global::GrpcProto.Protos.GetAllUsersReply.Parser, new[]{ "Users" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeUserProfileReply), global::GrpcProto.Protos.ChangeUserProfileReply.Parser, new[]{ "HasChanged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeUserPasswordReply), global::GrpcProto.Protos.ChangeUserPasswordReply.Parser, new[]{ "HasChanged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AuditLogReply), global::GrpcProto.Protos.AuditLogReply.Parser, new[]{ "HasLogged" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanDoAction1Reply), global::GrpcProto.Protos.GetObjectCanDoAction1Reply.Parser, new[]{ "CanDoAction" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanDoAction2Reply), global::GrpcProto.Protos.GetObjectCanDoAction2Reply.Parser, new[]{ "DicObjectCanDoAction" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanDoAction1Reply), global::GrpcProto.Protos.SetObjectCanDoAction1Reply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanDoAction2Reply), global::GrpcProto.Protos.SetObjectCanDoAction2Reply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanESign1Reply), global::GrpcProto.Protos.GetObjectCanESign1Reply.Parser, new[]{ "CanESign" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetObjectCanESign2Reply), global::GrpcProto.Protos.GetObjectCanESign2Reply.Parser, new[]{ "DicObjectCanESign" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanESign1Reply), global::GrpcProto.Protos.SetObjectCanESign1Reply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetObjectCanESign2Reply), global::GrpcProto.Protos.SetObjectCanESign2Reply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.KeyValuePairStringBool), global::GrpcProto.Protos.KeyValuePairStringBool.Parser, new[]{ "Key", "Value" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetInitialUserReply), global::GrpcProto.Protos.GetInitialUserReply.Parser, new[]{ "Username" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SetInitialUserReply), global::GrpcProto.Protos.SetInitialUserReply.Parser, new[]{ "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetIObjectSecurityReply), global::GrpcProto.Protos.GetIObjectSecurityReply.Parser, new[]{ "ObjectSecurity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.UserProto), global::GrpcProto.Protos.UserProto.Parser, new[]{ "DefaultPassword", "Name", "Login", "Password", "IsDomainUser", "UserProfile", "Id", "LastPasswordChanged", "FirstLogin", "OldPasswords", "TwoFactorAuthentication", "Email", "SecretKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ProfileProto), global::GrpcProto.Protos.ProfileProto.Parser, new[]{ "Name", "DomainName", "IsDomainProfile", "CanOpenGraphics", "CanCloseGraphics", "CanStartApp", "CanShutdownApp", "CanSwitchTask", "CanOpenTaskManager", "CanEditDoAction", "CanEsign", "IsReadOnly", "Id", "IsDataWatcherEditor" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ObjectSecurityProto), global::GrpcProto.Protos.ObjectSecurityProto.Parser, new[]{ "ParentSecurity", "CanEditDoAction", "CanEsign", "AuditMessage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GraphicSecurityProto), global::GrpcProto.Protos.GraphicSecurityProto.Parser, new[]{ "CanEditDoAction", "CanOpenThisGraphic", "CanCloseThisGraphic" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LocalSecurityConfigProto), global::GrpcProto.Protos.LocalSecurityConfigProto.Parser, new[]{ "Type", "Permissions" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })}));
    }
    #endregion
  }
}

#endregion Designer generated code
