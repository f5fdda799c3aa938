/*
 * Describes the unary gRPC service recipes.Recipes over Protobuf messages, for both the client and
 * the server. Each request and reply type gets a marshaller built on two shared helpers, which
 * pick either buffer-writer or byte-array encoding. Each of the sixteen RPC names is tied to a
 * method descriptor that joins the service name with its two marshallers. RecipesClient turns
 * every RPC into a blocking or an awaitable call through its CallInvoker, while RecipesBase offers
 * overridable handlers that answer Unimplemented until replaced, and the two BindService overloads
 * hand those handlers to a server. Static fields initialize in text order, so the service name and
 * marshallers must stay above the descriptors that read them.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Recipes
  {
    /// <summary>
    /// Fully qualified service name, package then service. The runtime joins it with each method
    /// name into a call path such as /recipes.Recipes/Save, so client and server must use exactly
    /// this string. It sits above the method descriptors because static initializers run in text
    /// order, and a later declaration would still be null when they read it.
    /// </summary>
    static readonly string __ServiceName = "recipes.Recipes";

    /// <summary>
    /// Serializes any Protobuf message into the outgoing call payload. A message that implements
    /// IBufferMessage has its size announced and is then written straight into the context's buffer
    /// writer. Any other message is first encoded into a byte array and handed over in one piece.
    /// All thirty-two marshallers below share this serializer, since it needs only the IMessage
    /// interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // Type test made on every outgoing message. In this branch the message is encoded directly
      // into the transport buffer rather than into an intermediate array of its own.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The payload length is set before any byte is written, so the size from CalculateSize has
        // to equal what WriteTo then writes for the same message.
        context.SetPayloadLength(message.CalculateSize());
        // WriteTo is the Protobuf extension that encodes the message into an IBufferWriter, here
        // the one the serialization context provides for this payload.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Complete with no argument closes a payload that was already written through the buffer
        // writer.
        context.Complete();
        // Returning here keeps the byte-array Complete below from running a second time for the
        // same message.
        return;
      }
      // Path for messages without buffer support: ToByteArray encodes the whole message into a new
      // array, and Complete takes that array as the entire payload.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Caches, once per message type, whether that type supports buffer-based parsing. Each closed
    /// generic type, such as __Helper_MessageCache&lt;SaveReply&gt;, has its own static field, so
    /// the reflection check runs once per type on first use rather than on every received message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage. GetTypeInfo and IsAssignableFrom compare the types
      /// themselves, so no message instance is needed to answer.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Parses one incoming payload into a T using that type's parser. The constraint T :
    /// IMessage&lt;T&gt; ties the parser to the result type. The branch depends only on the cached
    /// per-type flag, never on the payload's contents or size.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // Reads the static flag of the closed generic cache, so after the first message of a type
      // this costs a field read rather than a reflection call.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable types parse straight from the payload viewed as a ReadOnlySequence of
        // bytes, which may span several segments.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other types receive the payload as a new byte array and parse from that. Zero bytes form a
      // valid Protobuf message, so an empty payload yields a message with every field at its
      // default.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Marshaller for SaveRequest: the shared serializer paired with a lambda that passes
    /// SaveRequest.Parser to the shared deserializer. Marshallers.Create builds the marshaller from
    /// those two delegates, so no message is touched until a call runs. The marshallers that follow
    /// repeat this pattern with one request and one reply type each.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveRequest> __Marshaller_SaveRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveRequest.Parser));
    /// <summary>
    /// Reply side of Save. The server uses it to encode a SaveReply and the client to decode one,
    /// while the request marshaller above serves the other direction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveReply> __Marshaller_SaveReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveReply.Parser));
    /// <summary>
    /// SaveEx gets its own pair because Method&lt;TRequest, TResponse&gt; demands a Marshaller of
    /// exactly its request and reply types, so one pair cannot be shared between RPCs with
    /// different messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExRequest> __Marshaller_SaveExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExReply> __Marshaller_SaveExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExReply.Parser));
    /// <summary>
    /// Load messages; the deserializer lambda captures LoadRequest.Parser, so bytes meant for
    /// another type would be parsed against the wrong field layout if passed here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadRequest> __Marshaller_LoadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadReply> __Marshaller_LoadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExRequest> __Marshaller_LoadExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExReply> __Marshaller_LoadExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExReply.Parser));
    /// <summary>
    /// SaveSync messages. Sync is part of the RPC and message names only; the marshalling is the
    /// same as for every other pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveSyncRequest> __Marshaller_SaveSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveSyncReply> __Marshaller_SaveSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveSyncReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExSyncRequest> __Marshaller_SaveExSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExSyncReply> __Marshaller_SaveExSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExSyncReply.Parser));
    /// <summary>
    /// LoadSync request marshaller, read by __Method_LoadSync further down, which is why it has to
    /// be initialized first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadSyncRequest> __Marshaller_LoadSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadSyncReply> __Marshaller_LoadSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadSyncReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExSyncRequest> __Marshaller_LoadExSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExSyncReply> __Marshaller_LoadExSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExSyncReply.Parser));
    /// <summary>
    /// CreateRecipe messages use the same two shared helpers; only the parser captured by the
    /// lambda differs from the pairs above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateRecipeRequest> __Marshaller_CreateRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateRecipeReply> __Marshaller_CreateRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateRecipeReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveRecipeRequest> __Marshaller_RemoveRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveRecipeReply> __Marshaller_RemoveRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveRecipeReply.Parser));
    /// <summary>
    /// GetRecipeTags pair; as with the rest, the reply marshaller is what the client uses to
    /// rebuild GetRecipeTagsReply from the bytes the server sends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeTagsRequest> __Marshaller_GetRecipeTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeTagsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeTagsReply> __Marshaller_GetRecipeTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeTagsReply.Parser));
    /// <summary>
    /// AppendTagsToRecipe pair, used by __Method_AppendTagsToRecipe for both directions of that
    /// call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToRecipeRequest> __Marshaller_AppendTagsToRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToRecipeReply> __Marshaller_AppendTagsToRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToRecipeReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest> __Marshaller_RemoveTagsFromRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> __Marshaller_RemoveTagsFromRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromRecipeReply.Parser));
    /// <summary>
    /// ReplaceTagsFromRecipe pair; like every marshaller here it is a static readonly field, built
    /// once and shared by all clients and servers in the process.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest> __Marshaller_ReplaceTagsFromRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> __Marshaller_ReplaceTagsFromRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeNamesRequest> __Marshaller_GetRecipeNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeNamesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeNamesReply> __Marshaller_GetRecipeNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeNamesReply.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeHeaderRequest> __Marshaller_GetRecipeHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeHeaderRequest.Parser));
    /// <summary>
    /// Last of the thirty-two marshallers. A new RPC needs its request and reply marshallers added
    /// in this block, above the descriptors that read them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeHeaderReply> __Marshaller_GetRecipeHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeHeaderReply.Parser));

    /// <summary>
    /// Descriptor of the Save call: a single request and a single reply (Unary), the service name,
    /// the method name sent on the wire, and a marshaller for each direction. The client wrappers
    /// and both BindService overloads use this same object, which keeps both sides agreeing on the
    /// path /recipes.Recipes/Save and on its message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveRequest, global::GrpcProto.Protos.SaveReply> __Method_Save = new grpc::Method<global::GrpcProto.Protos.SaveRequest, global::GrpcProto.Protos.SaveReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Save",
        __Marshaller_SaveRequest,
        __Marshaller_SaveReply);

    /// <summary>
    /// SaveEx is a separate RPC at /recipes.Recipes/SaveEx. The method name string must match the
    /// peer exactly, including case, or the server answers with status Unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveExRequest, global::GrpcProto.Protos.SaveExReply> __Method_SaveEx = new grpc::Method<global::GrpcProto.Protos.SaveExRequest, global::GrpcProto.Protos.SaveExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveEx",
        __Marshaller_SaveExRequest,
        __Marshaller_SaveExReply);

    /// <summary>
    /// Load descriptor; the request marshaller encodes LoadRequest on the client and the reply
    /// marshaller decodes LoadReply there, while a server uses them the other way round.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadRequest, global::GrpcProto.Protos.LoadReply> __Method_Load = new grpc::Method<global::GrpcProto.Protos.LoadRequest, global::GrpcProto.Protos.LoadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Load",
        __Marshaller_LoadRequest,
        __Marshaller_LoadReply);

    /// <summary>
    /// LoadEx descriptor, with the path /recipes.Recipes/LoadEx built from __ServiceName and the
    /// literal name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadExRequest, global::GrpcProto.Protos.LoadExReply> __Method_LoadEx = new grpc::Method<global::GrpcProto.Protos.LoadExRequest, global::GrpcProto.Protos.LoadExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadEx",
        __Marshaller_LoadExRequest,
        __Marshaller_LoadExReply);

    /// <summary>
    /// SaveSync is Unary like every descriptor here. Sync belongs to the RPC name only, and the
    /// client still offers both a blocking SaveSync and a non-blocking SaveSyncAsync for it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveSyncRequest, global::GrpcProto.Protos.SaveSyncReply> __Method_SaveSync = new grpc::Method<global::GrpcProto.Protos.SaveSyncRequest, global::GrpcProto.Protos.SaveSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveSync",
        __Marshaller_SaveSyncRequest,
        __Marshaller_SaveSyncReply);

    /// <summary>
    /// SaveExSync descriptor; its request and reply marshallers must be of SaveExSyncRequest and
    /// SaveExSyncReply or the constructor call will not compile.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveExSyncRequest, global::GrpcProto.Protos.SaveExSyncReply> __Method_SaveExSync = new grpc::Method<global::GrpcProto.Protos.SaveExSyncRequest, global::GrpcProto.Protos.SaveExSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveExSync",
        __Marshaller_SaveExSyncRequest,
        __Marshaller_SaveExSyncReply);

    /// <summary>
    /// LoadSync descriptor, another unary RPC distinct from Load, with its own path and messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadSyncRequest, global::GrpcProto.Protos.LoadSyncReply> __Method_LoadSync = new grpc::Method<global::GrpcProto.Protos.LoadSyncRequest, global::GrpcProto.Protos.LoadSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadSync",
        __Marshaller_LoadSyncRequest,
        __Marshaller_LoadSyncReply);

    /// <summary>
    /// LoadExSync descriptor; reads the LoadExSync marshallers, so those must be initialized above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadExSyncRequest, global::GrpcProto.Protos.LoadExSyncReply> __Method_LoadExSync = new grpc::Method<global::GrpcProto.Protos.LoadExSyncRequest, global::GrpcProto.Protos.LoadExSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadExSync",
        __Marshaller_LoadExSyncRequest,
        __Marshaller_LoadExSyncReply);

    /// <summary>
    /// CreateRecipe descriptor, the first of the recipe and tag RPCs; it follows the same unary
    /// shape as the save and load ones.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateRecipeRequest, global::GrpcProto.Protos.CreateRecipeReply> __Method_CreateRecipe = new grpc::Method<global::GrpcProto.Protos.CreateRecipeRequest, global::GrpcProto.Protos.CreateRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateRecipe",
        __Marshaller_CreateRecipeRequest,
        __Marshaller_CreateRecipeReply);

    /// <summary>
    /// RemoveRecipe descriptor at /recipes.Recipes/RemoveRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveRecipeRequest, global::GrpcProto.Protos.RemoveRecipeReply> __Method_RemoveRecipe = new grpc::Method<global::GrpcProto.Protos.RemoveRecipeRequest, global::GrpcProto.Protos.RemoveRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveRecipe",
        __Marshaller_RemoveRecipeRequest,
        __Marshaller_RemoveRecipeReply);

    /// <summary>
    /// GetRecipeTags descriptor; the client's GetRecipeTags wrappers and the server's GetRecipeTags
    /// handler meet through this object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRecipeTagsRequest, global::GrpcProto.Protos.GetRecipeTagsReply> __Method_GetRecipeTags = new grpc::Method<global::GrpcProto.Protos.GetRecipeTagsRequest, global::GrpcProto.Protos.GetRecipeTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecipeTags",
        __Marshaller_GetRecipeTagsRequest,
        __Marshaller_GetRecipeTagsReply);

    /// <summary>
    /// AppendTagsToRecipe descriptor; the method name string here, not the C# member name, is what
    /// the server matches against.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsToRecipeRequest, global::GrpcProto.Protos.AppendTagsToRecipeReply> __Method_AppendTagsToRecipe = new grpc::Method<global::GrpcProto.Protos.AppendTagsToRecipeRequest, global::GrpcProto.Protos.AppendTagsToRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AppendTagsToRecipe",
        __Marshaller_AppendTagsToRecipeRequest,
        __Marshaller_AppendTagsToRecipeReply);

    /// <summary>
    /// RemoveTagsFromRecipe descriptor at /recipes.Recipes/RemoveTagsFromRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest, global::GrpcProto.Protos.RemoveTagsFromRecipeReply> __Method_RemoveTagsFromRecipe = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest, global::GrpcProto.Protos.RemoveTagsFromRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromRecipe",
        __Marshaller_RemoveTagsFromRecipeRequest,
        __Marshaller_RemoveTagsFromRecipeReply);

    /// <summary>
    /// ReplaceTagsFromRecipe descriptor, with the literal name ReplaceTagsFromRecipe carried on the
    /// wire as written.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> __Method_ReplaceTagsFromRecipe = new grpc::Method<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReplaceTagsFromRecipe",
        __Marshaller_ReplaceTagsFromRecipeRequest,
        __Marshaller_ReplaceTagsFromRecipeReply);

    /// <summary>
    /// GetRecipeNames descriptor, using the GetRecipeNames request and reply marshallers declared
    /// above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRecipeNamesRequest, global::GrpcProto.Protos.GetRecipeNamesReply> __Method_GetRecipeNames = new grpc::Method<global::GrpcProto.Protos.GetRecipeNamesRequest, global::GrpcProto.Protos.GetRecipeNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecipeNames",
        __Marshaller_GetRecipeNamesRequest,
        __Marshaller_GetRecipeNamesReply);

    /// <summary>
    /// Last of the sixteen descriptors, all Unary. A streaming method type would need different
    /// CallInvoker calls and server delegate types from the unary ones used below.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRecipeHeaderRequest, global::GrpcProto.Protos.GetRecipeHeaderReply> __Method_GetRecipeHeader = new grpc::Method<global::GrpcProto.Protos.GetRecipeHeaderRequest, global::GrpcProto.Protos.GetRecipeHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecipeHeader",
        __Marshaller_GetRecipeHeaderRequest,
        __Marshaller_GetRecipeHeaderReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Reflection descriptor of this service, taken as entry zero of the services listed by
      // RecipesReflection.Descriptor. The index is right only while recipes.Recipes is the first
      // service in that descriptor.
      get { return global::GrpcProto.Protos.RecipesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Recipes</summary>
    [grpc::BindServiceMethod(typeof(Recipes), "BindService")]
    public abstract partial class RecipesBase
    {
      /// <summary>
      /// RecipesBase is the server side: a service class derives from it and overrides the handlers
      /// it supports. The BindServiceMethod attribute on the class points at the static BindService
      /// of Recipes, so a host can find the registration method by reflection. Save, like each
      /// handler here, returns a Task that gRPC awaits before sending the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveReply> Save(global::GrpcProto.Protos.SaveRequest request, grpc::ServerCallContext context)
      {
        // The RpcException carries status Unimplemented with an empty detail string. gRPC reports
        // it to the caller as the call's status rather than as an unknown server error.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Each handler receives the decoded request and a ServerCallContext carrying the call's
      /// request headers, deadline and cancellation token, which an override can check to stop work
      /// the client has given up on.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveExReply> SaveEx(global::GrpcProto.Protos.SaveExRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default Load handler; until overridden, any Load call fails with the same Unimplemented
      /// status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadReply> Load(global::GrpcProto.Protos.LoadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadExReply> LoadEx(global::GrpcProto.Protos.LoadExRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Despite its name this handler returns a Task like the others. An override with nothing to
      /// await can return Task.FromResult with the reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveSyncReply> SaveSync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveExSyncReply> SaveExSync(global::GrpcProto.Protos.SaveExSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default LoadSync handler, separate from Load, so overriding one does not implement the
      /// other.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadSyncReply> LoadSync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadExSyncReply> LoadExSync(global::GrpcProto.Protos.LoadExSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handlers are virtual, not abstract, so a subclass compiles with only some of them
      /// overridden. Calls to the rest fail at run time with Unimplemented rather than at build
      /// time.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateRecipeReply> CreateRecipe(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveRecipeReply> RemoveRecipe(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default GetRecipeTags handler; an exception other than RpcException thrown by an override
      /// reaches the client as a failed status rather than a reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRecipeTagsReply> GetRecipeTags(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsToRecipeReply> AppendTagsToRecipe(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Default RemoveTagsFromRecipe handler, with the same body as every other default here.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> RemoveTagsFromRecipe(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipe(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRecipeNamesReply> GetRecipeNames(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Last default handler. All sixteen share this body, so any RPC left without an override
      /// answers Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRecipeHeaderReply> GetRecipeHeader(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Recipes</summary>
    public partial class RecipesClient : grpc::ClientBase<RecipesClient>
    {
      /// <summary>Creates a new client for Recipes</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public RecipesClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Recipes that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public RecipesClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected RecipesClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected RecipesClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// RecipesClient's constructors all hand off to ClientBase, which provides the CallInvoker
      /// used by every call below. This Save overload packs the optional headers, deadline and
      /// cancellation token into CallOptions and forwards to the options overload. A null deadline
      /// sets no time limit, and the default token never cancels.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveReply Save(global::GrpcProto.Protos.SaveRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The options overload is virtual, so a subclass or test double that overrides it also
        // catches calls made through this convenience form.
        return Save(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveReply Save(global::GrpcProto.Protos.SaveRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. The null host
        // leaves target selection to the channel, and a non-OK status reaches the caller as an
        // RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_Save, null, options, request);
      }
      /// <summary>
      /// Async form of Save with the same optional arguments, forwarded to the options overload
      /// below.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveReply> SaveAsync(global::GrpcProto.Protos.SaveRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveReply> SaveAsync(global::GrpcProto.Protos.SaveRequest request, grpc::CallOptions options)
      {
        // Returns at once with an AsyncUnaryCall that can be awaited for the SaveReply and also
        // exposes response headers, status and trailers. It uses the same descriptor as the
        // blocking form, so both reach the same server handler.
        return CallInvoker.AsyncUnaryCall(__Method_Save, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveExReply SaveEx(global::GrpcProto.Protos.SaveExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveExReply SaveEx(global::GrpcProto.Protos.SaveExRequest request, grpc::CallOptions options)
      {
        // __Method_SaveEx picks the path and marshallers. Passing another RPC's descriptor would
        // not compile, because its request and reply types differ from SaveExRequest and
        // SaveExReply.
        return CallInvoker.BlockingUnaryCall(__Method_SaveEx, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveExReply> SaveExAsync(global::GrpcProto.Protos.SaveExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveExReply> SaveExAsync(global::GrpcProto.Protos.SaveExRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveEx, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadReply Load(global::GrpcProto.Protos.LoadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Load(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadReply Load(global::GrpcProto.Protos.LoadRequest request, grpc::CallOptions options)
      {
        // Blocking Load through the shared invoker; cancelling the token or passing the deadline
        // ends the wait with an RpcException rather than a reply.
        return CallInvoker.BlockingUnaryCall(__Method_Load, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadReply> LoadAsync(global::GrpcProto.Protos.LoadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadReply> LoadAsync(global::GrpcProto.Protos.LoadRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Load, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadExReply LoadEx(global::GrpcProto.Protos.LoadExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadExReply LoadEx(global::GrpcProto.Protos.LoadExRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_LoadEx, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadExReply> LoadExAsync(global::GrpcProto.Protos.LoadExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadExReply> LoadExAsync(global::GrpcProto.Protos.LoadExRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadEx, null, options, request);
      }
      /// <summary>
      /// Blocking wrapper for the SaveSync RPC. The blocking comes from BlockingUnaryCall, not from
      /// the RPC's name, and SaveSyncAsync reaches the same RPC without blocking.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveSyncReply SaveSync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveSync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveSyncReply SaveSync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SaveSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveSyncReply> SaveSyncAsync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveSyncAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveSyncReply> SaveSyncAsync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::CallOptions options)
      {
        // Non-blocking call of the SaveSync RPC, whose name adds Async to an RPC name that already
        // ends in Sync.
        return CallInvoker.AsyncUnaryCall(__Method_SaveSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveExSyncReply SaveExSync(global::GrpcProto.Protos.SaveExSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveExSync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveExSyncReply SaveExSync(global::GrpcProto.Protos.SaveExSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SaveExSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveExSyncReply> SaveExSyncAsync(global::GrpcProto.Protos.SaveExSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveExSyncAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveExSyncReply> SaveExSyncAsync(global::GrpcProto.Protos.SaveExSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveExSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadSyncReply LoadSync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadSync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadSyncReply LoadSync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::CallOptions options)
      {
        // Blocking LoadSync call; the reply is decoded by the LoadSyncReply marshaller before it
        // is returned.
        return CallInvoker.BlockingUnaryCall(__Method_LoadSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadSyncReply> LoadSyncAsync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadSyncAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadSyncReply> LoadSyncAsync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadExSyncReply LoadExSync(global::GrpcProto.Protos.LoadExSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadExSync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadExSyncReply LoadExSync(global::GrpcProto.Protos.LoadExSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_LoadExSync, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadExSyncReply> LoadExSyncAsync(global::GrpcProto.Protos.LoadExSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadExSyncAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadExSyncReply> LoadExSyncAsync(global::GrpcProto.Protos.LoadExSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadExSync, null, options, request);
      }
      /// <summary>
      /// Each wrapper group from here on repeats the Save pattern with its own descriptor; only the
      /// message types and the descriptor change.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateRecipeReply CreateRecipe(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateRecipeReply CreateRecipe(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateRecipeReply> CreateRecipeAsync(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateRecipeReply> CreateRecipeAsync(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::CallOptions options)
      {
        // Starts CreateRecipe without blocking; the returned call has to be awaited or read to
        // learn whether the server succeeded.
        return CallInvoker.AsyncUnaryCall(__Method_CreateRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveRecipeReply RemoveRecipe(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveRecipeReply RemoveRecipe(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveRecipeReply> RemoveRecipeAsync(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveRecipeReply> RemoveRecipeAsync(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveRecipe, null, options, request);
      }
      /// <summary>
      /// Headers default to null, so no extra metadata is sent beyond anything the channel or
      /// invoker adds.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeTagsReply GetRecipeTags(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeTagsReply GetRecipeTags(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetRecipeTags, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeTagsReply> GetRecipeTagsAsync(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeTagsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeTagsReply> GetRecipeTagsAsync(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::CallOptions options)
      {
        // Async GetRecipeTags, with options passed through unchanged to the invoker.
        return CallInvoker.AsyncUnaryCall(__Method_GetRecipeTags, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToRecipeReply AppendTagsToRecipe(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsToRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToRecipeReply AppendTagsToRecipe(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::CallOptions options)
      {
        // Blocking AppendTagsToRecipe through __Method_AppendTagsToRecipe.
        return CallInvoker.BlockingUnaryCall(__Method_AppendTagsToRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToRecipeReply> AppendTagsToRecipeAsync(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsToRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToRecipeReply> AppendTagsToRecipeAsync(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AppendTagsToRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromRecipeReply RemoveTagsFromRecipe(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsFromRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromRecipeReply RemoveTagsFromRecipe(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        // Blocking RemoveTagsFromRecipe; a server still on the default handler makes this throw an
        // RpcException with status Unimplemented.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsFromRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> RemoveTagsFromRecipeAsync(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsFromRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> RemoveTagsFromRecipeAsync(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsFromRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReplaceTagsFromRecipeReply ReplaceTagsFromRecipe(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReplaceTagsFromRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReplaceTagsFromRecipeReply ReplaceTagsFromRecipe(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        // Blocking ReplaceTagsFromRecipe, sharing the invoker and options handling of every other
        // wrapper.
        return CallInvoker.BlockingUnaryCall(__Method_ReplaceTagsFromRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipeAsync(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReplaceTagsFromRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipeAsync(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReplaceTagsFromRecipe, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeNamesReply GetRecipeNames(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeNamesReply GetRecipeNames(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::CallOptions options)
      {
        // Blocking GetRecipeNames call through __Method_GetRecipeNames.
        return CallInvoker.BlockingUnaryCall(__Method_GetRecipeNames, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeNamesReply> GetRecipeNamesAsync(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeNamesReply> GetRecipeNamesAsync(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRecipeNames, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeHeaderReply GetRecipeHeader(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeHeaderReply GetRecipeHeader(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::CallOptions options)
      {
        // Blocking GetRecipeHeader, the last RPC in the client.
        return CallInvoker.BlockingUnaryCall(__Method_GetRecipeHeader, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeHeaderReply> GetRecipeHeaderAsync(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeHeaderReply> GetRecipeHeaderAsync(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::CallOptions options)
      {
        // Async GetRecipeHeader; like every async wrapper it returns before any reply bytes are
        // read.
        return CallInvoker.AsyncUnaryCall(__Method_GetRecipeHeader, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it needs a copy of the client bound to another configuration.
      /// It always builds a plain RecipesClient, so a subclass that adds its own state would get
      /// copies without it unless it overrides this too.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override RecipesClient NewInstance(ClientBaseConfiguration configuration)
      {
        // Uses the protected configuration constructor, which is otherwise reachable only from
        // subclasses.
        return new RecipesClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(RecipesBase serviceImpl)
    {
      // Builds a complete service definition by pairing each descriptor with the implementation's
      // handler. Method-group conversion binds each handler to serviceImpl, so a subclass's
      // overrides are what get called. All sixteen RPCs are added whether overridden or not.
      // Unlike the binder overload below there is no null check here, so serviceImpl must be a
      // real instance.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_Save, serviceImpl.Save)
          .AddMethod(__Method_SaveEx, serviceImpl.SaveEx)
          .AddMethod(__Method_Load, serviceImpl.Load)
          .AddMethod(__Method_LoadEx, serviceImpl.LoadEx)
          .AddMethod(__Method_SaveSync, serviceImpl.SaveSync)
          .AddMethod(__Method_SaveExSync, serviceImpl.SaveExSync)
          .AddMethod(__Method_LoadSync, serviceImpl.LoadSync)
          .AddMethod(__Method_LoadExSync, serviceImpl.LoadExSync)
          .AddMethod(__Method_CreateRecipe, serviceImpl.CreateRecipe)
          .AddMethod(__Method_RemoveRecipe, serviceImpl.RemoveRecipe)
          .AddMethod(__Method_GetRecipeTags, serviceImpl.GetRecipeTags)
          .AddMethod(__Method_AppendTagsToRecipe, serviceImpl.AppendTagsToRecipe)
          .AddMethod(__Method_RemoveTagsFromRecipe, serviceImpl.RemoveTagsFromRecipe)
          .AddMethod(__Method_ReplaceTagsFromRecipe, serviceImpl.ReplaceTagsFromRecipe)
          .AddMethod(__Method_GetRecipeNames, serviceImpl.GetRecipeNames)
          .AddMethod(__Method_GetRecipeHeader, serviceImpl.GetRecipeHeader)
          .Build();
    }

    /// <summary>Registers the service methods with the given binder.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RecipesBase serviceImpl)
    {
      // Binder form, for a host that supplies its own ServiceBinderBase instead of taking a
      // finished definition. With a null serviceImpl each method is added with a null handler, so
      // the binder still receives all sixteen descriptors without an implementation. Otherwise
      // each handler is wrapped in a UnaryServerMethod delegate bound to serviceImpl.
      serviceBinder.AddMethod(__Method_Save, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveRequest, global::GrpcProto.Protos.SaveReply>(serviceImpl.Save));
      serviceBinder.AddMethod(__Method_SaveEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveExRequest, global::GrpcProto.Protos.SaveExReply>(serviceImpl.SaveEx));
      serviceBinder.AddMethod(__Method_Load, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadRequest, global::GrpcProto.Protos.LoadReply>(serviceImpl.Load));
      serviceBinder.AddMethod(__Method_LoadEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadExRequest, global::GrpcProto.Protos.LoadExReply>(serviceImpl.LoadEx));
      // SaveSync is bound as a unary server method like every other RPC, so its handler runs as an
      // awaited Task on the server.
      serviceBinder.AddMethod(__Method_SaveSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveSyncRequest, global::GrpcProto.Protos.SaveSyncReply>(serviceImpl.SaveSync));
      serviceBinder.AddMethod(__Method_SaveExSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveExSyncRequest, global::GrpcProto.Protos.SaveExSyncReply>(serviceImpl.SaveExSync));
      serviceBinder.AddMethod(__Method_LoadSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadSyncRequest, global::GrpcProto.Protos.LoadSyncReply>(serviceImpl.LoadSync));
      serviceBinder.AddMethod(__Method_LoadExSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadExSyncRequest, global::GrpcProto.Protos.LoadExSyncReply>(serviceImpl.LoadExSync));
      // CreateRecipe binding; the delegate type fixes the handler's signature to the request,
      // ServerCallContext and a Task of the reply.
      serviceBinder.AddMethod(__Method_CreateRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateRecipeRequest, global::GrpcProto.Protos.CreateRecipeReply>(serviceImpl.CreateRecipe));
      serviceBinder.AddMethod(__Method_RemoveRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveRecipeRequest, global::GrpcProto.Protos.RemoveRecipeReply>(serviceImpl.RemoveRecipe));
      serviceBinder.AddMethod(__Method_GetRecipeTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRecipeTagsRequest, global::GrpcProto.Protos.GetRecipeTagsReply>(serviceImpl.GetRecipeTags));
      serviceBinder.AddMethod(__Method_AppendTagsToRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsToRecipeRequest, global::GrpcProto.Protos.AppendTagsToRecipeReply>(serviceImpl.AppendTagsToRecipe));
      serviceBinder.AddMethod(__Method_RemoveTagsFromRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest, global::GrpcProto.Protos.RemoveTagsFromRecipeReply>(serviceImpl.RemoveTagsFromRecipe));
      serviceBinder.AddMethod(__Method_ReplaceTagsFromRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply>(serviceImpl.ReplaceTagsFromRecipe));
      serviceBinder.AddMethod(__Method_GetRecipeNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRecipeNamesRequest, global::GrpcProto.Protos.GetRecipeNamesReply>(serviceImpl.GetRecipeNames));
      // Last binding. Both BindService overloads list the same sixteen methods in the same order,
      // so an RPC added to the descriptors, the client and RecipesBase has to go into both lists
      // as well.
      serviceBinder.AddMethod(__Method_GetRecipeHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRecipeHeaderRequest, global::GrpcProto.Protos.GetRecipeHeaderReply>(serviceImpl.GetRecipeHeader));
    }

  }
}
#endregion
