/*
 * Provides the SubscribeRequest message's parser, its descriptor lookup and deep copying. The
 * shared Parser builds each message through the parameterless constructor and then fills it from
 * input. The copy constructor and Clone duplicate the tags list, properties bytes, viewer id and
 * unknown fields of an existing message.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {

#region Messages
/// <summary>
/// subscribe
/// </summary>
public sealed partial class SubscribeRequest : pb::IMessage<SubscribeRequest>
    , pb::IBufferMessage
{
    /// <summary>
    /// One parser instance is shared by every caller; its factory gives each parse a fresh empty
    /// message.
    /// </summary>
    private static readonly pb::MessageParser<SubscribeRequest> _parser = new pb::MessageParser<SubscribeRequest>(() => new SubscribeRequest());
    /// <summary>
    /// Holds fields read from input whose tags this message does not know, so they survive
    /// re-serialization; it is null until the first such field arrives.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<SubscribeRequest> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks the descriptor by its fixed position in the TagsReflection message list, so this
      // index has to stay in step with that list's order.
      get { return global::GrpcProto.Protos.TagsReflection.Descriptor.MessageTypes[83]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SubscribeRequest() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SubscribeRequest(SubscribeRequest other) : this() {
      // The list is cloned, so adding to one message's tags never changes the other's.
      tags_ = other.tags_.Clone();
      Properties = other.Properties;
      ViewerId = other.ViewerId;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public SubscribeRequest Clone() {
      return new SubscribeRequest(this);
    }
  }

#endregion

}

#endregion Designer generated code
