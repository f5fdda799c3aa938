/*
 * Holds the protobuf reflection metadata for a reports service and the PrintRequest message, which
 * carries one report file name. The static ReportsReflection constructor turns an embedded
 * serialized descriptor into a FileDescriptor and binds six message classes to it by position, so
 * PrintRequest.Descriptor, which reads index 0, depends on that order. PrintRequest writes through
 * WriteTo into InternalWriteTo and parses through MergeFrom(CodedInputStream) into
 * InternalMergeFrom. CalculateSize has to report exactly the bytes InternalWriteTo emits. An empty
 * file name counts as unset, so it is neither written, hashed nor merged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

  public abstract class ReportsReflection {

    #region Descriptor
    /// <summary>
    /// Assigned once by the static constructor before any member of the class is first used, and
    /// read-only afterwards through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;
    #endregion

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    static ReportsReflection() {
      // The Base64 text decodes to the serialized descriptor bytes; the type list below is matched
      // to its messages by position, so the two must stay in step.
      byte[] descriptorData = global::System.Convert.FromBase64String(string.Concat(
        "ChRQcm90b3MvcmVwb3J0cy5wcm90bxIHcmVwb3J0cyImCgxQcmludFJlcXVl",
        "c3QSFgoOcmVwb3J0RmlsZU5hbWUYASABKAkiUAoTQ2hhbmdlRm9ybWF0UmVx",
        "dWVzdBIWCg5yZXBvcnRGaWxlTmFtZRgBIAEoCRIRCgluZXdGb3JtYXQYAiAB",
        "KAkSDgoGZGVsZXRlGAMgASgIIjMKD1NhdmVGaWxlUmVxdWVzdBISCgpyZXBv",
        "cnRGaWxlGAEgASgJEgwKBHBhdGgYAiABKAkiDAoKUHJpbnRSZXBseSITChFD",
        "aGFuZ2VGb3JtYXRSZXBseSIPCg1TYXZlRmlsZVJlcGx5MsYBCgdSZXBvcnRz",
        "EjMKBVByaW50EhUucmVwb3J0cy5QcmludFJlcXVlc3QaEy5yZXBvcnRzLlBy",
        "aW50UmVwbHkSSAoMQ2hhbmdlRm9ybWF0EhwucmVwb3J0cy5DaGFuZ2VGb3Jt",
        "YXRSZXF1ZXN0GhoucmVwb3J0cy5DaGFuZ2VGb3JtYXRSZXBseRI8CghTYXZl",
        "RmlsZRIYLnJlcG9ydHMuU2F2ZUZpbGVSZXF1ZXN0GhYucmVwb3J0cy5TYXZl",
        "RmlsZVJlcGx5QhOqAhBHcnBjUHJvdG8uUHJvdG9zYgZwcm90bzM="));
      // The empty array means the descriptor has no dependencies. Each GeneratedClrTypeInfo pairs
      // a CLR type with its parser and the C# property names of its fields, and the reply types
      // pass null because they declare no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PrintRequest), global::GrpcProto.Protos.PrintRequest.Parser, new[]{ "ReportFileName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeFormatRequest), global::GrpcProto.Protos.ChangeFormatRequest.Parser, new[]{ "ReportFileName", "NewFormat", "Delete" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveFileRequest), global::GrpcProto.Protos.SaveFileRequest.Parser, new[]{ "ReportFile", "Path" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.PrintReply), global::GrpcProto.Protos.PrintReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.ChangeFormatReply), global::GrpcProto.Protos.ChangeFormatReply.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::GrpcProto.Protos.SaveFileReply), global::GrpcProto.Protos.SaveFileReply.Parser, null, null, null, null, null)
          }));
    }
  }

  #region Messages
  /// <summary>
  /// The request message containing the filename to print
  /// </summary>
  public sealed class PrintRequest : pb::IMessage<PrintRequest>
      , pb::IBufferMessage
  {
    #region Static variables
    /// <summary>
    /// The factory yields empty instances that parsing then fills through MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PrintRequest> _parser = new pb::MessageParser<PrintRequest>(() => new PrintRequest());
    #endregion
    #region Fields
    /// <summary>
    /// Stays null until parsing meets a tag this class does not handle; it keeps those fields so
    /// they are written back out unchanged.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<PrintRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 because PrintRequest is the first entry in the type list registered by
      // ReportsReflection.
      get { return global::GrpcProto.Protos.ReportsReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    #region Constructors
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PrintRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public PrintRequest(PrintRequest other) : this() {
      // Strings are immutable, so sharing the reference is enough for a copy.
      reportFileName_ = other.reportFileName_;
      // Cloned rather than shared, so merging into the copy's unknown fields does not change the
      // original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PrintRequest Clone() {
      return new PrintRequest(this);
    }
    #endregion

    #region Public properties
    /// <summary>Field number for the "reportFileName" field.</summary>
    public const int ReportFileNameFieldNumber = 1;
    /// <summary>
    /// Starts empty, never null, so the Length checks below never throw.
    /// </summary>
    private string reportFileName_ = "";
    /// <summary>
    /// File name of the file to print
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ReportFileName {
      get { return reportFileName_; }
      set {
        // Rejects null with an ArgumentNullException, keeping the field non-null.
        reportFileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as PrintRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(PrintRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Ordinal string comparison, so names that differ only in case are unequal.
      if (ReportFileName != other.ReportFileName) return false;
      // Two messages that both have no unknown fields (both null) compare equal here.
      return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // An empty name leaves the hash at 1, which matches Equals treating two empty names as
      // equal.
      if (ReportFileName.Length != 0) hash ^= ReportFileName.GetHashCode();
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
      // WriteRawMessage calls back into InternalWriteTo through the IBufferMessage interface.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (ReportFileName.Length != 0) {
        // Tag 10 is field number 1 shifted left three bits, OR'd with wire type 2
        // (length-delimited): (1 << 3) | 2 = 10.
        output.WriteRawTag(10);
        output.WriteString(ReportFileName);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ReportFileName.Length != 0) {
        // One byte for tag 10 plus the length prefix and UTF-8 bytes; for "a.pdf" that is 1 + (1 +
        // 5) = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ReportFileName);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(PrintRequest other) {
      // Merging null is a no-op instead of an error.
      if (other == null) {
        return;
      }
      // An empty name in the source is treated as unset and does not overwrite a value already
      // present here.
      if (other.ReportFileName.Length != 0) {
        ReportFileName = other.ReportFileName;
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
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            // Any tag other than 10, including field 1 sent with a different wire type, is stored
            // as an unknown field instead of being dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the field appears more than once, each read replaces the previous one, so the
            // last value wins.
            ReportFileName = input.ReadString();
            break;
          }
        }
      }
    }
  }
  #endregion

}

#endregion Designer generated code
