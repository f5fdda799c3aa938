/*
 * Sets up the client and server plumbing for a gRPC service named recipes.Recipes, which has
 * sixteen unary calls that each take one Protobuf request and return one reply. Static marshallers
 * turn each message type into bytes and back through two shared helpers. Static Method descriptors
 * pair every call name with its request and reply marshallers. RecipesClient sends requests
 * through a CallInvoker using those descriptors, while BindService attaches the overridable
 * handlers of RecipesBase to the same descriptors. Static fields are initialized in textual order,
 * so the service name and marshallers must stay above the Method fields that read them.
 */
#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  /// <summary>
  /// Static holder for everything both sides of the service share; it is never instantiated. The
  /// nested client and server types can read its private descriptors because nested types see their
  /// container's private members.
  /// </summary>
  public static class Recipes
  {
    /// <summary>
    /// Fully qualified Protobuf service name, package recipes plus service Recipes. Every Method
    /// below copies it, so a Save call travels on the path /recipes.Recipes/Save, and client and
    /// server must agree on this exact string.
    /// </summary>
    static readonly string __ServiceName = "recipes.Recipes";

    /// <summary>
    /// Serializer shared by all thirty-two marshallers. It takes the non-generic IMessage so one
    /// method fits every message type. It either writes straight into the transport's buffer or
    /// builds a byte array first.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // A message that implements IBufferMessage can encode itself into an IBufferWriter, which
      // skips an intermediate array. Every other message takes the array path below.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // The exact size is announced before the writer is fetched so the context can reserve
        // space up front. For example, a message whose CalculateSize returns 42 gets a payload
        // length of 42 and then writes those 42 bytes.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message directly into the context's buffer writer; these are the bytes sized
        // on the previous step.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Marks the data already written through the buffer writer as the finished payload. Each
        // message ends with exactly one Complete call, either this one or the byte-array overload
        // below.
        context.Complete();
      }
      else
      {
        // Fallback path: ToByteArray builds the whole encoding in a new array, which is handed
        // over as the complete payload in one step. No length or writer calls are needed on this
        // path.
        context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
      }
    }

    /// <summary>
    /// Caches one reflection result per message type. The runtime keeps separate static fields for
    /// each closed generic type, so the check for a given T runs once, on first use, rather than on
    /// every message received.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T implements IBufferMessage, tested through TypeInfo.IsAssignableFrom. Once
      /// computed for a type, every later lookup reads the stored value without reflecting again.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by all marshallers. It is generic so it returns the concrete message
    /// type. Each caller supplies that type's static Parser, and the IMessage&lt;T&gt; constraint
    /// ties parser and result to the same T.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The cached flag picks the parsing route without a type test on each call.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable messages parse straight from the payload as a ReadOnlySequence, which may
        // span several segments. The payload is therefore not first copied into one contiguous
        // array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other messages parse from PayloadAsNewBuffer, a freshly allocated array holding the whole
      // payload. Malformed bytes make the Protobuf parser throw rather than return a partial
      // message.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Each marshaller pairs the shared serializer with a lambda that calls the generic
    /// deserializer with one message type's Parser. This one is read by __Method_Save: the client
    /// serializes SaveRequest with it, and the server parses it back.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveRequest> __Marshaller_recipes_SaveRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveRequest.Parser));
    /// <summary>
    /// Reply direction for Save: the server serializes SaveReply with it, and the client parses the
    /// returned bytes into a SaveReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveReply> __Marshaller_recipes_SaveReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveReply.Parser));
    /// <summary>
    /// Request and reply marshallers for SaveEx; only __Method_SaveEx reads them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExRequest> __Marshaller_recipes_SaveExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExReply> __Marshaller_recipes_SaveExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExReply.Parser));
    /// <summary>
    /// Marshallers for Load. Their position matters only relative to the Method fields further
    /// down, which must come after them or they would capture null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadRequest> __Marshaller_recipes_LoadRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadReply> __Marshaller_recipes_LoadReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadReply.Parser));
    /// <summary>
    /// LoadEx pair, read by __Method_LoadEx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExRequest> __Marshaller_recipes_LoadExRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExReply> __Marshaller_recipes_LoadExReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExReply.Parser));
    /// <summary>
    /// SaveSync pair. Its Method is unary like the rest, and the client offers both blocking and
    /// async wrappers for it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveSyncRequest> __Marshaller_recipes_SaveSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveSyncReply> __Marshaller_recipes_SaveSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveSyncReply.Parser));
    /// <summary>
    /// SaveExSync pair, read by __Method_SaveExSync.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExSyncRequest> __Marshaller_recipes_SaveExSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.SaveExSyncReply> __Marshaller_recipes_SaveExSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.SaveExSyncReply.Parser));
    /// <summary>
    /// LoadSync pair, read by __Method_LoadSync.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadSyncRequest> __Marshaller_recipes_LoadSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadSyncReply> __Marshaller_recipes_LoadSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadSyncReply.Parser));
    /// <summary>
    /// LoadExSync pair, read by __Method_LoadExSync.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExSyncRequest> __Marshaller_recipes_LoadExSyncRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExSyncRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.LoadExSyncReply> __Marshaller_recipes_LoadExSyncReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.LoadExSyncReply.Parser));
    /// <summary>
    /// CreateRecipe pair, read by __Method_CreateRecipe. The lambda captures no local state, only
    /// the static Parser of CreateRecipeRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateRecipeRequest> __Marshaller_recipes_CreateRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateRecipeReply> __Marshaller_recipes_CreateRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateRecipeReply.Parser));
    /// <summary>
    /// RemoveRecipe pair, read by __Method_RemoveRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveRecipeRequest> __Marshaller_recipes_RemoveRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveRecipeReply> __Marshaller_recipes_RemoveRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveRecipeReply.Parser));
    /// <summary>
    /// GetRecipeTags pair, read by __Method_GetRecipeTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeTagsRequest> __Marshaller_recipes_GetRecipeTagsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeTagsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeTagsReply> __Marshaller_recipes_GetRecipeTagsReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeTagsReply.Parser));
    /// <summary>
    /// AppendTagsToRecipe pair, read by __Method_AppendTagsToRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToRecipeRequest> __Marshaller_recipes_AppendTagsToRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToRecipeReply> __Marshaller_recipes_AppendTagsToRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToRecipeReply.Parser));
    /// <summary>
    /// RemoveTagsFromRecipe pair, read by __Method_RemoveTagsFromRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest> __Marshaller_recipes_RemoveTagsFromRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> __Marshaller_recipes_RemoveTagsFromRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromRecipeReply.Parser));
    /// <summary>
    /// ReplaceTagsFromRecipe pair, read by __Method_ReplaceTagsFromRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest> __Marshaller_recipes_ReplaceTagsFromRecipeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> __Marshaller_recipes_ReplaceTagsFromRecipeReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply.Parser));
    /// <summary>
    /// GetRecipeNames pair, read by __Method_GetRecipeNames.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeNamesRequest> __Marshaller_recipes_GetRecipeNamesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeNamesRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeNamesReply> __Marshaller_recipes_GetRecipeNamesReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeNamesReply.Parser));
    /// <summary>
    /// GetRecipeHeader pair, the last marshallers; the descriptor that reads them is also the last
    /// one declared.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeHeaderRequest> __Marshaller_recipes_GetRecipeHeaderRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeHeaderRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.GetRecipeHeaderReply> __Marshaller_recipes_GetRecipeHeaderReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.GetRecipeHeaderReply.Parser));

    /// <summary>
    /// Descriptor for the Save call. MethodType.Unary means one request and one reply per call. The
    /// name combines with __ServiceName into the path /recipes.Recipes/Save, which the client sends
    /// and the server routes on. It reads two marshallers, so it must stay below them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveRequest, global::GrpcProto.Protos.SaveReply> __Method_Save = new grpc::Method<global::GrpcProto.Protos.SaveRequest, global::GrpcProto.Protos.SaveReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Save",
        __Marshaller_recipes_SaveRequest,
        __Marshaller_recipes_SaveReply);

    /// <summary>
    /// SaveEx descriptor, path /recipes.Recipes/SaveEx. The name string is what travels on the
    /// wire. Renaming the C# field has no effect on calls, but changing the string changes the
    /// path, so a client and server holding different strings no longer match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveExRequest, global::GrpcProto.Protos.SaveExReply> __Method_SaveEx = new grpc::Method<global::GrpcProto.Protos.SaveExRequest, global::GrpcProto.Protos.SaveExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveEx",
        __Marshaller_recipes_SaveExRequest,
        __Marshaller_recipes_SaveExReply);

    /// <summary>
    /// Load descriptor, path /recipes.Recipes/Load. It is shared by the client's four Load wrappers
    /// and by both BindService overloads.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadRequest, global::GrpcProto.Protos.LoadReply> __Method_Load = new grpc::Method<global::GrpcProto.Protos.LoadRequest, global::GrpcProto.Protos.LoadReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Load",
        __Marshaller_recipes_LoadRequest,
        __Marshaller_recipes_LoadReply);

    /// <summary>
    /// LoadEx descriptor, path /recipes.Recipes/LoadEx, used by the LoadEx wrappers and handler
    /// registration.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadExRequest, global::GrpcProto.Protos.LoadExReply> __Method_LoadEx = new grpc::Method<global::GrpcProto.Protos.LoadExRequest, global::GrpcProto.Protos.LoadExReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadEx",
        __Marshaller_recipes_LoadExRequest,
        __Marshaller_recipes_LoadExReply);

    /// <summary>
    /// SaveSync descriptor, path /recipes.Recipes/SaveSync. Its type is Unary like every descriptor
    /// in this class, so no streaming handler is bound anywhere here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveSyncRequest, global::GrpcProto.Protos.SaveSyncReply> __Method_SaveSync = new grpc::Method<global::GrpcProto.Protos.SaveSyncRequest, global::GrpcProto.Protos.SaveSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveSync",
        __Marshaller_recipes_SaveSyncRequest,
        __Marshaller_recipes_SaveSyncReply);

    /// <summary>
    /// SaveExSync descriptor, path /recipes.Recipes/SaveExSync.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.SaveExSyncRequest, global::GrpcProto.Protos.SaveExSyncReply> __Method_SaveExSync = new grpc::Method<global::GrpcProto.Protos.SaveExSyncRequest, global::GrpcProto.Protos.SaveExSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "SaveExSync",
        __Marshaller_recipes_SaveExSyncRequest,
        __Marshaller_recipes_SaveExSyncReply);

    /// <summary>
    /// LoadSync descriptor, path /recipes.Recipes/LoadSync.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadSyncRequest, global::GrpcProto.Protos.LoadSyncReply> __Method_LoadSync = new grpc::Method<global::GrpcProto.Protos.LoadSyncRequest, global::GrpcProto.Protos.LoadSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadSync",
        __Marshaller_recipes_LoadSyncRequest,
        __Marshaller_recipes_LoadSyncReply);

    /// <summary>
    /// LoadExSync descriptor, path /recipes.Recipes/LoadExSync.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.LoadExSyncRequest, global::GrpcProto.Protos.LoadExSyncReply> __Method_LoadExSync = new grpc::Method<global::GrpcProto.Protos.LoadExSyncRequest, global::GrpcProto.Protos.LoadExSyncReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "LoadExSync",
        __Marshaller_recipes_LoadExSyncRequest,
        __Marshaller_recipes_LoadExSyncReply);

    /// <summary>
    /// CreateRecipe descriptor, path /recipes.Recipes/CreateRecipe. The generic arguments fix the
    /// request and reply types, so the compiler rejects a handler or client call that uses other
    /// messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateRecipeRequest, global::GrpcProto.Protos.CreateRecipeReply> __Method_CreateRecipe = new grpc::Method<global::GrpcProto.Protos.CreateRecipeRequest, global::GrpcProto.Protos.CreateRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateRecipe",
        __Marshaller_recipes_CreateRecipeRequest,
        __Marshaller_recipes_CreateRecipeReply);

    /// <summary>
    /// RemoveRecipe descriptor, path /recipes.Recipes/RemoveRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveRecipeRequest, global::GrpcProto.Protos.RemoveRecipeReply> __Method_RemoveRecipe = new grpc::Method<global::GrpcProto.Protos.RemoveRecipeRequest, global::GrpcProto.Protos.RemoveRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveRecipe",
        __Marshaller_recipes_RemoveRecipeRequest,
        __Marshaller_recipes_RemoveRecipeReply);

    /// <summary>
    /// GetRecipeTags descriptor, path /recipes.Recipes/GetRecipeTags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRecipeTagsRequest, global::GrpcProto.Protos.GetRecipeTagsReply> __Method_GetRecipeTags = new grpc::Method<global::GrpcProto.Protos.GetRecipeTagsRequest, global::GrpcProto.Protos.GetRecipeTagsReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecipeTags",
        __Marshaller_recipes_GetRecipeTagsRequest,
        __Marshaller_recipes_GetRecipeTagsReply);

    /// <summary>
    /// AppendTagsToRecipe descriptor, path /recipes.Recipes/AppendTagsToRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsToRecipeRequest, global::GrpcProto.Protos.AppendTagsToRecipeReply> __Method_AppendTagsToRecipe = new grpc::Method<global::GrpcProto.Protos.AppendTagsToRecipeRequest, global::GrpcProto.Protos.AppendTagsToRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AppendTagsToRecipe",
        __Marshaller_recipes_AppendTagsToRecipeRequest,
        __Marshaller_recipes_AppendTagsToRecipeReply);

    /// <summary>
    /// RemoveTagsFromRecipe descriptor, path /recipes.Recipes/RemoveTagsFromRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest, global::GrpcProto.Protos.RemoveTagsFromRecipeReply> __Method_RemoveTagsFromRecipe = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest, global::GrpcProto.Protos.RemoveTagsFromRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromRecipe",
        __Marshaller_recipes_RemoveTagsFromRecipeRequest,
        __Marshaller_recipes_RemoveTagsFromRecipeReply);

    /// <summary>
    /// ReplaceTagsFromRecipe descriptor, path /recipes.Recipes/ReplaceTagsFromRecipe.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> __Method_ReplaceTagsFromRecipe = new grpc::Method<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReplaceTagsFromRecipe",
        __Marshaller_recipes_ReplaceTagsFromRecipeRequest,
        __Marshaller_recipes_ReplaceTagsFromRecipeReply);

    /// <summary>
    /// GetRecipeNames descriptor, path /recipes.Recipes/GetRecipeNames.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRecipeNamesRequest, global::GrpcProto.Protos.GetRecipeNamesReply> __Method_GetRecipeNames = new grpc::Method<global::GrpcProto.Protos.GetRecipeNamesRequest, global::GrpcProto.Protos.GetRecipeNamesReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecipeNames",
        __Marshaller_recipes_GetRecipeNamesRequest,
        __Marshaller_recipes_GetRecipeNamesReply);

    /// <summary>
    /// GetRecipeHeader descriptor, path /recipes.Recipes/GetRecipeHeader, the last of the sixteen.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.GetRecipeHeaderRequest, global::GrpcProto.Protos.GetRecipeHeaderReply> __Method_GetRecipeHeader = new grpc::Method<global::GrpcProto.Protos.GetRecipeHeaderRequest, global::GrpcProto.Protos.GetRecipeHeaderReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRecipeHeader",
        __Marshaller_recipes_GetRecipeHeaderRequest,
        __Marshaller_recipes_GetRecipeHeaderReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the first entry of the Services list in the file descriptor held by
      // RecipesReflection. It is the schema-level description of this service, for tools that
      // inspect services at run time. It is looked up on each get rather than stored here.
      get { return global::GrpcProto.Protos.RecipesReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Recipes</summary>
    [grpc::BindServiceMethod(typeof(Recipes), "BindService")]
    public abstract class RecipesBase
    {
      /// <summary>
      /// Default Save handler. It returns no Task but throws at once, so a server whose subclass
      /// does not override it answers Save with status Unimplemented and an empty detail string. An
      /// override replaces this body, and BindService reaches it through virtual dispatch.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveReply> Save(global::GrpcProto.Protos.SaveRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// SaveEx default, rejecting each call with Unimplemented unless a subclass supplies a body
      /// for /recipes.Recipes/SaveEx.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveExReply> SaveEx(global::GrpcProto.Protos.SaveExRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Load default. Because it throws an RpcException rather than a plain exception, the caller
      /// sees the Unimplemented status it carries.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadReply> Load(global::GrpcProto.Protos.LoadRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// LoadEx default. Overrides get call metadata, deadline and cancellation through the
      /// ServerCallContext parameter; this body ignores it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadExReply> LoadEx(global::GrpcProto.Protos.LoadExRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// SaveSync default. The Task return type lets overrides await work while the call itself
      /// stays unary.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveSyncReply> SaveSync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// SaveExSync default, answered with Unimplemented until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.SaveExSyncReply> SaveExSync(global::GrpcProto.Protos.SaveExSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// LoadSync default, answered with Unimplemented until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadSyncReply> LoadSync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// LoadExSync default. It is virtual rather than abstract, so a subclass may override only
      /// the calls it serves and leave this one rejecting requests.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.LoadExSyncReply> LoadExSync(global::GrpcProto.Protos.LoadExSyncRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// CreateRecipe default, answered with Unimplemented unless a subclass overrides it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateRecipeReply> CreateRecipe(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// RemoveRecipe default, answered with Unimplemented unless a subclass overrides it.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveRecipeReply> RemoveRecipe(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetRecipeTags default. A client calling it against the bare base gets an RpcException
      /// whose StatusCode is Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRecipeTagsReply> GetRecipeTags(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// AppendTagsToRecipe default, answered with Unimplemented until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsToRecipeReply> AppendTagsToRecipe(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// RemoveTagsFromRecipe default, answered with Unimplemented until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> RemoveTagsFromRecipe(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// ReplaceTagsFromRecipe default, answered with Unimplemented until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipe(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetRecipeNames default, answered with Unimplemented until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRecipeNamesReply> GetRecipeNames(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// GetRecipeHeader default, the last handler. BindService reads it as
      /// serviceImpl.GetRecipeHeader, so an override here is picked up without any further
      /// registration.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.GetRecipeHeaderReply> GetRecipeHeader(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Recipes</summary>
    public class RecipesClient : grpc::ClientBase<RecipesClient>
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
      /// Convenience form of Save: headers, deadline and cancellation token are packed into one
      /// CallOptions. Null headers add no metadata, a null deadline sets no time limit, and the
      /// default token never cancels. Because the target overload is virtual, overriding it also
      /// changes what this one does.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveReply Save(global::GrpcProto.Protos.SaveRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Save(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking Save: the calling thread waits until the reply arrives. A non-OK status from the
      /// server is thrown as an RpcException rather than returned.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveReply Save(global::GrpcProto.Protos.SaveRequest request, grpc::CallOptions options)
      {
        // The null argument is the host, which leaves the channel's own target in place.
        // __Method_Save supplies the path and both marshallers.
        return CallInvoker.BlockingUnaryCall(__Method_Save, null, options, request);
      }

      /// <summary>
      /// Async convenience form of Save, forwarding to the CallOptions overload just as the
      /// blocking form does.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveReply> SaveAsync(global::GrpcProto.Protos.SaveRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Starts Save without blocking and returns an AsyncUnaryCall whose ResponseAsync yields the
      /// reply or faults with an RpcException. The result also exposes response headers, final
      /// status and trailers. Disposing it before completion cancels the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveReply> SaveAsync(global::GrpcProto.Protos.SaveRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Save, null, options, request);
      }

      /// <summary>
      /// SaveEx with loose arguments, bundled into CallOptions and forwarded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveExReply SaveEx(global::GrpcProto.Protos.SaveExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking SaveEx, sent with __Method_SaveEx to the channel's default host; the thread waits
      /// for the SaveExReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveExReply SaveEx(global::GrpcProto.Protos.SaveExRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SaveEx, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveExReply> SaveExAsync(global::GrpcProto.Protos.SaveExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveExAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking SaveEx; await ResponseAsync on the result to get the SaveExReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveExReply> SaveExAsync(global::GrpcProto.Protos.SaveExRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveEx, null, options, request);
      }

      /// <summary>
      /// Load with loose arguments. A deadline that passes before the reply arrives makes the call
      /// fail with status DeadlineExceeded.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadReply Load(global::GrpcProto.Protos.LoadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return Load(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking Load through __Method_Load; failures surface as a thrown RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadReply Load(global::GrpcProto.Protos.LoadRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Load, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadReply> LoadAsync(global::GrpcProto.Protos.LoadRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking Load; the reply or the failure status arrives through the returned call
      /// object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadReply> LoadAsync(global::GrpcProto.Protos.LoadRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Load, null, options, request);
      }

      /// <summary>
      /// LoadEx with loose arguments, bundled into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadExReply LoadEx(global::GrpcProto.Protos.LoadExRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadEx(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking LoadEx, returning the server's LoadExReply once it arrives.
      /// </summary>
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

      /// <summary>
      /// Non-blocking LoadEx through __Method_LoadEx.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadExReply> LoadExAsync(global::GrpcProto.Protos.LoadExRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadEx, null, options, request);
      }

      /// <summary>
      /// SaveSync with loose arguments. The name has no effect on the transport; it is an ordinary
      /// unary call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveSyncReply SaveSync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveSync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking SaveSync; the calling thread is held until the reply or an error.
      /// </summary>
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

      /// <summary>
      /// Non-blocking SaveSync, offered like every other call despite the name.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.SaveSyncReply> SaveSyncAsync(global::GrpcProto.Protos.SaveSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveSync, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.SaveExSyncReply SaveExSync(global::GrpcProto.Protos.SaveExSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveExSync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking SaveExSync through __Method_SaveExSync.
      /// </summary>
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

      /// <summary>
      /// Non-blocking SaveExSync; the reply comes from the returned call's ResponseAsync.
      /// </summary>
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

      /// <summary>
      /// Blocking LoadSync through __Method_LoadSync.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.LoadSyncReply LoadSync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_LoadSync, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadSyncReply> LoadSyncAsync(global::GrpcProto.Protos.LoadSyncRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return LoadSyncAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking LoadSync; the reply comes from the returned call's ResponseAsync.
      /// </summary>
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

      /// <summary>
      /// Blocking LoadExSync through __Method_LoadExSync.
      /// </summary>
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

      /// <summary>
      /// Non-blocking LoadExSync; the reply comes from the returned call's ResponseAsync.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.LoadExSyncReply> LoadExSyncAsync(global::GrpcProto.Protos.LoadExSyncRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_LoadExSync, null, options, request);
      }

      /// <summary>
      /// CreateRecipe with loose arguments. Cancelling the token aborts the call, which then fails
      /// with status Cancelled.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateRecipeReply CreateRecipe(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking CreateRecipe, returning the CreateRecipeReply or throwing RpcException.
      /// </summary>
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

      /// <summary>
      /// Non-blocking CreateRecipe through __Method_CreateRecipe.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateRecipeReply> CreateRecipeAsync(global::GrpcProto.Protos.CreateRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateRecipe, null, options, request);
      }

      /// <summary>
      /// RemoveRecipe with loose arguments, bundled into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveRecipeReply RemoveRecipe(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking RemoveRecipe, returning the RemoveRecipeReply or throwing RpcException.
      /// </summary>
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

      /// <summary>
      /// Non-blocking RemoveRecipe through __Method_RemoveRecipe.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveRecipeReply> RemoveRecipeAsync(global::GrpcProto.Protos.RemoveRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveRecipe, null, options, request);
      }

      /// <summary>
      /// GetRecipeTags with loose arguments; the headers go out as request metadata alongside the
      /// message.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeTagsReply GetRecipeTags(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeTags(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking GetRecipeTags, returning the GetRecipeTagsReply or throwing RpcException.
      /// </summary>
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

      /// <summary>
      /// Non-blocking GetRecipeTags through __Method_GetRecipeTags.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeTagsReply> GetRecipeTagsAsync(global::GrpcProto.Protos.GetRecipeTagsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRecipeTags, null, options, request);
      }

      /// <summary>
      /// AppendTagsToRecipe with loose arguments, bundled into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToRecipeReply AppendTagsToRecipe(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsToRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking AppendTagsToRecipe, returning its reply or throwing RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToRecipeReply AppendTagsToRecipe(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AppendTagsToRecipe, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToRecipeReply> AppendTagsToRecipeAsync(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsToRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking AppendTagsToRecipe through __Method_AppendTagsToRecipe.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToRecipeReply> AppendTagsToRecipeAsync(global::GrpcProto.Protos.AppendTagsToRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AppendTagsToRecipe, null, options, request);
      }

      /// <summary>
      /// RemoveTagsFromRecipe with loose arguments, bundled into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromRecipeReply RemoveTagsFromRecipe(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsFromRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking RemoveTagsFromRecipe, returning its reply or throwing RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromRecipeReply RemoveTagsFromRecipe(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsFromRecipe, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> RemoveTagsFromRecipeAsync(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsFromRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking RemoveTagsFromRecipe through __Method_RemoveTagsFromRecipe.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromRecipeReply> RemoveTagsFromRecipeAsync(global::GrpcProto.Protos.RemoveTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsFromRecipe, null, options, request);
      }

      /// <summary>
      /// ReplaceTagsFromRecipe with loose arguments, bundled into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReplaceTagsFromRecipeReply ReplaceTagsFromRecipe(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReplaceTagsFromRecipe(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking ReplaceTagsFromRecipe, returning its reply or throwing RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReplaceTagsFromRecipeReply ReplaceTagsFromRecipe(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReplaceTagsFromRecipe, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipeAsync(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReplaceTagsFromRecipeAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking ReplaceTagsFromRecipe through __Method_ReplaceTagsFromRecipe.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipeAsync(global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReplaceTagsFromRecipe, null, options, request);
      }

      /// <summary>
      /// GetRecipeNames with loose arguments, bundled into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeNamesReply GetRecipeNames(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeNames(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking GetRecipeNames, returning the GetRecipeNamesReply or throwing RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeNamesReply GetRecipeNames(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetRecipeNames, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeNamesReply> GetRecipeNamesAsync(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeNamesAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking GetRecipeNames through __Method_GetRecipeNames.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeNamesReply> GetRecipeNamesAsync(global::GrpcProto.Protos.GetRecipeNamesRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRecipeNames, null, options, request);
      }

      /// <summary>
      /// GetRecipeHeader with loose arguments, the last convenience wrapper.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeHeaderReply GetRecipeHeader(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeHeader(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Blocking GetRecipeHeader, returning the GetRecipeHeaderReply or throwing RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.GetRecipeHeaderReply GetRecipeHeader(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetRecipeHeader, null, options, request);
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeHeaderReply> GetRecipeHeaderAsync(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetRecipeHeaderAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }

      /// <summary>
      /// Non-blocking GetRecipeHeader. Every client method is virtual, so a test double built with
      /// the protected parameterless constructor can override any of them.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.GetRecipeHeaderReply> GetRecipeHeaderAsync(global::GrpcProto.Protos.GetRecipeHeaderRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetRecipeHeader, null, options, request);
      }

      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override RecipesClient NewInstance(ClientBaseConfiguration configuration)
      {
        // ClientBase calls this when it needs a copy of the client with altered configuration,
        // such as another host. The copy therefore stays a RecipesClient instead of a plain base
        // client.
        return new RecipesClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(RecipesBase serviceImpl)
    {
      // Builds an immutable definition for a server. Each AddMethod pairs a descriptor with a
      // method group from serviceImpl, turned into a delegate bound to that instance, and Build
      // freezes the set of sixteen. serviceImpl must not be null, because its members are read
      // directly, without the null branch the binder overload uses.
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
          .AddMethod(__Method_GetRecipeHeader, serviceImpl.GetRecipeHeader).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RecipesBase serviceImpl)
    {
      // Each line registers one descriptor with the binder. If serviceImpl is null, the handler is
      // null, so the binder gets all sixteen paths and marshallers with no code to run. Otherwise
      // the delegate is bound to that instance's possibly overridden method. The explicit
      // UnaryServerMethod construction gives the conditional a delegate type, which its null
      // branch needs.
      serviceBinder.AddMethod(__Method_Save, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveRequest, global::GrpcProto.Protos.SaveReply>(serviceImpl.Save));
      serviceBinder.AddMethod(__Method_SaveEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveExRequest, global::GrpcProto.Protos.SaveExReply>(serviceImpl.SaveEx));
      serviceBinder.AddMethod(__Method_Load, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadRequest, global::GrpcProto.Protos.LoadReply>(serviceImpl.Load));
      serviceBinder.AddMethod(__Method_LoadEx, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadExRequest, global::GrpcProto.Protos.LoadExReply>(serviceImpl.LoadEx));
      // The Sync variants are bound exactly like the others, as unary handlers.
      serviceBinder.AddMethod(__Method_SaveSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveSyncRequest, global::GrpcProto.Protos.SaveSyncReply>(serviceImpl.SaveSync));
      serviceBinder.AddMethod(__Method_SaveExSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.SaveExSyncRequest, global::GrpcProto.Protos.SaveExSyncReply>(serviceImpl.SaveExSync));
      serviceBinder.AddMethod(__Method_LoadSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadSyncRequest, global::GrpcProto.Protos.LoadSyncReply>(serviceImpl.LoadSync));
      serviceBinder.AddMethod(__Method_LoadExSync, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.LoadExSyncRequest, global::GrpcProto.Protos.LoadExSyncReply>(serviceImpl.LoadExSync));
      // The recipe management calls follow, in the same order as in the builder overload above.
      serviceBinder.AddMethod(__Method_CreateRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateRecipeRequest, global::GrpcProto.Protos.CreateRecipeReply>(serviceImpl.CreateRecipe));
      serviceBinder.AddMethod(__Method_RemoveRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveRecipeRequest, global::GrpcProto.Protos.RemoveRecipeReply>(serviceImpl.RemoveRecipe));
      serviceBinder.AddMethod(__Method_GetRecipeTags, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRecipeTagsRequest, global::GrpcProto.Protos.GetRecipeTagsReply>(serviceImpl.GetRecipeTags));
      serviceBinder.AddMethod(__Method_AppendTagsToRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsToRecipeRequest, global::GrpcProto.Protos.AppendTagsToRecipeReply>(serviceImpl.AppendTagsToRecipe));
      serviceBinder.AddMethod(__Method_RemoveTagsFromRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsFromRecipeRequest, global::GrpcProto.Protos.RemoveTagsFromRecipeReply>(serviceImpl.RemoveTagsFromRecipe));
      serviceBinder.AddMethod(__Method_ReplaceTagsFromRecipe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReplaceTagsFromRecipeRequest, global::GrpcProto.Protos.ReplaceTagsFromRecipeReply>(serviceImpl.ReplaceTagsFromRecipe));
      serviceBinder.AddMethod(__Method_GetRecipeNames, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRecipeNamesRequest, global::GrpcProto.Protos.GetRecipeNamesReply>(serviceImpl.GetRecipeNames));
      // Last registration. A new call would need its own marshallers, descriptor, handler, client
      // wrappers and a line in both BindService overloads.
      serviceBinder.AddMethod(__Method_GetRecipeHeader, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetRecipeHeaderRequest, global::GrpcProto.Protos.GetRecipeHeaderReply>(serviceImpl.GetRecipeHeader));
    }

  }
}
#endregion
