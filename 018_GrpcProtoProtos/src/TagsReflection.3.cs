/*
 * Exposes the protobuf file descriptor for the tags schema through a read-only static property
 * backed by a private static field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {

  /// <summary>Holder for reflection information generated from Protos/Tags.proto</summary>
  public static partial class TagsReflection {
    #region Descriptor
    /// <summary>File descriptor for Protos/Tags.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the stored field directly, with no lazy loading or null check.
      get { return descriptor; }
    }
    /// <summary>
    /// As a static reference field it holds null until assigned.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    #endregion
  }
}

#endregion Designer generated code
