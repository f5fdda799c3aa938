/*
 * Builds the protobuf file descriptor for Protos/license.proto and exposes it through Descriptor,
 * so the protobuf runtime can match each message to its C# type. The static constructor turns the
 * embedded Base64 text back into the serialized descriptor bytes. It then passes those bytes to
 * FromGeneratedCode, together with a table giving the CLR type, parser and property names for nine
 * request and nine reply messages. Callers need no setup step, because the first read of
 * Descriptor runs the constructor before any value is returned.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace RemoteToolsService.Protos {

    /// <summary>Holder for reflection information generated from Protos/license.proto</summary>
    public static class LicenseReflection {
        #region Descriptor
        /// <summary>File descriptor for Protos/license.proto</summary>
        public static pbr::FileDescriptor Descriptor {
            // Returns the field set by the static constructor, which the runtime runs before this
            // getter is first used. If that constructor throws, every later access raises
            // TypeInitializationException instead of returning null.
            get { return descriptor; }
        }
        /// <summary>
        /// Holds the built descriptor. It is written only inside the static constructor and is
        /// shared by every caller afterward.
        /// </summary>
        static pbr::FileDescriptor descriptor;
        /// <summary>
        /// The runtime runs this at most once per application domain and makes concurrent first
        /// readers wait, so all of them see the same descriptor instance.
        /// </summary>
        static LicenseReflection() {
            // The concatenated chunks form one Base64 text of the serialized descriptor, and
            // breaking it over lines changes nothing. Editing any chunk either makes
            // FromBase64String throw on invalid characters or padding, or yields bytes that
            // FromGeneratedCode cannot parse.
            byte[] descriptorData = global::System.Convert.FromBase64String(
                  string.Concat(
                      "ChRQcm90b3MvbGljZW5zZS5wcm90bxIHbGljZW5zZSIVChNHZXRJc0hhcmRL",
                      "ZXlSZXF1ZXN0IicKE1NldElzSGFyZEtleVJlcXVlc3QSEAoIbmV3VmFsdWUY",
                      "ASABKAgiGAoWR2V0UGVuRHJpdmVJbmZvUmVxdWVzdCIXChVHZXRMaWNlbnNl",
                      "SW5mb1JlcXVlc3QiLAoXR2V0UmVxdWVzdE51bWJlclJlcXVlc3QSEQoJZW5j",
                      "cnlwdGVkGAEgASgIIhkKF0dldExpY2Vuc2VTdGF0dXNSZXF1ZXN0IhMKEUhh",
                      "c0xpY2Vuc2VSZXF1ZXN0IisKFlZhbGlkYXRlTGljZW5zZVJlcXVlc3QSEQoJ",
                      "ZmlsZUJ5dGVzGAEgASgMIigKE0Jsb2NrTGljZW5zZVJlcXVlc3QSEQoJZW5j",
                      "cnlwdGVkGAEgASgIIiYKEUdldElzSGFyZEtleVJlcGx5EhEKCWlzSGFyZEtl",
                      "eRgBIAEoCCITChFTZXRJc0hhcmRLZXlSZXBseSIkChRHZXRQZW5Ecml2ZUlu",
                      "Zm9SZXBseRIMCgRpbmZvGAEgASgJIngKE0dldExpY2Vuc2VJbmZvUmVwbHkS",
                      "NAoEaW5mbxgBIAMoCzImLmxpY2Vuc2UuR2V0TGljZW5zZUluZm9SZXBseS5J",
                      "bmZvRW50cnkaKwoJSW5mb0VudHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgC",
                      "IAEoCToCOAEiLgoVR2V0UmVxdWVzdE51bWJlclJlcGx5EhUKDXJlcXVlc3RO",
                      "dW1iZXIYASABKAkiJwoVR2V0TGljZW5zZVN0YXR1c1JlcGx5Eg4KBnN0YXR1",
                      "cxgBIAEoBSIlCg9IYXNMaWNlbnNlUmVwbHkSEgoKSGFzTGljZW5zZRgBIAEo",
                      "CCImChRWYWxpZGF0ZUxpY2Vuc2VSZXBseRIOCgZzdGF0dXMYASABKAUiIQoR",
                      "QmxvY2tMaWNlbnNlUmVwbHkSDAoEY29kZRgBIAEoCTLNBQoHTGljZW5zZRJI",
                      "CgxHZXRJc0hhcmRLZXkSHC5saWNlbnNlLkdldElzSGFyZEtleVJlcXVlc3Qa",
                      "Gi5saWNlbnNlLkdldElzSGFyZEtleVJlcGx5EkgKDFNldElzSGFyZEtleRIc",
                      "LmxpY2Vuc2UuU2V0SXNIYXJkS2V5UmVxdWVzdBoaLmxpY2Vuc2UuU2V0SXNI",
                      "YXJkS2V5UmVwbHkSUQoPR2V0UGVuRHJpdmVJbmZvEh8ubGljZW5zZS5HZXRQ",
                      "ZW5Ecml2ZUluZm9SZXF1ZXN0Gh0ubGljZW5zZS5HZXRQZW5Ecml2ZUluZm9S",
                      "ZXBseRJOCg5HZXRMaWNlbnNlSW5mbxIeLmxpY2Vuc2UuR2V0TGljZW5zZUlu",
                      "Zm9SZXF1ZXN0GhwubGljZW5zZS5HZXRMaWNlbnNlSW5mb1JlcGx5ElQKEEdl",
                      "dFJlcXVlc3ROdW1iZXISIC5saWNlbnNlLkdldFJlcXVlc3ROdW1iZXJSZXF1",
                      "ZXN0Gh4ubGljZW5zZS5HZXRSZXF1ZXN0TnVtYmVyUmVwbHkSVAoQR2V0TGlj",
                      "ZW5zZVN0YXR1cxIgLmxpY2Vuc2UuR2V0TGljZW5zZVN0YXR1c1JlcXVlc3Qa",
                      "Hi5saWNlbnNlLkdldExpY2Vuc2VTdGF0dXNSZXBseRJRCg9WYWxpZGF0ZUxp",
                      "Y2Vuc2USHy5saWNlbnNlLlZhbGlkYXRlTGljZW5zZVJlcXVlc3QaHS5saWNl",
                      "bnNlLlZhbGlkYXRlTGljZW5zZVJlcGx5EkIKCkhhc0xpY2Vuc2USGi5saWNl",
                      "bnNlLkhhc0xpY2Vuc2VSZXF1ZXN0GhgubGljZW5zZS5IYXNMaWNlbnNlUmVw",
                      "bHkSSAoMQmxvY2tMaWNlbnNlEhwubGljZW5zZS5CbG9ja0xpY2Vuc2VSZXF1",
                      "ZXN0GhoubGljZW5zZS5CbG9ja0xpY2Vuc2VSZXBseUIcqgIZUmVtb3RlVG9v",
                      "bHNTZXJ2aWNlLlByb3Rvc2IGcHJvdG8z"));
            // The empty array supplies no dependency descriptors, so the encoded file is linked
            // against no other proto files. Each GeneratedClrTypeInfo pairs a C# type with its
            // static Parser and its property names. These entries must follow the order of the
            // messages inside the encoded descriptor, and the names must follow field order, or
            // FromGeneratedCode fails or binds a field to the wrong property. Messages without
            // fields, such as GetIsHardKeyRequest, pass null for names. GetLicenseInfoReply also
            // passes a one-element nested array holding null: a nested message slot with no C#
            // class of its own.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
                new pbr::FileDescriptor[] { },
                new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetIsHardKeyRequest), global::RemoteToolsService.Protos.GetIsHardKeyRequest.Parser, null, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.SetIsHardKeyRequest), global::RemoteToolsService.Protos.SetIsHardKeyRequest.Parser, new[]{ "NewValue" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetPenDriveInfoRequest), global::RemoteToolsService.Protos.GetPenDriveInfoRequest.Parser, null, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetLicenseInfoRequest), global::RemoteToolsService.Protos.GetLicenseInfoRequest.Parser, null, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetRequestNumberRequest), global::RemoteToolsService.Protos.GetRequestNumberRequest.Parser, new[]{ "Encrypted" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetLicenseStatusRequest), global::RemoteToolsService.Protos.GetLicenseStatusRequest.Parser, null, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.HasLicenseRequest), global::RemoteToolsService.Protos.HasLicenseRequest.Parser, null, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.ValidateLicenseRequest), global::RemoteToolsService.Protos.ValidateLicenseRequest.Parser, new[]{ "FileBytes" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.BlockLicenseRequest), global::RemoteToolsService.Protos.BlockLicenseRequest.Parser, new[]{ "Encrypted" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetIsHardKeyReply), global::RemoteToolsService.Protos.GetIsHardKeyReply.Parser, new[]{ "IsHardKey" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.SetIsHardKeyReply), global::RemoteToolsService.Protos.SetIsHardKeyReply.Parser, null, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetPenDriveInfoReply), global::RemoteToolsService.Protos.GetPenDriveInfoReply.Parser, new[]{ "Info" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetLicenseInfoReply), global::RemoteToolsService.Protos.GetLicenseInfoReply.Parser, new[]{ "Info" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetRequestNumberReply), global::RemoteToolsService.Protos.GetRequestNumberReply.Parser, new[]{ "RequestNumber" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.GetLicenseStatusReply), global::RemoteToolsService.Protos.GetLicenseStatusReply.Parser, new[]{ "Status" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.HasLicenseReply), global::RemoteToolsService.Protos.HasLicenseReply.Parser, new[]{ "HasLicense" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.ValidateLicenseReply), global::RemoteToolsService.Protos.ValidateLicenseReply.Parser, new[]{ "Status" }, null, null, null, null),
                  new pbr::GeneratedClrTypeInfo(typeof(global::RemoteToolsService.Protos.BlockLicenseReply), global::RemoteToolsService.Protos.BlockLicenseReply.Parser, new[]{ "Code" }, null, null, null, null)
                }));
        }
        #endregion
    }
}
#endregion Designer generated code
