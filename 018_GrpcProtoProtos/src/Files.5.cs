#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {
  public static partial class Files
  {
#pragma warning disable CA1707
    /// <summary>
    /// Each AddMethod call pairs one descriptor field with a handler whose request and reply types
    /// must match that descriptor's generic arguments, because AddMethod infers TRequest and
    /// TResponse from both, so a mismatch fails to compile. When serviceImpl is null, every
    /// registration passes a null handler instead of throwing, so the binder still receives each
    /// method's descriptor without a callable implementation. With a non-null instance, each
    /// delegate captures that instance, so all thirty calls are served by the same object and share
    /// whatever state it holds.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, FilesBase serviceImpl)
    {
      // OpenFile, Read and CloseFile are separate unary calls, so each request carries only its
      // own message, and any handle or position linking them must be kept by the implementation
      // between calls.
      serviceBinder.AddMethod(uUbvDqyd58b, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.OpenFileRequest, global::GrpcProto.Protos.OpenFileReply>(serviceImpl.OpenFile));
      serviceBinder.AddMethod(V9qvD24ILeL, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadRequest, global::GrpcProto.Protos.ReadReply>(serviceImpl.Read));
      serviceBinder.AddMethod(nDqvD6cmITe, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CloseFileRequest, global::GrpcProto.Protos.CloseFileReply>(serviceImpl.CloseFile));
      // Existence checks and directory listings follow. GetFilesWithOptions has its own request
      // and reply types, so it is a distinct registration rather than an overload of GetFiles.
      serviceBinder.AddMethod(EMBvDcwP17R, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ExistsRequest, global::GrpcProto.Protos.ExistsReply>(serviceImpl.Exists));
      serviceBinder.AddMethod(jUuvDKVwEY1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DirectoryExistsRequest, global::GrpcProto.Protos.DirectoryExistsReply>(serviceImpl.DirectoryExists));
      serviceBinder.AddMethod(a1jvDoe03c5, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFilesRequest, global::GrpcProto.Protos.GetFilesReply>(serviceImpl.GetFiles));
      serviceBinder.AddMethod(sVCvDscPvog, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetFilesWithOptionsRequest, global::GrpcProto.Protos.GetFilesWithOptionsReply>(serviceImpl.GetFilesWithOptions));
      serviceBinder.AddMethod(aoNvD5S9BTh, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.GetDirectoriesRequest, global::GrpcProto.Protos.GetDirectoriesReply>(serviceImpl.GetDirectories));
      serviceBinder.AddMethod(hpIvDj3GEy1, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.WriteRequest, global::GrpcProto.Protos.WriteReply>(serviceImpl.Write));
      // Project download is split into Initialize, Download and Finalize unary calls with distinct
      // message types. The same three-step shape repeats for videos and for CSV reading, and the
      // implementation must carry state across each sequence because no call here passes anything
      // to the next.
      serviceBinder.AddMethod(tx1vDPWd16G, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadProjectRequest, global::GrpcProto.Protos.InitializeDownloadProjectReply>(serviceImpl.InitializeDownloadProject));
      serviceBinder.AddMethod(erovDGk31xC, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DownloadProjectRequest, global::GrpcProto.Protos.DownloadProjectReply>(serviceImpl.DownloadProject));
      serviceBinder.AddMethod(cPRvD1PpXWP, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadProjectRequest, global::GrpcProto.Protos.FinalizeDownloadProjectReply>(serviceImpl.FinalizeDownloadProject));
      serviceBinder.AddMethod(YIuvDy86Aap, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeDownloadVideoRequest, global::GrpcProto.Protos.InitializeDownloadVideoReply>(serviceImpl.InitializeDownloadVideo));
      serviceBinder.AddMethod(G5evDJFEeUG, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.DownloadVideoRequest, global::GrpcProto.Protos.DownloadVideoReply>(serviceImpl.DownloadVideo));
      serviceBinder.AddMethod(cmBvDnQvxdJ, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeDownloadVideoRequest, global::GrpcProto.Protos.FinalizeDownloadVideoReply>(serviceImpl.FinalizeDownloadVideo));
      serviceBinder.AddMethod(frRvDI85fSS, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.InitializeReadCsvRequest, global::GrpcProto.Protos.InitializeReadCsvReply>(serviceImpl.InitializeReadCsv));
      serviceBinder.AddMethod(J8BvDSLvaV7, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.ReadCsvRequest, global::GrpcProto.Protos.ReadCsvReply>(serviceImpl.ReadCsv));
      serviceBinder.AddMethod(qxvvDiYDVCW, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.FinalizeReadCsvRequest, global::GrpcProto.Protos.FinalizeReadCsvReply>(serviceImpl.FinalizeReadCsv));
      // WriteCsv and CheckCsvLastModified stand outside the CSV read sequence and are bound as
      // independent calls.
      serviceBinder.AddMethod(UkGvDZHx0qd, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.WriteCsvRequest, global::GrpcProto.Protos.WriteCsvReply>(serviceImpl.WriteCsv));
      serviceBinder.AddMethod(gRkvDMKmiUK, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.CheckCsvLastModifiedRequest, global::GrpcProto.Protos.CheckCsvLastModifiedReply>(serviceImpl.CheckCsvLastModified));
      // The XML and JSON groups mirror each other, with three read calls (string, dictionary,
      // nodes) and two write calls (string, dictionary), and neither group has a nodes writer.
      serviceBinder.AddMethod(S8yvDUeOoQl, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadStringRequest, global::GrpcProto.Protos.XmlReadStringReply>(serviceImpl.XmlReadString));
      serviceBinder.AddMethod(v70vDDydllV, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadDictionaryRequest, global::GrpcProto.Protos.XmlReadDictionaryReply>(serviceImpl.XmlReadDictionary));
      serviceBinder.AddMethod(SuwvD3nO5Ta, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlReadNodesRequest, global::GrpcProto.Protos.XmlReadNodesReply>(serviceImpl.XmlReadNodes));
      serviceBinder.AddMethod(cJMvDwLSR7j, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlWriteStringRequest, global::GrpcProto.Protos.XmlWriteStringReply>(serviceImpl.XmlWriteString));
      serviceBinder.AddMethod(VjFvDfkGe4I, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.XmlWriteDictionaryRequest, global::GrpcProto.Protos.XmlWriteDictionaryReply>(serviceImpl.XmlWriteDictionary));
      // Adding a call to this service means adding a matching descriptor field and FilesBase
      // method as well as a line in this list. A handler left out of this list is never reachable
      // through this binder.
      serviceBinder.AddMethod(uswvDNArgQF, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadStringRequest, global::GrpcProto.Protos.JsonReadStringReply>(serviceImpl.JsonReadString));
      serviceBinder.AddMethod(iVHvDluQSYu, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadDictionaryRequest, global::GrpcProto.Protos.JsonReadDictionaryReply>(serviceImpl.JsonReadDictionary));
      serviceBinder.AddMethod(tJtvDdNoWgU, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonReadNodesRequest, global::GrpcProto.Protos.JsonReadNodesReply>(serviceImpl.JsonReadNodes));
      serviceBinder.AddMethod(pqRvD7ybOtC, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonWriteStringRequest, global::GrpcProto.Protos.JsonWriteStringReply>(serviceImpl.JsonWriteString));
      serviceBinder.AddMethod(lNwvDuxhNuo, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::GrpcProto.Protos.JsonWriteDictionaryRequest, global::GrpcProto.Protos.JsonWriteDictionaryReply>(serviceImpl.JsonWriteDictionary));
    }
  }
}
#endregion
