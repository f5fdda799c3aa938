/*
 * Serves as the request message of the seek call. It declares no fields of its own, so its whole
 * content is the set of unknown fields read from the wire. Parsing goes through
 * MergeFrom(CodedInputStream) into the library, which calls back InternalMergeFrom to gather each
 * tag into _unknownFields. Writing goes through WriteTo, which calls back InternalWriteTo to emit
 * them again. Clone, Equals, GetHashCode, CalculateSize and both MergeFrom overloads all work on
 * that one field, so unread data is carried through a round trip.
 */
#pragma warning disable 0414, 1591, 8981, 0612
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos
{
#region Messages
public sealed class PositionRequest : pb::IMessage<PositionRequest>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared by every parse; its factory hands each parse a fresh empty instance to merge into.
    /// </summary>
    private static readonly pb::MessageParser<PositionRequest> _parser = new pb::MessageParser<PositionRequest>(() => new PositionRequest());
    /// <summary>
    /// Stays null until a field is read or merged, so each method below checks for null or passes
    /// it on.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<PositionRequest> Parser
    {
        get { return _parser; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor
    {
        get { return global::GrpcProto.Protos.VideoplayerReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PositionRequest()
    {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public PositionRequest(PositionRequest other) : this()
    {
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public PositionRequest Clone()
    {
        return new PositionRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as PositionRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(PositionRequest other)
    {
        if (ReferenceEquals(other, null)) return false;

        if (ReferenceEquals(other, this)) return true;
        // Equality rests only on the unknown fields, so two instances that read nothing both hold
        // null here and compare equal.
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        // Starts at 1 and mixes in the unknown-field hash only when it is present, so an empty
        // message hashes to 1, in step with the null-equals-null case in Equals.
        var hash = 1;
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }

        return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString()
    {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output)
    {
        // Hands off to the library, which calls InternalWriteTo below with a write context.
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize()
    {
        var size = 0;
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }

        // An empty message sizes to 0 and goes on the wire as an empty payload.
        return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(PositionRequest other)
    {
        // A null source is ignored instead of throwing.
        if (other == null)
        {
            return;
        }

        // Replaces this message's unknown set with the result of combining it with the other
        // message's set.
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        // ReadTag gives 0 at the end of input, which ends the loop. A tag whose low three bits are
        // 4 marks an end group, so tag 12 (field 1, wire type 4) stops reading.
        while ((tag = input.ReadTag()) != 0)
            if ((tag & 7) == 4)
            {
                // Abort on any end group tag.
                return;
            }
            else
            {
                // No field number is recognised here, so each other tag is kept as an unknown
                // field. For example, tag 8 (field 1, wire type 0) is stored with its varint
                // value, not dropped.
                _unknownFields =
                    pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
    }
}
#endregion
}

#endregion Designer generated code
