#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Files {
    #region Services

    /// <summary>Registers the service methods with a service binder.</summary>
    /// <param name="serviceBinder">The binder the methods are added to.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic, or null.</param>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, FilesBase serviceImpl) {
      // The null check has to come before the method-group conversion, because making a delegate
      // from serviceImpl.OpenFile on a null reference would throw. With a null serviceImpl the
      // binder therefore receives the TMnFCZhnx87 definition and a null handler. Every line below
      // repeats this pattern, changing only the definition field, the two message types and the
      // handler.
      serviceBinder.AddMethod(TMnFCZhnx87, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply>(serviceImpl.OpenFile));
      // The delegate's generic arguments must match those of dUXFCzDHZCU exactly, since the unary
      // AddMethod overload takes a Method and a handler with the same TRequest and TResponse.
      serviceBinder.AddMethod(dUXFCzDHZCU, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply>(serviceImpl.Read));
      serviceBinder.AddMethod(m5XFKEdQkeD, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply>(serviceImpl.CloseFile));
      // Exists and DirectoryExists on the next line are separate registrations with their own
      // message types and definition fields, so each request reaches only its own handler.
      serviceBinder.AddMethod(YSsFKb6trnP, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply>(serviceImpl.Exists));
      serviceBinder.AddMethod(fHXFK8YuEw5, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply>(serviceImpl.DirectoryExists));
      // GetFiles and GetFilesWithOptions are independent methods, so changing one request type
      // leaves the other alone. Each needs its own definition field, here jvrFKIS5AEK and
      // mqMFKHOQ4si.
      serviceBinder.AddMethod(jvrFKIS5AEK, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply>(serviceImpl.GetFiles));
      serviceBinder.AddMethod(mqMFKHOQ4si, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply>(serviceImpl.GetFilesWithOptions));
      serviceBinder.AddMethod(LayFKFIZVX1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply>(serviceImpl.GetDirectories));
      serviceBinder.AddMethod(qa8FKrQPfu0, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply>(serviceImpl.Write));
      // The project transfer is three separate unary calls: InitializeDownloadProject,
      // DownloadProject and FinalizeDownloadProject. Nothing in this binding ties them together or
      // enforces an order, so any sequencing rests with the FilesBase handlers and their callers.
      serviceBinder.AddMethod(c0rFKR8gC7x, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(serviceImpl.InitializeDownloadProject));
      serviceBinder.AddMethod(HnSFKVid4BR, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(serviceImpl.DownloadProject));
      serviceBinder.AddMethod(p2oFKYDNM68, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(serviceImpl.FinalizeDownloadProject));
      // The video transfer follows the same three-call shape as the project one, using
      // X8KFKM7DAnr, AfCFKsvNJNy and tXlFKwkYfLR.
      serviceBinder.AddMethod(X8KFKM7DAnr, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply>(serviceImpl.InitializeDownloadVideo));
      serviceBinder.AddMethod(AfCFKsvNJNy, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply>(serviceImpl.DownloadVideo));
      serviceBinder.AddMethod(tXlFKwkYfLR, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply>(serviceImpl.FinalizeDownloadVideo));
      // CSV reading is the third Initialize, Read, Finalize triple. WriteCsv and
      // CheckCsvLastModified after it are single calls with no companion steps.
      serviceBinder.AddMethod(o2WFKmbk8ut, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply>(serviceImpl.InitializeReadCsv));
      serviceBinder.AddMethod(E3DFKDBEI68, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply>(serviceImpl.ReadCsv));
      serviceBinder.AddMethod(GN0FKqQT3qd, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply>(serviceImpl.FinalizeReadCsv));
      serviceBinder.AddMethod(ITwFKJrEko1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply>(serviceImpl.WriteCsv));
      serviceBinder.AddMethod(dwfFK25IGKX, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply>(serviceImpl.CheckCsvLastModified));
      // The XML block has five registrations, reading a string, a dictionary and nodes and writing
      // a string and a dictionary.
      serviceBinder.AddMethod(ehwFKeGteMo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(serviceImpl.XmlReadString));
      serviceBinder.AddMethod(NJoFKOgjb97, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(serviceImpl.XmlReadDictionary));
      serviceBinder.AddMethod(S6xFK7RgiF1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(serviceImpl.XmlReadNodes));
      serviceBinder.AddMethod(LOwFKUVnjHe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(serviceImpl.XmlWriteString));
      serviceBinder.AddMethod(qycFKyADbDR, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(serviceImpl.XmlWriteDictionary));
      // The JSON block from TguFKXNCYBt onward mirrors the five XML shapes one for one, each with
      // its own Json-prefixed message types.
      serviceBinder.AddMethod(TguFKXNCYBt, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(serviceImpl.JsonReadString));
      serviceBinder.AddMethod(wCMFK12ZC4s, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(serviceImpl.JsonReadDictionary));
      serviceBinder.AddMethod(kk4FKARw3bc, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(serviceImpl.JsonReadNodes));
      serviceBinder.AddMethod(pQDFKLpilEi, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(serviceImpl.JsonWriteString));
      // JsonWriteDictionary is the last of the thirty registrations. A new service method needs a
      // line here as well as its definition field and handler, or this method will not add it to
      // the binder.
      serviceBinder.AddMethod(NpcFKtg1yGv, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(serviceImpl.JsonWriteDictionary));
    }
    #endregion
  }
}
#endregion
