/*
 * Defines a protobuf message with two string fields, numbered 1 and 2, that is built, copied,
 * compared, sized, written and parsed through the Google.Protobuf runtime. Both fields start as
 * empty strings, and their setters reject null, so every method can test `Length` without a null
 * check. Writing goes from `WriteTo` to `InternalWriteTo`, and parsing goes from
 * `MergeFrom(CodedInputStream)` to `InternalMergeFrom`. Any fields with tags the class does not
 * recognise are kept in `_unknownFields`, so they survive a parse and re-write.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

namespace GrpcProto.Protos
{
#region Messages

public sealed class DbInsertRequest : pb::IMessage<DbInsertRequest>
    , pb::IBufferMessage
{
    /// <summary>
    /// One parser is shared by all callers, and its factory creates a fresh empty instance for each
    /// parse.
    /// </summary>
    private static readonly pb::MessageParser<DbInsertRequest> _parser = new pb::MessageParser<DbInsertRequest>(() => new DbInsertRequest());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pb::MessageParser<DbInsertRequest> Parser { get { return _parser; } }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static pbr::MessageDescriptor Descriptor
    {
        // Index 10 picks this message by its position in the file descriptor's message list, so
        // the index must follow the declaration order.
        get { return DbconnectionReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    pbr::MessageDescriptor pb::IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public DbInsertRequest()
    {
        // Empty strings are the proto3 defaults and keep the non-null invariant that the `Length`
        // checks below rely on.
        ConnParameter_ = "";
        InsString_ = "";
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public DbInsertRequest(DbInsertRequest other) : this()
    {
        ConnParameter_ = other.ConnParameter_;
        InsString_ = other.InsString_;
        // The unknown-field set is cloned so that changes to the copy do not reach the source.
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public DbInsertRequest Clone()
    {
        return new DbInsertRequest(this);
    }

    public const int ConnParameterFieldNumber = 1;
    private string ConnParameter_;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string ConnParameter
    {
        get { return ConnParameter_; }
        set
        {
            // Null is rejected, so a field can be cleared only by assigning "".
            ConnParameter_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    public const int InsStringFieldNumber = 2;
    private string InsString_;

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public string InsString
    {
        get { return InsString_; }
        set
        {
            InsString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override bool Equals(object other)
    {
        return Equals(other as DbInsertRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool Equals(DbInsertRequest other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        // The `!=` operator on strings compares them ordinally, by character.
        if (ConnParameter != other.ConnParameter) return false;
if (InsString != other.InsString) return false;
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override int GetHashCode()
    {
        int hash = 1;
        // Empty fields add nothing to the hash, so two instances that are equal by `Equals` hash
        // the same.
        if (ConnParameter.Length != 0) hash ^= ConnParameter.GetHashCode();
        if (InsString.Length != 0) hash ^= InsString.GetHashCode();
        if (_unknownFields != null)
        {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public override string ToString()
    {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void WriteTo(pb::CodedOutputStream output)
    {
        // `WriteRawMessage` calls back into `InternalWriteTo` below.
        output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
    {
      if (ConnParameter.Length != 0) {
        // Tag 10 is (field 1 << 3) | wire type 2, the length-delimited type; for field 2 that
        // gives (2 << 3) | 2 = 18.
        output.WriteRawTag(10);
        output.WriteString(ConnParameter);
      }
      // An empty string is not written, so a default value takes no bytes on the wire.
      if (InsString.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(InsString);
      }
      // Fields kept from parsing are written after the known fields.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int CalculateSize()
    {
        int size = 0;
        if (ConnParameter.Length != 0) {
            // The 1 is the one-byte tag, and `ComputeStringSize` adds the length prefix and the
            // UTF-8 bytes; for example, "abc" costs 1 + 1 + 3 = 5 bytes.
            size += 1 + pb::CodedOutputStream.ComputeStringSize(ConnParameter);
        }
        if (InsString.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(InsString);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(DbInsertRequest other)
    {
        if (other == null)
        {
            return;
        }
        // An empty value in `other` leaves this field unchanged, so a merge can set fields but
        // never clear them.
        if (other.ConnParameter.Length != 0) {
            ConnParameter = other.ConnParameter;
        }
        if (other.InsString.Length != 0) {
            InsString = other.InsString;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public void MergeFrom(pb::CodedInputStream input)
    {
        // The stream is read through `InternalMergeFrom`, which fills this instance in place.
        input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
    {
        uint tag;
        // `ReadTag` returns 0 at the end of the input, which ends the loop.
        while ((tag = input.ReadTag()) != 0)
        {
            switch(tag) {
                default:
                    // A tag that does not match 10 or 18 is stored instead of dropped, and that
                    // includes field 1 or 2 sent with a different wire type.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
                case 10: {
                    ConnParameter = input.ReadString();
                    break;
                }
                case 18: {
                    // If a field appears more than once in the input, the last value read wins.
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
