/*
 * Holds a protobuf message with three string fields (Provider, ConnString, DelString) and converts
 * it to and from the protobuf wire format. Each field is backed by a private string that starts
 * empty and can never be set to null. Writing and size calculation both skip empty fields, and
 * CalculateSize must match what InternalWriteTo emits byte for byte. Parsing reads tags in a loop,
 * assigns the three known fields and keeps every other field in _unknownFields so it is written
 * out again unchanged. Equality, hashing, cloning and merging also cover those unknown fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed class DbDelete1Request : pb::IMessage<DbDelete1Request>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single static parser is shared by all callers; its factory creates an empty instance,
    /// which parsing then fills.
    /// </summary>
    private static readonly pb::MessageParser<DbDelete1Request> _parser = new pb::MessageParser<DbDelete1Request>(() => new DbDelete1Request());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in, so every use first checks it
    /// for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DbDelete1Request> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Finds the descriptor by its position in DbconnectionReflection's message list, so index 13
      // has to match that list's order.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[13]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DbDelete1Request() {
        // Starting with empty strings instead of null lets the Length checks elsewhere run without
        // a null test; empty is also the proto3 default, which is why empty fields are never
        // serialized.
        provider_ = "";
        connString_ = "";
        delString_ = "";
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DbDelete1Request(DbDelete1Request other) : this() {
        // The unknown-field set is mutable and is cloned so the copy does not share it; strings
        // are immutable, so plain assignment is enough for them.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        delString_ = other.delString_;
        connString_ = other.connString_;
        provider_ = other.provider_;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DbDelete1Request Clone() {
      return new DbDelete1Request(this);
    }

    /// <summary>Field number for the "provider" field.</summary>
    public const int ProviderFieldNumber = 1;
    private string provider_;
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Provider {
      get { return provider_; }
      set {
        // CheckNotNull throws on null, which keeps the rule that the backing fields are never
        // null; the other two setters follow the same rule.
        provider_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "connString" field.</summary>
    public const int ConnStringFieldNumber = 2;
    private string connString_;
    /// <summary>
    /// 連線
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ConnString {
      get { return connString_; }
      set {
        connString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "delString" field.</summary>
    public const int DelStringFieldNumber = 3;
    private string delString_;
    /// <summary>
    /// Sql語法
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string DelString {
      get { return delString_; }
      set {
        delString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DbDelete1Request);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DbDelete1Request other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares values ordinally, not by reference.
      if (Provider != other.Provider) return false;
      if (ConnString != other.ConnString) return false;
      if (DelString != other.DelString) return false;
      // The static object.Equals treats two null unknown-field sets as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Empty strings are skipped, so a default instance hashes to 1; because XOR is used,
      // Provider and ConnString both set to "x" cancel out and also give 1.
      int hash = 1;
      if (Provider.Length != 0) hash ^= Provider.GetHashCode();
      if (ConnString.Length != 0) hash ^= ConnString.GetHashCode();
      if (DelString.Length != 0) hash ^= DelString.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage hands the work to InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (Provider.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2 (length-delimited); 18 and 26 are built the same
        // way for fields 2 and 3.
        output.WriteRawTag(10);
        output.WriteString(Provider);
      }
      if (ConnString.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ConnString);
      }
      if (DelString.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(DelString);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Provider.Length != 0) {
        // One byte for the tag plus the length prefix and UTF-8 bytes; for example, Provider "abc"
        // adds 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Provider);
      }
      if (ConnString.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnString);
      }
      if (DelString.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DelString);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DbDelete1Request other) {
      // Merging null changes nothing.
      if (other == null) {
        return;
      }
      // An empty source value never overwrites, so a merge can set fields but never clear them.
      if (other.Provider.Length != 0) {
        Provider = other.Provider;
      }
      if (other.ConnString.Length != 0) {
        ConnString = other.ConnString;
      }
      if (other.DelString.Length != 0) {
        DelString = other.DelString;
      }
      // Both sets may be null; the result holds the fields of both.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage hands the work to InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; a field that appears twice
      // keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              // Takes any tag not listed, including a known field number sent with another wire
              // type (for example, field 1 as a varint gives tag 8), and keeps it for
              // re-serialization.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              Provider = input.ReadString();
              break;
            }
            case 18: {
              ConnString = input.ReadString();
              break;
            }
            case 26: {
              DelString = input.ReadString();
              break;
            }
        }
      }
    }

  }

}

#endregion Designer generated code
