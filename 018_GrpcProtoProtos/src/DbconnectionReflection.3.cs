/*
 * Builds the protobuf reflection descriptor for the dbconnection proto file once, and exposes it
 * through a static property. The static constructor first decodes a Base64 blob that holds the
 * serialized file descriptor. It then hands those bytes to FileDescriptor.FromGeneratedCode,
 * together with an empty dependency list and a table that links each generated message class to
 * its parser and its CLR property names. The result is kept in a private static field that the
 * Descriptor getter returns. The encoded bytes and the type table are matched by position, so any
 * change to one must be made to the other in the same order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

#nullable disable
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/dbconnection.proto</summary>
  public abstract class DbconnectionReflection {
    #region Descriptor
    /// <summary>
    /// Written only by the static constructor. Because C# runs a static constructor before any
    /// static member of the class is touched, code going through Descriptor never sees this field
    /// still null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    /// <summary>
    /// Reading this property is enough to build the descriptor, since the first access runs the
    /// static constructor. Every later read returns the same FileDescriptor instance, and no code
    /// shown here assigns it a second time. Callers need no setup call before reading it.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; } }
    /// <summary>
    /// The runtime runs this constructor at most once per application domain and blocks other
    /// threads until it finishes, so no extra locking is needed. If decoding or parsing throws, the
    /// exception comes out as a TypeInitializationException. After that the class stays unusable,
    /// and every later access to Descriptor throws again instead of retrying.
    /// </summary>
    static DbconnectionReflection() {
      // string.Concat rejoins the Base64 pieces into one exact string before
      // Convert.FromBase64String decodes it, so where the pieces are split does not matter. The
      // empty FileDescriptor array means the file is built with no imported files. In the outer
      // GeneratedClrTypeInfo, the two nulls mean no top-level enums and no extensions. Each inner
      // entry gives a message class, its Parser, and its property names, and the library pairs
      // these with the descriptor's messages and fields by index. For example, DbInsert1Request's
      // names Provider, ConnString and InsString are bound to its first, second and third fields.
      // The four trailing nulls on each entry mean no oneofs, nested enums, extensions or nested
      // messages. FinalizeDbSelectReply and FinalizeReadTableReply pass null property names
      // because those messages carry no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(
          System.Convert.FromBase64String(
            string.Concat(new string[] { "ChlQcm90b3MvZGJjb25uZWN0aW9uLnByb3RvEgxkYmNvbm5lY3Rpb24ijQEK",
            "FUNyZWF0ZURhdGFiYXNlUmVxdWVzdBITCgtjaGFubmVsTmFtZRgBIAEoCRIP", "Cgdkb2NOYW1lGAIgASgJEhYKDmNvbm5lY3Rpb25JdGVtGAMgASgJEg4KBmFj",
            "dGlvbhgEIAEoBRIVCg1yZXRyeUludGVydmFsGAUgASgFEg8KB3RpbWVvdXQY", "BiABKAUiiQEKF0NyZWF0ZVRhYmxlUXVlcnlSZXF1ZXN0Eg8KB2RvY05hbWUY",
            "ASABKAkSEQoJcXVlcnlOYW1lGAIgASgJEhEKCXRhYmxlTmFtZRgDIAEoCRIL", "CgNrZXkYBCABKAkSDQoFdmFsdWUYBSABKAkSCgoCdHMYBiABKAkSDwoHcXVh",
            "bGl0eRgHIAEoCSJiChtBcHBlbmRUYWdzVG9EYXRhYmFzZVJlcXVlc3QSDwoH", "ZG9jTmFtZRgBIAEoCRIyCgR0YWdzGAIgAygLMiQuZGJjb25uZWN0aW9uLkRi",
            "Q29ubmVjdGlvbkRpY3Rpb25hcnkiPgodUmVtb3ZlVGFnc0Zyb21EYXRhYmFz", "ZVJlcXVlc3QSDwoHZG9jTmFtZRgBIAEoCRIMCgR0YWdzGAIgAygJIsYBChRJ",
            "bml0UmVhZFRhYmxlUmVxdWVzdBIWCg5jb25uZWN0aW9uSXRlbRgBIAEoCRIN", "CgVxdWVyeRgCIAEoCRIRCgl0YWJsZU5hbWUYAyABKAkSDwoHY29sdW1ucxgE",
            "IAEoCRIOCgZmaWx0ZXIYBSABKAkSEgoKbWF4Q29sdW1ucxgGIAEoBRIPCgdv", "cmRlckJ5GAcgASgJEhYKDmZvcm1hdERhdGVUaW1lGAggASgIEhYKDmRhdGVU",
            "aW1lRmllbGRzGAkgASgJIh4KEFJlYWRUYWJsZVJlcXVlc3QSCgoCaWQYASAB", "KAMiJgoYRmluYWxpemVSZWFkVGFibGVSZXF1ZXN0EgoKAmlkGAEgASgDInIK",
            "GUluaXRpYWxpemVEYlNlbGVjdFJlcXVlc3QSEAoIcHJvdmlkZXIYASABKAkS", "EgoKY29ublN0cmluZxgCIAEoCRIRCglzZWxTdHJpbmcYAyABKAkSHAoUaGFz",
            "UHJvdmlkZXJQYXJhbWV0ZXIYBCABKAgiIQoTUmVhZERiU2VsZWN0UmVxdWVz", "dBIKCgJpZBgBIAEoAyIlChdGaW5hbGl6ZURiU2VsZWN0UmVxdWVzdBIKCgJp",
            "ZBgBIAEoAyI7Cg9EYkluc2VydFJlcXVlc3QSFQoNY29ublBhcmFtZXRlchgB", "IAEoCRIRCglpbnNTdHJpbmcYAiABKAkiSwoQRGJJbnNlcnQxUmVxdWVzdBIQ",
            "Cghwcm92aWRlchgBIAEoCRISCgpjb25uU3RyaW5nGAIgASgJEhEKCWluc1N0", "cmluZxgDIAEoCSI7Cg9EYkRlbGV0ZVJlcXVlc3QSFQoNY29ublBhcmFtZXRl",
            "chgBIAEoCRIRCglkZWxTdHJpbmcYAiABKAkiSwoQRGJEZWxldGUxUmVxdWVz", "dBIQCghwcm92aWRlchgBIAEoCRISCgpjb25uU3RyaW5nGAIgASgJEhEKCWRl",
            "bFN0cmluZxgDIAEoCSI7Cg9EYlVwZGF0ZVJlcXVlc3QSFQoNY29ublBhcmFt", "ZXRlchgBIAEoCRIRCgl1cGRTdHJpbmcYAiABKAkiSwoQRGJVcGRhdGUxUmVx",
            "dWVzdBIQCghwcm92aWRlchgBIAEoCRISCgpjb25uU3RyaW5nGAIgASgJEhEK", "CXVwZFN0cmluZxgDIAEoCSIpChNDcmVhdGVEYXRhYmFzZVJlcGx5EhIKCmhh",
            "c0NyZWF0ZWQYASABKAgiKwoVQ3JlYXRlVGFibGVRdWVyeVJlcGx5EhIKCmhh", "c0NyZWF0ZWQYASABKAgiMAoZQXBwZW5kVGFnc1RvRGF0YWJhc2VSZXBseRIT",
            "CgtoYXNBcHBlbmRlZBgBIAEoCCIxChtSZW1vdmVUYWdzRnJvbURhdGFiYXNl", "UmVwbHkSEgoKaGFzUmVtb3ZlZBgBIAEoCCIlChdJbml0aWFsaXplRGJTZWxl",
            "Y3RSZXBseRIKCgJpZBgBIAEoAyImChFSZWFkRGJTZWxlY3RSZXBseRIRCglm", "aWxlQnl0ZXMYASABKAwiFwoVRmluYWxpemVEYlNlbGVjdFJlcGx5Ih0KDURi",
            "SW5zZXJ0UmVwbHkSDAoEY29kZRgBIAEoBSIdCg1EYkRlbGV0ZVJlcGx5EgwK", "BGNvZGUYASABKAUiHQoNRGJVcGRhdGVSZXBseRIMCgRjb2RlGAEgASgFIiAK",
            "EkluaXRSZWFkVGFibGVSZXBseRIKCgJpZBgBIAEoAyIfCg5SZWFkVGFibGVS", "ZXBseRINCgVieXRlcxgBIAEoDCIYChZGaW5hbGl6ZVJlYWRUYWJsZVJlcGx5",
            "IjQKFkRiQ29ubmVjdGlvbkRpY3Rpb25hcnkSCwoDa2V5GAEgASgJEg0KBXZh", "bHVlGAIgASgJMvsKCgxEYmNvbm5lY3Rpb24SWAoOQ3JlYXRlRGF0YWJhc2US",
            "Iy5kYmNvbm5lY3Rpb24uQ3JlYXRlRGF0YWJhc2VSZXF1ZXN0GiEuZGJjb25u", "ZWN0aW9uLkNyZWF0ZURhdGFiYXNlUmVwbHkSXgoQQ3JlYXRlVGFibGVRdWVy",
            "eRIlLmRiY29ubmVjdGlvbi5DcmVhdGVUYWJsZVF1ZXJ5UmVxdWVzdBojLmRi", "Y29ubmVjdGlvbi5DcmVhdGVUYWJsZVF1ZXJ5UmVwbHkSagoUQXBwZW5kVGFn",
            "c1RvRGF0YWJhc2USKS5kYmNvbm5lY3Rpb24uQXBwZW5kVGFnc1RvRGF0YWJh", "c2VSZXF1ZXN0GicuZGJjb25uZWN0aW9uLkFwcGVuZFRhZ3NUb0RhdGFiYXNl",
            "UmVwbHkScAoWUmVtb3ZlVGFnc0Zyb21EYXRhYmFzZRIrLmRiY29ubmVjdGlv", "bi5SZW1vdmVUYWdzRnJvbURhdGFiYXNlUmVxdWVzdBopLmRiY29ubmVjdGlv",
            "bi5SZW1vdmVUYWdzRnJvbURhdGFiYXNlUmVwbHkSZAoSSW5pdGlhbGl6ZURi", "U2VsZWN0EicuZGJjb25uZWN0aW9uLkluaXRpYWxpemVEYlNlbGVjdFJlcXVl",
            "c3QaJS5kYmNvbm5lY3Rpb24uSW5pdGlhbGl6ZURiU2VsZWN0UmVwbHkSUgoM", "UmVhZERiU2VsZWN0EiEuZGJjb25uZWN0aW9uLlJlYWREYlNlbGVjdFJlcXVl",
            "c3QaHy5kYmNvbm5lY3Rpb24uUmVhZERiU2VsZWN0UmVwbHkSXgoQRmluYWxp", "emVEYlNlbGVjdBIlLmRiY29ubmVjdGlvbi5GaW5hbGl6ZURiU2VsZWN0UmVx",
            "dWVzdBojLmRiY29ubmVjdGlvbi5GaW5hbGl6ZURiU2VsZWN0UmVwbHkSRgoI", "RGJJbnNlcnQSHS5kYmNvbm5lY3Rpb24uRGJJbnNlcnRSZXF1ZXN0GhsuZGJj",
            "b25uZWN0aW9uLkRiSW5zZXJ0UmVwbHkSSAoJRGJJbnNlcnQxEh4uZGJjb25u", "ZWN0aW9uLkRiSW5zZXJ0MVJlcXVlc3QaGy5kYmNvbm5lY3Rpb24uRGJJbnNl",
            "cnRSZXBseRJGCghEYkRlbGV0ZRIdLmRiY29ubmVjdGlvbi5EYkRlbGV0ZVJl", "cXVlc3QaGy5kYmNvbm5lY3Rpb24uRGJEZWxldGVSZXBseRJICglEYkRlbGV0",
            "ZTESHi5kYmNvbm5lY3Rpb24uRGJEZWxldGUxUmVxdWVzdBobLmRiY29ubmVj", "dGlvbi5EYkRlbGV0ZVJlcGx5EkYKCERiVXBkYXRlEh0uZGJjb25uZWN0aW9u",
            "LkRiVXBkYXRlUmVxdWVzdBobLmRiY29ubmVjdGlvbi5EYlVwZGF0ZVJlcGx5", "EkgKCURiVXBkYXRlMRIeLmRiY29ubmVjdGlvbi5EYlVwZGF0ZTFSZXF1ZXN0",
            "GhsuZGJjb25uZWN0aW9uLkRiVXBkYXRlUmVwbHkSVQoNSW5pdFJlYWRUYWJs", "ZRIiLmRiY29ubmVjdGlvbi5Jbml0UmVhZFRhYmxlUmVxdWVzdBogLmRiY29u",
            "bmVjdGlvbi5Jbml0UmVhZFRhYmxlUmVwbHkSSQoJUmVhZFRhYmxlEh4uZGJj", "b25uZWN0aW9uLlJlYWRUYWJsZVJlcXVlc3QaHC5kYmNvbm5lY3Rpb24uUmVh",
            "ZFRhYmxlUmVwbHkSYQoRRmluYWxpemVSZWFkVGFibGUSJi5kYmNvbm5lY3Rp", "b24uRmluYWxpemVSZWFkVGFibGVSZXF1ZXN0GiQuZGJjb25uZWN0aW9uLkZp",
            "bmFsaXplUmVhZFRhYmxlUmVwbHlCE6oCEEdycGNQcm90by5Qcm90b3NiBnBy", "b3RvMw==" })),
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateDatabaseRequest), global::GrpcProto.Protos.CreateDatabaseRequest.Parser, new[]{ "ChannelName", "DocName", "ConnectionItem", "Action", "RetryInterval", "Timeout" }, null, null, null, null),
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
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsToDatabaseReply), global::GrpcProto.Protos.AppendTagsToDatabaseReply.Parser, new[]{ "HasAppended" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsFromDatabaseReply), global::GrpcProto.Protos.RemoveTagsFromDatabaseReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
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
