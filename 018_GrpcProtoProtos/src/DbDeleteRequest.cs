/*
 * A protobuf message carrying two string fields, a connection parameter and a delete string, with
 * binary encoding, parsing, merging, cloning and value equality. Serialization runs from WriteTo
 * into InternalWriteTo, and parsing runs from MergeFrom(CodedInputStream) into InternalMergeFrom.
 * CalculateSize must count exactly the bytes that InternalWriteTo writes. A field left at the
 * empty string is left out of the wire form. Tags this class does not know are kept in
 * _unknownFields, so they are written back out again on serialization.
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
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public sealed class DbDeleteRequest : pb::IMessage<DbDeleteRequest>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory gives the shared parser a fresh, empty instance to fill on each parse.
    /// </summary>
    private static readonly pb::MessageParser<DbDeleteRequest> _parser = new pb::MessageParser<DbDeleteRequest>(() => new DbDeleteRequest());
    /// <summary>
    /// This stays null until an unknown tag is read or merged in, so every method that uses it
    /// checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<DbDeleteRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 12 selects this message from the file descriptor's message list, so the index and
      // that list must stay in step.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.MessageTypes[12]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbDeleteRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbDeleteRequest(DbDeleteRequest other) : this() {
      // Strings are immutable, so copying the references gives an independent copy. Only the
      // unknown-field set needs an explicit clone.
      connParameter_ = other.connParameter_;
      delString_ = other.delString_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public DbDeleteRequest Clone() {
      return new DbDeleteRequest(this);
    }

    /// <summary>Field number for the "conn_parameter" field.</summary>
    public const int ConnParameterFieldNumber = 1;
    private string connParameter_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ConnParameter {
      get { return connParameter_; }
      set {
        // CheckNotNull throws on null, so the field never holds null. The empty string is the
        // default and is treated as "not set".
        connParameter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "delString" field.</summary>
    public const int DelStringFieldNumber = 2;
    private string delString_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string DelString {
      get { return delString_; }
      set {
        delString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DbDeleteRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(DbDeleteRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // C# == on strings compares their contents, so two distinct but equal strings match.
      if (ConnParameter != other.ConnParameter) return false;
      if (DelString != other.DelString) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Empty fields add nothing to the hash, so a message with no fields set and no unknown
      // fields hashes to 1.
      if (ConnParameter.Length != 0) hash ^= ConnParameter.GetHashCode();
      if (DelString.Length != 0) hash ^= DelString.GetHashCode();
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
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ConnParameter.Length != 0) {
        // Tag 10 is field number 1 shifted left by 3, OR wire type 2 (length-delimited): 1<<3|2 =
        // 10.
        output.WriteRawTag(10);
        output.WriteString(ConnParameter);
      }
      if (DelString.Length != 0) {
        // Tag 18 is field 2 with the same wire type: 2<<3|2 = 18.
        output.WriteRawTag(18);
        output.WriteString(DelString);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ConnParameter.Length != 0) {
        // One byte covers the single-byte tag, and ComputeStringSize adds the length prefix plus
        // the UTF-8 bytes. For "abc" that gives 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnParameter);
      }
      if (DelString.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(DelString);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(DbDeleteRequest other) {
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite, so an empty field in other can never clear a value
      // already set here.
      if (other.ConnParameter.Length != 0) {
        ConnParameter = other.ConnParameter;
      }
      if (other.DelString.Length != 0) {
        DelString = other.DelString;
      }
      // Unknown fields from both messages are combined rather than replaced.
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag other than 10 or 18 is stored with its data, so fields from a newer schema
            // survive a round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same tag appears more than once, each read overwrites the last, so the final
            // occurrence wins.
            ConnParameter = input.ReadString();
            break;
          }
          case 18: {
            DelString = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
