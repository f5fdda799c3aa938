/*
 * RunRequest is a protobuf message that carries a prediction name, an ordered list of string
 * inputs and a boolean flag. Callers fill it through the properties. WriteTo and CalculateSize
 * both walk the fields in the same order and skip default values, so the size they compute matches
 * the bytes that get written. Parsing goes through Parser or MergeFrom into InternalMergeFrom,
 * which matches each wire tag to a field. Any tag it doesn't recognise is kept in _unknownFields
 * and written back out on re-serialization.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public sealed partial class RunRequest : pb::IMessage<RunRequest>, pb::IBufferMessage {
    /// <summary>
    /// The parser's factory makes a fresh empty RunRequest for each parse and then merges the
    /// incoming bytes into it.
    /// </summary>
    private static readonly pb::MessageParser<RunRequest> _parser = new pb::MessageParser<RunRequest>(() => new RunRequest());
    /// <summary>
    /// This stays null until an unrecognised tag is parsed or merged in; Equals, GetHashCode,
    /// CalculateSize and InternalWriteTo all allow for null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pb::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<RunRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is the first message type in the MachineLearning reflection descriptor.
      get { return global::GrpcProto.Protos.MachineLearningReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RunRequest() {
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RunRequest(RunRequest other) : this() {
      predictionName_ = other.predictionName_;
      // The list is cloned so the copy and the source don't share one mutable list of inputs.
      inputs_ = other.inputs_.Clone();
      useInputParam_ = other.useInputParam_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public RunRequest Clone() {
      return new RunRequest(this);
    }

    /// <summary>Field number for the "predictionName" field.</summary>
    public const int PredictionNameFieldNumber = 1;
    private string predictionName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PredictionName {
      get { return predictionName_; }
      set {
        // Null is rejected here, and the empty string is the field's default, meaning "not set" on
        // the wire.
        predictionName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "inputs" field.</summary>
    public const int InputsFieldNumber = 2;
    private static readonly pb::FieldCodec<string> _repeated_inputs_codec
        = pb::FieldCodec.ForString(18);
    /// <summary>
    /// The list is readonly and has no setter, so callers change inputs in place with Add, Clear
    /// and similar calls.
    /// </summary>
    private readonly pbc::RepeatedField<string> inputs_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public pbc::RepeatedField<string> Inputs {
      get { return inputs_; }
    }

    /// <summary>Field number for the "useInputParam" field.</summary>
    public const int UseInputParamFieldNumber = 3;
    private bool useInputParam_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool UseInputParam {
      get { return useInputParam_; }
      set {
        useInputParam_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as RunRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(RunRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (PredictionName != other.PredictionName) return false;
      // RepeatedField equality compares element by element, in order.
      if(!inputs_.Equals(other.inputs_)) return false;
      if (UseInputParam != other.UseInputParam) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Default values are left out, so two messages that Equals treats as equal also get the same
      // hash.
      if (PredictionName.Length != 0) hash ^= PredictionName.GetHashCode();
      hash ^= inputs_.GetHashCode();
      if (UseInputParam != false) hash ^= UseInputParam.GetHashCode();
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
      // WriteRawMessage sends the write on to InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (PredictionName.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2.
        output.WriteRawTag(10);
        output.WriteString(PredictionName);
      }
      // Each element is written as tag 18 plus a length prefix, and an empty list writes nothing.
      inputs_.WriteTo(ref output, _repeated_inputs_codec);
      if (UseInputParam != false) {
        // Tag 24 is (field 3 << 3) | wire type 0 (varint); false is never written.
        output.WriteRawTag(24);
        output.WriteBool(UseInputParam);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (PredictionName.Length != 0) {
        // The size is one tag byte plus the length prefix plus the UTF-8 bytes; for example, "abc"
        // gives 1 + 1 + 3 = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PredictionName);
      }
      size += inputs_.CalculateSize(_repeated_inputs_codec);
      if (UseInputParam != false) {
        // The size is one tag byte plus one varint byte holding true.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(RunRequest other) {
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so an empty name or a false flag in other can't clear
      // values already set here.
      if (other.PredictionName.Length != 0) {
        PredictionName = other.PredictionName;
      }
      // Inputs are appended, not replaced: merging ["b"] into ["a"] gives ["a","b"].
      inputs_.Add(other.inputs_);
      if (other.UseInputParam != false) {
        UseInputParam = other.UseInputParam;
      }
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
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      // Wire type 4 ends a group, so control returns to the enclosing parser.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Unrecognised tags are kept so they survive a round trip.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If field 1 appears more than once, the last value read wins.
            PredictionName = input.ReadString();
            break;
          }
          case 18: {
            // Repeated occurrences of field 2 keep appending to the list.
            inputs_.AddEntriesFrom(ref input, _repeated_inputs_codec);
            break;
          }
          case 24: {
            // Only tag 24 (varint) is read as the flag; any other encoding of field 3 falls to the
            // default case.
            UseInputParam = input.ReadBool();
            break;
          }
        }
      }
    }
  }
}

#endregion Designer generated code
