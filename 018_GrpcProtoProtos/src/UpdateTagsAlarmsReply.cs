/*
 * Defines a protobuf message with one boolean field, number 1, plus a set of unknown fields kept
 * from parsing. Parsing through Parser or MergeFrom(CodedInputStream) goes into InternalMergeFrom,
 * which reads tags until the input ends. WriteTo goes into InternalWriteTo. CalculateSize must
 * agree with what InternalWriteTo emits, and both skip the field when it is false. Equality,
 * hashing, cloning and merging all include the unknown fields along with HasUpdated.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace GrpcProto.Protos
{
    public sealed partial class UpdateTagsAlarmsReply : pb::IMessage<UpdateTagsAlarmsReply>
        , pb::IBufferMessage
    {
      /// <summary>
      /// Shared parser whose factory makes a fresh empty instance for each message it parses.
      /// </summary>
      private static readonly pb::MessageParser<UpdateTagsAlarmsReply> _parser = new pb::MessageParser<UpdateTagsAlarmsReply>(() => new UpdateTagsAlarmsReply());
      /// <summary>
      /// Holds fields read from input whose tags this type does not recognize; it stays null until
      /// one is met, and every member checks for null before using it.
      /// </summary>
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<UpdateTagsAlarmsReply> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // The descriptor is taken by position from the file-level descriptor list, so it depends
        // on the message order there.
        get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[35]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public UpdateTagsAlarmsReply() {
        // Hook for another partial declaration; if none implements OnConstruction, the call does
        // nothing.
        OnConstruction();
      }

      partial void OnConstruction();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public UpdateTagsAlarmsReply(UpdateTagsAlarmsReply other) : this() {
        hasUpdated_ = other.hasUpdated_;
        // The unknown field set goes through UnknownFieldSet.Clone instead of being assigned by
        // reference.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public UpdateTagsAlarmsReply Clone() {
        return new UpdateTagsAlarmsReply(this);
      }

      /// <summary>Field number for the "HasUpdated" field.</summary>
      public const int HasUpdatedFieldNumber = 1;
      private bool hasUpdated_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool HasUpdated {
        get { return hasUpdated_; }
        set {
          hasUpdated_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override bool Equals(object other) {
        // An argument of any other type becomes null through the as cast and so compares unequal.
        return Equals(other as UpdateTagsAlarmsReply);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(UpdateTagsAlarmsReply other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (HasUpdated != other.HasUpdated) return false;
        // Two messages with equal HasUpdated still differ if they carried different unknown
        // fields.
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // False adds nothing, so a default message with no unknown fields hashes to 1.
        if (HasUpdated != false) hash ^= HasUpdated.GetHashCode();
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
        // Hands off to the buffer-based writer InternalWriteTo.
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // False is the proto3 default and is left off the wire; a reader gets false back when the
        // field is absent.
        if (HasUpdated != false) {
          // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint): (1 << 3) |
          // 0 = 8.
          output.WriteRawTag(8);
          output.WriteBool(HasUpdated);
        }
        if (_unknownFields != null) {
          // Unknown fields are written after the known one, so fields this type does not know
          // survive a parse-and-write round trip.
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (HasUpdated != false) {
          // One byte for tag 8 and one byte for the bool's varint, giving 2 when true.
          size += 1 + 1;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(UpdateTagsAlarmsReply other) {
        if (other == null) {
          return;
        }
        // Only true is copied, so merging a message whose flag is false never clears a true flag
        // here.
        if (other.HasUpdated != false) {
          HasUpdated = other.HasUpdated;
        }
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
        // ReadTag yields 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              // Any tag other than 8, including field 1 with an unexpected wire type, is kept as
              // unknown rather than dropped.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              // Repeated occurrences of field 1 overwrite each other, so the last one read wins.
              HasUpdated = input.ReadBool();
              break;
            }
          }
        }
      }

    }
}
