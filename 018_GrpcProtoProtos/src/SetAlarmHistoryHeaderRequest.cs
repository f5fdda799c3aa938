/*
 * Defines a protobuf message that carries two strings, an alarm name and a connection item, and
 * converts it to and from the protobuf binary format. Reading goes through Parser or
 * MergeFrom(CodedInputStream), which reach InternalMergeFrom; writing goes through WriteTo, which
 * reaches InternalWriteTo, and CalculateSize predicts the byte count that InternalWriteTo
 * produces. An empty string is the default value, so an empty field is never written, hashed or
 * merged. Any field whose tag is not recognized is kept in _unknownFields, so it survives being
 * read and written again.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
#region Messages

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public sealed class SetAlarmHistoryHeaderRequest : pb::IMessage<SetAlarmHistoryHeaderRequest>, pb::IBufferMessage {
      /// <summary>
      /// The shared parser makes a new empty instance for each message it reads and then fills it
      /// through InternalMergeFrom.
      /// </summary>
      private static readonly pb::MessageParser<SetAlarmHistoryHeaderRequest> _parser = new pb::MessageParser<SetAlarmHistoryHeaderRequest>(() => new SetAlarmHistoryHeaderRequest());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pb::MessageParser<SetAlarmHistoryHeaderRequest> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public static pbr::MessageDescriptor Descriptor {
        // The descriptor is looked up by position, so 15 has to match this message's place in the
        // message list of the Alarms descriptor.
        get { return global::GrpcProto.Protos.AlarmsReflection.Descriptor.MessageTypes[15]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public SetAlarmHistoryHeaderRequest() {
        // Both fields start as empty strings rather than null, so the Length checks below never
        // see null.
        alarmName_ = "";
        connectionItem_ = "";
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public SetAlarmHistoryHeaderRequest(SetAlarmHistoryHeaderRequest other) : this() {
        alarmName_ = other.alarmName_;
        connectionItem_ = other.connectionItem_;
        // The strings are immutable and can be shared, but the unknown fields are cloned so that
        // the copy and the source do not share one set.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public SetAlarmHistoryHeaderRequest Clone() {
        return new SetAlarmHistoryHeaderRequest(this);
      }

      public const int AlarmNameFieldNumber = 1;
      private string alarmName_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string AlarmName {
        get { return alarmName_; }
        set {
          // CheckNotNull throws on null, which keeps every field a non-null string and leaves
          // empty string as the only unset value.
          alarmName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      public const int ConnectionItemFieldNumber = 2;
      private string connectionItem_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public string ConnectionItem {
        get { return connectionItem_; }
        set {
          connectionItem_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override bool Equals(object other) {
        return Equals(other as SetAlarmHistoryHeaderRequest);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public bool Equals(SetAlarmHistoryHeaderRequest other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (AlarmName != other.AlarmName) return false;
        if (ConnectionItem != other.ConnectionItem) return false;
        // Unknown fields also count toward equality, so two messages with the same known fields
        // but different unrecognized data are not equal.
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public override int GetHashCode() {
        int hash = 1;
        // An empty string leaves the hash unchanged, so a message with all defaults hashes to 1,
        // which stays consistent with Equals.
        if (AlarmName.Length != 0) hash ^= AlarmName.GetHashCode();
        if (ConnectionItem.Length != 0) hash ^= ConnectionItem.GetHashCode();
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
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (AlarmName.Length != 0) {
          // 10 is the tag for field 1 with the length-delimited wire type: (1 << 3) | 2.
          output.WriteRawTag(10);
          output.WriteString(AlarmName);
        }
        if (ConnectionItem.Length != 0) {
          // 18 is the tag for field 2 with the same wire type: (2 << 3) | 2.
          output.WriteRawTag(18);
          output.WriteString(ConnectionItem);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public int CalculateSize() {
        int size = 0;
        if (AlarmName.Length != 0) {
          // One byte is added for the tag, plus the length prefix and the UTF-8 bytes; for
          // example, "abc" adds 1 + 1 + 3 = 5.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(AlarmName);
        }
        if (ConnectionItem.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnectionItem);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
      public void MergeFrom(SetAlarmHistoryHeaderRequest other) {
        if (other == null) {
          return;
        }
        // Only non-empty values overwrite, so merging a message with an empty field never clears a
        // value that is already set here.
        if (other.AlarmName.Length != 0) {
          AlarmName = other.AlarmName;
        }
        if (other.ConnectionItem.Length != 0) {
          ConnectionItem = other.ConnectionItem;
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
        // ReadTag returns 0 at the end of the input, which ends the loop; if a tag appears more
        // than once, the last value read wins.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // An unrecognized tag is stored in _unknownFields rather than dropped, so
              // InternalWriteTo writes it out again.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              // The value is assigned through the property setter, so it goes through the same
              // null check as any caller's assignment.
              AlarmName = input.ReadString();
              break;
            }
            case 18: {
              ConnectionItem = input.ReadString();
              break;
            }
          }
        }
      }

    }

    #endregion
}

#endregion Designer generated code
