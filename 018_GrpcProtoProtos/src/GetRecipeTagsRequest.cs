/*
 * A protobuf message with a single string field, the recipe name (field number 1), plus a set of
 * unknown fields that survive a parse-and-write round trip. Reading goes through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which walks tags until the input ends.
 * Writing goes through WriteTo into InternalWriteTo. CalculateSize must report exactly the byte
 * count InternalWriteTo emits. An empty name is the default: it is left off the wire, out of the
 * hash, and is not copied by MergeFrom.
 */
using System.Diagnostics;

namespace GrpcProto.Protos;

public sealed class GetRecipeTagsRequest : global::Google.Protobuf.IMessage<GetRecipeTagsRequest>, global::Google.Protobuf.IMessage, global::System.IEquatable<GetRecipeTagsRequest>, global::Google.Protobuf.IDeepCloneable<GetRecipeTagsRequest>, global::Google.Protobuf.IBufferMessage
{
    /// <summary>
    /// The factory yields a fresh empty instance, which parsing then fills in place.
    /// </summary>
    private static readonly global::Google.Protobuf.MessageParser<GetRecipeTagsRequest> _parser = new global::Google.Protobuf.MessageParser<GetRecipeTagsRequest>(() => new GetRecipeTagsRequest());
    private global::Google.Protobuf.UnknownFieldSet _unknownFields;

    public const int RecipeNameFieldNumber = 1;
    private string recipeName_ = "";

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Google.Protobuf.MessageParser<GetRecipeTagsRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static global::Google.Protobuf.Reflection.MessageDescriptor Descriptor
    {
        // Index 10 must stay in step with this message's position among RecipesReflection's
        // message types, or reflection describes the wrong message.
        get { return RecipesReflection.Descriptor.MessageTypes[10]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    global::Google.Protobuf.Reflection.MessageDescriptor global::Google.Protobuf.IMessage.Descriptor
    {
        get { return Descriptor; }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetRecipeTagsRequest()
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetRecipeTagsRequest(GetRecipeTagsRequest other) : this()
    {
        recipeName_ = other.recipeName_;
        // The unknown fields are cloned rather than shared, so later merges into the copy do not
        // alter the source.
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetRecipeTagsRequest Clone()
    {
        return new GetRecipeTagsRequest(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RecipeName
    {
        get { return recipeName_; }
        set
        {
            // A null is rejected here, so recipeName_ is never null and the Length and equality
            // checks elsewhere need no null guard.
            recipeName_ = global::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other)
    {
        return Equals(other as GetRecipeTagsRequest);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetRecipeTagsRequest other)
    {
        if (other == null)
        {
            return false;
        }
        if ((object)other == this)
        {
            return true;
        }
        if (RecipeName != other.RecipeName)
        {
            return false;
        }
        // The static object.Equals is used so that two messages with no unknown fields (both null)
        // still compare equal.
        return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode()
    {
        int hash = 1;
        // Skipping an empty name keeps the hash at 1 for a default message, in line with Equals
        // treating two empty names as equal.
        if (RecipeName.Length != 0)
        {
            hash ^= RecipeName.GetHashCode();
        }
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
        return global::Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output)
    {
        // The call routes back into InternalWriteTo below through the IBufferMessage path.
        output.WriteRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void global::Google.Protobuf.IBufferMessage.InternalWriteTo(ref global::Google.Protobuf.WriteContext output)
    {
        if (RecipeName.Length != 0)
        {
            // Tag 10 is field 1 shifted left three bits (8) OR wire type 2 (length-delimited). The
            // string follows as a length prefix plus its UTF-8 bytes.
            output.WriteRawTag(10);
            output.WriteString(RecipeName);
        }
        if (_unknownFields != null)
        {
            _unknownFields.WriteTo(ref output);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize()
    {
        int size = 0;
        // This matches the Length check in InternalWriteTo, because the name is never null.
        if (RecipeName != "")
        {
            // One byte is added for tag 10, plus the length prefix and UTF-8 bytes; for "Soup"
            // that is 1 + 1 + 4 = 6.
            size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(RecipeName);
        }
        if (_unknownFields != null)
        {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetRecipeTagsRequest other)
    {
        if (other == null)
        {
            return;
        }
        // An empty incoming name counts as unset, so it never overwrites a name already set here.
        if (other.RecipeName.Length != 0)
        {
            RecipeName = other.RecipeName;
        }
        _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(global::Google.Protobuf.CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void global::Google.Protobuf.IBufferMessage.InternalMergeFrom(ref global::Google.Protobuf.ParseContext input)
    {
        uint num;
        // ReadTag returns 0 when the input or the current length limit is used up, which ends the
        // loop.
        while ((num = input.ReadTag()) != 0)
        {
            if (num != 10)
            {
                // Every other tag, including field 1 sent with a wrong wire type, is kept as an
                // unknown field rather than dropped.
                _unknownFields = global::Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            }
            else
            {
                // If field 1 appears more than once, each read overwrites the last, so the final
                // value wins.
                RecipeName = input.ReadString();
            }
        }
    }
}
