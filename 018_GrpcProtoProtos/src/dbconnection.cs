/*
 * Provides the client and server wiring for a remote service named dbconnection.Dbconnection with
 * sixteen unary calls: database and table creation, tag changes, select and table-read calls
 * grouped by name into Initialize/Read/Finalize sets, and two variants each of insert, delete and
 * update. For every message type, a marshaller turns protobuf messages into bytes and back through
 * two shared helper methods. For every call, a method descriptor joins the service name, the call
 * name and the marshallers. The server side subclasses DbconnectionBase and registers through one
 * of the BindService overloads. The client side, DbconnectionClient, sends each call through its
 * CallInvoker with the same descriptors, so both ends agree on names and wire format. No order
 * among the Initialize, Read and Finalize calls is enforced here; each is an independent request
 * and reply.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Dbconnection
  {
    /// <summary>
    /// Joined with each call name into a path such as /dbconnection.Dbconnection/CreateDatabase,
    /// and the server routes requests by that path, so client and server must use the identical
    /// string. Static fields initialize in text order, so this field must stay above the method
    /// descriptors that read it; otherwise they would capture null.
    /// </summary>
    static readonly string __ServiceName = "dbconnection.Dbconnection";

    /// <summary>
    /// Serializer shared by every marshaller below. For messages implementing IBufferMessage, it
    /// declares the exact size, writes straight into the context's buffer writer and completes with
    /// no argument. Other messages are turned into a byte array and handed over in one Complete
    /// call. Example: a 42-byte request on the buffer path sets payload length 42, then writes
    /// those 42 bytes into the writer.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      // The check is made on the runtime object for each call, unlike the deserializer, which
      // caches its answer per type.
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        // On this path the size is set before the writer is fetched and filled; the order is
        // length, write, then complete. CalculateSize walks the message to get that byte count.
        context.SetPayloadLength(message.CalculateSize());
        // Writes the message fields directly into the writer the context supplies, with no
        // intermediate array.
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        // Completing without a payload argument marks the bytes already written as the whole
        // message.
        context.Complete();
        // This return keeps the fallback below from serializing the message a second time and
        // calling Complete twice on the same context.
        return;
      }
      // Fallback for messages without IBufferMessage: the whole message is serialized into an
      // array and passed in one step.
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    /// <summary>
    /// Caches one answer per message type. Each closed generic type gets its own static field, so
    /// the reflection check below runs once for each T rather than on every deserialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      /// <summary>
      /// True when T is assignable to IBufferMessage; it is evaluated when the closed type is first
      /// used and never changes afterwards.
      /// </summary>
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    /// <summary>
    /// Deserializer shared by every marshaller, with the message type's parser passed in. It picks
    /// the sequence path or the byte-array path from the cached flag and returns the parsed
    /// message. Parser errors on a malformed payload propagate to the caller.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      // The flag is per type, so this branch costs one static field read per message instead of a
      // reflection call.
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        // Buffer-capable messages parse straight from the payload as a read-only sequence, which
        // may span several segments.
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      // Other message types parse from a byte array obtained from the context.
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>
    /// Request marshaller for CreateDatabase: the shared serializer plus a lambda that binds the
    /// shared deserializer to this type's parser. The marshallers are declared above the method
    /// descriptors because those descriptors read these fields during static initialization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDatabaseRequest> __Marshaller_dbconnection_CreateDatabaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDatabaseRequest.Parser));
    /// <summary>
    /// Reply marshaller for CreateDatabase. The lambda captures only a static parser, so one
    /// instance holds no per-call state and serves every call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateDatabaseReply> __Marshaller_dbconnection_CreateDatabaseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateDatabaseReply.Parser));
    /// <summary>
    /// Request marshaller for CreateTableQuery, read only by __Method_CreateTableQuery.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTableQueryRequest> __Marshaller_dbconnection_CreateTableQueryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTableQueryRequest.Parser));
    /// <summary>
    /// Reply marshaller for CreateTableQuery; the client decodes responses with it and the server
    /// encodes them with it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.CreateTableQueryReply> __Marshaller_dbconnection_CreateTableQueryReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.CreateTableQueryReply.Parser));
    /// <summary>
    /// Request marshaller for AppendTagsToDatabase, applying the same serializer and parser pairing
    /// as the rest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToDatabaseRequest> __Marshaller_dbconnection_AppendTagsToDatabaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToDatabaseRequest.Parser));
    /// <summary>
    /// Reply marshaller for AppendTagsToDatabase.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.AppendTagsToDatabaseReply> __Marshaller_dbconnection_AppendTagsToDatabaseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.AppendTagsToDatabaseReply.Parser));
    /// <summary>
    /// Request marshaller for RemoveTagsFromDatabase.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest> __Marshaller_dbconnection_RemoveTagsFromDatabaseRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest.Parser));
    /// <summary>
    /// Reply marshaller for RemoveTagsFromDatabase.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> __Marshaller_dbconnection_RemoveTagsFromDatabaseReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply.Parser));
    /// <summary>
    /// Request marshaller for InitializeDbSelect, the first call of the select group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDbSelectRequest> __Marshaller_dbconnection_InitializeDbSelectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDbSelectRequest.Parser));
    /// <summary>
    /// Reply marshaller for InitializeDbSelect.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitializeDbSelectReply> __Marshaller_dbconnection_InitializeDbSelectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitializeDbSelectReply.Parser));
    /// <summary>
    /// Request marshaller for ReadDbSelect.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDbSelectRequest> __Marshaller_dbconnection_ReadDbSelectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadDbSelectRequest.Parser));
    /// <summary>
    /// Reply marshaller for ReadDbSelect.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadDbSelectReply> __Marshaller_dbconnection_ReadDbSelectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadDbSelectReply.Parser));
    /// <summary>
    /// Request marshaller for FinalizeDbSelect, the last call of the select group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDbSelectRequest> __Marshaller_dbconnection_FinalizeDbSelectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDbSelectRequest.Parser));
    /// <summary>
    /// Reply marshaller for FinalizeDbSelect.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeDbSelectReply> __Marshaller_dbconnection_FinalizeDbSelectReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeDbSelectReply.Parser));
    /// <summary>
    /// Request marshaller for DbInsert.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbInsertRequest> __Marshaller_dbconnection_DbInsertRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbInsertRequest.Parser));
    /// <summary>
    /// Reply marshaller shared by DbInsert and DbInsert1. Both descriptors name DbInsertReply as
    /// their response, so a change to that message affects both calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbInsertReply> __Marshaller_dbconnection_DbInsertReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbInsertReply.Parser));
    /// <summary>
    /// Request marshaller for DbInsert1. No separate reply marshaller exists for this call because
    /// it answers with DbInsertReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbInsert1Request> __Marshaller_dbconnection_DbInsert1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbInsert1Request.Parser));
    /// <summary>
    /// Request marshaller for DbDelete.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbDeleteRequest> __Marshaller_dbconnection_DbDeleteRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbDeleteRequest.Parser));
    /// <summary>
    /// Reply marshaller shared by DbDelete and DbDelete1, whose descriptors both return
    /// DbDeleteReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbDeleteReply> __Marshaller_dbconnection_DbDeleteReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbDeleteReply.Parser));
    /// <summary>
    /// Request marshaller for DbDelete1; its reply goes through the DbDeleteReply marshaller above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbDelete1Request> __Marshaller_dbconnection_DbDelete1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbDelete1Request.Parser));
    /// <summary>
    /// Request marshaller for DbUpdate.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbUpdateRequest> __Marshaller_dbconnection_DbUpdateRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbUpdateRequest.Parser));
    /// <summary>
    /// Reply marshaller shared by DbUpdate and DbUpdate1, whose descriptors both return
    /// DbUpdateReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbUpdateReply> __Marshaller_dbconnection_DbUpdateReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbUpdateReply.Parser));
    /// <summary>
    /// Request marshaller for DbUpdate1; its reply goes through the DbUpdateReply marshaller above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.DbUpdate1Request> __Marshaller_dbconnection_DbUpdate1Request = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.DbUpdate1Request.Parser));
    /// <summary>
    /// Request marshaller for InitReadTable, the first call of the table-read group.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitReadTableRequest> __Marshaller_dbconnection_InitReadTableRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitReadTableRequest.Parser));
    /// <summary>
    /// Reply marshaller for InitReadTable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.InitReadTableReply> __Marshaller_dbconnection_InitReadTableReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.InitReadTableReply.Parser));
    /// <summary>
    /// Request marshaller for ReadTable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTableRequest> __Marshaller_dbconnection_ReadTableRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTableRequest.Parser));
    /// <summary>
    /// Reply marshaller for ReadTable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.ReadTableReply> __Marshaller_dbconnection_ReadTableReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.ReadTableReply.Parser));
    /// <summary>
    /// Request marshaller for FinalizeReadTable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadTableRequest> __Marshaller_dbconnection_FinalizeReadTableRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadTableRequest.Parser));
    /// <summary>
    /// Reply marshaller for FinalizeReadTable, the last of the twenty-nine marshaller fields, all
    /// of which must stay above the descriptors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::GrpcProto.Protos.FinalizeReadTableReply> __Marshaller_dbconnection_FinalizeReadTableReply = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::GrpcProto.Protos.FinalizeReadTableReply.Parser));

    /// <summary>
    /// Descriptor for the unary CreateDatabase call at path
    /// /dbconnection.Dbconnection/CreateDatabase. The client methods and both BindService overloads
    /// share this one instance, so the name and marshallers here decide the wire format of that
    /// call on both sides.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateDatabaseRequest, global::GrpcProto.Protos.CreateDatabaseReply> __Method_CreateDatabase = new grpc::Method<global::GrpcProto.Protos.CreateDatabaseRequest, global::GrpcProto.Protos.CreateDatabaseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateDatabase",
        __Marshaller_dbconnection_CreateDatabaseRequest,
        __Marshaller_dbconnection_CreateDatabaseReply);

    /// <summary>
    /// Descriptor for CreateTableQuery. Renaming the string would stop requests from reaching the
    /// matching server handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.CreateTableQueryRequest, global::GrpcProto.Protos.CreateTableQueryReply> __Method_CreateTableQuery = new grpc::Method<global::GrpcProto.Protos.CreateTableQueryRequest, global::GrpcProto.Protos.CreateTableQueryReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateTableQuery",
        __Marshaller_dbconnection_CreateTableQueryRequest,
        __Marshaller_dbconnection_CreateTableQueryReply);

    /// <summary>
    /// Descriptor for AppendTagsToDatabase, a unary call with one request and one reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.AppendTagsToDatabaseRequest, global::GrpcProto.Protos.AppendTagsToDatabaseReply> __Method_AppendTagsToDatabase = new grpc::Method<global::GrpcProto.Protos.AppendTagsToDatabaseRequest, global::GrpcProto.Protos.AppendTagsToDatabaseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AppendTagsToDatabase",
        __Marshaller_dbconnection_AppendTagsToDatabaseRequest,
        __Marshaller_dbconnection_AppendTagsToDatabaseReply);

    /// <summary>
    /// Descriptor for RemoveTagsFromDatabase.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> __Method_RemoveTagsFromDatabase = new grpc::Method<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RemoveTagsFromDatabase",
        __Marshaller_dbconnection_RemoveTagsFromDatabaseRequest,
        __Marshaller_dbconnection_RemoveTagsFromDatabaseReply);

    /// <summary>
    /// Descriptor for InitializeDbSelect. It and the next two descriptors are independent unary
    /// calls, so any link between them, such as state kept between calls, lives in the service
    /// implementation.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitializeDbSelectRequest, global::GrpcProto.Protos.InitializeDbSelectReply> __Method_InitializeDbSelect = new grpc::Method<global::GrpcProto.Protos.InitializeDbSelectRequest, global::GrpcProto.Protos.InitializeDbSelectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitializeDbSelect",
        __Marshaller_dbconnection_InitializeDbSelectRequest,
        __Marshaller_dbconnection_InitializeDbSelectReply);

    /// <summary>
    /// Descriptor for ReadDbSelect; each request yields exactly one reply, with no streaming.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadDbSelectRequest, global::GrpcProto.Protos.ReadDbSelectReply> __Method_ReadDbSelect = new grpc::Method<global::GrpcProto.Protos.ReadDbSelectRequest, global::GrpcProto.Protos.ReadDbSelectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadDbSelect",
        __Marshaller_dbconnection_ReadDbSelectRequest,
        __Marshaller_dbconnection_ReadDbSelectReply);

    /// <summary>
    /// Descriptor for FinalizeDbSelect.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeDbSelectRequest, global::GrpcProto.Protos.FinalizeDbSelectReply> __Method_FinalizeDbSelect = new grpc::Method<global::GrpcProto.Protos.FinalizeDbSelectRequest, global::GrpcProto.Protos.FinalizeDbSelectReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeDbSelect",
        __Marshaller_dbconnection_FinalizeDbSelectRequest,
        __Marshaller_dbconnection_FinalizeDbSelectReply);

    /// <summary>
    /// Descriptor for DbInsert, taking DbInsertRequest and returning DbInsertReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbInsertRequest, global::GrpcProto.Protos.DbInsertReply> __Method_DbInsert = new grpc::Method<global::GrpcProto.Protos.DbInsertRequest, global::GrpcProto.Protos.DbInsertReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbInsert",
        __Marshaller_dbconnection_DbInsertRequest,
        __Marshaller_dbconnection_DbInsertReply);

    /// <summary>
    /// Descriptor for DbInsert1. It takes a different request type from DbInsert but shares
    /// DbInsertReply, and it is a separate path, /dbconnection.Dbconnection/DbInsert1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbInsert1Request, global::GrpcProto.Protos.DbInsertReply> __Method_DbInsert1 = new grpc::Method<global::GrpcProto.Protos.DbInsert1Request, global::GrpcProto.Protos.DbInsertReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbInsert1",
        __Marshaller_dbconnection_DbInsert1Request,
        __Marshaller_dbconnection_DbInsertReply);

    /// <summary>
    /// Descriptor for DbDelete, taking DbDeleteRequest and returning DbDeleteReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbDeleteRequest, global::GrpcProto.Protos.DbDeleteReply> __Method_DbDelete = new grpc::Method<global::GrpcProto.Protos.DbDeleteRequest, global::GrpcProto.Protos.DbDeleteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbDelete",
        __Marshaller_dbconnection_DbDeleteRequest,
        __Marshaller_dbconnection_DbDeleteReply);

    /// <summary>
    /// Descriptor for DbDelete1, with its own request type and the DbDeleteReply shared with
    /// DbDelete.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbDelete1Request, global::GrpcProto.Protos.DbDeleteReply> __Method_DbDelete1 = new grpc::Method<global::GrpcProto.Protos.DbDelete1Request, global::GrpcProto.Protos.DbDeleteReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbDelete1",
        __Marshaller_dbconnection_DbDelete1Request,
        __Marshaller_dbconnection_DbDeleteReply);

    /// <summary>
    /// Descriptor for DbUpdate, taking DbUpdateRequest and returning DbUpdateReply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbUpdateRequest, global::GrpcProto.Protos.DbUpdateReply> __Method_DbUpdate = new grpc::Method<global::GrpcProto.Protos.DbUpdateRequest, global::GrpcProto.Protos.DbUpdateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbUpdate",
        __Marshaller_dbconnection_DbUpdateRequest,
        __Marshaller_dbconnection_DbUpdateReply);

    /// <summary>
    /// Descriptor for DbUpdate1, with its own request type and the DbUpdateReply shared with
    /// DbUpdate.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.DbUpdate1Request, global::GrpcProto.Protos.DbUpdateReply> __Method_DbUpdate1 = new grpc::Method<global::GrpcProto.Protos.DbUpdate1Request, global::GrpcProto.Protos.DbUpdateReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DbUpdate1",
        __Marshaller_dbconnection_DbUpdate1Request,
        __Marshaller_dbconnection_DbUpdateReply);

    /// <summary>
    /// Descriptor for InitReadTable, first of the three table-read calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.InitReadTableRequest, global::GrpcProto.Protos.InitReadTableReply> __Method_InitReadTable = new grpc::Method<global::GrpcProto.Protos.InitReadTableRequest, global::GrpcProto.Protos.InitReadTableReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "InitReadTable",
        __Marshaller_dbconnection_InitReadTableRequest,
        __Marshaller_dbconnection_InitReadTableReply);

    /// <summary>
    /// Descriptor for ReadTable.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.ReadTableRequest, global::GrpcProto.Protos.ReadTableReply> __Method_ReadTable = new grpc::Method<global::GrpcProto.Protos.ReadTableRequest, global::GrpcProto.Protos.ReadTableReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ReadTable",
        __Marshaller_dbconnection_ReadTableRequest,
        __Marshaller_dbconnection_ReadTableReply);

    /// <summary>
    /// Descriptor for FinalizeReadTable, the last of the sixteen descriptors registered by
    /// BindService.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::GrpcProto.Protos.FinalizeReadTableRequest, global::GrpcProto.Protos.FinalizeReadTableReply> __Method_FinalizeReadTable = new grpc::Method<global::GrpcProto.Protos.FinalizeReadTableRequest, global::GrpcProto.Protos.FinalizeReadTableReply>(
        grpc::MethodType.Unary,
        __ServiceName,
        "FinalizeReadTable",
        __Marshaller_dbconnection_FinalizeReadTableRequest,
        __Marshaller_dbconnection_FinalizeReadTableReply);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      // Returns the first service in the file descriptor held by DbconnectionReflection. Index 0
      // matches this service only while it is the first service declared there.
      get { return global::GrpcProto.Protos.DbconnectionReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of Dbconnection</summary>
    [grpc::BindServiceMethod(typeof(Dbconnection), "BindService")]
    public abstract partial class DbconnectionBase {
      /// <summary>
      /// Server handler for CreateDatabase. Override it to return a Task that completes with the
      /// reply; the ServerCallContext carries that one call's headers, deadline and cancellation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateDatabaseReply> CreateDatabase(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::ServerCallContext context) {
        // Default for any call a subclass leaves alone: the caller gets status Unimplemented with
        // an empty detail string instead of a reply. The exception is thrown directly, before any
        // Task exists.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for CreateTableQuery; without an override it answers Unimplemented.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.CreateTableQueryReply> CreateTableQuery(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for AppendTagsToDatabase.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.AppendTagsToDatabaseReply> AppendTagsToDatabase(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for RemoveTagsFromDatabase.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> RemoveTagsFromDatabase(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for InitializeDbSelect. Anything the later select calls need from it must
      /// be carried in the replies or kept by the implementation.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitializeDbSelectReply> InitializeDbSelect(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for ReadDbSelect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadDbSelectReply> ReadDbSelect(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for FinalizeDbSelect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeDbSelectReply> FinalizeDbSelect(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for DbInsert.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbInsertReply> DbInsert(global::GrpcProto.Protos.DbInsertRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for DbInsert1. It must produce a DbInsertReply, the same reply type as
      /// DbInsert.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbInsertReply> DbInsert1(global::GrpcProto.Protos.DbInsert1Request request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for DbDelete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbDeleteReply> DbDelete(global::GrpcProto.Protos.DbDeleteRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for DbDelete1, returning the DbDeleteReply type shared with DbDelete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbDeleteReply> DbDelete1(global::GrpcProto.Protos.DbDelete1Request request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for DbUpdate.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbUpdateReply> DbUpdate(global::GrpcProto.Protos.DbUpdateRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for DbUpdate1, returning the DbUpdateReply type shared with DbUpdate.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.DbUpdateReply> DbUpdate1(global::GrpcProto.Protos.DbUpdate1Request request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for InitReadTable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.InitReadTableReply> InitReadTable(global::GrpcProto.Protos.InitReadTableRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for ReadTable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.ReadTableReply> ReadTable(global::GrpcProto.Protos.ReadTableRequest request, grpc::ServerCallContext context) {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Server handler for FinalizeReadTable; like every handler here, it throws Unimplemented
      /// unless overridden.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::GrpcProto.Protos.FinalizeReadTableReply> FinalizeReadTable(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::ServerCallContext context) {
        // Throwing RpcException lets gRPC send this status to the client as the call's outcome.
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Client for Dbconnection</summary>
    public partial class DbconnectionClient : grpc::ClientBase<DbconnectionClient>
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
      /// Blocking CreateDatabase with loose options: headers, deadline and cancellation token are
      /// packed into a CallOptions and passed to the overload below. A null deadline means the call
      /// has no deadline.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDatabaseReply CreateDatabase(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        // Wrapping in CallOptions funnels all four client overloads for this call into the two
        // core paths, blocking and async.
        return CreateDatabase(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking core path: it waits on the calling thread for the reply, and a non-OK status is
      /// thrown as RpcException.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateDatabaseReply CreateDatabase(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::CallOptions options)
      {
        // The null host argument leaves the target to the channel or invoker.
        return CallInvoker.BlockingUnaryCall(__Method_CreateDatabase, null, options, request);
      }
      /// <summary>
      /// Async CreateDatabase with loose options, delegating to the CallOptions overload.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDatabaseReply> CreateDatabaseAsync(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateDatabaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async core path: it returns an AsyncUnaryCall at once. Awaiting it yields the reply or
      /// throws RpcException, and the call object also exposes response headers and status.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateDatabaseReply> CreateDatabaseAsync(global::GrpcProto.Protos.CreateDatabaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateDatabase, null, options, request);
      }
      /// <summary>
      /// Blocking CreateTableQuery with loose options, packed into CallOptions.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTableQueryReply CreateTableQuery(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTableQuery(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking CreateTableQuery through the shared descriptor; the thread waits until the server
      /// answers or the deadline or cancellation ends the call.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.CreateTableQueryReply CreateTableQuery(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_CreateTableQuery, null, options, request);
      }
      /// <summary>
      /// Async CreateTableQuery with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTableQueryReply> CreateTableQueryAsync(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return CreateTableQueryAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async CreateTableQuery; nothing blocks, and the result arrives through the returned call
      /// object.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.CreateTableQueryReply> CreateTableQueryAsync(global::GrpcProto.Protos.CreateTableQueryRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_CreateTableQuery, null, options, request);
      }
      /// <summary>
      /// Blocking AppendTagsToDatabase with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToDatabaseReply AppendTagsToDatabase(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsToDatabase(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking AppendTagsToDatabase through CallInvoker, which a test double can replace through
      /// the CallInvoker constructor.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.AppendTagsToDatabaseReply AppendTagsToDatabase(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AppendTagsToDatabase, null, options, request);
      }
      /// <summary>
      /// Async AppendTagsToDatabase with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToDatabaseReply> AppendTagsToDatabaseAsync(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AppendTagsToDatabaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async AppendTagsToDatabase.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.AppendTagsToDatabaseReply> AppendTagsToDatabaseAsync(global::GrpcProto.Protos.AppendTagsToDatabaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AppendTagsToDatabase, null, options, request);
      }
      /// <summary>
      /// Blocking RemoveTagsFromDatabase with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromDatabaseReply RemoveTagsFromDatabase(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsFromDatabase(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking RemoveTagsFromDatabase.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.RemoveTagsFromDatabaseReply RemoveTagsFromDatabase(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveTagsFromDatabase, null, options, request);
      }
      /// <summary>
      /// Async RemoveTagsFromDatabase with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> RemoveTagsFromDatabaseAsync(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveTagsFromDatabaseAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async RemoveTagsFromDatabase.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.RemoveTagsFromDatabaseReply> RemoveTagsFromDatabaseAsync(global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveTagsFromDatabase, null, options, request);
      }
      /// <summary>
      /// Blocking InitializeDbSelect with loose options. Each call of the select group is sent on
      /// its own, so callers sequence them themselves.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDbSelectReply InitializeDbSelect(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeDbSelect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking InitializeDbSelect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitializeDbSelectReply InitializeDbSelect(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitializeDbSelect, null, options, request);
      }
      /// <summary>
      /// Async InitializeDbSelect with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDbSelectReply> InitializeDbSelectAsync(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitializeDbSelectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async InitializeDbSelect; to keep order, a caller must await this before issuing a
      /// ReadDbSelect that depends on its reply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitializeDbSelectReply> InitializeDbSelectAsync(global::GrpcProto.Protos.InitializeDbSelectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitializeDbSelect, null, options, request);
      }
      /// <summary>
      /// Blocking ReadDbSelect with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDbSelectReply ReadDbSelect(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadDbSelect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ReadDbSelect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadDbSelectReply ReadDbSelect(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadDbSelect, null, options, request);
      }
      /// <summary>
      /// Async ReadDbSelect with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDbSelectReply> ReadDbSelectAsync(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadDbSelectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ReadDbSelect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadDbSelectReply> ReadDbSelectAsync(global::GrpcProto.Protos.ReadDbSelectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadDbSelect, null, options, request);
      }
      /// <summary>
      /// Blocking FinalizeDbSelect with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDbSelectReply FinalizeDbSelect(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeDbSelect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FinalizeDbSelect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeDbSelectReply FinalizeDbSelect(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeDbSelect, null, options, request);
      }
      /// <summary>
      /// Async FinalizeDbSelect with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDbSelectReply> FinalizeDbSelectAsync(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeDbSelectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async FinalizeDbSelect.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeDbSelectReply> FinalizeDbSelectAsync(global::GrpcProto.Protos.FinalizeDbSelectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeDbSelect, null, options, request);
      }
      /// <summary>
      /// Blocking DbInsert with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert(global::GrpcProto.Protos.DbInsertRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsert(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking DbInsert.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert(global::GrpcProto.Protos.DbInsertRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DbInsert, null, options, request);
      }
      /// <summary>
      /// Async DbInsert with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsertAsync(global::GrpcProto.Protos.DbInsertRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsertAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async DbInsert.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsertAsync(global::GrpcProto.Protos.DbInsertRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DbInsert, null, options, request);
      }
      /// <summary>
      /// Blocking DbInsert1 with loose options. It returns DbInsertReply, the same type DbInsert
      /// returns.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert1(global::GrpcProto.Protos.DbInsert1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsert1(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking DbInsert1, routed by its own descriptor to the DbInsert1 handler, not to
      /// DbInsert.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbInsertReply DbInsert1(global::GrpcProto.Protos.DbInsert1Request request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DbInsert1, null, options, request);
      }
      /// <summary>
      /// Async DbInsert1 with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsert1Async(global::GrpcProto.Protos.DbInsert1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbInsert1Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async DbInsert1.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbInsertReply> DbInsert1Async(global::GrpcProto.Protos.DbInsert1Request request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DbInsert1, null, options, request);
      }
      /// <summary>
      /// Blocking DbDelete with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete(global::GrpcProto.Protos.DbDeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDelete(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking DbDelete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete(global::GrpcProto.Protos.DbDeleteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DbDelete, null, options, request);
      }
      /// <summary>
      /// Async DbDelete with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDeleteAsync(global::GrpcProto.Protos.DbDeleteRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDeleteAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async DbDelete.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDeleteAsync(global::GrpcProto.Protos.DbDeleteRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DbDelete, null, options, request);
      }
      /// <summary>
      /// Blocking DbDelete1 with loose options, returning the shared DbDeleteReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete1(global::GrpcProto.Protos.DbDelete1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDelete1(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking DbDelete1.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbDeleteReply DbDelete1(global::GrpcProto.Protos.DbDelete1Request request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DbDelete1, null, options, request);
      }
      /// <summary>
      /// Async DbDelete1 with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDelete1Async(global::GrpcProto.Protos.DbDelete1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbDelete1Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async DbDelete1.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbDeleteReply> DbDelete1Async(global::GrpcProto.Protos.DbDelete1Request request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DbDelete1, null, options, request);
      }
      /// <summary>
      /// Blocking DbUpdate with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate(global::GrpcProto.Protos.DbUpdateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdate(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking DbUpdate.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate(global::GrpcProto.Protos.DbUpdateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DbUpdate, null, options, request);
      }
      /// <summary>
      /// Async DbUpdate with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdateAsync(global::GrpcProto.Protos.DbUpdateRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdateAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async DbUpdate.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdateAsync(global::GrpcProto.Protos.DbUpdateRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DbUpdate, null, options, request);
      }
      /// <summary>
      /// Blocking DbUpdate1 with loose options, returning the shared DbUpdateReply.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate1(global::GrpcProto.Protos.DbUpdate1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdate1(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking DbUpdate1.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.DbUpdateReply DbUpdate1(global::GrpcProto.Protos.DbUpdate1Request request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_DbUpdate1, null, options, request);
      }
      /// <summary>
      /// Async DbUpdate1 with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdate1Async(global::GrpcProto.Protos.DbUpdate1Request request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return DbUpdate1Async(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async DbUpdate1.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.DbUpdateReply> DbUpdate1Async(global::GrpcProto.Protos.DbUpdate1Request request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_DbUpdate1, null, options, request);
      }
      /// <summary>
      /// Blocking InitReadTable with loose options, first of the table-read calls.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitReadTableReply InitReadTable(global::GrpcProto.Protos.InitReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitReadTable(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking InitReadTable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.InitReadTableReply InitReadTable(global::GrpcProto.Protos.InitReadTableRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_InitReadTable, null, options, request);
      }
      /// <summary>
      /// Async InitReadTable with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitReadTableReply> InitReadTableAsync(global::GrpcProto.Protos.InitReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return InitReadTableAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async InitReadTable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.InitReadTableReply> InitReadTableAsync(global::GrpcProto.Protos.InitReadTableRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_InitReadTable, null, options, request);
      }
      /// <summary>
      /// Blocking ReadTable with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTableReply ReadTable(global::GrpcProto.Protos.ReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTable(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking ReadTable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.ReadTableReply ReadTable(global::GrpcProto.Protos.ReadTableRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_ReadTable, null, options, request);
      }
      /// <summary>
      /// Async ReadTable with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTableReply> ReadTableAsync(global::GrpcProto.Protos.ReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return ReadTableAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async ReadTable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.ReadTableReply> ReadTableAsync(global::GrpcProto.Protos.ReadTableRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_ReadTable, null, options, request);
      }
      /// <summary>
      /// Blocking FinalizeReadTable with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeReadTableReply FinalizeReadTable(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeReadTable(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Blocking FinalizeReadTable.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::GrpcProto.Protos.FinalizeReadTableReply FinalizeReadTable(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_FinalizeReadTable, null, options, request);
      }
      /// <summary>
      /// Async FinalizeReadTable with loose options.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeReadTableReply> FinalizeReadTableAsync(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return FinalizeReadTableAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      /// Async FinalizeReadTable, the last of the sixty-four call methods on this client.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::GrpcProto.Protos.FinalizeReadTableReply> FinalizeReadTableAsync(global::GrpcProto.Protos.FinalizeReadTableRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_FinalizeReadTable, null, options, request);
      }
      /// <summary>
      /// Called by the ClientBase machinery when it needs a copy of this client with a changed
      /// configuration; it returns a fresh DbconnectionClient built on that configuration.
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      protected override DbconnectionClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new DbconnectionClient(configuration);
      }
    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(DbconnectionBase serviceImpl)
    {
      // Chains all sixteen descriptors with the matching virtual methods of serviceImpl, so calls
      // a subclass does not override still register and answer Unimplemented. This overload has no
      // null check, unlike the binder overload, so it needs a real instance.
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

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the services binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, DbconnectionBase serviceImpl)
    {
      // When serviceImpl is null, each descriptor is added with a null handler, so the binder
      // learns the call shapes without any server logic. Otherwise, the handler is a delegate to
      // the instance method, typed explicitly as UnaryServerMethod with this call's request and
      // reply.
      serviceBinder.AddMethod(__Method_CreateDatabase, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateDatabaseRequest, global::GrpcProto.Protos.CreateDatabaseReply>(serviceImpl.CreateDatabase));
      // CreateTableQuery is bound with the same null-or-delegate choice.
      serviceBinder.AddMethod(__Method_CreateTableQuery, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CreateTableQueryRequest, global::GrpcProto.Protos.CreateTableQueryReply>(serviceImpl.CreateTableQuery));
      // AppendTagsToDatabase is bound the same way.
      serviceBinder.AddMethod(__Method_AppendTagsToDatabase, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.AppendTagsToDatabaseRequest, global::GrpcProto.Protos.AppendTagsToDatabaseReply>(serviceImpl.AppendTagsToDatabase));
      // RemoveTagsFromDatabase is bound the same way.
      serviceBinder.AddMethod(__Method_RemoveTagsFromDatabase, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.RemoveTagsFromDatabaseRequest, global::GrpcProto.Protos.RemoveTagsFromDatabaseReply>(serviceImpl.RemoveTagsFromDatabase));
      // InitializeDbSelect is bound here; the binder gets no ordering between it and the next two
      // calls.
      serviceBinder.AddMethod(__Method_InitializeDbSelect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDbSelectRequest, global::GrpcProto.Protos.InitializeDbSelectReply>(serviceImpl.InitializeDbSelect));
      // ReadDbSelect is bound the same way.
      serviceBinder.AddMethod(__Method_ReadDbSelect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadDbSelectRequest, global::GrpcProto.Protos.ReadDbSelectReply>(serviceImpl.ReadDbSelect));
      // FinalizeDbSelect is bound the same way.
      serviceBinder.AddMethod(__Method_FinalizeDbSelect, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDbSelectRequest, global::GrpcProto.Protos.FinalizeDbSelectReply>(serviceImpl.FinalizeDbSelect));
      // DbInsert is bound with DbInsertRequest in and DbInsertReply out.
      serviceBinder.AddMethod(__Method_DbInsert, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbInsertRequest, global::GrpcProto.Protos.DbInsertReply>(serviceImpl.DbInsert));
      // DbInsert1 is bound with DbInsert1Request in and the shared DbInsertReply out, matching its
      // descriptor.
      serviceBinder.AddMethod(__Method_DbInsert1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbInsert1Request, global::GrpcProto.Protos.DbInsertReply>(serviceImpl.DbInsert1));
      // DbDelete is bound with DbDeleteRequest in and DbDeleteReply out.
      serviceBinder.AddMethod(__Method_DbDelete, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbDeleteRequest, global::GrpcProto.Protos.DbDeleteReply>(serviceImpl.DbDelete));
      // DbDelete1 is bound with its own request and the shared DbDeleteReply.
      serviceBinder.AddMethod(__Method_DbDelete1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbDelete1Request, global::GrpcProto.Protos.DbDeleteReply>(serviceImpl.DbDelete1));
      // DbUpdate is bound with DbUpdateRequest in and DbUpdateReply out.
      serviceBinder.AddMethod(__Method_DbUpdate, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbUpdateRequest, global::GrpcProto.Protos.DbUpdateReply>(serviceImpl.DbUpdate));
      // DbUpdate1 is bound with its own request and the shared DbUpdateReply.
      serviceBinder.AddMethod(__Method_DbUpdate1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DbUpdate1Request, global::GrpcProto.Protos.DbUpdateReply>(serviceImpl.DbUpdate1));
      // InitReadTable is bound the same way.
      serviceBinder.AddMethod(__Method_InitReadTable, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitReadTableRequest, global::GrpcProto.Protos.InitReadTableReply>(serviceImpl.InitReadTable));
      // ReadTable is bound the same way.
      serviceBinder.AddMethod(__Method_ReadTable, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadTableRequest, global::GrpcProto.Protos.ReadTableReply>(serviceImpl.ReadTable));
      // FinalizeReadTable is bound last. Each of the sixteen descriptors is registered once, as in
      // the builder overload above.
      serviceBinder.AddMethod(__Method_FinalizeReadTable, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeReadTableRequest, global::GrpcProto.Protos.FinalizeReadTableReply>(serviceImpl.FinalizeReadTable));
    }

  }
}
#endregion
