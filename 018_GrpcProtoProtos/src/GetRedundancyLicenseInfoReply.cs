/*
 * Holds the reply to a redundancy license query (license type, license version, tag count and
 * client count) and converts it to and from the protobuf binary format. The two strings and two
 * 64-bit counts sit in private fields behind properties, and the string setters reject null, so
 * the strings are empty rather than null by default. Writing runs through CalculateSize and
 * InternalWriteTo, which both skip empty strings and zero counts. Reading runs through
 * InternalMergeFrom, which dispatches on wire tags and keeps unrecognized fields in _unknownFields
 * so they are written back out later. Equality, hashing, cloning and merging cover the same four
 * fields plus that unknown-field set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  /// <summary>GetRedundancyLicenseInfoReply Response Msg(redundancy license info info)</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class GetRedundancyLicenseInfoReply : pb::IMessage<GetRedundancyLicenseInfoReply>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory supplies an empty reply that parsing then fills, so every parsed message starts
    /// from default values.
    /// </summary>
    private static readonly pb::MessageParser<GetRedundancyLicenseInfoReply> _parser = new pb::MessageParser<GetRedundancyLicenseInfoReply>(() => new GetRedundancyLicenseInfoReply());
    /// <summary>
    /// Stays null until an unrecognized tag is parsed or merged in; the hash, write and size code
    /// all skip it while it is null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
        /// <summary>
    /// 許可証種別（StandAlone:スタンドアロン、Paired:ペアリング）
    /// </summary>
    public const int LicenseTypeFieldNumber = 1;

    private string licenseType_ = "";
        /// <summary>
    /// ライセンスバージョン（3.0/4.0）
    /// </summary>
    public const int LicenseVersionFieldNumber = 2;

    private string licenseVersion_ = "";
        /// <summary>
    /// 接続タグ数
    /// </summary>
    public const int NumberOfTagsFieldNumber = 3;

    /// <summary>
    /// Zero is the default and counts as unset: it is neither written to the wire nor copied by
    /// MergeFrom.
    /// </summary>
    private long numberOfTags_;
        /// <summary>
    /// 接続クライアント数
    /// </summary>
    public const int NumberOfClientsFieldNumber = 4;

    private long numberOfClients_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetRedundancyLicenseInfoReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds this message's descriptor by its position in MasterListenerReflection's message
      // list, so the index has to follow the message's place in that list.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[79]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRedundancyLicenseInfoReply() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRedundancyLicenseInfoReply(GetRedundancyLicenseInfoReply other) : this() {
      licenseType_ = other.licenseType_;
      licenseVersion_ = other.licenseVersion_;
      numberOfTags_ = other.numberOfTags_;
      numberOfClients_ = other.numberOfClients_;
      // Strings are immutable and the counts are value types, so only the unknown-field set is
      // cloned to keep the copy independent of its source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRedundancyLicenseInfoReply Clone() {
      return new GetRedundancyLicenseInfoReply(this);
    }

        /// <summary>
    /// 許可証種別（StandAlone:スタンドアロン、Paired:ペアリング）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LicenseType {
      get { return licenseType_; }
      set {
        // A null value throws; to clear the field, assign an empty string, which is then left off
        // the wire.
        licenseType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

        /// <summary>
    /// ライセンスバージョン（3.0/4.0）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LicenseVersion {
      get { return licenseVersion_; }
      set {
        licenseVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

        /// <summary>
    /// 接続タグ数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long NumberOfTags {
      get { return numberOfTags_; }
      set {
        numberOfTags_ = value;
      }
    }

        /// <summary>
    /// 接続クライアント数
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long NumberOfClients {
      get { return numberOfClients_; }
      set {
        numberOfClients_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as GetRedundancyLicenseInfoReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetRedundancyLicenseInfoReply other) {
      // Any non-reply argument reaches this point as null through the 'as' cast in the object
      // overload and compares unequal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LicenseType != other.LicenseType) return false;
      if (LicenseVersion != other.LicenseVersion) return false;
      if (NumberOfTags != other.NumberOfTags) return false;
      if (NumberOfClients != other.NumberOfClients) return false;
      // Two replies that differ only in fields this type does not recognize are still unequal,
      // because the unknown-field sets are compared last.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty strings and zero counts add nothing, matching how defaults are omitted on the wire.
      // A reply with every field at its default hashes to 1, and equal replies hash alike.
      if (LicenseType.Length != 0) hash ^= LicenseType.GetHashCode();
      if (LicenseVersion.Length != 0) hash ^= LicenseVersion.GetHashCode();
      if (NumberOfTags != 0L) hash ^= NumberOfTags.GetHashCode();
      if (NumberOfClients != 0L) hash ^= NumberOfClients.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Produces the JSON diagnostic form, which is meant for logs and debugging rather than as a
      // stable exchange format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer-based writer, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (LicenseType.Length != 0) {
        // Each tag byte is the field number shifted left three bits, OR'd with the wire type. 10
        // and 18 are fields 1 and 2 as length-delimited (type 2), and 24 and 32 are fields 3 and 4
        // as varints (type 0).
        output.WriteRawTag(10);
        output.WriteString(LicenseType);
      }
      if (LicenseVersion.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(LicenseVersion);
      }
      if (NumberOfTags != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(NumberOfTags);
      }
      if (NumberOfClients != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(NumberOfClients);
      }
      if (_unknownFields != null) {
        // Unknown fields go out after the known ones, so data this type cannot interpret survives
        // a read-then-write round trip.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (LicenseType.Length != 0) {
        // Each field costs one tag byte plus its payload. For example, LicenseType "Paired" is 1 +
        // 1 length byte + 6 bytes = 8, NumberOfTags 300 is 1 + 2 varint bytes = 3, and any
        // negative count takes 1 + 10. The conditions must mirror InternalWriteTo or the buffer
        // size will be wrong.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LicenseType);
      }
      if (LicenseVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LicenseVersion);
      }
      if (NumberOfTags != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NumberOfTags);
      }
      if (NumberOfClients != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NumberOfClients);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetRedundancyLicenseInfoReply other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to empty or zero.
      // Assign the property directly to do that.
      if (other.LicenseType.Length != 0) {
        LicenseType = other.LicenseType;
      }
      if (other.LicenseVersion.Length != 0) {
        LicenseVersion = other.LicenseVersion;
      }
      if (other.NumberOfTags != 0L) {
        NumberOfTags = other.NumberOfTags;
      }
      if (other.NumberOfClients != 0L) {
        NumberOfClients = other.NumberOfClients;
      }
      // Combines both unknown-field sets, so data this type does not recognize is kept from both
      // messages.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Merges instead of replacing: fields already set stay as they are unless the input carries
      // a value for them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. A field that appears more than
      // once keeps its last value, because each case simply assigns.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not listed is stored in _unknownFields instead of causing a failure. This
            // includes a known field number sent with a different wire type, such as field 1 as
            // varint (tag 8).
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            LicenseType = input.ReadString();
            break;
          }
          case 18: {
            LicenseVersion = input.ReadString();
            break;
          }
          case 24: {
            NumberOfTags = input.ReadInt64();
            break;
          }
          case 32: {
            NumberOfClients = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
