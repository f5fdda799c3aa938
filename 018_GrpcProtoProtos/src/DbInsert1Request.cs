/*
 * A protobuf message with three string fields: provider, connString and insString. They travel on
 * the wire as fields 1, 2 and 3. Callers set them through the null-checked properties.
 * Serialization goes through WriteTo, which reaches InternalWriteTo, and CalculateSize must agree
 * with it byte for byte. Parsing goes through Parser or MergeFrom(CodedInputStream), which reaches
 * InternalMergeFrom. Tags the class does not know are kept in _unknownFields, so a parse followed
 * by a write carries them through.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  #region Messages
  /// <summary>
  /// The request message 
  /// </summary>
  public sealed class DbInsert1Request : pb::IMessage<DbInsert1Request>, pb::IBufferMessage {
    /// <summary>
    /// The shared parser builds each result by calling the parameterless constructor, so every
    /// parsed message starts with all three strings empty.
    /// </summary>
    private static readonly pb::MessageParser<DbInsert1Request> _parser = new pb::MessageParser<DbInsert1Request>(() => new DbInsert1Request());
    /// <summary>
    /// This stays null until an unrecognized tag is read or another message's unknown fields are
    /// merged in; the hashing, sizing and writing code all check for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "provider" field.</summary>
    public const int ProviderFieldNumber = 1;
    private string provider_;

    /// <summary>Field number for the "connString" field.</summary>
    public const int ConnStringFieldNumber = 2;
    private string connString_;

    /// <summary>Field number for the "insString" field.</summary>
    public const int InsStringFieldNumber = 3;
    private string insString_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DbInsert1Request> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is looked up by position in the file-level reflection data, so this index
      // has to match this message's place in that list.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[11]; }
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbInsert1Request() {
      // Fields start as empty strings rather than null, and the setters reject null, so every
      // later `.Length` check can run without a null guard.
      provider_ = "";
      connString_ = "";
      insString_ = "";
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbInsert1Request(DbInsert1Request other) : this() {
      provider_ = other.provider_;
      connString_ = other.connString_;
      insString_ = other.insString_;
      // Strings are immutable and can be shared, but unknown fields are cloned so that merging
      // into the copy leaves the original unchanged.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbInsert1Request Clone() {
      return new DbInsert1Request(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Provider {
      get { return provider_; }
      set {
        // CheckNotNull throws on null, which keeps the non-null invariant that Equals, hashing and
        // serialization depend on.
        provider_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnString {
      get { return connString_; }
      set {
        connString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string InsString {
      get { return insString_; }
      set {
        insString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DbInsert1Request);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DbInsert1Request other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Equality compares the field values, not references, and then compares the unknown fields,
      // so two messages that differ only in unrecognized data are not equal.
      if (Provider != other.Provider) return false;
      if (ConnString != other.ConnString) return false;
      if (InsString != other.InsString) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Hashing starts at 1 and XORs in only non-empty strings. An all-empty message with no
      // unknown fields hashes to 1, consistent with Equals.
      int hash = 1;
      if (Provider.Length != 0) hash ^= Provider.GetHashCode();
      if (ConnString.Length != 0) hash ^= ConnString.GetHashCode();
      if (InsString.Length != 0) hash ^= InsString.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage sends the work back to InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Empty strings are skipped as proto3 defaults. The tag is the field number shifted left by
      // 3, OR'd with wire type 2 (length-delimited): 1<<3|2 = 10, 2<<3|2 = 18, 3<<3|2 = 26.
      if (Provider.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Provider);
      }
      if (ConnString.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ConnString);
      }
      if (InsString.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(InsString);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Provider.Length != 0) {
        // Each present field costs one tag byte plus a varint length prefix and its UTF-8 bytes.
        // For example, Provider "abc" costs 1 + 1 + 3 = 5 bytes. The empty-string conditions here
        // must match InternalWriteTo.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Provider);
      }
      if (ConnString.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnString);
      }
      if (InsString.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(InsString);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DbInsert1Request other) {
      // Merging from null does nothing.
      if (other == null) {
        return;
      }
      // Only non-empty source fields overwrite, so a merge can never reset a field to empty.
      if (other.Provider.Length != 0) {
        Provider = other.Provider;
      }
      if (other.ConnString.Length != 0) {
        ConnString = other.ConnString;
      }
      if (other.InsString.Length != 0) {
        InsString = other.InsString;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags, including a known field number sent with a different wire type,
            // are kept rather than dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // If a field appears more than once, the later value overwrites the earlier one, so the
          // last occurrence wins.
          case 10: {
            Provider = input.ReadString();
            break;
          }
          case 18: {
            ConnString = input.ReadString();
            break;
          }
          case 26: {
            InsString = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
