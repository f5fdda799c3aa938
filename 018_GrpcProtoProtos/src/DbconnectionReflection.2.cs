#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/dbconnection.proto</summary>
  public static partial class DbconnectionReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/dbconnection.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor, which the runtime finishes before this
      // getter can run. A caller therefore sees a built descriptor. If construction threw, the
      // caller gets a TypeInitializationException instead of null.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only inside the static constructor and read only through Descriptor, so it holds one
    /// shared instance for the whole process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the first use of any static member, and guards it so
    /// concurrent first callers do not build two descriptors. If it throws, every later access to
    /// this class rethrows the same TypeInitializationException, so a bad edit here disables all
    /// message types tied to this file.
    /// </summary>
    static DbconnectionReflection() {
      // The string pieces are joined and then Base64-decoded as one text, so splitting across
      // lines has no effect on the bytes. Any edit must keep the joined text valid Base64, or
      // FromBase64String throws a FormatException during type initialization. The decoded bytes
      // must also stay in step with the type table below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlQcm90b3MvZGJjb25uZWN0aW9uLnByb3RvEgxkYmNvbm5lY3Rpb24ieAoV",
            "Q3JlYXRlRGF0YWJhc2VSZXF1ZXN0Eg8KB2RvY05hbWUYASABKAkSFgoOY29u",
            "bmVjdGlvbkl0ZW0YAiABKAkSDgoGYWN0aW9uGAMgASgFEhUKDXJldHJ5SW50",
            "ZXJ2YWwYBCABKAUSDwoHdGltZW91dBgFIAEoBSKJAQoXQ3JlYXRlVGFibGVR",
            "dWVyeVJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIRCglxdWVyeU5hbWUYAiAB",
            "KAkSEQoJdGFibGVOYW1lGAMgASgJEgsKA2tleRgEIAEoCRINCgV2YWx1ZRgF",
            "IAEoCRIKCgJ0cxgGIAEoCRIPCgdxdWFsaXR5GAcgASgJImIKG0FwcGVuZFRh",
            "Z3NUb0RhdGFiYXNlUmVxdWVzdBIPCgdkb2NOYW1lGAEgASgJEjIKBHRhZ3MY",
            "AiADKAsyJC5kYmNvbm5lY3Rpb24uRGJDb25uZWN0aW9uRGljdGlvbmFyeSI+",
            "Ch1SZW1vdmVUYWdzRnJvbURhdGFiYXNlUmVxdWVzdBIPCgdkb2NOYW1lGAEg",
            "ASgJEgwKBHRhZ3MYAiADKAkixgEKFEluaXRSZWFkVGFibGVSZXF1ZXN0EhYK",
            "DmNvbm5lY3Rpb25JdGVtGAEgASgJEg0KBXF1ZXJ5GAIgASgJEhEKCXRhYmxl",
            "TmFtZRgDIAEoCRIPCgdjb2x1bW5zGAQgASgJEg4KBmZpbHRlchgFIAEoCRIS",
            "CgptYXhDb2x1bW5zGAYgASgFEg8KB29yZGVyQnkYByABKAkSFgoOZm9ybWF0",
            "RGF0ZVRpbWUYCCABKAgSFgoOZGF0ZVRpbWVGaWVsZHMYCSABKAkiHgoQUmVh",
            "ZFRhYmxlUmVxdWVzdBIKCgJpZBgBIAEoAyImChhGaW5hbGl6ZVJlYWRUYWJs",
            "ZVJlcXVlc3QSCgoCaWQYASABKAMicgoZSW5pdGlhbGl6ZURiU2VsZWN0UmVx",
            "dWVzdBIQCghwcm92aWRlchgBIAEoCRISCgpjb25uU3RyaW5nGAIgASgJEhEK",
            "CXNlbFN0cmluZxgDIAEoCRIcChRoYXNQcm92aWRlclBhcmFtZXRlchgEIAEo",
            "CCIhChNSZWFkRGJTZWxlY3RSZXF1ZXN0EgoKAmlkGAEgASgDIiUKF0ZpbmFs",
            "aXplRGJTZWxlY3RSZXF1ZXN0EgoKAmlkGAEgASgDIjsKD0RiSW5zZXJ0UmVx",
            "dWVzdBIVCg1jb25uUGFyYW1ldGVyGAEgASgJEhEKCWluc1N0cmluZxgCIAEo",
            "CSJLChBEYkluc2VydDFSZXF1ZXN0EhAKCHByb3ZpZGVyGAEgASgJEhIKCmNv",
            "bm5TdHJpbmcYAiABKAkSEQoJaW5zU3RyaW5nGAMgASgJIjsKD0RiRGVsZXRl",
            "UmVxdWVzdBIVCg1jb25uUGFyYW1ldGVyGAEgASgJEhEKCWRlbFN0cmluZxgC",
            "IAEoCSJLChBEYkRlbGV0ZTFSZXF1ZXN0EhAKCHByb3ZpZGVyGAEgASgJEhIK",
            "CmNvbm5TdHJpbmcYAiABKAkSEQoJZGVsU3RyaW5nGAMgASgJIjsKD0RiVXBk",
            "YXRlUmVxdWVzdBIVCg1jb25uUGFyYW1ldGVyGAEgASgJEhEKCXVwZFN0cmlu",
            "ZxgCIAEoCSJLChBEYlVwZGF0ZTFSZXF1ZXN0EhAKCHByb3ZpZGVyGAEgASgJ",
            "EhIKCmNvbm5TdHJpbmcYAiABKAkSEQoJdXBkU3RyaW5nGAMgASgJIikKE0Ny",
            "ZWF0ZURhdGFiYXNlUmVwbHkSEgoKaGFzQ3JlYXRlZBgBIAEoCCIrChVDcmVh",
            "dGVUYWJsZVF1ZXJ5UmVwbHkSEgoKaGFzQ3JlYXRlZBgBIAEoCCIbChlBcHBl",
            "bmRUYWdzVG9EYXRhYmFzZVJlcGx5Ih0KG1JlbW92ZVRhZ3NGcm9tRGF0YWJh",
            "c2VSZXBseSIlChdJbml0aWFsaXplRGJTZWxlY3RSZXBseRIKCgJpZBgBIAEo",
            "AyImChFSZWFkRGJTZWxlY3RSZXBseRIRCglmaWxlQnl0ZXMYASABKAwiFwoV",
            "RmluYWxpemVEYlNlbGVjdFJlcGx5Ih0KDURiSW5zZXJ0UmVwbHkSDAoEY29k",
            "ZRgBIAEoBSIdCg1EYkRlbGV0ZVJlcGx5EgwKBGNvZGUYASABKAUiHQoNRGJV",
            "cGRhdGVSZXBseRIMCgRjb2RlGAEgASgFIiAKEkluaXRSZWFkVGFibGVSZXBs",
            "eRIKCgJpZBgBIAEoAyIfCg5SZWFkVGFibGVSZXBseRINCgVieXRlcxgBIAEo",
            "DCIYChZGaW5hbGl6ZVJlYWRUYWJsZVJlcGx5IjQKFkRiQ29ubmVjdGlvbkRp",
            "Y3Rpb25hcnkSCwoDa2V5GAEgASgJEg0KBXZhbHVlGAIgASgJMvsKCgxEYmNv",
            "bm5lY3Rpb24SWAoOQ3JlYXRlRGF0YWJhc2USIy5kYmNvbm5lY3Rpb24uQ3Jl",
            "YXRlRGF0YWJhc2VSZXF1ZXN0GiEuZGJjb25uZWN0aW9uLkNyZWF0ZURhdGFi",
            "YXNlUmVwbHkSXgoQQ3JlYXRlVGFibGVRdWVyeRIlLmRiY29ubmVjdGlvbi5D",
            "cmVhdGVUYWJsZVF1ZXJ5UmVxdWVzdBojLmRiY29ubmVjdGlvbi5DcmVhdGVU",
            "YWJsZVF1ZXJ5UmVwbHkSagoUQXBwZW5kVGFnc1RvRGF0YWJhc2USKS5kYmNv",
            "bm5lY3Rpb24uQXBwZW5kVGFnc1RvRGF0YWJhc2VSZXF1ZXN0GicuZGJjb25u",
            "ZWN0aW9uLkFwcGVuZFRhZ3NUb0RhdGFiYXNlUmVwbHkScAoWUmVtb3ZlVGFn",
            "c0Zyb21EYXRhYmFzZRIrLmRiY29ubmVjdGlvbi5SZW1vdmVUYWdzRnJvbURh",
            "dGFiYXNlUmVxdWVzdBopLmRiY29ubmVjdGlvbi5SZW1vdmVUYWdzRnJvbURh",
            "dGFiYXNlUmVwbHkSZAoSSW5pdGlhbGl6ZURiU2VsZWN0EicuZGJjb25uZWN0",
            "aW9uLkluaXRpYWxpemVEYlNlbGVjdFJlcXVlc3QaJS5kYmNvbm5lY3Rpb24u",
            "SW5pdGlhbGl6ZURiU2VsZWN0UmVwbHkSUgoMUmVhZERiU2VsZWN0EiEuZGJj",
            "b25uZWN0aW9uLlJlYWREYlNlbGVjdFJlcXVlc3QaHy5kYmNvbm5lY3Rpb24u",
            "UmVhZERiU2VsZWN0UmVwbHkSXgoQRmluYWxpemVEYlNlbGVjdBIlLmRiY29u",
            "bmVjdGlvbi5GaW5hbGl6ZURiU2VsZWN0UmVxdWVzdBojLmRiY29ubmVjdGlv",
            "bi5GaW5hbGl6ZURiU2VsZWN0UmVwbHkSRgoIRGJJbnNlcnQSHS5kYmNvbm5l",
            "Y3Rpb24uRGJJbnNlcnRSZXF1ZXN0GhsuZGJjb25uZWN0aW9uLkRiSW5zZXJ0",
            "UmVwbHkSSAoJRGJJbnNlcnQxEh4uZGJjb25uZWN0aW9uLkRiSW5zZXJ0MVJl",
            "cXVlc3QaGy5kYmNvbm5lY3Rpb24uRGJJbnNlcnRSZXBseRJGCghEYkRlbGV0",
            "ZRIdLmRiY29ubmVjdGlvbi5EYkRlbGV0ZVJlcXVlc3QaGy5kYmNvbm5lY3Rp",
            "b24uRGJEZWxldGVSZXBseRJICglEYkRlbGV0ZTESHi5kYmNvbm5lY3Rpb24u",
            "RGJEZWxldGUxUmVxdWVzdBobLmRiY29ubmVjdGlvbi5EYkRlbGV0ZVJlcGx5",
            "EkYKCERiVXBkYXRlEh0uZGJjb25uZWN0aW9uLkRiVXBkYXRlUmVxdWVzdBob",
            "LmRiY29ubmVjdGlvbi5EYlVwZGF0ZVJlcGx5EkgKCURiVXBkYXRlMRIeLmRi",
            "Y29ubmVjdGlvbi5EYlVwZGF0ZTFSZXF1ZXN0GhsuZGJjb25uZWN0aW9uLkRi",
            "VXBkYXRlUmVwbHkSVQoNSW5pdFJlYWRUYWJsZRIiLmRiY29ubmVjdGlvbi5J",
            "bml0UmVhZFRhYmxlUmVxdWVzdBogLmRiY29ubmVjdGlvbi5Jbml0UmVhZFRh",
            "YmxlUmVwbHkSSQoJUmVhZFRhYmxlEh4uZGJjb25uZWN0aW9uLlJlYWRUYWJs",
            "ZVJlcXVlc3QaHC5kYmNvbm5lY3Rpb24uUmVhZFRhYmxlUmVwbHkSYQoRRmlu",
            "YWxpemVSZWFkVGFibGUSJi5kYmNvbm5lY3Rpb24uRmluYWxpemVSZWFkVGFi",
            "bGVSZXF1ZXN0GiQuZGJjb25uZWN0aW9uLkZpbmFsaXplUmVhZFRhYmxlUmVw",
            "bHlCE6oCEEdycGNQcm90by5Qcm90b3NiBnByb3RvMw=="));
      // The empty FileDescriptor array means the file is built with no dependencies, so none of
      // its messages may refer to a type defined in another file. The two nulls in the outer
      // GeneratedClrTypeInfo mean no file-level enums and no extensions. The inner array is
      // matched by position to the message types in the decoded descriptor, so entries must stay
      // in descriptor order: moving an entry binds a class to the wrong message. In each entry the
      // string array is also positional. For example, DbInsert1Request's Provider, ConnString and
      // InsString bind to its first, second and third field. Entries with null in place of that
      // array, such as AppendTagsToDatabaseReply and FinalizeReadTableReply, are messages with no
      // fields. The trailing four nulls in each entry mean no oneofs, nested enums, extensions or
      // nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDatabaseRequest), global::GrpcProto.Protos.CreateDatabaseRequest.Parser, new[]{ "DocName", "ConnectionItem", "Action", "RetryInterval", "Timeout" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateTableQueryRequest), global::GrpcProto.Protos.CreateTableQueryRequest.Parser, new[]{ "DocName", "QueryName", "TableName", "Key", "Value", "Ts", "Quality" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsToDatabaseRequest), global::GrpcProto.Protos.AppendTagsToDatabaseRequest.Parser, new[]{ "DocName", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest), global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest.Parser, new[]{ "DocName", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitReadTableRequest), global::GrpcProto.Protos.InitReadTableRequest.Parser, new[]{ "ConnectionItem", "Query", "TableName", "Columns", "Filter", "MaxColumns", "OrderBy", "FormatDateTime", "DateTimeFields" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadTableRequest), global::GrpcProto.Protos.ReadTableRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeReadTableRequest), global::GrpcProto.Protos.FinalizeReadTableRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeDbSelectRequest), global::GrpcProto.Protos.InitializeDbSelectRequest.Parser, new[]{ "Provider", "ConnString", "SelString", "HasProviderParameter" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadDbSelectRequest), global::GrpcProto.Protos.ReadDbSelectRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeDbSelectRequest), global::GrpcProto.Protos.FinalizeDbSelectRequest.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbInsertRequest), global::GrpcProto.Protos.DbInsertRequest.Parser, new[]{ "ConnParameter", "InsString" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbInsert1Request), global::GrpcProto.Protos.DbInsert1Request.Parser, new[]{ "Provider", "ConnString", "InsString" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbDeleteRequest), global::GrpcProto.Protos.DbDeleteRequest.Parser, new[]{ "ConnParameter", "DelString" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbDelete1Request), global::GrpcProto.Protos.DbDelete1Request.Parser, new[]{ "Provider", "ConnString", "DelString" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbUpdateRequest), global::GrpcProto.Protos.DbUpdateRequest.Parser, new[]{ "ConnParameter", "UpdString" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbUpdate1Request), global::GrpcProto.Protos.DbUpdate1Request.Parser, new[]{ "Provider", "ConnString", "UpdString" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDatabaseReply), global::GrpcProto.Protos.CreateDatabaseReply.Parser, new[]{ "HasCreated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateTableQueryReply), global::GrpcProto.Protos.CreateTableQueryReply.Parser, new[]{ "HasCreated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsToDatabaseReply), global::GrpcProto.Protos.AppendTagsToDatabaseReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsFromDatabaseReply), global::GrpcProto.Protos.RemoveTagsFromDatabaseReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitializeDbSelectReply), global::GrpcProto.Protos.InitializeDbSelectReply.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadDbSelectReply), global::GrpcProto.Protos.ReadDbSelectReply.Parser, new[]{ "FileBytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeDbSelectReply), global::GrpcProto.Protos.FinalizeDbSelectReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbInsertReply), global::GrpcProto.Protos.DbInsertReply.Parser, new[]{ "Code" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbDeleteReply), global::GrpcProto.Protos.DbDeleteReply.Parser, new[]{ "Code" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbUpdateReply), global::GrpcProto.Protos.DbUpdateReply.Parser, new[]{ "Code" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.InitReadTableReply), global::GrpcProto.Protos.InitReadTableReply.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReadTableReply), global::GrpcProto.Protos.ReadTableReply.Parser, new[]{ "Bytes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.FinalizeReadTableReply), global::GrpcProto.Protos.FinalizeReadTableReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.DbConnectionDictionary), global::GrpcProto.Protos.DbConnectionDictionary.Parser, new[]{ "Key", "Value" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
