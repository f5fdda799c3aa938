/*
 * Defines a protobuf reply message that carries two text fields and two 64-bit counts, and handles
 * copying, equality, hashing and wire encoding for them. Writing goes from WriteTo to the
 * library's buffer writer, which calls back into InternalWriteTo. Reading goes from
 * MergeFrom(CodedInputStream) through the buffer reader into InternalMergeFrom. Empty strings and
 * zero counts count as unset: they are not written, not merged and not hashed. Tags this class
 * does not recognize are kept in _unknownFields, so they survive a copy, a merge and a re-encode.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class GetRedundancyLicenseInfoReply : pb::IMessage<GetRedundancyLicenseInfoReply>
    , pb::IBufferMessage
{
    /// <summary>
    /// One shared parser whose factory builds a fresh empty message for each parse, so parsed
    /// results never share state.
    /// </summary>
    private static readonly pb::MessageParser<GetRedundancyLicenseInfoReply> _parser = new pb::MessageParser<GetRedundancyLicenseInfoReply>(() => new GetRedundancyLicenseInfoReply());
    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, which is why every use below
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<GetRedundancyLicenseInfoReply> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looked up by position in the generated file descriptor's message list, so this index must
      // match where this message sits in that list.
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
      // Strings start empty rather than null because the hashing, sizing, writing and merging code
      // reads .Length without a null check.
      licenseType_ = "";
      licenseVersion_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRedundancyLicenseInfoReply(GetRedundancyLicenseInfoReply other) : this() {
      // Strings are immutable, so copying the references is enough; the unknown-field set is
      // cloned so the copy and the original do not share it.
      licenseType_ = other.licenseType_;
      licenseVersion_ = other.licenseVersion_;
      numberOfTags_ = other.numberOfTags_;
      numberOfClients_ = other.numberOfClients_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetRedundancyLicenseInfoReply Clone() {
      return new GetRedundancyLicenseInfoReply(this);
    }

    /// <summary>Field number for the "licenseType" field.</summary>
    public const int LicenseTypeFieldNumber = 1;
    private string licenseType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LicenseType {
      get { return licenseType_; }
      set {
        // CheckNotNull throws on null, which keeps the rule that this field is never null.
        licenseType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "licenseVersion" field.</summary>
    public const int LicenseVersionFieldNumber = 2;
    private string licenseVersion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LicenseVersion {
      get { return licenseVersion_; }
      set {
        licenseVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "numberOfTags" field.</summary>
    public const int NumberOfTagsFieldNumber = 3;
    private long numberOfTags_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public long NumberOfTags {
      get { return numberOfTags_; }
      set {
        // Any long is accepted, including negatives, and zero means unset on the wire.
        numberOfTags_ = value;
      }
    }

    /// <summary>Field number for the "numberOfClients" field.</summary>
    public const int NumberOfClientsFieldNumber = 4;
    private long numberOfClients_;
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
      // The as cast gives null for any other type, and the typed overload returns false for null.
      return Equals(other as GetRedundancyLicenseInfoReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetRedundancyLicenseInfoReply other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String inequality compares content, so equal text held in different instances still
      // matches.
      if (LicenseType != other.LicenseType) return false;
      if (LicenseVersion != other.LicenseVersion) return false;
      if (NumberOfTags != other.NumberOfTags) return false;
      if (NumberOfClients != other.NumberOfClients) return false;
      // The static object Equals treats two null unknown-field sets as equal before it calls the
      // set's own Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are skipped, so they add nothing to the XOR; a field that was never set and
      // one set to its default hash the same, as Equals requires.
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
      // Produces JSON for logs and debugging, not for exchanging data.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields holding default values are left out, following proto3, so an all-default message
      // encodes to zero bytes.
      if (LicenseType.Length != 0) {
        // A tag is the field number shifted left by 3 and OR-ed with the wire type: field 1 with
        // length-delimited type 2 gives 8|2 = 10, field 2 gives 16|2 = 18.
        output.WriteRawTag(10);
        output.WriteString(LicenseType);
      }
      if (LicenseVersion.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(LicenseVersion);
      }
      if (NumberOfTags != 0L) {
        // Varint type 0: field 3 gives 24 and field 4 gives 32.
        output.WriteRawTag(24);
        output.WriteInt64(NumberOfTags);
      }
      if (NumberOfClients != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(NumberOfClients);
      }
      // Unknown fields are written after the known ones, as they were captured, so data from newer
      // senders is passed on.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (LicenseType.Length != 0) {
        // Every tag here fits in one byte because the field numbers are below 16; for "abc" this
        // is 1 + (1 length byte + 3 bytes) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LicenseType);
      }
      if (LicenseVersion.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LicenseVersion);
      }
      if (NumberOfTags != 0L) {
        // Int64 uses a varint, so 300 takes 2 bytes (3 with its tag), while any negative value
        // takes 10 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NumberOfTags);
      }
      if (NumberOfClients != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(NumberOfClients);
      }
      // This must match what InternalWriteTo emits, or callers that pre-size buffers with it would
      // get the wrong length.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetRedundancyLicenseInfoReply other) {
      // A null source is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so an empty or zero field in the source cannot clear a
      // value that is already set here.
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
      // Combines both unknown-field sets, keeping entries from each.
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
      // ReadTag returns 0 at end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unmatched tag is kept rather than dropped, including a known field number with
            // an unexpected wire type; for example tag 26 (field 3, length-delimited) misses case
            // 24 and ends up here.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once, each read overwrites the last, so the final
            // occurrence wins.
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

  #endregion

}

#endregion Designer generated code
