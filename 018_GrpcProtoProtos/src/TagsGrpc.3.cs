/*
 * Turns received gRPC payloads back into typed message objects for the Tags service, with one
 * request reader and one reply reader for each call. Every method passes the Grpc.Core
 * DeserializationContext for one incoming message, together with that type's static Parser, to
 * Tags.DeserializeMessage, and returns that helper's result without further checks. No method
 * reads or writes a field, so the methods share no state and can run in any order, even where the
 * type names form start, read and finish groups. Each method has the Func<DeserializationContext,
 * T> shape that Grpc.Core marshallers accept for reading messages.
 */
using Grpc.Core;

namespace GrpcProto.Protos {
 public abstract partial class Tags {
  private sealed partial class Deserializers
  {
   /// <summary>
   /// Reads an AckRequest by handing the context and AckRequest.Parser to Tags.DeserializeMessage,
   /// then returns the object built there. In every method of this class, the generic argument and
   /// the parser name the same type, so an edit that changes one must change the other.
   /// </summary>
   internal global::GrpcProto.Protos.AckRequest DeserializeAckRequest(global::Grpc.Core.DeserializationContext context)
   {
    // The context covers this one message only. The method does not keep the context or the
    // result, so nothing carries over to the next call.
    return Tags.DeserializeMessage<global::GrpcProto.Protos.AckRequest>(context, global::GrpcProto.Protos.AckRequest.Parser);
   }
   /// <summary>
   /// Reply half of the Ack pair. In gRPC a reply type is read by the calling client when a
   /// response arrives, while a request type is read by the server when a call comes in.
   /// </summary>
   internal global::GrpcProto.Protos.AckReply DeserializeAckReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.AckReply>(context, global::GrpcProto.Protos.AckReply.Parser);
   }
   /// <summary>
   /// Reads a GetAlarmConfigRequest. Nothing here inspects or validates fields, so any checks on
   /// the decoded request belong to the code that receives the returned object.
   /// </summary>
   internal global::GrpcProto.Protos.GetAlarmConfigRequest DeserializeGetAlarmConfigRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetAlarmConfigRequest>(context, global::GrpcProto.Protos.GetAlarmConfigRequest.Parser);
   }
   /// <summary>
   /// Reads a GetAlarmConfigReply through the same helper. Parse failures come from
   /// Tags.DeserializeMessage or the parser, because this method adds no handling of its own.
   /// </summary>
   internal global::GrpcProto.Protos.GetAlarmConfigReply DeserializeGetAlarmConfigReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetAlarmConfigReply>(context, global::GrpcProto.Protos.GetAlarmConfigReply.Parser);
   }
   /// <summary>
   /// This is the Set counterpart of the alarm config request above. It differs from the
   /// GetAlarmConfigRequest reader only in the type argument and parser it passes.
   /// </summary>
   internal global::GrpcProto.Protos.SetAlarmConfigRequest DeserializeSetAlarmConfigRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetAlarmConfigRequest>(context, global::GrpcProto.Protos.SetAlarmConfigRequest.Parser);
   }
   /// <summary>
   /// Reads a SetAlarmConfigReply. The method is an instance member but touches no instance data,
   /// so any Deserializers object gives the same result for the same payload.
   /// </summary>
   internal global::GrpcProto.Protos.SetAlarmConfigReply DeserializeSetAlarmConfigReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetAlarmConfigReply>(context, global::GrpcProto.Protos.SetAlarmConfigReply.Parser);
   }
   /// <summary>
   /// Reads a GetSaveHistRequest. The type argument and GetSaveHistRequest.Parser are paired
   /// exactly as in the other readers.
   /// </summary>
   internal global::GrpcProto.Protos.GetSaveHistRequest DeserializeGetSaveHistRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetSaveHistRequest>(context, global::GrpcProto.Protos.GetSaveHistRequest.Parser);
   }
   /// <summary>
   /// Reads the reply to the GetSaveHist call. Keep the type name identical in the return type, the
   /// generic argument and the parser.
   /// </summary>
   internal global::GrpcProto.Protos.GetSaveHistReply DeserializeGetSaveHistReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetSaveHistReply>(context, global::GrpcProto.Protos.GetSaveHistReply.Parser);
   }
   /// <summary>
   /// Set side of the SaveHist pair. Its request type is distinct from GetSaveHistRequest, and the
   /// two parsers are not interchangeable even if their fields look alike.
   /// </summary>
   internal global::GrpcProto.Protos.SetSaveHistRequest DeserializeSetSaveHistRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetSaveHistRequest>(context, global::GrpcProto.Protos.SetSaveHistRequest.Parser);
   }
   /// <summary>
   /// Reads a SetSaveHistReply. The helper's return value is passed straight back, so whatever it
   /// yields for an empty payload is what callers see.
   /// </summary>
   internal global::GrpcProto.Protos.SetSaveHistReply DeserializeSetSaveHistReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetSaveHistReply>(context, global::GrpcProto.Protos.SetSaveHistReply.Parser);
   }
   /// <summary>
   /// Reads a GetRowStructTypeFromTagNameRequest. The long type name appears three times in this
   /// line and the next, and all three must agree.
   /// </summary>
   internal global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest DeserializeGetRowStructTypeFromTagNameRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest>(context, global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest.Parser);
   }
   /// <summary>
   /// Reads the matching GetRowStructTypeFromTagNameReply with its own parser. It is the reply
   /// reader of the pair whose request reader is directly above.
   /// </summary>
   internal global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply DeserializeGetRowStructTypeFromTagNameReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply>(context, global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply.Parser);
   }
   /// <summary>
   /// Reads an IsValidTagRequest. Whatever the request holds, this method only decodes it and makes
   /// no decision of its own.
   /// </summary>
   internal global::GrpcProto.Protos.IsValidTagRequest DeserializeIsValidTagRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.IsValidTagRequest>(context, global::GrpcProto.Protos.IsValidTagRequest.Parser);
   }
   /// <summary>
   /// Reads an IsValidTagReply. Any answer carried in the reply is decoded by the parser, not
   /// computed here.
   /// </summary>
   internal global::GrpcProto.Protos.IsValidTagReply DeserializeIsValidTagReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.IsValidTagReply>(context, global::GrpcProto.Protos.IsValidTagReply.Parser);
   }
   /// <summary>
   /// Reads a GetMTVColumnsFieldsRequest, keeping the type name exactly as declared elsewhere so
   /// that the parser reference resolves.
   /// </summary>
   internal global::GrpcProto.Protos.GetMTVColumnsFieldsRequest DeserializeGetMTVColumnsFieldsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest>(context, global::GrpcProto.Protos.GetMTVColumnsFieldsRequest.Parser);
   }
   /// <summary>
   /// Reads the GetMTVColumnsFieldsReply that pairs with the request above, using that reply type's
   /// own Parser.
   /// </summary>
   internal global::GrpcProto.Protos.GetMTVColumnsFieldsReply DeserializeGetMTVColumnsFieldsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetMTVColumnsFieldsReply>(context, global::GrpcProto.Protos.GetMTVColumnsFieldsReply.Parser);
   }
   /// <summary>
   /// Reads a GetMTVRowConfigurationRequest. This type is separate from the columns-fields pair
   /// just above, though the names share a prefix.
   /// </summary>
   internal global::GrpcProto.Protos.GetMTVRowConfigurationRequest DeserializeGetMTVRowConfigurationRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetMTVRowConfigurationRequest>(context, global::GrpcProto.Protos.GetMTVRowConfigurationRequest.Parser);
   }
   /// <summary>
   /// Reads a GetMTVRowConfigurationReply. The pattern matches every sibling method: one helper
   /// call, one parser and no extra logic.
   /// </summary>
   internal global::GrpcProto.Protos.GetMTVRowConfigurationReply DeserializeGetMTVRowConfigurationReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetMTVRowConfigurationReply>(context, global::GrpcProto.Protos.GetMTVRowConfigurationReply.Parser);
   }
   /// <summary>
   /// Reads an IsManagerValidRequest. Like IsValidTagRequest, it is only decoded here and not
   /// evaluated.
   /// </summary>
   internal global::GrpcProto.Protos.IsManagerValidRequest DeserializeIsManagerValidRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.IsManagerValidRequest>(context, global::GrpcProto.Protos.IsManagerValidRequest.Parser);
   }
   /// <summary>
   /// Reads an IsManagerValidReply by passing its own parser to the helper.
   /// </summary>
   internal global::GrpcProto.Protos.IsManagerValidReply DeserializeIsManagerValidReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.IsManagerValidReply>(context, global::GrpcProto.Protos.IsManagerValidReply.Parser);
   }
   /// <summary>
   /// Reads a RemoveManagerRequest. Decoding it has no effect beyond producing the object, and any
   /// removal is done by whichever code handles the message.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveManagerRequest DeserializeRemoveManagerRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveManagerRequest>(context, global::GrpcProto.Protos.RemoveManagerRequest.Parser);
   }
   /// <summary>
   /// Reads a RemoveManagerReply, which is the reply half of the RemoveManager pair.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveManagerReply DeserializeRemoveManagerReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveManagerReply>(context, global::GrpcProto.Protos.RemoveManagerReply.Parser);
   }
   /// <summary>
   /// Reads a CanConnectRequest. This reader is independent of every other method here, so it can
   /// be used before any other message has been read.
   /// </summary>
   internal global::GrpcProto.Protos.CanConnectRequest DeserializeCanConnectRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.CanConnectRequest>(context, global::GrpcProto.Protos.CanConnectRequest.Parser);
   }
   /// <summary>
   /// Reads a CanConnectReply with CanConnectReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.CanConnectReply DeserializeCanConnectReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.CanConnectReply>(context, global::GrpcProto.Protos.CanConnectReply.Parser);
   }
   /// <summary>
   /// Reads a GetPropertyFromTagRequest, with singular Property and singular Tag. It is easy to
   /// confuse with the GetPropertiesFromTag and GetPropertiesFromTags readers below, which decode
   /// different types.
   /// </summary>
   internal global::GrpcProto.Protos.GetPropertyFromTagRequest DeserializeGetPropertyFromTagRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetPropertyFromTagRequest>(context, global::GrpcProto.Protos.GetPropertyFromTagRequest.Parser);
   }
   /// <summary>
   /// Reads the GetPropertyFromTagReply that answers the singular-property request above.
   /// </summary>
   internal global::GrpcProto.Protos.GetPropertyFromTagReply DeserializeGetPropertyFromTagReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetPropertyFromTagReply>(context, global::GrpcProto.Protos.GetPropertyFromTagReply.Parser);
   }
   /// <summary>
   /// Reads a GetPropertiesFromTagsRequest, with plural Properties and plural Tags. This is a
   /// different type from GetPropertiesFromTagRequest two methods further down.
   /// </summary>
   internal global::GrpcProto.Protos.GetPropertiesFromTagsRequest DeserializeGetPropertiesFromTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagsRequest>(context, global::GrpcProto.Protos.GetPropertiesFromTagsRequest.Parser);
   }
   /// <summary>
   /// Reads a GetPropertiesFromTagsReply. Keep it paired with the plural Tags request above, not
   /// with the singular Tag one.
   /// </summary>
   internal global::GrpcProto.Protos.GetPropertiesFromTagsReply DeserializeGetPropertiesFromTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagsReply>(context, global::GrpcProto.Protos.GetPropertiesFromTagsReply.Parser);
   }
   /// <summary>
   /// Reads a GetPropertiesFromTagRequest, with plural Properties and a single Tag. It is the third
   /// member of the property family and has its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.GetPropertiesFromTagRequest DeserializeGetPropertiesFromTagRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagRequest>(context, global::GrpcProto.Protos.GetPropertiesFromTagRequest.Parser);
   }
   /// <summary>
   /// Reads a GetPropertiesFromTagReply, which matches the single-Tag request directly above.
   /// </summary>
   internal global::GrpcProto.Protos.GetPropertiesFromTagReply DeserializeGetPropertiesFromTagReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagReply>(context, global::GrpcProto.Protos.GetPropertiesFromTagReply.Parser);
   }
   /// <summary>
   /// Reads a ChangeTagPropertyRequest. The Ex variant below is a separate type with a separate
   /// parser.
   /// </summary>
   internal global::GrpcProto.Protos.ChangeTagPropertyRequest DeserializeChangeTagPropertyRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyRequest>(context, global::GrpcProto.Protos.ChangeTagPropertyRequest.Parser);
   }
   /// <summary>
   /// Reads a ChangeTagPropertyReply for the plain, non-Ex call.
   /// </summary>
   internal global::GrpcProto.Protos.ChangeTagPropertyReply DeserializeChangeTagPropertyReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyReply>(context, global::GrpcProto.Protos.ChangeTagPropertyReply.Parser);
   }
   /// <summary>
   /// Reads a ChangeTagPropertyExRequest. It is passed ChangeTagPropertyExRequest.Parser, not the
   /// parser of the plain request above.
   /// </summary>
   internal global::GrpcProto.Protos.ChangeTagPropertyExRequest DeserializeChangeTagPropertyExRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyExRequest>(context, global::GrpcProto.Protos.ChangeTagPropertyExRequest.Parser);
   }
   /// <summary>
   /// Reads the ChangeTagPropertyExReply that pairs with the Ex request.
   /// </summary>
   internal global::GrpcProto.Protos.ChangeTagPropertyExReply DeserializeChangeTagPropertyExReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyExReply>(context, global::GrpcProto.Protos.ChangeTagPropertyExReply.Parser);
   }
   /// <summary>
   /// Reads a GetTagValuesRequest through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.GetTagValuesRequest DeserializeGetTagValuesRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetTagValuesRequest>(context, global::GrpcProto.Protos.GetTagValuesRequest.Parser);
   }
   /// <summary>
   /// Reads a GetTagValuesReply. The values inside are produced by the parser, and this method does
   /// not reshape them.
   /// </summary>
   internal global::GrpcProto.Protos.GetTagValuesReply DeserializeGetTagValuesReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetTagValuesReply>(context, global::GrpcProto.Protos.GetTagValuesReply.Parser);
   }
   /// <summary>
   /// Reads a SetValuesToTagPropertiesRequest. Decoding only builds the object, and no tag is
   /// changed by this call.
   /// </summary>
   internal global::GrpcProto.Protos.SetValuesToTagPropertiesRequest DeserializeSetValuesToTagPropertiesRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest>(context, global::GrpcProto.Protos.SetValuesToTagPropertiesRequest.Parser);
   }
   /// <summary>
   /// Reads a SetValuesToTagPropertiesReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.SetValuesToTagPropertiesReply DeserializeSetValuesToTagPropertiesReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetValuesToTagPropertiesReply>(context, global::GrpcProto.Protos.SetValuesToTagPropertiesReply.Parser);
   }
   /// <summary>
   /// Reads an InitializeGetPropertiesFromTagsRequest. The names InitializeGet, ReadGet and
   /// FinalizeGet PropertiesFromTags suggest a sequence, but these readers enforce no order because
   /// they keep no state.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest DeserializeInitializeGetPropertiesFromTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest>(context, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest.Parser);
   }
   /// <summary>
   /// Reads the InitializeGetPropertiesFromTagsReply for the step above.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply DeserializeInitializeGetPropertiesFromTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply>(context, global::GrpcProto.Protos.InitializeGetPropertiesFromTagsReply.Parser);
   }
   /// <summary>
   /// Reads an InitializeGetPropertyFromTagsRequest, which has singular Property. The Read and
   /// Finalize types in this class are spelled with Properties, so this is a distinct type from the
   /// one two methods up.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest DeserializeInitializeGetPropertyFromTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest>(context, global::GrpcProto.Protos.InitializeGetPropertyFromTagsRequest.Parser);
   }
   /// <summary>
   /// Reads an InitializeGetPropertyFromTagsReply, which matches the singular-Property request
   /// directly above.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply DeserializeInitializeGetPropertyFromTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply>(context, global::GrpcProto.Protos.InitializeGetPropertyFromTagsReply.Parser);
   }
   /// <summary>
   /// Reads a ReadGetPropertiesFromTagsRequest. Each such message is decoded on its own, with no
   /// link kept to any earlier Initialize message.
   /// </summary>
   internal global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest DeserializeReadGetPropertiesFromTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest>(context, global::GrpcProto.Protos.ReadGetPropertiesFromTagsRequest.Parser);
   }
   /// <summary>
   /// Reads a ReadGetPropertiesFromTagsReply using its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply DeserializeReadGetPropertiesFromTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply>(context, global::GrpcProto.Protos.ReadGetPropertiesFromTagsReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeGetPropertiesFromTagsRequest. Decoding a finalize message releases nothing
   /// here, since this class holds no resources.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest DeserializeFinalizeGetPropertiesFromTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest>(context, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsRequest.Parser);
   }
   /// <summary>
   /// Reads the FinalizeGetPropertiesFromTagsReply that pairs with the finalize request above.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply DeserializeFinalizeGetPropertiesFromTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply>(context, global::GrpcProto.Protos.FinalizeGetPropertiesFromTagsReply.Parser);
   }
   /// <summary>
   /// Reads a GetAlarmPropsIndexRequest through the shared helper.
   /// </summary>
   internal global::GrpcProto.Protos.GetAlarmPropsIndexRequest DeserializeGetAlarmPropsIndexRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetAlarmPropsIndexRequest>(context, global::GrpcProto.Protos.GetAlarmPropsIndexRequest.Parser);
   }
   /// <summary>
   /// Reads a GetAlarmPropsIndexReply. Any index it carries is decoded by the parser and returned
   /// untouched.
   /// </summary>
   internal global::GrpcProto.Protos.GetAlarmPropsIndexReply DeserializeGetAlarmPropsIndexReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetAlarmPropsIndexReply>(context, global::GrpcProto.Protos.GetAlarmPropsIndexReply.Parser);
   }
   /// <summary>
   /// Reads a GetTagNameFromScreenTagNameRequest. The long type name must match in all three places
   /// it appears.
   /// </summary>
   internal global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest DeserializeGetTagNameFromScreenTagNameRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest>(context, global::GrpcProto.Protos.GetTagNameFromScreenTagNameRequest.Parser);
   }
   /// <summary>
   /// Reads the GetTagNameFromScreenTagNameReply that pairs with the request above.
   /// </summary>
   internal global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply DeserializeGetTagNameFromScreenTagNameReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply>(context, global::GrpcProto.Protos.GetTagNameFromScreenTagNameReply.Parser);
   }
   /// <summary>
   /// Reads an InitializeDownloadAllTagsRequest. This group uses Consume rather than Read for its
   /// middle step.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeDownloadAllTagsRequest DeserializeInitializeDownloadAllTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeDownloadAllTagsRequest>(context, global::GrpcProto.Protos.InitializeDownloadAllTagsRequest.Parser);
   }
   /// <summary>
   /// Reads the InitializeDownloadAllTagsReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeDownloadAllTagsReply DeserializeInitializeDownloadAllTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeDownloadAllTagsReply>(context, global::GrpcProto.Protos.InitializeDownloadAllTagsReply.Parser);
   }
   /// <summary>
   /// Reads a ConsumeDownloadAllTagsRequest. Each message is decoded independently however many of
   /// them arrive.
   /// </summary>
   internal global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest DeserializeConsumeDownloadAllTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest>(context, global::GrpcProto.Protos.ConsumeDownloadAllTagsRequest.Parser);
   }
   /// <summary>
   /// Reads a ConsumeDownloadAllTagsReply. Each call returns a fresh result from the helper for the
   /// payload in its context.
   /// </summary>
   internal global::GrpcProto.Protos.ConsumeDownloadAllTagsReply DeserializeConsumeDownloadAllTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ConsumeDownloadAllTagsReply>(context, global::GrpcProto.Protos.ConsumeDownloadAllTagsReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeDownloadAllTagsRequest, the last type name in the DownloadAllTags group.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest DeserializeFinalizeDownloadAllTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest>(context, global::GrpcProto.Protos.FinalizeDownloadAllTagsRequest.Parser);
   }
   /// <summary>
   /// Reads a FinalizeDownloadAllTagsReply with FinalizeDownloadAllTagsReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeDownloadAllTagsReply DeserializeFinalizeDownloadAllTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeDownloadAllTagsReply>(context, global::GrpcProto.Protos.FinalizeDownloadAllTagsReply.Parser);
   }
   /// <summary>
   /// Reads a ChangeTagsNameToValueRequest, with plural Tags, through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.ChangeTagsNameToValueRequest DeserializeChangeTagsNameToValueRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ChangeTagsNameToValueRequest>(context, global::GrpcProto.Protos.ChangeTagsNameToValueRequest.Parser);
   }
   /// <summary>
   /// Reads the ChangeTagsNameToValueReply that pairs with the request above.
   /// </summary>
   internal global::GrpcProto.Protos.ChangeTagsNameToValueReply DeserializeChangeTagsNameToValueReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ChangeTagsNameToValueReply>(context, global::GrpcProto.Protos.ChangeTagsNameToValueReply.Parser);
   }
   /// <summary>
   /// Reads a SubscribeRequest. SubscribeWithTypeRequest below is a separate type with a separate
   /// parser.
   /// </summary>
   internal global::GrpcProto.Protos.SubscribeRequest DeserializeSubscribeRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SubscribeRequest>(context, global::GrpcProto.Protos.SubscribeRequest.Parser);
   }
   /// <summary>
   /// Reads a SubscribeReply for the plain Subscribe call.
   /// </summary>
   internal global::GrpcProto.Protos.SubscribeReply DeserializeSubscribeReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SubscribeReply>(context, global::GrpcProto.Protos.SubscribeReply.Parser);
   }
   /// <summary>
   /// Reads a SubscribeWithTypeRequest. Do not swap its parser with the plain SubscribeRequest
   /// parser.
   /// </summary>
   internal global::GrpcProto.Protos.SubscribeWithTypeRequest DeserializeSubscribeWithTypeRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SubscribeWithTypeRequest>(context, global::GrpcProto.Protos.SubscribeWithTypeRequest.Parser);
   }
   /// <summary>
   /// Reads the SubscribeWithTypeReply that pairs with the typed subscribe request.
   /// </summary>
   internal global::GrpcProto.Protos.SubscribeWithTypeReply DeserializeSubscribeWithTypeReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SubscribeWithTypeReply>(context, global::GrpcProto.Protos.SubscribeWithTypeReply.Parser);
   }
   /// <summary>
   /// Reads an UnsubscribeRequest. Decoding it changes no subscription, because the class holds
   /// none.
   /// </summary>
   internal global::GrpcProto.Protos.UnsubscribeRequest DeserializeUnsubscribeRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.UnsubscribeRequest>(context, global::GrpcProto.Protos.UnsubscribeRequest.Parser);
   }
   /// <summary>
   /// Reads an UnsubscribeReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.UnsubscribeReply DeserializeUnsubscribeReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.UnsubscribeReply>(context, global::GrpcProto.Protos.UnsubscribeReply.Parser);
   }
   /// <summary>
   /// Reads a SetTagsRequest through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.SetTagsRequest DeserializeSetTagsRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetTagsRequest>(context, global::GrpcProto.Protos.SetTagsRequest.Parser);
   }
   /// <summary>
   /// Reads a SetTagsReply and returns the helper's object unchanged.
   /// </summary>
   internal global::GrpcProto.Protos.SetTagsReply DeserializeSetTagsReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.SetTagsReply>(context, global::GrpcProto.Protos.SetTagsReply.Parser);
   }
   /// <summary>
   /// Reads a DynamicLengthRequest. Any length in it is decoded by the parser and not computed
   /// here.
   /// </summary>
   internal global::GrpcProto.Protos.DynamicLengthRequest DeserializeDynamicLengthRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.DynamicLengthRequest>(context, global::GrpcProto.Protos.DynamicLengthRequest.Parser);
   }
   /// <summary>
   /// Reads a DynamicLengthReply using DynamicLengthReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.DynamicLengthReply DeserializeDynamicLengthReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.DynamicLengthReply>(context, global::GrpcProto.Protos.DynamicLengthReply.Parser);
   }
   /// <summary>
   /// Reads a ClearDynamicVectorRequest. The IsClearDynamicVectorFinalized pair below is a
   /// different type, though the names overlap.
   /// </summary>
   internal global::GrpcProto.Protos.ClearDynamicVectorRequest DeserializeClearDynamicVectorRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ClearDynamicVectorRequest>(context, global::GrpcProto.Protos.ClearDynamicVectorRequest.Parser);
   }
   /// <summary>
   /// Reads a ClearDynamicVectorReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.ClearDynamicVectorReply DeserializeClearDynamicVectorReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ClearDynamicVectorReply>(context, global::GrpcProto.Protos.ClearDynamicVectorReply.Parser);
   }
   /// <summary>
   /// Reads an IsClearDynamicVectorFinalizedRequest. Like the other Is readers, this one decodes a
   /// message and evaluates nothing.
   /// </summary>
   internal global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest DeserializeIsClearDynamicVectorFinalizedRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest>(context, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedRequest.Parser);
   }
   /// <summary>
   /// Reads the IsClearDynamicVectorFinalizedReply that pairs with the request above.
   /// </summary>
   internal global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply DeserializeIsClearDynamicVectorFinalizedReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply>(context, global::GrpcProto.Protos.IsClearDynamicVectorFinalizedReply.Parser);
   }
   /// <summary>
   /// Reads an AddTagToDynamicVectorRequest. The plain AddTag pair below is a different type with a
   /// different parser.
   /// </summary>
   internal global::GrpcProto.Protos.AddTagToDynamicVectorRequest DeserializeAddTagToDynamicVectorRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.AddTagToDynamicVectorRequest>(context, global::GrpcProto.Protos.AddTagToDynamicVectorRequest.Parser);
   }
   /// <summary>
   /// Reads an AddTagToDynamicVectorReply for the vector variant of adding a tag.
   /// </summary>
   internal global::GrpcProto.Protos.AddTagToDynamicVectorReply DeserializeAddTagToDynamicVectorReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.AddTagToDynamicVectorReply>(context, global::GrpcProto.Protos.AddTagToDynamicVectorReply.Parser);
   }
   /// <summary>
   /// Reads an AddTagRequest, the plain form without the DynamicVector suffix.
   /// </summary>
   internal global::GrpcProto.Protos.AddTagRequest DeserializeAddTagRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.AddTagRequest>(context, global::GrpcProto.Protos.AddTagRequest.Parser);
   }
   /// <summary>
   /// Reads an AddTagReply with AddTagReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.AddTagReply DeserializeAddTagReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.AddTagReply>(context, global::GrpcProto.Protos.AddTagReply.Parser);
   }
   /// <summary>
   /// Reads a RemoveTagFromDynamicVectorRequest. It is distinct from the plain RemoveTag pair
   /// below.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest DeserializeRemoveTagFromDynamicVectorRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest>(context, global::GrpcProto.Protos.RemoveTagFromDynamicVectorRequest.Parser);
   }
   /// <summary>
   /// Reads the RemoveTagFromDynamicVectorReply that pairs with the vector request above.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply DeserializeRemoveTagFromDynamicVectorReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply>(context, global::GrpcProto.Protos.RemoveTagFromDynamicVectorReply.Parser);
   }
   /// <summary>
   /// Reads a RemoveTagRequest, the plain removal type. Decoding it removes nothing by itself.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveTagRequest DeserializeRemoveTagRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveTagRequest>(context, global::GrpcProto.Protos.RemoveTagRequest.Parser);
   }
   /// <summary>
   /// Reads a RemoveTagReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveTagReply DeserializeRemoveTagReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveTagReply>(context, global::GrpcProto.Protos.RemoveTagReply.Parser);
   }
   /// <summary>
   /// Reads an InitializeFilterRequest, the first of the Initialize, Read and Finalize Filter type
   /// names.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeFilterRequest DeserializeInitializeFilterRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeFilterRequest>(context, global::GrpcProto.Protos.InitializeFilterRequest.Parser);
   }
   /// <summary>
   /// Reads the InitializeFilterReply for the step above.
   /// </summary>
   internal global::GrpcProto.Protos.InitializeFilterReply DeserializeInitializeFilterReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitializeFilterReply>(context, global::GrpcProto.Protos.InitializeFilterReply.Parser);
   }
   /// <summary>
   /// Reads a ReadFilterRequest. Each one is decoded on its own, with nothing remembered from
   /// earlier filter messages.
   /// </summary>
   internal global::GrpcProto.Protos.ReadFilterRequest DeserializeReadFilterRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadFilterRequest>(context, global::GrpcProto.Protos.ReadFilterRequest.Parser);
   }
   /// <summary>
   /// Reads a ReadFilterReply using ReadFilterReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.ReadFilterReply DeserializeReadFilterReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadFilterReply>(context, global::GrpcProto.Protos.ReadFilterReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeFilterRequest, the last type name in the Filter group.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeFilterRequest DeserializeFinalizeFilterRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeFilterRequest>(context, global::GrpcProto.Protos.FinalizeFilterRequest.Parser);
   }
   /// <summary>
   /// Reads the FinalizeFilterReply that pairs with the finalize request above.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeFilterReply DeserializeFinalizeFilterReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeFilterReply>(context, global::GrpcProto.Protos.FinalizeFilterReply.Parser);
   }
   /// <summary>
   /// Reads a GetChartCategoryTagNamesRequest through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.GetChartCategoryTagNamesRequest DeserializeGetChartCategoryTagNamesRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetChartCategoryTagNamesRequest>(context, global::GrpcProto.Protos.GetChartCategoryTagNamesRequest.Parser);
   }
   /// <summary>
   /// Reads a GetChartCategoryTagNamesReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.GetChartCategoryTagNamesReply DeserializeGetChartCategoryTagNamesReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetChartCategoryTagNamesReply>(context, global::GrpcProto.Protos.GetChartCategoryTagNamesReply.Parser);
   }
   /// <summary>
   /// Reads a GetChartValuesNameRequest. The vector variants below are separate types.
   /// </summary>
   internal global::GrpcProto.Protos.GetChartValuesNameRequest DeserializeGetChartValuesNameRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetChartValuesNameRequest>(context, global::GrpcProto.Protos.GetChartValuesNameRequest.Parser);
   }
   /// <summary>
   /// Reads the GetChartValuesNameReply for the single, non-vector call.
   /// </summary>
   internal global::GrpcProto.Protos.GetChartValuesNameReply DeserializeGetChartValuesNameReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.GetChartValuesNameReply>(context, global::GrpcProto.Protos.GetChartValuesNameReply.Parser);
   }
   /// <summary>
   /// Reads an InitGetChartValuesNameVectorRequest. This group uses the Init prefix where other
   /// groups use Initialize, and the type names must be kept exactly as written.
   /// </summary>
   internal global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest DeserializeInitGetChartValuesNameVectorRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest>(context, global::GrpcProto.Protos.InitGetChartValuesNameVectorRequest.Parser);
   }
   /// <summary>
   /// Reads the InitGetChartValuesNameVectorReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.InitGetChartValuesNameVectorReply DeserializeInitGetChartValuesNameVectorReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitGetChartValuesNameVectorReply>(context, global::GrpcProto.Protos.InitGetChartValuesNameVectorReply.Parser);
   }
   /// <summary>
   /// Reads a ReadChartValuesNameVectorRequest. The name drops the Get found in the Init and
   /// Finalize types of this group.
   /// </summary>
   internal global::GrpcProto.Protos.ReadChartValuesNameVectorRequest DeserializeReadChartValuesNameVectorRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadChartValuesNameVectorRequest>(context, global::GrpcProto.Protos.ReadChartValuesNameVectorRequest.Parser);
   }
   /// <summary>
   /// Reads a ReadChartValuesNameVectorReply using ReadChartValuesNameVectorReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.ReadChartValuesNameVectorReply DeserializeReadChartValuesNameVectorReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadChartValuesNameVectorReply>(context, global::GrpcProto.Protos.ReadChartValuesNameVectorReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeGetChartValuesNameVectorRequest, the last type name of the chart vector
   /// group.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest DeserializeFinalizeGetChartValuesNameVectorRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest>(context, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorRequest.Parser);
   }
   /// <summary>
   /// Reads the FinalizeGetChartValuesNameVectorReply that pairs with the request above.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply DeserializeFinalizeGetChartValuesNameVectorReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply>(context, global::GrpcProto.Protos.FinalizeGetChartValuesNameVectorReply.Parser);
   }
   /// <summary>
   /// Reads a StartStopTagSimulationRequest. Whether it asks to start or to stop is carried in the
   /// decoded object, and this method does not look.
   /// </summary>
   internal global::GrpcProto.Protos.StartStopTagSimulationRequest DeserializeStartStopTagSimulationRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.StartStopTagSimulationRequest>(context, global::GrpcProto.Protos.StartStopTagSimulationRequest.Parser);
   }
   /// <summary>
   /// Reads a StartStopTagSimulationReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.StartStopTagSimulationReply DeserializeStartStopTagSimulationReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.StartStopTagSimulationReply>(context, global::GrpcProto.Protos.StartStopTagSimulationReply.Parser);
   }
   /// <summary>
   /// Reads a RemoveTagCommunicationRequest, which is a separate type from RemoveTagRequest.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveTagCommunicationRequest DeserializeRemoveTagCommunicationRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveTagCommunicationRequest>(context, global::GrpcProto.Protos.RemoveTagCommunicationRequest.Parser);
   }
   /// <summary>
   /// Reads the RemoveTagCommunicationReply that pairs with the request above.
   /// </summary>
   internal global::GrpcProto.Protos.RemoveTagCommunicationReply DeserializeRemoveTagCommunicationReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RemoveTagCommunicationReply>(context, global::GrpcProto.Protos.RemoveTagCommunicationReply.Parser);
   }
   /// <summary>
   /// Reads a RetrieveAllManagersNamesRequest, a single call with no Init, Read or Finalize steps
   /// in its names.
   /// </summary>
   internal global::GrpcProto.Protos.RetrieveAllManagersNamesRequest DeserializeRetrieveAllManagersNamesRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RetrieveAllManagersNamesRequest>(context, global::GrpcProto.Protos.RetrieveAllManagersNamesRequest.Parser);
   }
   /// <summary>
   /// Reads a RetrieveAllManagersNamesReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.RetrieveAllManagersNamesReply DeserializeRetrieveAllManagersNamesReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.RetrieveAllManagersNamesReply>(context, global::GrpcProto.Protos.RetrieveAllManagersNamesReply.Parser);
   }
   /// <summary>
   /// Reads an InitRetrieveAllTagsNameRequest. The Read type of this group drops Retrieve from its
   /// name and the Finalize type keeps it.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest DeserializeInitRetrieveAllTagsNameRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest>(context, global::GrpcProto.Protos.InitRetrieveAllTagsNameRequest.Parser);
   }
   /// <summary>
   /// Reads the InitRetrieveAllTagsNameReply for the step above.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveAllTagsNameReply DeserializeInitRetrieveAllTagsNameReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveAllTagsNameReply>(context, global::GrpcProto.Protos.InitRetrieveAllTagsNameReply.Parser);
   }
   /// <summary>
   /// Reads a ReadAllTagsNameRequest, the middle type of the all-tags group.
   /// </summary>
   internal global::GrpcProto.Protos.ReadAllTagsNameRequest DeserializeReadAllTagsNameRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadAllTagsNameRequest>(context, global::GrpcProto.Protos.ReadAllTagsNameRequest.Parser);
   }
   /// <summary>
   /// Reads a ReadAllTagsNameReply using ReadAllTagsNameReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.ReadAllTagsNameReply DeserializeReadAllTagsNameReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadAllTagsNameReply>(context, global::GrpcProto.Protos.ReadAllTagsNameReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeRetrieveAllTagsNameRequest through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest DeserializeFinalizeRetrieveAllTagsNameRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest>(context, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameRequest.Parser);
   }
   /// <summary>
   /// Reads the FinalizeRetrieveAllTagsNameReply that ends the all-tags group.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply DeserializeFinalizeRetrieveAllTagsNameReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply>(context, global::GrpcProto.Protos.FinalizeRetrieveAllTagsNameReply.Parser);
   }
   /// <summary>
   /// Reads an InitRetrieveTagsNameByManagerRequest. The NameType group below is separate, so do
   /// not mix their parsers.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest DeserializeInitRetrieveTagsNameByManagerRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest>(context, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerRequest.Parser);
   }
   /// <summary>
   /// Reads the InitRetrieveTagsNameByManagerReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply DeserializeInitRetrieveTagsNameByManagerReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply>(context, global::GrpcProto.Protos.InitRetrieveTagsNameByManagerReply.Parser);
   }
   /// <summary>
   /// Reads a ReadTagsNameByManagerRequest, the middle type of the by-manager name group.
   /// </summary>
   internal global::GrpcProto.Protos.ReadTagsNameByManagerRequest DeserializeReadTagsNameByManagerRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadTagsNameByManagerRequest>(context, global::GrpcProto.Protos.ReadTagsNameByManagerRequest.Parser);
   }
   /// <summary>
   /// Reads a ReadTagsNameByManagerReply using ReadTagsNameByManagerReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.ReadTagsNameByManagerReply DeserializeReadTagsNameByManagerReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadTagsNameByManagerReply>(context, global::GrpcProto.Protos.ReadTagsNameByManagerReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeRetrieveTagsNameByManagerRequest through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest DeserializeFinalizeRetrieveTagsNameByManagerRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest>(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerRequest.Parser);
   }
   /// <summary>
   /// Reads the FinalizeRetrieveTagsNameByManagerReply that pairs with the request above.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply DeserializeFinalizeRetrieveTagsNameByManagerReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply>(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameByManagerReply.Parser);
   }
   /// <summary>
   /// Reads an InitRetrieveTagsNameTypeByManagerRequest. Its name differs from the group above only
   /// by Type, so check the exact name when editing.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest DeserializeInitRetrieveTagsNameTypeByManagerRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest>(context, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerRequest.Parser);
   }
   /// <summary>
   /// Reads the InitRetrieveTagsNameTypeByManagerReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply DeserializeInitRetrieveTagsNameTypeByManagerReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply>(context, global::GrpcProto.Protos.InitRetrieveTagsNameTypeByManagerReply.Parser);
   }
   /// <summary>
   /// Reads a ReadTagsNameTypeByManagerRequest, the middle type of the NameType group.
   /// </summary>
   internal global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest DeserializeReadTagsNameTypeByManagerRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest>(context, global::GrpcProto.Protos.ReadTagsNameTypeByManagerRequest.Parser);
   }
   /// <summary>
   /// Reads a ReadTagsNameTypeByManagerReply using its matching parser.
   /// </summary>
   internal global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply DeserializeReadTagsNameTypeByManagerReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply>(context, global::GrpcProto.Protos.ReadTagsNameTypeByManagerReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeRetrieveTagsNameTypeByManagerRequest through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest DeserializeFinalizeRetrieveTagsNameTypeByManagerRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest>(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerRequest.Parser);
   }
   /// <summary>
   /// Reads the FinalizeRetrieveTagsNameTypeByManagerReply that ends the NameType group.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply DeserializeFinalizeRetrieveTagsNameTypeByManagerReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply>(context, global::GrpcProto.Protos.FinalizeRetrieveTagsNameTypeByManagerReply.Parser);
   }
   /// <summary>
   /// Reads an InitRetrieveDynamicTagsNamesRequest. This group spells Names in the plural, unlike
   /// the TagsName groups above.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest DeserializeInitRetrieveDynamicTagsNamesRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest>(context, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest.Parser);
   }
   /// <summary>
   /// Reads the InitRetrieveDynamicTagsNamesReply with its own parser.
   /// </summary>
   internal global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply DeserializeInitRetrieveDynamicTagsNamesReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply>(context, global::GrpcProto.Protos.InitRetrieveDynamicTagsNamesReply.Parser);
   }
   /// <summary>
   /// Reads a ReadDynamicTagsNamesRequest, the middle type of the dynamic names group.
   /// </summary>
   internal global::GrpcProto.Protos.ReadDynamicTagsNamesRequest DeserializeReadDynamicTagsNamesRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadDynamicTagsNamesRequest>(context, global::GrpcProto.Protos.ReadDynamicTagsNamesRequest.Parser);
   }
   /// <summary>
   /// Reads a ReadDynamicTagsNamesReply using ReadDynamicTagsNamesReply.Parser.
   /// </summary>
   internal global::GrpcProto.Protos.ReadDynamicTagsNamesReply DeserializeReadDynamicTagsNamesReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.ReadDynamicTagsNamesReply>(context, global::GrpcProto.Protos.ReadDynamicTagsNamesReply.Parser);
   }
   /// <summary>
   /// Reads a FinalizeRetrieveDynamicTagsNamesRequest through the common helper.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest DeserializeFinalizeRetrieveDynamicTagsNamesRequest(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest>(context, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest.Parser);
   }
   /// <summary>
   /// Reads the FinalizeRetrieveDynamicTagsNamesReply. Like every reader before it, it returns the
   /// helper's result directly and keeps nothing.
   /// </summary>
   internal global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply DeserializeFinalizeRetrieveDynamicTagsNamesReply(global::Grpc.Core.DeserializationContext context)
   {
    return Tags.DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply>(context, global::GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesReply.Parser);
   }
  }
 }
}
