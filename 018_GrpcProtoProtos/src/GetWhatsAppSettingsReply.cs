/*
 * Holds a protobuf reply carrying one optional nested WhatsAppSettingProto in field 1, plus any
 * unrecognized fields read from the wire so that they survive a round trip. Parsing goes through
 * the static Parser or MergeFrom(CodedInputStream), both of which end in InternalMergeFrom.
 * Writing goes through WriteTo into InternalWriteTo, and CalculateSize predicts the byte count.
 * Clone, Equals and GetHashCode treat the nested message and the unknown fields as the whole
 * state. A null WhatsApp means the field is absent, so it is neither written nor counted.
 */
namespace GrpcProto.Protos;

using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;

public sealed class GetWhatsAppSettingsReply : Google.Protobuf.IMessage<GetWhatsAppSettingsReply>
    , Google.Protobuf.IMessage
                                             , System.IEquatable<GetWhatsAppSettingsReply>
                                             , Google.Protobuf.IDeepCloneable<
                                                 GetWhatsAppSettingsReply>
                                             , Google.Protobuf.IBufferMessage {
    /// <summary>Field number for the "WhatsApp" field.</summary>
    public const int WhatsAppFieldNumber = 1;

    /// <summary>
    /// One parser instance is shared by every caller; its factory makes an empty reply, and the
    /// input bytes are then merged into that reply.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<GetWhatsAppSettingsReply> _parser = new Google.Protobuf.MessageParser<GetWhatsAppSettingsReply>(() => new GetWhatsAppSettingsReply());

    /// <summary>
    /// Stays null until an unrecognized tag is read or merged in, so every use below checks for
    /// null first.
    /// </summary>
    private Google.Protobuf.UnknownFieldSet _unknownFields;

    /// <summary>
    /// Null means field 1 is absent; a non-null instance, even an empty one, is written to the
    /// wire.
    /// </summary>
    private WhatsAppSettingProto whatsApp_;

    /// <summary>Constructor.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetWhatsAppSettingsReply() {
    }

    /// <summary>Copy constructor.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetWhatsAppSettingsReply(GetWhatsAppSettingsReply other) : this() {
        _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        // The nested message is cloned rather than shared, so later changes to the copy's settings
        // do not reach the original.
        WhatsApp = other.whatsApp_ != null ? other.WhatsApp.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public WhatsAppSettingProto WhatsApp {
        get {
            return whatsApp_;
        }

        set {
            whatsApp_ = value;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.MessageParser<GetWhatsAppSettingsReply> Parser
    {
        get {
            return _parser;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
        get {
            // Finds this message's descriptor by its position, 40, in the HelpersReflection file
            // descriptor's message types, so the index has to match this message's place in that
            // list.
            return HelpersReflection.Descriptor.MessageTypes[40];
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
        get {
            return Descriptor;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public GetWhatsAppSettingsReply Clone() {
        return new GetWhatsAppSettingsReply(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
        return Equals(other as GetWhatsAppSettingsReply);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(GetWhatsAppSettingsReply other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }

        if (ReferenceEquals(other, this)) {
            return true;
        }

        // Compares the nested settings with their own Equals, so two replies holding equal
        // settings in different instances are equal; the unknown fields must match as well.
        if (!object.Equals(WhatsApp, other.WhatsApp)) return false;
        return object.Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
        int hash = 1;
        // Starts from 1 and XORs in only the parts that are present, so an empty reply hashes to
        // 1, which agrees with Equals treating two empty replies as equal.
        if (whatsApp_ != null) hash ^= WhatsApp.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
        return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalWriteTo(ref Google.Protobuf.WriteContext output) {
        if (whatsApp_ != null) {
            // Tag 10 encodes field 1 with wire type 2 (length-delimited): (1 << 3) | 2 = 10.
            output.WriteRawTag(10);
            output.WriteMessage(WhatsApp);
        }

        if (_unknownFields != null) {
            // Unknown fields are written after the known field, so bytes this class could not
            // interpret are passed along unchanged.
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
        int size = 0;
        if (whatsApp_ != null) {
            // The 1 is the one-byte tag 10. ComputeMessageSize adds the length prefix and the
            // nested bytes, so a 5-byte nested message gives 1 + 1 + 5 = 7.
            size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(WhatsApp);
        }

        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }

        return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(GetWhatsAppSettingsReply other) {
        if (other == null) {
            return;
        }

        // The nested message is merged field by field into any existing instance rather than
        // replacing it; if the other reply lacks field 1, this reply's settings stay as they are.
        if (other.whatsApp_ != null) {
            if (whatsApp_ == null) {
                WhatsApp = new WhatsAppSettingProto();
            }

            WhatsApp.MergeFrom(other.WhatsApp);
        }

        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void Google.Protobuf.IBufferMessage.InternalMergeFrom(ref Google.Protobuf.ParseContext input) {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Any tag other than 10 is stored in the unknown-field set rather than
                    // dropped, so WriteTo can emit it again.
                    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    // If field 1 appears more than once in the input, each occurrence is merged
                    // into the same instance instead of the last one winning outright.
                    if (whatsApp_ == null) {
                        WhatsApp = new WhatsAppSettingProto();
                    }

                    input.ReadMessage(WhatsApp);
                    break;
                }
            }
        }
    }
}
