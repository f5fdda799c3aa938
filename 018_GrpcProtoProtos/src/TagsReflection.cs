/*
 * Exposes the protobuf file descriptor for Protos/Tags.proto through a static read-only property
 * backed by one private static field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/Tags.proto</summary>
  public static partial class TagsReflection {

    #region Descriptor
    /// <summary>File descriptor for Protos/Tags.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the stored field as is and builds nothing itself.
      get { return descriptor; }
    }
    /// <summary>
    /// Private, so only this class can assign it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    #endregion Descriptor
  }
}
#endregion Designer generated code
