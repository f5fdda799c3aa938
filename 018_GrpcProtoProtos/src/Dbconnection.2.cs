/*
 * Declares the gRPC service dbconnection.Dbconnection for .NET: sixteen unary calls, each taking
 * one request message and returning one reply message. Each request and reply type gets a
 * marshaller built from two shared helpers, and each call gets a Method descriptor that joins the
 * service name, the call name and that call's pair of marshallers. Servers subclass
 * DbconnectionBase and register it through one of the two BindService overloads, which map every
 * descriptor to the matching virtual handler. Clients use DbconnectionClient, whose overloads all
 * end in the same descriptors. The descriptors are static fields that read the service name and
 * the marshallers, so the declaration order of these fields matters when the class is first
 * initialized.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace GrpcProto.Protos {
  /// <summary>
  ///   Interface exported by the server
  /// </summary>
  public static class Dbconnection
  {
    /// <summary>
    /// Fully qualified service name, written as package then service, which client and server must
    /// share. Every Method descriptor below joins it with a call name, so CreateDatabase travels as
    /// the path /dbconnection.Dbconnection/CreateDatabase. It sits above the descriptors because C#
    /// runs static field initializers in textual order. A descriptor initialized before this field
    /// would carry a null name.
    /// </summary>
    static readonly string __ServiceName = "dbconnection.Dbconnection";

    /// <summary>
    /// Single write-side helper for every marshaller in this class, passed to Marshallers.Create.
    /// It takes the message through the non-generic IMessage interface, so one method group serves
    /// all request and reply types. It completes the serialization context on each of its two
    /// paths: once from the buffer writer, or once from a finished byte array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(pb::IMessage message, grpc::SerializationContext context)
    {
      // A message that implements IBufferMessage can encode itself into a buffer writer. That
      // skips building a whole byte array first. Any other message falls through to the array path
      // at the end.
      if (message is pb::IBufferMessage)
      {
        // The context must learn the payload length before its buffer writer is used, so the
        // encoded size is computed up front. For a reply whose encoding is 120 bytes, the context
        // is told 120 and then receives exactly those 120 bytes.
        context.SetPayloadLength(message.CalculateSize());
        // Encodes the message directly into the writer supplied by the context, with no
        // intermediate copy of the bytes.
        pb::MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Calling Complete with no argument tells the context that the payload is already in its
        // buffer writer. The return that follows keeps control from reaching the array call below,
        // which would complete the same context a second time.
        context.Complete();
        return;
      }
      // Fallback for messages without buffer support. The whole message is encoded into a new byte
      // array, and that array is handed to the context as the finished payload.
      context.Complete(pb::MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Per-type cache for the IBufferMessage test used by the read-side helper. A static field of a
    /// generic class exists once per closed type, so the reflection test runs once for each message
    /// type, on first use. Every later message of that type reads the stored bool.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T is assignable to IBufferMessage, meaning its parser can read from a
      /// ReadOnlySequence. The test works on types through TypeInfo, so it needs no instance of T.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(pb::IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Single read-side helper for every marshaller. The constraint ties T to its own
    /// IMessage&lt;T&gt; interface. Each marshaller lambda passes the static Parser of one concrete
    /// type, which fixes both T and the parser used.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, pb::MessageParser<T> parser) where T : pb::IMessage<T>
    {
      // Reads the cached per-type flag rather than testing the type again for each incoming
      // message.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // A buffer-aware type parses straight from the payload as a ReadOnlySequence. That
        // sequence may span several segments and is not joined into one array.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Any other type gets the payload copied into a fresh byte array first, and the parser reads
      // from that copy.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Request marshaller for CreateDatabase, showing the pattern every marshaller field follows.
    /// The write side is the shared serializer; the read side is a lambda that calls the shared
    /// deserializer with the type's own Parser. Each field must be declared above any Method
    /// descriptor that uses it, because static initializers run in textual order. A descriptor
    /// placed earlier would capture null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDatabaseRequest> __Marshaller_CreateDatabaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDatabaseRequest.Parser));
    /// <summary>
    /// Reply marshaller for CreateDatabase. The server writes replies with it and the client reads
    /// them with it, so both ends must be built from the same message definition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDatabaseReply> __Marshaller_CreateDatabaseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDatabaseReply.Parser));
    /// <summary>
    /// The field's generic type and the Parser passed in the lambda must name the same message. The
    /// compiler enforces this: the lambda's result type decides the type argument of
    /// Marshallers.Create, and a mismatch would not convert to this field's type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTableQueryRequest> __Marshaller_CreateTableQueryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTableQueryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTableQueryReply> __Marshaller_CreateTableQueryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTableQueryReply.Parser));
    /// <summary>
    /// Request and reply marshallers for AppendTagsToDatabase. Like all marshallers here they hold
    /// no per-call state, so one instance serves every concurrent call on both client and server.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToDatabaseRequest> __Marshaller_AppendTagsToDatabaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToDatabaseRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToDatabaseReply> __Marshaller_AppendTagsToDatabaseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToDatabaseReply.Parser));
    /// <summary>
    /// Marshallers for RemoveTagsFromDatabase. This call is paired with AppendTagsToDatabase only
    /// by name: the two calls use separate message types and share no marshaller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest> __Marshaller_RemoveTagsFromDatabaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> __Marshaller_RemoveTagsFromDatabaseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply.Parser));
    /// <summary>
    /// Marshallers for InitializeDbSelect, the first of three select-named calls. Each of the three
    /// has its own request and reply types, so no message is shared among them at this level.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDbSelectRequest> __Marshaller_InitializeDbSelectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDbSelectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDbSelectReply> __Marshaller_InitializeDbSelectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDbSelectReply.Parser));
    /// <summary>
    /// ReadDbSelect marshallers. The reply type is decoded whole on each call, because every call
    /// in this service is unary and has no streaming path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDbSelectRequest> __Marshaller_ReadDbSelectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadDbSelectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDbSelectReply> __Marshaller_ReadDbSelectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadDbSelectReply.Parser));
    /// <summary>
    /// Marshallers for FinalizeDbSelect, the last of the select-named calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDbSelectRequest> __Marshaller_FinalizeDbSelectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDbSelectRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDbSelectReply> __Marshaller_FinalizeDbSelectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDbSelectReply.Parser));
    /// <summary>
    /// DbInsert request and reply marshallers. The reply marshaller is also used by the DbInsert1
    /// descriptor, so it must be declared before both the DbInsert and DbInsert1 descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbInsertRequest> __Marshaller_DbInsertRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbInsertRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbInsertReply> __Marshaller_DbInsertReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbInsertReply.Parser));
    /// <summary>
    /// Request marshaller for DbInsert1. No DbInsert1Reply marshaller exists: the DbInsert1
    /// descriptor reuses the DbInsertReply marshaller above. Both insert calls therefore return one
    /// reply type, and a change to that message affects both.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbInsert1Request> __Marshaller_DbInsert1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbInsert1Request.Parser));
    /// <summary>
    /// DbDelete marshallers. The reply marshaller is shared with DbDelete1 in the same way as the
    /// insert pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbDeleteRequest> __Marshaller_DbDeleteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbDeleteRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbDeleteReply> __Marshaller_DbDeleteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbDeleteReply.Parser));
    /// <summary>
    /// Request marshaller for DbDelete1. Its reply goes through the DbDeleteReply marshaller
    /// declared just above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbDelete1Request> __Marshaller_DbDelete1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbDelete1Request.Parser));
    /// <summary>
    /// DbUpdate marshallers. The reply marshaller also serves DbUpdate1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbUpdateRequest> __Marshaller_DbUpdateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbUpdateRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbUpdateReply> __Marshaller_DbUpdateReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbUpdateReply.Parser));
    /// <summary>
    /// Request marshaller for DbUpdate1. As with the insert and delete variants, its reply type is
    /// shared with DbUpdate.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbUpdate1Request> __Marshaller_DbUpdate1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbUpdate1Request.Parser));
    /// <summary>
    /// Marshallers for InitReadTable, the first of three calls named for reading a table. They are
    /// distinct from the select-named group and share no message type with it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitReadTableRequest> __Marshaller_InitReadTableRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitReadTableRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitReadTableReply> __Marshaller_InitReadTableReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitReadTableReply.Parser));
    /// <summary>
    /// ReadTable request and reply marshallers. The reply message is carried whole in one unary
    /// response.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTableRequest> __Marshaller_ReadTableRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTableRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTableReply> __Marshaller_ReadTableReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTableReply.Parser));
    /// <summary>
    /// Marshallers for FinalizeReadTable. These are the last marshallers, and every descriptor
    /// below refers only to fields declared above this point.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadTableRequest> __Marshaller_FinalizeReadTableRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadTableRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadTableReply> __Marshaller_FinalizeReadTableReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadTableReply.Parser));

    /// <summary>
    /// Unary descriptor for CreateDatabase: one request in, one reply out. The name string is sent
    /// on the wire with the service name, so it must match the method name in the server's service
    /// definition. If it were changed on one side only, calls would find no handler, and gRPC
    /// reports that as status Unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDatabaseRequest, global::GrpcProto.Protos.CreateDatabaseReply> __Method_CreateDatabase = new grpc::Method<global::GrpcProto.Protos.CreateDatabaseRequest, global::GrpcProto.Protos.CreateDatabaseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDatabase",
        __Marshaller_CreateDatabaseRequest,
        __Marshaller_CreateDatabaseReply);

    /// <summary>
    /// Descriptor for CreateTableQuery. This same object is used by the client calls and by both
    /// BindService overloads, which keeps client and server agreeing on name and message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTableQueryRequest, global::GrpcProto.Protos.CreateTableQueryReply> __Method_CreateTableQuery = new grpc::Method<global::GrpcProto.Protos.CreateTableQueryRequest, global::GrpcProto.Protos.CreateTableQueryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTableQuery",
        __Marshaller_CreateTableQueryRequest,
        __Marshaller_CreateTableQueryReply);

    /// <summary>
    /// Descriptor for AppendTagsToDatabase, built from its own request and reply marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsToDatabaseRequest, global::GrpcProto.Protos.AppendTagsToDatabaseReply> __Method_AppendTagsToDatabase = new grpc::Method<global::GrpcProto.Protos.AppendTagsToDatabaseRequest, global::GrpcProto.Protos.AppendTagsToDatabaseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AppendTagsToDatabase",
        __Marshaller_AppendTagsToDatabaseRequest,
        __Marshaller_AppendTagsToDatabaseReply);

    /// <summary>
    /// Descriptor for RemoveTagsFromDatabase. Each descriptor is created once when the class
    /// initializes and is shared by every call made through it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> __Method_RemoveTagsFromDatabase = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromDatabase",
        __Marshaller_RemoveTagsFromDatabaseRequest,
        __Marshaller_RemoveTagsFromDatabaseReply);

    /// <summary>
    /// InitializeDbSelect, ReadDbSelect and FinalizeDbSelect are three independent unary
    /// descriptors. Any order or shared session they rely on is kept by the server implementation
    /// and the message contents, since nothing in these descriptors links one call to the next.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDbSelectRequest, global::GrpcProto.Protos.InitializeDbSelectReply> __Method_InitializeDbSelect = new grpc::Method<global::GrpcProto.Protos.InitializeDbSelectRequest, global::GrpcProto.Protos.InitializeDbSelectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDbSelect",
        __Marshaller_InitializeDbSelectRequest,
        __Marshaller_InitializeDbSelectReply);

    /// <summary>
    /// Because this descriptor is Unary rather than a streaming type, each ReadDbSelect call
    /// carries exactly one request and one reply. Reading past what one reply holds takes further
    /// calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadDbSelectRequest, global::GrpcProto.Protos.ReadDbSelectReply> __Method_ReadDbSelect = new grpc::Method<global::GrpcProto.Protos.ReadDbSelectRequest, global::GrpcProto.Protos.ReadDbSelectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadDbSelect",
        __Marshaller_ReadDbSelectRequest,
        __Marshaller_ReadDbSelectReply);

    /// <summary>
    /// FinalizeDbSelect descriptor. Whether a client skips it or calls it twice is not checked
    /// here; any such rule would have to come from the handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDbSelectRequest, global::GrpcProto.Protos.FinalizeDbSelectReply> __Method_FinalizeDbSelect = new grpc::Method<global::GrpcProto.Protos.FinalizeDbSelectRequest, global::GrpcProto.Protos.FinalizeDbSelectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDbSelect",
        __Marshaller_FinalizeDbSelectRequest,
        __Marshaller_FinalizeDbSelectReply);

    /// <summary>
    /// DbInsert descriptor, pairing DbInsertRequest with DbInsertReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbInsertRequest, global::GrpcProto.Protos.DbInsertReply> __Method_DbInsert = new grpc::Method<global::GrpcProto.Protos.DbInsertRequest, global::GrpcProto.Protos.DbInsertReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbInsert",
        __Marshaller_DbInsertRequest,
        __Marshaller_DbInsertReply);

    /// <summary>
    /// DbInsert1 pairs its own request type with the DbInsertReply marshaller, so this descriptor's
    /// reply type argument is DbInsertReply. The client method and the server handler for DbInsert1
    /// must therefore both use that type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbInsert1Request, global::GrpcProto.Protos.DbInsertReply> __Method_DbInsert1 = new grpc::Method<global::GrpcProto.Protos.DbInsert1Request, global::GrpcProto.Protos.DbInsertReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbInsert1",
        __Marshaller_DbInsert1Request,
        __Marshaller_DbInsertReply);

    /// <summary>
    /// DbDelete descriptor, pairing DbDeleteRequest with DbDeleteReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbDeleteRequest, global::GrpcProto.Protos.DbDeleteReply> __Method_DbDelete = new grpc::Method<global::GrpcProto.Protos.DbDeleteRequest, global::GrpcProto.Protos.DbDeleteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbDelete",
        __Marshaller_DbDeleteRequest,
        __Marshaller_DbDeleteReply);

    /// <summary>
    /// DbDelete1 descriptor. It reuses the DbDeleteReply marshaller, so its generic reply type is
    /// DbDeleteReply, the same as DbDelete.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbDelete1Request, global::GrpcProto.Protos.DbDeleteReply> __Method_DbDelete1 = new grpc::Method<global::GrpcProto.Protos.DbDelete1Request, global::GrpcProto.Protos.DbDeleteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbDelete1",
        __Marshaller_DbDelete1Request,
        __Marshaller_DbDeleteReply);

    /// <summary>
    /// DbUpdate descriptor, pairing DbUpdateRequest with DbUpdateReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbUpdateRequest, global::GrpcProto.Protos.DbUpdateReply> __Method_DbUpdate = new grpc::Method<global::GrpcProto.Protos.DbUpdateRequest, global::GrpcProto.Protos.DbUpdateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbUpdate",
        __Marshaller_DbUpdateRequest,
        __Marshaller_DbUpdateReply);

    /// <summary>
    /// DbUpdate1 descriptor. Its reply type is DbUpdateReply, matching the shared marshaller it is
    /// given.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbUpdate1Request, global::GrpcProto.Protos.DbUpdateReply> __Method_DbUpdate1 = new grpc::Method<global::GrpcProto.Protos.DbUpdate1Request, global::GrpcProto.Protos.DbUpdateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbUpdate1",
        __Marshaller_DbUpdate1Request,
        __Marshaller_DbUpdateReply);

    /// <summary>
    /// InitReadTable opens the table-read group. Like the select group, these three descriptors
    /// carry no link between calls beyond their names.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitReadTableRequest, global::GrpcProto.Protos.InitReadTableReply> __Method_InitReadTable = new grpc::Method<global::GrpcProto.Protos.InitReadTableRequest, global::GrpcProto.Protos.InitReadTableReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitReadTable",
        __Marshaller_InitReadTableRequest,
        __Marshaller_InitReadTableReply);

    /// <summary>
    /// ReadTable descriptor. One request and one reply per call, as Unary requires.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTableRequest, global::GrpcProto.Protos.ReadTableReply> __Method_ReadTable = new grpc::Method<global::GrpcProto.Protos.ReadTableRequest, global::GrpcProto.Protos.ReadTableReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTable",
        __Marshaller_ReadTableRequest,
        __Marshaller_ReadTableReply);

    /// <summary>
    /// Final descriptor. Adding a call to this service means adding a descriptor here, a virtual
    /// handler in DbconnectionBase, client overloads, and one registration in each BindService
    /// overload.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeReadTableRequest, global::GrpcProto.Protos.FinalizeReadTableReply> __Method_FinalizeReadTable = new grpc::Method<global::GrpcProto.Protos.FinalizeReadTableRequest, global::GrpcProto.Protos.FinalizeReadTableReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeReadTable",
        __Marshaller_FinalizeReadTableRequest,
        __Marshaller_FinalizeReadTableReply);

    /// <summary>Service descriptor</summary>
    public static pbr::ServiceDescriptor Descriptor
    {
      // Finds this service in the reflection data for its proto file by position. It returns the
      // first service declared there, so if that file listed another service ahead of this one,
      // index 0 would name the wrong service.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Dbconnection</summary>
    [grpc::BindServiceMethod(typeof(Dbconnection), "BindService")]
    public abstract class DbconnectionBase
    {
      /// <summary>
      /// Default server handler for CreateDatabase. Like every handler in this base class, it
      /// throws instead of returning a Task. A subclass that does not override it answers each such
      /// call with status Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateDatabaseReply> CreateDatabase(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::ServerCallContext context)
      {
        // The exception carries code Unimplemented with an empty detail string. It is thrown
        // synchronously, before any Task exists, and the gRPC server turns an RpcException into
        // the status the client receives.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for CreateTableQuery. An override receives the request already decoded by its
      /// marshaller, plus the server call context, which exposes the caller's request headers,
      /// deadline and cancellation token.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateTableQueryReply> CreateTableQuery(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for AppendTagsToDatabase. The reply in the returned Task is encoded with the
      /// AppendTagsToDatabaseReply marshaller; throwing an RpcException instead sets the status the
      /// client sees.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsToDatabaseReply> AppendTagsToDatabase(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for RemoveTagsFromDatabase. An override may be async, since only the returned Task
      /// is awaited by the server.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> RemoveTagsFromDatabase(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for InitializeDbSelect. The base class holds no fields, so any state shared across
      /// the three select-named calls must be kept by the subclass or something it uses.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeDbSelectReply> InitializeDbSelect(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for ReadDbSelect. Each invocation is a separate call with its own context, so no
      /// object here ties successive reads together.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadDbSelectReply> ReadDbSelect(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for FinalizeDbSelect. It defaults to Unimplemented like the rest until overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeDbSelectReply> FinalizeDbSelect(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for DbInsert, receiving a DbInsertRequest and producing a DbInsertReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbInsertReply> DbInsert(global::GrpcProto.Protos.DbInsertRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for DbInsert1. It takes its own request type but must return DbInsertReply, the
      /// same reply type as DbInsert, as its descriptor requires.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbInsertReply> DbInsert1(global::GrpcProto.Protos.DbInsert1Request request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for DbDelete, producing a DbDeleteReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbDeleteReply> DbDelete(global::GrpcProto.Protos.DbDeleteRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for DbDelete1. Its reply type is DbDeleteReply, shared with DbDelete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbDeleteReply> DbDelete1(global::GrpcProto.Protos.DbDelete1Request request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for DbUpdate, producing a DbUpdateReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbUpdateReply> DbUpdate(global::GrpcProto.Protos.DbUpdateRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for DbUpdate1. Its reply type is DbUpdateReply, shared with DbUpdate.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbUpdateReply> DbUpdate1(global::GrpcProto.Protos.DbUpdate1Request request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Handler for InitReadTable, the first of the table-read group. A server may override any
      /// subset of handlers; the rest keep answering Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitReadTableReply> InitReadTable(global::GrpcProto.Protos.InitReadTableRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      ///   read session
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadTableReply> ReadTable(global::GrpcProto.Protos.ReadTableRequest request, grpc::ServerCallContext context)
      {
        // Throws until a subclass overrides ReadTable.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeReadTableReply> FinalizeReadTable(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::ServerCallContext context)
      {
        // Handler for FinalizeReadTable, the last of the sixteen. It defaults to Unimplemented
        // like the others.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Dbconnection</summary>
    public class DbconnectionClient : grpc::ClientBase<DbconnectionClient>
    {
      /// <summary>Creates a new client for Dbconnection</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DbconnectionClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for Dbconnection that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public DbconnectionClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DbconnectionClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected DbconnectionClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      /// <summary>
      /// Blocking overload that takes headers, deadline and cancellation token separately. It packs
      /// them into CallOptions and forwards to the CallOptions overload, so the call itself is made
      /// in one place. Leaving all three at their defaults means no extra headers, no deadline and
      /// no cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDatabaseReply CreateDatabase(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // The deadline is an absolute point in time, not a duration. For a five-second limit a
        // caller passes DateTime.UtcNow.AddSeconds(5), and a call still running at that moment
        // ends with status DeadlineExceeded.
        return CreateDatabase(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDatabaseReply CreateDatabase(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::CallOptions options)
      {
        // Blocks the calling thread until the reply arrives or the call fails. A non-OK status
        // comes out of here as a thrown RpcException. The null argument is the host, which keeps
        // the channel's own target.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDatabase, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDatabaseReply> CreateDatabaseAsync(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async overload with separate arguments. It builds CallOptions the same way as the
        // blocking one and forwards.
        return CreateDatabaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDatabaseReply> CreateDatabaseAsync(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::CallOptions options)
      {
        // Starts the call and returns at once. The AsyncUnaryCall yields the reply through
        // ResponseAsync, and disposing it before completion cancels the call.
        return CallInvoker.AsyncUnaryCall(__Method_CreateDatabase, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTableQueryReply CreateTableQuery(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Forwards to the CallOptions overload. Every client method is virtual, so a test double
        // can replace any single call without a channel.
        return CreateTableQuery(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTableQueryReply CreateTableQuery(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::CallOptions options)
      {
        // Goes through CallInvoker, which is either built from the channel or supplied directly
        // through the CallInvoker constructor. A custom invoker therefore sees every call made
        // here.
        return CallInvoker.BlockingUnaryCall(__Method_CreateTableQuery, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTableQueryReply> CreateTableQueryAsync(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async form for CreateTableQuery. Triggering the cancellation token ends the call with
        // status Cancelled.
        return CreateTableQueryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTableQueryReply> CreateTableQueryAsync(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::CallOptions options)
      {
        // Returns the call object without waiting. Awaiting ResponseAsync rethrows a failed status
        // as RpcException.
        return CallInvoker.AsyncUnaryCall(__Method_CreateTableQuery, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToDatabaseReply AppendTagsToDatabase(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking AppendTagsToDatabase with loose arguments. Null headers are allowed and mean no
        // extra metadata is sent.
        return AppendTagsToDatabase(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToDatabaseReply AppendTagsToDatabase(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::CallOptions options)
      {
        // Sends one AppendTagsToDatabaseRequest and returns the decoded reply. The request object
        // is encoded during the call, so changes made to it afterwards do not affect what was
        // sent.
        return CallInvoker.BlockingUnaryCall(__Method_AppendTagsToDatabase, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToDatabaseReply> AppendTagsToDatabaseAsync(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Async AppendTagsToDatabase, forwarding to the CallOptions overload.
        return AppendTagsToDatabaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToDatabaseReply> AppendTagsToDatabaseAsync(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::CallOptions options)
      {
        // Non-blocking AppendTagsToDatabase through the shared descriptor.
        return CallInvoker.AsyncUnaryCall(__Method_AppendTagsToDatabase, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromDatabaseReply RemoveTagsFromDatabase(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking RemoveTagsFromDatabase with separate options, forwarding to the CallOptions
        // overload.
        return RemoveTagsFromDatabase(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromDatabaseReply RemoveTagsFromDatabase(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::CallOptions options)
      {
        // Blocks until RemoveTagsFromDatabase completes. An Unimplemented status from a server
        // that did not override the handler arrives here as an RpcException.
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsFromDatabase, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> RemoveTagsFromDatabaseAsync(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsFromDatabaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> RemoveTagsFromDatabaseAsync(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::CallOptions options)
      {
        // Non-blocking RemoveTagsFromDatabase.
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsFromDatabase, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDbSelectReply InitializeDbSelect(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Blocking InitializeDbSelect. The client keeps no session state, so whatever the reply
        // carries must be passed back by the caller in later requests if the server needs it.
        return InitializeDbSelect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDbSelectReply InitializeDbSelect(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::CallOptions options)
      {
        // Blocking InitializeDbSelect through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_InitializeDbSelect, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDbSelectReply> InitializeDbSelectAsync(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeDbSelectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDbSelectReply> InitializeDbSelectAsync(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::CallOptions options)
      {
        // Non-blocking InitializeDbSelect. The client does not order this call against
        // ReadDbSelect or FinalizeDbSelect, so a caller that needs a sequence must await each call
        // before starting the next.
        return CallInvoker.AsyncUnaryCall(__Method_InitializeDbSelect, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDbSelectReply ReadDbSelect(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadDbSelect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDbSelectReply ReadDbSelect(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::CallOptions options)
      {
        // Blocking ReadDbSelect. Each call is a full round trip carrying exactly one reply.
        return CallInvoker.BlockingUnaryCall(__Method_ReadDbSelect, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDbSelectReply> ReadDbSelectAsync(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadDbSelectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDbSelectReply> ReadDbSelectAsync(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::CallOptions options)
      {
        // Non-blocking ReadDbSelect. Several of these may be in flight at once on one client.
        return CallInvoker.AsyncUnaryCall(__Method_ReadDbSelect, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDbSelectReply FinalizeDbSelect(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeDbSelect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDbSelectReply FinalizeDbSelect(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::CallOptions options)
      {
        // Blocking FinalizeDbSelect through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeDbSelect, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDbSelectReply> FinalizeDbSelectAsync(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeDbSelectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDbSelectReply> FinalizeDbSelectAsync(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::CallOptions options)
      {
        // Non-blocking FinalizeDbSelect.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeDbSelect, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert(global::GrpcProto.Protos.DbInsertRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsert(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert(global::GrpcProto.Protos.DbInsertRequest request, grpc::CallOptions options)
      {
        // Blocking DbInsert, returning a DbInsertReply.
        return CallInvoker.BlockingUnaryCall(__Method_DbInsert, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsertAsync(global::GrpcProto.Protos.DbInsertRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsertAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsertAsync(global::GrpcProto.Protos.DbInsertRequest request, grpc::CallOptions options)
      {
        // Non-blocking DbInsert.
        return CallInvoker.AsyncUnaryCall(__Method_DbInsert, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert1(global::GrpcProto.Protos.DbInsert1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsert1(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert1(global::GrpcProto.Protos.DbInsert1Request request, grpc::CallOptions options)
      {
        // Blocking DbInsert1. It uses its own descriptor, so the server routes it to the DbInsert1
        // handler even though the reply type matches DbInsert.
        return CallInvoker.BlockingUnaryCall(__Method_DbInsert1, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsert1Async(global::GrpcProto.Protos.DbInsert1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsert1Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsert1Async(global::GrpcProto.Protos.DbInsert1Request request, grpc::CallOptions options)
      {
        // Non-blocking DbInsert1, also yielding a DbInsertReply.
        return CallInvoker.AsyncUnaryCall(__Method_DbInsert1, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete(global::GrpcProto.Protos.DbDeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDelete(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete(global::GrpcProto.Protos.DbDeleteRequest request, grpc::CallOptions options)
      {
        // Blocking DbDelete, returning a DbDeleteReply.
        return CallInvoker.BlockingUnaryCall(__Method_DbDelete, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDeleteAsync(global::GrpcProto.Protos.DbDeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDeleteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDeleteAsync(global::GrpcProto.Protos.DbDeleteRequest request, grpc::CallOptions options)
      {
        // Non-blocking DbDelete.
        return CallInvoker.AsyncUnaryCall(__Method_DbDelete, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete1(global::GrpcProto.Protos.DbDelete1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDelete1(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete1(global::GrpcProto.Protos.DbDelete1Request request, grpc::CallOptions options)
      {
        // Blocking DbDelete1. It is routed by its own name, with the DbDelete reply type.
        return CallInvoker.BlockingUnaryCall(__Method_DbDelete1, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDelete1Async(global::GrpcProto.Protos.DbDelete1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDelete1Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDelete1Async(global::GrpcProto.Protos.DbDelete1Request request, grpc::CallOptions options)
      {
        // Non-blocking DbDelete1.
        return CallInvoker.AsyncUnaryCall(__Method_DbDelete1, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate(global::GrpcProto.Protos.DbUpdateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdate(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate(global::GrpcProto.Protos.DbUpdateRequest request, grpc::CallOptions options)
      {
        // Blocking DbUpdate, returning a DbUpdateReply.
        return CallInvoker.BlockingUnaryCall(__Method_DbUpdate, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdateAsync(global::GrpcProto.Protos.DbUpdateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdateAsync(global::GrpcProto.Protos.DbUpdateRequest request, grpc::CallOptions options)
      {
        // Non-blocking DbUpdate.
        return CallInvoker.AsyncUnaryCall(__Method_DbUpdate, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate1(global::GrpcProto.Protos.DbUpdate1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdate1(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate1(global::GrpcProto.Protos.DbUpdate1Request request, grpc::CallOptions options)
      {
        // Blocking DbUpdate1. It is routed by its own name, with the DbUpdate reply type.
        return CallInvoker.BlockingUnaryCall(__Method_DbUpdate1, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdate1Async(global::GrpcProto.Protos.DbUpdate1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdate1Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdate1Async(global::GrpcProto.Protos.DbUpdate1Request request, grpc::CallOptions options)
      {
        // Non-blocking DbUpdate1.
        return CallInvoker.AsyncUnaryCall(__Method_DbUpdate1, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitReadTableReply InitReadTable(global::GrpcProto.Protos.InitReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitReadTable(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitReadTableReply InitReadTable(global::GrpcProto.Protos.InitReadTableRequest request, grpc::CallOptions options)
      {
        // Blocking InitReadTable, the first of the table-read calls. As with the select calls, the
        // client carries nothing from one call to the next.
        return CallInvoker.BlockingUnaryCall(__Method_InitReadTable, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitReadTableReply> InitReadTableAsync(global::GrpcProto.Protos.InitReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitReadTableAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitReadTableReply> InitReadTableAsync(global::GrpcProto.Protos.InitReadTableRequest request, grpc::CallOptions options)
      {
        // Non-blocking InitReadTable.
        return CallInvoker.AsyncUnaryCall(__Method_InitReadTable, null, options, request);
      }
      /// <summary>
      ///   read session
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTableReply ReadTable(global::GrpcProto.Protos.ReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Packs the separate arguments into CallOptions and forwards to the overload below.
        return ReadTable(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///   read session
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The response received from the server.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTableReply ReadTable(global::GrpcProto.Protos.ReadTableRequest request, grpc::CallOptions options)
      {
        // Blocks until the ReadTable reply arrives or the call fails.
        return CallInvoker.BlockingUnaryCall(__Method_ReadTable, null, options, request);
      }
      /// <summary>
      ///   read session
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="headers">The initial metadata to send with the call. This parameter is optional.</param>
      /// <param name="deadline">An optional deadline for the call. The call will be cancelled if deadline is hit.</param>
      /// <param name="cancellationToken">An optional token for canceling the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTableReply> ReadTableAsync(global::GrpcProto.Protos.ReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTableAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///   read session
      /// </summary>
      /// <param name="request">The request to send to the server.</param>
      /// <param name="options">The options for the call.</param>
      /// <returns>The call object.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTableReply> ReadTableAsync(global::GrpcProto.Protos.ReadTableRequest request, grpc::CallOptions options)
      {
        // Starts ReadTable without waiting for the reply.
        return CallInvoker.AsyncUnaryCall(__Method_ReadTable, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeReadTableReply FinalizeReadTable(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeReadTable(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeReadTableReply FinalizeReadTable(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::CallOptions options)
      {
        // Blocking FinalizeReadTable through its descriptor.
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeReadTable, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeReadTableReply> FinalizeReadTableAsync(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeReadTableAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeReadTableReply> FinalizeReadTableAsync(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::CallOptions options)
      {
        // Non-blocking FinalizeReadTable, the last call on the client.
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeReadTable, null, options, request);
      }
      /// <summary>
      /// ClientBase calls this when it needs a copy of the client with adjusted configuration, such
      /// as a different host. Returning this concrete type keeps the copy's calls on the same
      /// descriptors.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override DbconnectionClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new DbconnectionClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(DbconnectionBase serviceImpl)
    {
      // Builds a service definition in which each of the sixteen descriptors is bound to the
      // matching virtual method on serviceImpl, so overrides in the subclass are what run. The
      // generic AddMethod checks at compile time that descriptor and handler agree on request and
      // reply types. Handlers the subclass leaves alone stay registered and answer Unimplemented.
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_CreateDatabase, serviceImpl.CreateDatabase)
          .AddMethod(__Method_CreateTableQuery, serviceImpl.CreateTableQuery)
          .AddMethod(__Method_AppendTagsToDatabase, serviceImpl.AppendTagsToDatabase)
          .AddMethod(__Method_RemoveTagsFromDatabase, serviceImpl.RemoveTagsFromDatabase)
          .AddMethod(__Method_InitializeDbSelect, serviceImpl.InitializeDbSelect)
          .AddMethod(__Method_ReadDbSelect, serviceImpl.ReadDbSelect)
          .AddMethod(__Method_FinalizeDbSelect, serviceImpl.FinalizeDbSelect)
          .AddMethod(__Method_DbInsert, serviceImpl.DbInsert)
          .AddMethod(__Method_DbInsert1, serviceImpl.DbInsert1)
          .AddMethod(__Method_DbDelete, serviceImpl.DbDelete)
          .AddMethod(__Method_DbDelete1, serviceImpl.DbDelete1)
          .AddMethod(__Method_DbUpdate, serviceImpl.DbUpdate)
          .AddMethod(__Method_DbUpdate1, serviceImpl.DbUpdate1)
          .AddMethod(__Method_InitReadTable, serviceImpl.InitReadTable)
          .AddMethod(__Method_ReadTable, serviceImpl.ReadTable)
          .AddMethod(__Method_FinalizeReadTable, serviceImpl.FinalizeReadTable).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DbconnectionBase serviceImpl)
    {
      // Unlike the builder overload, this one accepts a null serviceImpl. Each descriptor is then
      // registered with a null handler, which lets a binder collect the method descriptors without
      // any implementation. With a non-null serviceImpl, the explicit UnaryServerMethod delegate
      // wraps the virtual method, so any override is the one that gets bound.
      serviceBinder.AddMethod(__Method_CreateDatabase, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateDatabaseRequest, global::GrpcProto.Protos.CreateDatabaseReply>(serviceImpl.CreateDatabase));
      serviceBinder.AddMethod(__Method_CreateTableQuery, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTableQueryRequest, global::GrpcProto.Protos.CreateTableQueryReply>(serviceImpl.CreateTableQuery));
      serviceBinder.AddMethod(__Method_AppendTagsToDatabase, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsToDatabaseRequest, global::GrpcProto.Protos.AppendTagsToDatabaseReply>(serviceImpl.AppendTagsToDatabase));
      serviceBinder.AddMethod(__Method_RemoveTagsFromDatabase, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply>(serviceImpl.RemoveTagsFromDatabase));
      // Each select-named call is registered separately, so the server dispatches them
      // independently of one another.
      serviceBinder.AddMethod(__Method_InitializeDbSelect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDbSelectRequest, global::GrpcProto.Protos.InitializeDbSelectReply>(serviceImpl.InitializeDbSelect));
      serviceBinder.AddMethod(__Method_ReadDbSelect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadDbSelectRequest, global::GrpcProto.Protos.ReadDbSelectReply>(serviceImpl.ReadDbSelect));
      serviceBinder.AddMethod(__Method_FinalizeDbSelect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDbSelectRequest, global::GrpcProto.Protos.FinalizeDbSelectReply>(serviceImpl.FinalizeDbSelect));
      serviceBinder.AddMethod(__Method_DbInsert, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbInsertRequest, global::GrpcProto.Protos.DbInsertReply>(serviceImpl.DbInsert));
      // DbInsert1 is bound with DbInsertReply as its reply type, matching its descriptor.
      // DbDelete1 and DbUpdate1 below follow the same pattern.
      serviceBinder.AddMethod(__Method_DbInsert1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbInsert1Request, global::GrpcProto.Protos.DbInsertReply>(serviceImpl.DbInsert1));
      serviceBinder.AddMethod(__Method_DbDelete, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbDeleteRequest, global::GrpcProto.Protos.DbDeleteReply>(serviceImpl.DbDelete));
      serviceBinder.AddMethod(__Method_DbDelete1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbDelete1Request, global::GrpcProto.Protos.DbDeleteReply>(serviceImpl.DbDelete1));
      serviceBinder.AddMethod(__Method_DbUpdate, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbUpdateRequest, global::GrpcProto.Protos.DbUpdateReply>(serviceImpl.DbUpdate));
      serviceBinder.AddMethod(__Method_DbUpdate1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbUpdate1Request, global::GrpcProto.Protos.DbUpdateReply>(serviceImpl.DbUpdate1));
      serviceBinder.AddMethod(__Method_InitReadTable, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitReadTableRequest, global::GrpcProto.Protos.InitReadTableReply>(serviceImpl.InitReadTable));
      serviceBinder.AddMethod(__Method_ReadTable, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadTableRequest, global::GrpcProto.Protos.ReadTableReply>(serviceImpl.ReadTable));
      // Registrations follow the descriptor order. Any call added to one BindService overload must
      // also be added to the other, or servers bound through the two paths would expose different
      // sets of calls.
      serviceBinder.AddMethod(__Method_FinalizeReadTable, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeReadTableRequest, global::GrpcProto.Protos.FinalizeReadTableReply>(serviceImpl.FinalizeReadTable));
    }

  }
}
#endregion
