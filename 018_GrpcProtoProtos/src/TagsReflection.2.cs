/*
 * Keeps a protobuf file descriptor in a private static field and exposes it read-only through the
 * Descriptor property.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using prr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public static partial class TagsReflection {
    private static pbr::FileDescriptor descriptor;
    internal static TagsReflection defaultInstance;

    /// <summary>
    /// Returns the field as is, so callers see null until other code assigns it.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
  }

  #region Messages
  #endregion

  #region Services
  #endregion
}

#endregion Designer generated code
