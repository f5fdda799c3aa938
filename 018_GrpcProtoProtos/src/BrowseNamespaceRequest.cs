/*
 * Holds a request made of five strings (a path prefix, a browse scope, and group, node and device
 * filters) and converts it to and from the protobuf wire format. The constructor sets every field
 * to "" and the setters reject null, so each field is always a non-null string. That lets the
 * size, write, hash and merge code test Length without null checks. Writing goes from WriteTo into
 * InternalWriteTo, and CalculateSize counts bytes under the same skip-if-empty rules. Reading goes
 * from Parser or MergeFrom into InternalMergeFrom, and fields it does not recognise are kept in
 * _unknownFields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages
public sealed class BrowseNamespaceRequest : pb::IMessage<BrowseNamespaceRequest>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser, which builds a fresh empty instance for each message it reads.
  /// </summary>
  static readonly pb::MessageParser<BrowseNamespaceRequest> _parser = new pb::MessageParser<BrowseNamespaceRequest>(() => new BrowseNamespaceRequest());
  /// <summary>
  /// Keeps tags this type does not recognise so a read-then-write round trip keeps them. It stays
  /// null until such a field is merged in, which is why the write, size and hash code check for
  /// null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<BrowseNamespaceRequest> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this type by its position in the message list of the DataExchange descriptor, so
    // that position must match this message.
    get { return global::GrpcProto.Protos.DataExchangeReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public BrowseNamespaceRequest() {
    pathPrefix_ = "";
    browseScope_ = "";
    groupFilter_ = "";
    nodeFilter_ = "";
    deviceFilter_ = "";
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public BrowseNamespaceRequest(BrowseNamespaceRequest other) : this() {
    pathPrefix_ = other.pathPrefix_;
    browseScope_ = other.browseScope_;
    groupFilter_ = other.groupFilter_;
    nodeFilter_ = other.nodeFilter_;
    deviceFilter_ = other.deviceFilter_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public BrowseNamespaceRequest Clone() {
    return new BrowseNamespaceRequest(this);
  }

  /// <summary>Field number for the "path_prefix" field.</summary>
  public const int PathPrefixFieldNumber = 1;
  private string pathPrefix_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string PathPrefix {
    get { return pathPrefix_; }
    set {
      // Passing null throws instead of storing it, which keeps the non-null rule the rest of the
      // class depends on.
      pathPrefix_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "browse_scope" field.</summary>
  public const int BrowseScopeFieldNumber = 2;
  private string browseScope_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string BrowseScope {
    get { return browseScope_; }
    set {
      browseScope_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "group_filter" field.</summary>
  public const int GroupFilterFieldNumber = 3;
  private string groupFilter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string GroupFilter {
    get { return groupFilter_; }
    set {
      groupFilter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "node_filter" field.</summary>
  public const int NodeFilterFieldNumber = 4;
  private string nodeFilter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string NodeFilter {
    get { return nodeFilter_; }
    set {
      nodeFilter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "device_filter" field.</summary>
  public const int DeviceFilterFieldNumber = 5;
  private string deviceFilter_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string DeviceFilter {
    get { return deviceFilter_; }
    set {
      deviceFilter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as BrowseNamespaceRequest);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(BrowseNamespaceRequest other) {
    // A null or non-matching argument is unequal. After the five string values, unknown fields
    // must also match for two requests to be equal.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (PathPrefix != other.PathPrefix) return false;
    if (BrowseScope != other.BrowseScope) return false;
    if (GroupFilter != other.GroupFilter) return false;
    if (NodeFilter != other.NodeFilter) return false;
    if (DeviceFilter != other.DeviceFilter) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Empty strings are skipped, so an empty field adds nothing to the hash. This matches the
    // write code, which never sends empty values.
    if (PathPrefix.Length != 0) hash ^= PathPrefix.GetHashCode();
    if (BrowseScope.Length != 0) hash ^= BrowseScope.GetHashCode();
    if (GroupFilter.Length != 0) hash ^= GroupFilter.GetHashCode();
    if (NodeFilter.Length != 0) hash ^= NodeFilter.GetHashCode();
    if (DeviceFilter.Length != 0) hash ^= DeviceFilter.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Delegates to InternalWriteTo through the buffer-based writer.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Each tag is the field number shifted left by three and ORed with wire type 2
    // (length-delimited). For example, field 1 gives 8|2 = 10 and field 3 gives 24|2 = 26. Empty
    // strings are not written, so an empty field and an absent field look the same to a reader.
    if (PathPrefix.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(PathPrefix);
    }
    if (BrowseScope.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(BrowseScope);
    }
    if (GroupFilter.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(GroupFilter);
    }
    if (NodeFilter.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(NodeFilter);
    }
    if (DeviceFilter.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(DeviceFilter);
    }
    if (_unknownFields != null) {
      // Unknown fields go last, after all the known fields.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (PathPrefix.Length != 0) {
      // Counts one tag byte plus the length prefix and the UTF-8 bytes. For example, "abc" takes 1
      // + 1 + 3 = 5 bytes. This must skip exactly the fields InternalWriteTo skips, or the
      // computed size will not match the bytes written.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(PathPrefix);
    }
    if (BrowseScope.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(BrowseScope);
    }
    if (GroupFilter.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GroupFilter);
    }
    if (NodeFilter.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(NodeFilter);
    }
    if (DeviceFilter.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DeviceFilter);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(BrowseNamespaceRequest other) {
    // A null source leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-empty values overwrite. An empty string in the source cannot clear a value already
    // set here.
    if (other.PathPrefix.Length != 0) {
      PathPrefix = other.PathPrefix;
    }
    if (other.BrowseScope.Length != 0) {
      BrowseScope = other.BrowseScope;
    }
    if (other.GroupFilter.Length != 0) {
      GroupFilter = other.GroupFilter;
    }
    if (other.NodeFilter.Length != 0) {
      NodeFilter = other.NodeFilter;
    }
    if (other.DeviceFilter.Length != 0) {
      DeviceFilter = other.DeviceFilter;
    }
    // Adds the source's unknown fields to this message's set, creating the set if it is still
    // null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 when the input is used up, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
    switch (tag) {
        default:
          // Any tag outside cases 10 to 42 is stored rather than dropped, so it is written back
          // out later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If the same field appears more than once, the last value read wins, because each read
          // goes through the setter and replaces the one before.
          PathPrefix = input.ReadString();
          break;
        }
        case 18: {
          BrowseScope = input.ReadString();
          break;
        }
        case 26: {
          GroupFilter = input.ReadString();
          break;
        }
        case 34: {
          NodeFilter = input.ReadString();
          break;
        }
        case 42: {
          DeviceFilter = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
