/*
 * Holds one boolean request flag as a protocol buffer message and converts it to and from the wire
 * format. Reading goes through MergeFrom, which hands the stream to the parse context and ends in
 * InternalMergeFrom. Writing goes through WriteTo, which ends in InternalWriteTo, and
 * CalculateSize predicts the same byte count. The only state is the flag plus any fields this type
 * does not recognise. Both are carried through cloning, equality, hashing, merging and
 * serialisation, so unknown data survives a read-modify-write round trip. The flag follows proto3
 * rules: false is the default and is never written.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos {
  public sealed class StopRedundancyServerRequest : pb::IMessage<StopRedundancyServerRequest>, pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory makes an empty message that parsing then fills through
    /// MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<StopRedundancyServerRequest> _parser = new pb::MessageParser<StopRedundancyServerRequest>(() => new StopRedundancyServerRequest());
    /// <summary>
    /// Stays null until a tag outside this message's known field is read or merged in; each method
    /// below checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    
    /// <summary>Field number for the "clear_redundancy" field.</summary>
    public const int ClearRedundancyFieldNumber = 1;
    /// <summary>
    /// Backing store for field 1; false means unset and is left off the wire.
    /// </summary>
    private bool clearRedundancy_;
    /// <summary>
    /// Get the parser.
    /// 
    /// Returns:
    ///   Parser
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StopRedundancyServerRequest> Parser { get { return _parser; } }

    /// <summary>
    /// Get the descriptor.
    /// 
    /// Returns:
    ///   Descriptor
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 1 picks the second message type listed in the file descriptor, so reordering
      // messages in the proto definition changes which descriptor this returns.
      get { return global::GrpcProto.Protos.MasterListenerReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Constructs a new StopRedundancyServerRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StopRedundancyServerRequest() {
    }

    /// <summary>
    /// Clones a StopRedundancyServerRequest.
    /// 
    /// Args:
    ///   other: StopRedundancyServerRequest message
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StopRedundancyServerRequest(StopRedundancyServerRequest other) : this() {
      clearRedundancy_ = other.clearRedundancy_;
      // Clones the unknown fields so the copy does not share that set with the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Clones the StopRedundancyServerRequest.
    /// 
    /// Returns:
    ///   StopRedundancyServerRequest instance
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StopRedundancyServerRequest Clone() {
      return new StopRedundancyServerRequest(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool ClearRedundancy {
      get { return clearRedundancy_; }
      set {
        clearRedundancy_ = value;
      }
    }

    /// <summary>
    /// Compares StopRedundancyServerRequest with other for equality.
    /// 
    /// Args:
    ///   other: StopRedundancyServerRequest message
    /// 
    /// Returns:
    ///   true if equals, false otherwise
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The `as` cast turns any other type into null, which the typed overload treats as unequal.
      return Equals(other as StopRedundancyServerRequest);
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StopRedundancyServerRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ClearRedundancy != other.ClearRedundancy) return false;
      // The static object.Equals copes with both sides being null, so two messages without unknown
      // fields still compare equal.
      return Equals(_unknownFields, other._unknownFields);
    }
    
    /// <summary>
    /// Gets the hash code.
    /// 
    /// Returns:
    ///   hash code
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Skipping the default keeps the hash of an empty message at 1. Two messages that Equals
      // calls equal therefore hash alike.
      if (ClearRedundancy != default) {
        hash ^= ClearRedundancy.GetHashCode();
      }
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Gets the string representation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON meant for diagnostics, not for parsing back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Delegates to the buffer-based path, which ends in InternalWriteTo.
      output.WriteRawMessage(this);
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ClearRedundancy != default) {
        // Tag 8 is field number 1 shifted left three bits, OR wire type 0 for varint. A true flag
        // is therefore written as the bytes 8 and 1.
        output.WriteRawTag(8);
        output.WriteBool(ClearRedundancy);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }
    
    /// <summary>
    /// Calculates the size of the message.
    /// 
    /// Returns:
    ///   Number of bytes calculated
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ClearRedundancy != default) {
        // One byte is for tag 8 and one for the varint bool, so a true flag costs 2 bytes and a
        // false one costs 0. This count must match what InternalWriteTo writes.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Merges a StopRedundancyServerRequest from other.
    /// 
    /// Args:
    ///   other: StopRedundancyServerRequest message
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StopRedundancyServerRequest other) {
      if (other == null) {
        return;
      }
      // Only a true value is copied, so merging in a message whose flag is false never clears a
      // true flag here.
      if (other.ClearRedundancy != default) {
        ClearRedundancy = other.ClearRedundancy;
      }
      // Adds the other message's unknown fields to this one's, creating the set if this side had
      // none.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Merges the input stream into this message.
    /// 
    /// Args:
    ///   input: stream containing the protocol-buffer-format message
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // Routes through the parse context so that reading ends in InternalMergeFrom.
      input.ReadRawMessage(this);
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which stops the loop. Values already present in
      // this message stay unless the input overwrites them.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag other than 8 is kept verbatim in the unknown set instead of being dropped,
            // so it is written back out later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // If field 1 appears more than once in the input, each read overwrites the last, so
            // the final occurrence wins.
            ClearRedundancy = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}
