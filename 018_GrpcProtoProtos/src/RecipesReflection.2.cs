#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/recipes.proto</summary>
  public abstract class RecipesReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/recipes.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The getter does no lazy work because the static constructor has already run before any
      // static member is reached. Callers therefore never see an unset value. If initialization
      // threw, every access here rethrows a TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this field, and nothing reassigns it afterwards. Every
    /// caller of Descriptor therefore gets the same FileDescriptor instance for the life of the
    /// process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor exactly once, before the first access to any static member
    /// of the class, and makes other threads wait until it finishes. That guarantee is why the
    /// descriptor field needs no lock or null check. Any exception thrown here leaves the whole
    /// type unusable for the rest of the process.
    /// </summary>
    static RecipesReflection() {
      // The chunks are joined before decoding because base64 groups run across chunk boundaries,
      // so editing, reordering or dropping a single chunk corrupts the decoded bytes. The result
      // is a serialized FileDescriptorProto that FromGeneratedCode parses below. Malformed text
      // throws FormatException at this point, which fails type initialization.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm90b3MvcmVjaXBlcy5wcm90bxIHcmVjaXBlcyIdCgtTYXZlUmVxdWVz",
            "dBIOCgZyZWNpcGUYASABKAkiLQoNU2F2ZUV4UmVxdWVzdBIOCgZyZWNpcGUY",
            "ASABKAkSDAoEcGF0aBgCIAEoCSIdCgtMb2FkUmVxdWVzdBIOCgZyZWNpcGUY",
            "ASABKAkiLQoNTG9hZEV4UmVxdWVzdBIOCgZyZWNpcGUYASABKAkSDAoEcGF0",
            "aBgCIAEoCSIhCg9TYXZlU3luY1JlcXVlc3QSDgoGcmVjaXBlGAEgASgJIjEK",
            "EVNhdmVFeFN5bmNSZXF1ZXN0Eg4KBnJlY2lwZRgBIAEoCRIMCgRwYXRoGAIg",
            "ASgJIiEKD0xvYWRTeW5jUmVxdWVzdBIOCgZyZWNpcGUYASABKAkiMQoRTG9h",
            "ZEV4U3luY1JlcXVlc3QSDgoGcmVjaXBlGAEgASgJEgwKBHBhdGgYAiABKAki",
            "cgoTQ3JlYXRlUmVjaXBlUmVxdWVzdBISCgpyZWNpcGVOYW1lGAEgASgJEg8K",
            "B3JwZlBhdGgYAiABKAkSEAoIc2F2ZU1vZGUYAyABKAUSDAoEdGFncxgEIAMo",
            "CRIWCg5pc1JlbGF0aXZlUGF0aBgFIAEoCCIpChNSZW1vdmVSZWNpcGVSZXF1",
            "ZXN0EhIKCnJlY2lwZU5hbWUYASABKAkiKgoUR2V0UmVjaXBlVGFnc1JlcXVl",
            "c3QSEgoKcmVjaXBlTmFtZRgBIAEoCSI9ChlBcHBlbmRUYWdzVG9SZWNpcGVS",
            "ZXF1ZXN0EhIKCnJlY2lwZU5hbWUYASABKAkSDAoEdGFncxgCIAMoCSI/ChtS",
            "ZW1vdmVUYWdzRnJvbVJlY2lwZVJlcXVlc3QSEgoKcmVjaXBlTmFtZRgBIAEo",
            "CRIMCgR0YWdzGAIgAygJIkAKHFJlcGxhY2VUYWdzRnJvbVJlY2lwZVJlcXVl",
            "c3QSEgoKcmVjaXBlTmFtZRgBIAEoCRIMCgR0YWdzGAIgAygJIisKFUdldFJl",
            "Y2lwZU5hbWVzUmVxdWVzdBISCgpmb2xkZXJOYW1lGAEgASgJIiwKFkdldFJl",
            "Y2lwZUhlYWRlclJlcXVlc3QSEgoKcmVjaXBlTmFtZRgBIAEoCSILCglTYXZl",
            "UmVwbHkiDQoLU2F2ZUV4UmVwbHkiCwoJTG9hZFJlcGx5Ig0KC0xvYWRFeFJl",
            "cGx5IiEKDVNhdmVTeW5jUmVwbHkSEAoIaGFzU2F2ZWQYASABKAgiIwoPU2F2",
            "ZUV4U3luY1JlcGx5EhAKCGhhc1NhdmVkGAEgASgIIiIKDUxvYWRTeW5jUmVw",
            "bHkSEQoJaGFzTG9hZGVkGAEgASgIIiQKD0xvYWRFeFN5bmNSZXBseRIRCglo",
            "YXNMb2FkZWQYASABKAgiJwoRQ3JlYXRlUmVjaXBlUmVwbHkSEgoKaGFzQ3Jl",
            "YXRlZBgBIAEoCCInChFSZW1vdmVSZWNpcGVSZXBseRISCgpoYXNSZW1vdmVk",
            "GAEgASgIIiIKEkdldFJlY2lwZVRhZ3NSZXBseRIMCgR0YWdzGAEgAygJIhkK",
            "F0FwcGVuZFRhZ3NUb1JlY2lwZVJlcGx5IhsKGVJlbW92ZVRhZ3NGcm9tUmVj",
            "aXBlUmVwbHkiHAoaUmVwbGFjZVRhZ3NGcm9tUmVjaXBlUmVwbHkiJAoTR2V0",
            "UmVjaXBlTmFtZXNSZXBseRINCgVuYW1lcxgBIAMoCSIsChRHZXRSZWNpcGVI",
            "ZWFkZXJSZXBseRIUCgxoZWFkZXJSZWNpcGUYASADKAkyiAkKB1JlY2lwZXMS",
            "MAoEU2F2ZRIULnJlY2lwZXMuU2F2ZVJlcXVlc3QaEi5yZWNpcGVzLlNhdmVS",
            "ZXBseRI2CgZTYXZlRXgSFi5yZWNpcGVzLlNhdmVFeFJlcXVlc3QaFC5yZWNp",
            "cGVzLlNhdmVFeFJlcGx5EjAKBExvYWQSFC5yZWNpcGVzLkxvYWRSZXF1ZXN0",
            "GhIucmVjaXBlcy5Mb2FkUmVwbHkSNgoGTG9hZEV4EhYucmVjaXBlcy5Mb2Fk",
            "RXhSZXF1ZXN0GhQucmVjaXBlcy5Mb2FkRXhSZXBseRI8CghTYXZlU3luYxIY",
            "LnJlY2lwZXMuU2F2ZVN5bmNSZXF1ZXN0GhYucmVjaXBlcy5TYXZlU3luY1Jl",
            "cGx5EkIKClNhdmVFeFN5bmMSGi5yZWNpcGVzLlNhdmVFeFN5bmNSZXF1ZXN0",
            "GhgucmVjaXBlcy5TYXZlRXhTeW5jUmVwbHkSPAoITG9hZFN5bmMSGC5yZWNp",
            "cGVzLkxvYWRTeW5jUmVxdWVzdBoWLnJlY2lwZXMuTG9hZFN5bmNSZXBseRJC",
            "CgpMb2FkRXhTeW5jEhoucmVjaXBlcy5Mb2FkRXhTeW5jUmVxdWVzdBoYLnJl",
            "Y2lwZXMuTG9hZEV4U3luY1JlcGx5EkgKDENyZWF0ZVJlY2lwZRIcLnJlY2lw",
            "ZXMuQ3JlYXRlUmVjaXBlUmVxdWVzdBoaLnJlY2lwZXMuQ3JlYXRlUmVjaXBl",
            "UmVwbHkSSAoMUmVtb3ZlUmVjaXBlEhwucmVjaXBlcy5SZW1vdmVSZWNpcGVS",
            "ZXF1ZXN0GhoucmVjaXBlcy5SZW1vdmVSZWNpcGVSZXBseRJLCg1HZXRSZWNp",
            "cGVUYWdzEh0ucmVjaXBlcy5HZXRSZWNpcGVUYWdzUmVxdWVzdBobLnJlY2lw",
            "ZXMuR2V0UmVjaXBlVGFnc1JlcGx5EloKEkFwcGVuZFRhZ3NUb1JlY2lwZRIi",
            "LnJlY2lwZXMuQXBwZW5kVGFnc1RvUmVjaXBlUmVxdWVzdBogLnJlY2lwZXMu",
            "QXBwZW5kVGFnc1RvUmVjaXBlUmVwbHkSYAoUUmVtb3ZlVGFnc0Zyb21SZWNp",
            "cGUSJC5yZWNpcGVzLlJlbW92ZVRhZ3NGcm9tUmVjaXBlUmVxdWVzdBoiLnJl",
            "Y2lwZXMuUmVtb3ZlVGFnc0Zyb21SZWNpcGVSZXBseRJjChVSZXBsYWNlVGFn",
            "c0Zyb21SZWNpcGUSJS5yZWNpcGVzLlJlcGxhY2VUYWdzRnJvbVJlY2lwZVJl",
            "cXVlc3QaIy5yZWNpcGVzLlJlcGxhY2VUYWdzRnJvbVJlY2lwZVJlcGx5Ek4K",
            "DkdldFJlY2lwZU5hbWVzEh4ucmVjaXBlcy5HZXRSZWNpcGVOYW1lc1JlcXVl",
            "c3QaHC5yZWNpcGVzLkdldFJlY2lwZU5hbWVzUmVwbHkSUQoPR2V0UmVjaXBl",
            "SGVhZGVyEh8ucmVjaXBlcy5HZXRSZWNpcGVIZWFkZXJSZXF1ZXN0Gh0ucmVj",
            "aXBlcy5HZXRSZWNpcGVIZWFkZXJSZXBseUITqgIQR3JwY1Byb3RvLlByb3Rv",
            "c2IGcHJvdG8z"));
      // The empty array means this file depends on no other descriptors, and the two leading nulls
      // mean it has no top-level enums and no extensions. Each inner entry is paired by position
      // with a message type declared in the descriptor bytes, so inserting, removing or reordering
      // an entry alone binds the wrong class; all 32 must stay in step. Each name list pairs with
      // that message's fields in order: CreateRecipeRequest's five names match its five fields
      // first to last, and null marks the seven field-less replies such as SaveReply. The trailing
      // nulls declare no oneofs, nested enums, extensions or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveRequest), global::GrpcProto.Protos.SaveRequest.Parser, new[]{ "Recipe" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveExRequest), global::GrpcProto.Protos.SaveExRequest.Parser, new[]{ "Recipe", "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadRequest), global::GrpcProto.Protos.LoadRequest.Parser, new[]{ "Recipe" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadExRequest), global::GrpcProto.Protos.LoadExRequest.Parser, new[]{ "Recipe", "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveSyncRequest), global::GrpcProto.Protos.SaveSyncRequest.Parser, new[]{ "Recipe" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveExSyncRequest), global::GrpcProto.Protos.SaveExSyncRequest.Parser, new[]{ "Recipe", "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadSyncRequest), global::GrpcProto.Protos.LoadSyncRequest.Parser, new[]{ "Recipe" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadExSyncRequest), global::GrpcProto.Protos.LoadExSyncRequest.Parser, new[]{ "Recipe", "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateRecipeRequest), global::GrpcProto.Protos.CreateRecipeRequest.Parser, new[]{ "RecipeName", "RpfPath", "SaveMode", "Tags", "IsRelativePath" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveRecipeRequest), global::GrpcProto.Protos.RemoveRecipeRequest.Parser, new[]{ "RecipeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRecipeTagsRequest), global::GrpcProto.Protos.GetRecipeTagsRequest.Parser, new[]{ "RecipeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsToRecipeRequest), global::GrpcProto.Protos.AppendTagsToRecipeRequest.Parser, new[]{ "RecipeName", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest), global::GrpcProto.Protos.RemoveTagsFromRecipeRequest.Parser, new[]{ "RecipeName", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest), global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest.Parser, new[]{ "RecipeName", "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRecipeNamesRequest), global::GrpcProto.Protos.GetRecipeNamesRequest.Parser, new[]{ "FolderName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRecipeHeaderRequest), global::GrpcProto.Protos.GetRecipeHeaderRequest.Parser, new[]{ "RecipeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveReply), global::GrpcProto.Protos.SaveReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveExReply), global::GrpcProto.Protos.SaveExReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadReply), global::GrpcProto.Protos.LoadReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadExReply), global::GrpcProto.Protos.LoadExReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveSyncReply), global::GrpcProto.Protos.SaveSyncReply.Parser, new[]{ "HasSaved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveExSyncReply), global::GrpcProto.Protos.SaveExSyncReply.Parser, new[]{ "HasSaved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadSyncReply), global::GrpcProto.Protos.LoadSyncReply.Parser, new[]{ "HasLoaded" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.LoadExSyncReply), global::GrpcProto.Protos.LoadExSyncReply.Parser, new[]{ "HasLoaded" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.CreateRecipeReply), global::GrpcProto.Protos.CreateRecipeReply.Parser, new[]{ "HasCreated" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveRecipeReply), global::GrpcProto.Protos.RemoveRecipeReply.Parser, new[]{ "HasRemoved" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRecipeTagsReply), global::GrpcProto.Protos.GetRecipeTagsReply.Parser, new[]{ "Tags" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.AppendTagsToRecipeReply), global::GrpcProto.Protos.AppendTagsToRecipeReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.RemoveTagsFromRecipeReply), global::GrpcProto.Protos.RemoveTagsFromRecipeReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ReplaceTagsFromRecipeReply), global::GrpcProto.Protos.ReplaceTagsFromRecipeReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRecipeNamesReply), global::GrpcProto.Protos.GetRecipeNamesReply.Parser, new[]{ "Names" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.GetRecipeHeaderReply), global::GrpcProto.Protos.GetRecipeHeaderReply.Parser, new[]{ "HeaderRecipe" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
