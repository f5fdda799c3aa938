#pragma warning disable 0414, 1591
#region Designer generated code

using grpc = global::Grpc.Core;

namespace GrpcProto.Protos {

public abstract partial class Tags {
  private sealed partial class Deserializers
  {
    /// <summary>
    /// The signature matches Func&lt;grpc::DeserializationContext, GetFullTagNameReply&gt;, so a
    /// method group like this one can be used wherever such a delegate is expected, for example as
    /// the deserializer passed to grpc Marshallers.Create.
    /// </summary>
    internal global::GrpcProto.Protos.GetFullTagNameReply DeserializeGetFullTagNameReply(grpc::DeserializationContext context)
    {
      // The return type, the explicit type argument and the Parser all name GetFullTagNameReply.
      // When a line is copied or edited, keep all three naming the same message so the payload is
      // read as the type the method promises.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetFullTagNameReply>(context, GetFullTagNameReply.Parser);
    }

    /// <summary>
    /// From here on, messages mostly come in adjacent Request and Reply pairs for one operation.
    /// The order of methods in the class does not change behavior, because no method calls another.
    /// </summary>
    internal global::GrpcProto.Protos.GetPropertyFromNameRequest DeserializeGetPropertyFromNameRequest(grpc::DeserializationContext context)
    {
      // The short name GetPropertyFromNameRequest is resolved from inside Tags.Deserializers. C#
      // therefore searches these nested classes for a member with that name before it looks in the
      // GrpcProto.Protos namespace, and a nested member with the same name would take precedence.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertyFromNameRequest>(context, GetPropertyFromNameRequest.Parser);
    }

    /// <summary>
    /// The method reads no field of its Deserializers instance. The instance is only the object the
    /// call is made on, so any instance behaves the same way.
    /// </summary>
    internal global::GrpcProto.Protos.GetPropertyFromNameReply DeserializeGetPropertyFromNameReply(grpc::DeserializationContext context)
    {
      // No try or catch surrounds the call, so an exception raised while the payload is read
      // passes through this method unchanged and reaches whoever invoked the deserializer.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertyFromNameReply>(context, GetPropertyFromNameReply.Parser);
    }

    /// <summary>
    /// The context goes on without a null check here. How a null context or an empty payload is
    /// handled depends entirely on __Helper_DeserializeMessage and GetTagTypeRequest.Parser.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagTypeRequest DeserializeGetTagTypeRequest(grpc::DeserializationContext context)
    {
      // Example path: a context that carries a GetTagTypeRequest payload goes to the helper
      // together with GetTagTypeRequest.Parser, and the helper's GetTagTypeRequest comes straight
      // back to the caller.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagTypeRequest>(context, GetTagTypeRequest.Parser);
    }

    /// <summary>
    /// __Helper_DeserializeMessage is called through the type name Tags, so it is a static member.
    /// No Tags instance is needed, which matters because Tags is abstract and cannot be created
    /// directly.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagTypeReply DeserializeGetTagTypeReply(grpc::DeserializationContext context)
    {
      // The result is returned as is. Nothing is cached or checked in between, so every call runs
      // the helper again on the new context.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagTypeReply>(context, GetTagTypeReply.Parser);
    }

    /// <summary>
    /// The method is declared internal, but Deserializers is private inside Tags. In practice only
    /// code within Tags can reach it, whatever the internal modifier suggests.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagSizeRequest DeserializeGetTagSizeRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagSizeRequest>(context, GetTagSizeRequest.Parser);
    }

    /// <summary>
    /// Deserializers is sealed and this method is not virtual, so a call always runs this exact
    /// body and no subclass can replace it.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagSizeReply DeserializeGetTagSizeReply(grpc::DeserializationContext context)
    {
      // The global:: prefix makes name lookup start at the root namespace. A type or namespace
      // called GrpcProto declared in a nearer scope therefore cannot capture this reference.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagSizeReply>(context, GetTagSizeReply.Parser);
    }

    /// <summary>
    /// To support a new message, copy one of these methods and replace the message name in four
    /// places: the return type, the method name, the type argument and the Parser.
    /// </summary>
    internal global::GrpcProto.Protos.GetSizePropertyNameRequest DeserializeGetSizePropertyNameRequest(grpc::DeserializationContext context)
    {
      // The explicit type argument fixes the helper's generic type here, so it does not rely on
      // inference from the Parser argument.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetSizePropertyNameRequest>(context, GetSizePropertyNameRequest.Parser);
    }

    /// <summary>
    /// GetSizePropertyNameReply is read only through its own Parser. It shares nothing with the
    /// request method above except the helper both of them call.
    /// </summary>
    internal global::GrpcProto.Protos.GetSizePropertyNameReply DeserializeGetSizePropertyNameReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetSizePropertyNameReply>(context, GetSizePropertyNameReply.Parser);
    }

    /// <summary>
    /// grpc::DeserializationContext uses the alias from the using directive, which points at
    /// global::Grpc.Core. It therefore resolves to the Grpc.Core type even if another namespace
    /// called Grpc is visible.
    /// </summary>
    internal global::GrpcProto.Protos.GetDynamicSizePropertyRequest DeserializeGetDynamicSizePropertyRequest(grpc::DeserializationContext context)
    {
      // The context object is forwarded as received, without being wrapped or copied by this
      // method, so the helper works on the same context the caller supplied.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetDynamicSizePropertyRequest>(context, GetDynamicSizePropertyRequest.Parser);
    }

    /// <summary>
    /// Each method name is Deserialize followed by the message name. If a message is renamed,
    /// rename its method too so that every method can still be found from its return type.
    /// </summary>
    internal global::GrpcProto.Protos.GetDynamicSizePropertyReply DeserializeGetDynamicSizePropertyReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetDynamicSizePropertyReply>(context, GetDynamicSizePropertyReply.Parser);
    }

    /// <summary>
    /// GetTagMembersRequest and the reply below differ only in the message type they name. Both
    /// complete in a single call with no setup beforehand.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagMembersRequest DeserializeGetTagMembersRequest(grpc::DeserializationContext context)
    {
      // Because the type argument is written out, changing the message type means editing the
      // generic argument as well as the Parser.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagMembersRequest>(context, GetTagMembersRequest.Parser);
    }

    /// <summary>
    /// A reply message is read through its own method, separate from the request's, so the two
    /// message types never go through the same Parser here.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagMembersReply DeserializeGetTagMembersReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagMembersReply>(context, GetTagMembersReply.Parser);
    }

    /// <summary>
    /// GetManagerNameFromTagNameRequest is handled like every other request: one helper call, and
    /// nothing specific to managers or tag names happens in this class.
    /// </summary>
    internal global::GrpcProto.Protos.GetManagerNameFromTagNameRequest DeserializeGetManagerNameFromTagNameRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetManagerNameFromTagNameRequest>(context, GetManagerNameFromTagNameRequest.Parser);
    }

    /// <summary>
    /// The return type is the concrete reply class, not a base message type, so callers get
    /// GetManagerNameFromTagNameReply without a cast.
    /// </summary>
    internal global::GrpcProto.Protos.GetManagerNameFromTagNameReply DeserializeGetManagerNameFromTagNameReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetManagerNameFromTagNameReply>(context, GetManagerNameFromTagNameReply.Parser);
    }

    /// <summary>
    /// LoadAllTagsDataWatcherRequest follows the same single-call pattern. Any size or content
    /// limits on its payload come from the helper and the Parser, not from this method.
    /// </summary>
    internal global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest DeserializeLoadAllTagsDataWatcherRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.LoadAllTagsDataWatcherRequest>(context, LoadAllTagsDataWatcherRequest.Parser);
    }

    /// <summary>
    /// Any exception from the helper or from LoadAllTagsDataWatcherReply.Parser reaches the caller
    /// unchanged, because this method does not catch it.
    /// </summary>
    internal global::GrpcProto.Protos.LoadAllTagsDataWatcherReply DeserializeLoadAllTagsDataWatcherReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.LoadAllTagsDataWatcherReply>(context, LoadAllTagsDataWatcherReply.Parser);
    }

    /// <summary>
    /// The Initialize, Read and Finalize message pairs that start here are each read on their own.
    /// Nothing in these methods tracks or enforces an order between them.
    /// </summary>
    internal global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest DeserializeInitializeRetrieveFeederItemsRequest(grpc::DeserializationContext context)
    {
      // The method does not remember that an Initialize message was read, so a later Read or
      // Finalize call behaves the same whether or not this one ran first.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.InitializeRetrieveFeederItemsRequest>(context, InitializeRetrieveFeederItemsRequest.Parser);
    }

    /// <summary>
    /// InitializeRetrieveFeederItemsReply gets its own deserializer, separate from the request,
    /// following the pairing used throughout the class.
    /// </summary>
    internal global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply DeserializeInitializeRetrieveFeederItemsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.InitializeRetrieveFeederItemsReply>(context, InitializeRetrieveFeederItemsReply.Parser);
    }

    /// <summary>
    /// ReadFeededItemsRequest is read with its own Parser, even though its name differs in form
    /// from the Retrieve messages on either side of it.
    /// </summary>
    internal global::GrpcProto.Protos.ReadFeededItemsRequest DeserializeReadFeededItemsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.ReadFeededItemsRequest>(context, ReadFeededItemsRequest.Parser);
    }

    /// <summary>
    /// ReadFeededItemsReply is returned straight from the helper, with no checks between the helper
    /// and the caller.
    /// </summary>
    internal global::GrpcProto.Protos.ReadFeededItemsReply DeserializeReadFeededItemsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.ReadFeededItemsReply>(context, ReadFeededItemsReply.Parser);
    }

    /// <summary>
    /// FinalizeRetrieveFeederItemsRequest closes the Initialize, Read and Finalize group. Like the
    /// other two pairs, it holds no state from the earlier calls.
    /// </summary>
    internal global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest DeserializeFinalizeRetrieveFeederItemsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsRequest>(context, FinalizeRetrieveFeederItemsRequest.Parser);
    }

    /// <summary>
    /// FinalizeRetrieveFeederItemsReply uses the same one-line body. Only the message type differs
    /// from its neighbours.
    /// </summary>
    internal global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply DeserializeFinalizeRetrieveFeederItemsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.FinalizeRetrieveFeederItemsReply>(context, FinalizeRetrieveFeederItemsReply.Parser);
    }

    /// <summary>
    /// From here on, an Enable, EnableEx and Disable triple, each with a Request and a Reply,
    /// repeats for LoLo, Lo, HiHi, Hi, Deviation, WatchDog, Freeze, BooleanTrue and BooleanFalse,
    /// in that order.
    /// </summary>
    internal global::GrpcProto.Protos.EnableLoLoRequest DeserializeEnableLoLoRequest(grpc::DeserializationContext context)
    {
      // EnableLoLoRequest.Parser is a static member of the message class. It is reached through
      // the class name, with no message instance needed.
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoLoRequest>(context, EnableLoLoRequest.Parser);
    }

    /// <summary>
    /// EnableLoLoReply is read independently of the request, so a reply payload must arrive through
    /// this method to be read as EnableLoLoReply.
    /// </summary>
    internal global::GrpcProto.Protos.EnableLoLoReply DeserializeEnableLoLoReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoLoReply>(context, EnableLoLoReply.Parser);
    }

    /// <summary>
    /// EnableLoLoExRequest is a message type of its own, with its own Parser, separate from
    /// EnableLoLoRequest. Here the two are handled as unrelated types.
    /// </summary>
    internal global::GrpcProto.Protos.EnableLoLoExRequest DeserializeEnableLoLoExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoLoExRequest>(context, EnableLoLoExRequest.Parser);
    }

    /// <summary>
    /// The Ex reply follows the same pattern as the plain reply. Only the type argument and the
    /// Parser change.
    /// </summary>
    internal global::GrpcProto.Protos.EnableLoLoExReply DeserializeEnableLoLoExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoLoExReply>(context, EnableLoLoExReply.Parser);
    }

    /// <summary>
    /// DisableLoLoRequest completes the LoLo triple. The same three Request and Reply pairs then
    /// repeat for Lo.
    /// </summary>
    internal global::GrpcProto.Protos.DisableLoLoRequest DeserializeDisableLoLoRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableLoLoRequest>(context, DisableLoLoRequest.Parser);
    }

    /// <summary>
    /// DisableLoLoReply returns the helper's result unchanged, like every other method in the
    /// class.
    /// </summary>
    internal global::GrpcProto.Protos.DisableLoLoReply DeserializeDisableLoLoReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableLoLoReply>(context, DisableLoLoReply.Parser);
    }

    /// <summary>
    /// The Lo triple uses exactly the same six-method layout as LoLo. When names are added or
    /// changed, keep the Enable, EnableEx, Disable order so the pattern stays easy to scan.
    /// </summary>
    internal global::GrpcProto.Protos.EnableLoRequest DeserializeEnableLoRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoRequest>(context, EnableLoRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableLoReply DeserializeEnableLoReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoReply>(context, EnableLoReply.Parser);
    }

    /// <summary>
    /// EnableLoExRequest is read with its own Parser and type argument, separate from
    /// EnableLoRequest just above.
    /// </summary>
    internal global::GrpcProto.Protos.EnableLoExRequest DeserializeEnableLoExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoExRequest>(context, EnableLoExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableLoExReply DeserializeEnableLoExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableLoExReply>(context, EnableLoExReply.Parser);
    }

    /// <summary>
    /// DisableLoRequest ends the Lo triple. No method in the class depends on another, so removing
    /// or reordering one of them does not change the rest.
    /// </summary>
    internal global::GrpcProto.Protos.DisableLoRequest DeserializeDisableLoRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableLoRequest>(context, DisableLoRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableLoReply DeserializeDisableLoReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableLoReply>(context, DisableLoReply.Parser);
    }

    /// <summary>
    /// HiHi starts the upper group with the same Enable, EnableEx and Disable layout as the lower
    /// group above.
    /// </summary>
    internal global::GrpcProto.Protos.EnableHiHiRequest DeserializeEnableHiHiRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiHiRequest>(context, EnableHiHiRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableHiHiReply DeserializeEnableHiHiReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiHiReply>(context, EnableHiHiReply.Parser);
    }

    /// <summary>
    /// EnableHiHiExRequest keeps its type argument and Parser naming the same message, following
    /// the rule for every method here.
    /// </summary>
    internal global::GrpcProto.Protos.EnableHiHiExRequest DeserializeEnableHiHiExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiHiExRequest>(context, EnableHiHiExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableHiHiExReply DeserializeEnableHiHiExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiHiExReply>(context, EnableHiHiExReply.Parser);
    }

    /// <summary>
    /// DisableHiHiRequest forwards its context untouched, so a null context reaches the helper as
    /// null.
    /// </summary>
    internal global::GrpcProto.Protos.DisableHiHiRequest DeserializeDisableHiHiRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableHiHiRequest>(context, DisableHiHiRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableHiHiReply DeserializeDisableHiHiReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableHiHiReply>(context, DisableHiHiReply.Parser);
    }

    /// <summary>
    /// The Hi triple mirrors HiHi. Only the message names in the four usual places differ.
    /// </summary>
    internal global::GrpcProto.Protos.EnableHiRequest DeserializeEnableHiRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiRequest>(context, EnableHiRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableHiReply DeserializeEnableHiReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiReply>(context, EnableHiReply.Parser);
    }

    /// <summary>
    /// EnableHiExReply and EnableHiExRequest each have their own method. The pairing is by name
    /// only, and nothing in the code links them.
    /// </summary>
    internal global::GrpcProto.Protos.EnableHiExRequest DeserializeEnableHiExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiExRequest>(context, EnableHiExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableHiExReply DeserializeEnableHiExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableHiExReply>(context, EnableHiExReply.Parser);
    }

    /// <summary>
    /// DisableHiRequest completes the Hi triple and the upper group.
    /// </summary>
    internal global::GrpcProto.Protos.DisableHiRequest DeserializeDisableHiRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableHiRequest>(context, DisableHiRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableHiReply DeserializeDisableHiReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableHiReply>(context, DisableHiReply.Parser);
    }

    /// <summary>
    /// Deviation uses the same triple as the threshold names above. This class treats it no
    /// differently from LoLo or Hi.
    /// </summary>
    internal global::GrpcProto.Protos.EnableDeviationRequest DeserializeEnableDeviationRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableDeviationRequest>(context, EnableDeviationRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableDeviationReply DeserializeEnableDeviationReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableDeviationReply>(context, EnableDeviationReply.Parser);
    }

    /// <summary>
    /// EnableDeviationExRequest is read with EnableDeviationExRequest.Parser. Using another
    /// message's Parser would make the return value a different type from what the method declares.
    /// </summary>
    internal global::GrpcProto.Protos.EnableDeviationExRequest DeserializeEnableDeviationExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableDeviationExRequest>(context, EnableDeviationExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableDeviationExReply DeserializeEnableDeviationExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableDeviationExReply>(context, EnableDeviationExReply.Parser);
    }

    /// <summary>
    /// DisableDeviationRequest ends the Deviation triple. Its reply follows just below.
    /// </summary>
    internal global::GrpcProto.Protos.DisableDeviationRequest DeserializeDisableDeviationRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableDeviationRequest>(context, DisableDeviationRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableDeviationReply DeserializeDisableDeviationReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableDeviationReply>(context, DisableDeviationReply.Parser);
    }

    /// <summary>
    /// WatchDog repeats the Enable, EnableEx and Disable triple. Any meaning of the payload fields
    /// lies in the message classes, not in this method.
    /// </summary>
    internal global::GrpcProto.Protos.EnableWatchDogRequest DeserializeEnableWatchDogRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableWatchDogRequest>(context, EnableWatchDogRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableWatchDogReply DeserializeEnableWatchDogReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableWatchDogReply>(context, EnableWatchDogReply.Parser);
    }

    /// <summary>
    /// EnableWatchDogExRequest matches the shape of the other Ex requests, so it fits the same Func
    /// delegate type pattern.
    /// </summary>
    internal global::GrpcProto.Protos.EnableWatchDogExRequest DeserializeEnableWatchDogExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableWatchDogExRequest>(context, EnableWatchDogExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableWatchDogExReply DeserializeEnableWatchDogExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableWatchDogExReply>(context, EnableWatchDogExReply.Parser);
    }

    /// <summary>
    /// DisableWatchDogRequest is handled exactly like the other Disable requests, with a single
    /// forwarding call.
    /// </summary>
    internal global::GrpcProto.Protos.DisableWatchDogRequest DeserializeDisableWatchDogRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableWatchDogRequest>(context, DisableWatchDogRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableWatchDogReply DeserializeDisableWatchDogReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableWatchDogReply>(context, DisableWatchDogReply.Parser);
    }

    /// <summary>
    /// Freeze is the next triple. Its six methods differ from the others only in the message names
    /// they carry.
    /// </summary>
    internal global::GrpcProto.Protos.EnableFreezeRequest DeserializeEnableFreezeRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableFreezeRequest>(context, EnableFreezeRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableFreezeReply DeserializeEnableFreezeReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableFreezeReply>(context, EnableFreezeReply.Parser);
    }

    /// <summary>
    /// EnableFreezeExRequest is read through its own Parser, with no link to EnableFreezeRequest in
    /// this class.
    /// </summary>
    internal global::GrpcProto.Protos.EnableFreezeExRequest DeserializeEnableFreezeExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableFreezeExRequest>(context, EnableFreezeExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableFreezeExReply DeserializeEnableFreezeExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableFreezeExReply>(context, EnableFreezeExReply.Parser);
    }

    /// <summary>
    /// DisableFreezeRequest finishes the Freeze triple. Exceptions from reading pass straight to
    /// the caller, as they do everywhere here.
    /// </summary>
    internal global::GrpcProto.Protos.DisableFreezeRequest DeserializeDisableFreezeRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableFreezeRequest>(context, DisableFreezeRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableFreezeReply DeserializeDisableFreezeReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableFreezeReply>(context, DisableFreezeReply.Parser);
    }

    /// <summary>
    /// BooleanTrue and BooleanFalse close the repeated triples. Each keeps the same Enable,
    /// EnableEx, Disable order.
    /// </summary>
    internal global::GrpcProto.Protos.EnableBooleanTrueRequest DeserializeEnableBooleanTrueRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanTrueRequest>(context, EnableBooleanTrueRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableBooleanTrueReply DeserializeEnableBooleanTrueReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanTrueReply>(context, EnableBooleanTrueReply.Parser);
    }

    /// <summary>
    /// EnableBooleanTrueExRequest returns the concrete Ex request type, with no shared base type
    /// exposed by this method.
    /// </summary>
    internal global::GrpcProto.Protos.EnableBooleanTrueExRequest DeserializeEnableBooleanTrueExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanTrueExRequest>(context, EnableBooleanTrueExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableBooleanTrueExReply DeserializeEnableBooleanTrueExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanTrueExReply>(context, EnableBooleanTrueExReply.Parser);
    }

    /// <summary>
    /// DisableBooleanTrueRequest keeps to the one-line body. Adding logic here would make it the
    /// only method in the class that does more than forward.
    /// </summary>
    internal global::GrpcProto.Protos.DisableBooleanTrueRequest DeserializeDisableBooleanTrueRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableBooleanTrueRequest>(context, DisableBooleanTrueRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableBooleanTrueReply DeserializeDisableBooleanTrueReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableBooleanTrueReply>(context, DisableBooleanTrueReply.Parser);
    }

    /// <summary>
    /// BooleanFalse is the last of the repeated triples. After it come list, count and alarm status
    /// messages.
    /// </summary>
    internal global::GrpcProto.Protos.EnableBooleanFalseRequest DeserializeEnableBooleanFalseRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanFalseRequest>(context, EnableBooleanFalseRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableBooleanFalseReply DeserializeEnableBooleanFalseReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanFalseReply>(context, EnableBooleanFalseReply.Parser);
    }

    /// <summary>
    /// EnableBooleanFalseExRequest follows the same rule: the return type, the type argument and
    /// the Parser all name one message.
    /// </summary>
    internal global::GrpcProto.Protos.EnableBooleanFalseExRequest DeserializeEnableBooleanFalseExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanFalseExRequest>(context, EnableBooleanFalseExRequest.Parser);
    }

    internal global::GrpcProto.Protos.EnableBooleanFalseExReply DeserializeEnableBooleanFalseExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.EnableBooleanFalseExReply>(context, EnableBooleanFalseExReply.Parser);
    }

    /// <summary>
    /// DisableBooleanFalseRequest ends the last triple. Its reply is the final method of the
    /// repeated block.
    /// </summary>
    internal global::GrpcProto.Protos.DisableBooleanFalseRequest DeserializeDisableBooleanFalseRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableBooleanFalseRequest>(context, DisableBooleanFalseRequest.Parser);
    }

    internal global::GrpcProto.Protos.DisableBooleanFalseReply DeserializeDisableBooleanFalseReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.DisableBooleanFalseReply>(context, DisableBooleanFalseReply.Parser);
    }

    /// <summary>
    /// Three list pairs start here, for alarmed, acknowledged and normalized tags. A matching set
    /// of three Number pairs follows them, also read one message at a time.
    /// </summary>
    internal global::GrpcProto.Protos.GetAllAlarmedTagsRequest DeserializeGetAllAlarmedTagsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAllAlarmedTagsRequest>(context, GetAllAlarmedTagsRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetAllAlarmedTagsReply DeserializeGetAllAlarmedTagsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAllAlarmedTagsReply>(context, GetAllAlarmedTagsReply.Parser);
    }

    /// <summary>
    /// GetAllAcknowledgedTagsRequest is read on its own. Nothing here groups it with the alarmed or
    /// normalized lists.
    /// </summary>
    internal global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest DeserializeGetAllAcknowledgedTagsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAllAcknowledgedTagsRequest>(context, GetAllAcknowledgedTagsRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetAllAcknowledgedTagsReply DeserializeGetAllAcknowledgedTagsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAllAcknowledgedTagsReply>(context, GetAllAcknowledgedTagsReply.Parser);
    }

    /// <summary>
    /// GetAllNormalizedTagsRequest closes the three list pairs.
    /// </summary>
    internal global::GrpcProto.Protos.GetAllNormalizedTagsRequest DeserializeGetAllNormalizedTagsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAllNormalizedTagsRequest>(context, GetAllNormalizedTagsRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetAllNormalizedTagsReply DeserializeGetAllNormalizedTagsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAllNormalizedTagsReply>(context, GetAllNormalizedTagsReply.Parser);
    }

    /// <summary>
    /// The Number pairs repeat the three categories of the list pairs in the same order: alarmed,
    /// acknowledged, normalized.
    /// </summary>
    internal global::GrpcProto.Protos.GetAlarmedTagsNumberRequest DeserializeGetAlarmedTagsNumberRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAlarmedTagsNumberRequest>(context, GetAlarmedTagsNumberRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetAlarmedTagsNumberReply DeserializeGetAlarmedTagsNumberReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAlarmedTagsNumberReply>(context, GetAlarmedTagsNumberReply.Parser);
    }

    internal global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest DeserializeGetAcknowledgedTagsNumberRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAcknowledgedTagsNumberRequest>(context, GetAcknowledgedTagsNumberRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply DeserializeGetAcknowledgedTagsNumberReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAcknowledgedTagsNumberReply>(context, GetAcknowledgedTagsNumberReply.Parser);
    }

    /// <summary>
    /// GetNormalizedTagsNumberRequest ends the Number pairs. Its reply returns the concrete count
    /// message type unchanged.
    /// </summary>
    internal global::GrpcProto.Protos.GetNormalizedTagsNumberRequest DeserializeGetNormalizedTagsNumberRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetNormalizedTagsNumberRequest>(context, GetNormalizedTagsNumberRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetNormalizedTagsNumberReply DeserializeGetNormalizedTagsNumberReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetNormalizedTagsNumberReply>(context, GetNormalizedTagsNumberReply.Parser);
    }

    /// <summary>
    /// GetTagAlarmStatusRequest and GetTagAlarmsByStateRequest below are separate message types,
    /// each read through its own Parser.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagAlarmStatusRequest DeserializeGetTagAlarmStatusRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagAlarmStatusRequest>(context, GetTagAlarmStatusRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetTagAlarmStatusReply DeserializeGetTagAlarmStatusReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagAlarmStatusReply>(context, GetTagAlarmStatusReply.Parser);
    }

    internal global::GrpcProto.Protos.GetTagAlarmsByStateRequest DeserializeGetTagAlarmsByStateRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagAlarmsByStateRequest>(context, GetTagAlarmsByStateRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetTagAlarmsByStateReply DeserializeGetTagAlarmsByStateReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagAlarmsByStateReply>(context, GetTagAlarmsByStateReply.Parser);
    }

    /// <summary>
    /// AckRequest has a short name but follows the same rule as the long ones: the Parser and the
    /// type argument must name AckRequest.
    /// </summary>
    internal global::GrpcProto.Protos.AckRequest DeserializeAckRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.AckRequest>(context, AckRequest.Parser);
    }

    internal global::GrpcProto.Protos.AckReply DeserializeAckReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.AckReply>(context, AckReply.Parser);
    }

    /// <summary>
    /// The Get and Set pairs for alarm config, and below them for SaveHist, each have separate
    /// Request and Reply methods. No method here ties a Get to its Set.
    /// </summary>
    internal global::GrpcProto.Protos.GetAlarmConfigRequest DeserializeGetAlarmConfigRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAlarmConfigRequest>(context, GetAlarmConfigRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetAlarmConfigReply DeserializeGetAlarmConfigReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetAlarmConfigReply>(context, GetAlarmConfigReply.Parser);
    }

    /// <summary>
    /// SetAlarmConfigRequest is read exactly like its Get counterpart. Nothing in this method
    /// checks or applies the configuration.
    /// </summary>
    internal global::GrpcProto.Protos.SetAlarmConfigRequest DeserializeSetAlarmConfigRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.SetAlarmConfigRequest>(context, SetAlarmConfigRequest.Parser);
    }

    internal global::GrpcProto.Protos.SetAlarmConfigReply DeserializeSetAlarmConfigReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.SetAlarmConfigReply>(context, SetAlarmConfigReply.Parser);
    }

    /// <summary>
    /// GetSaveHistRequest starts the second Get and Set pair, with the same one-call layout.
    /// </summary>
    internal global::GrpcProto.Protos.GetSaveHistRequest DeserializeGetSaveHistRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetSaveHistRequest>(context, GetSaveHistRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetSaveHistReply DeserializeGetSaveHistReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetSaveHistReply>(context, GetSaveHistReply.Parser);
    }

    /// <summary>
    /// SetSaveHistRequest returns the parsed request without looking at its content.
    /// </summary>
    internal global::GrpcProto.Protos.SetSaveHistRequest DeserializeSetSaveHistRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.SetSaveHistRequest>(context, SetSaveHistRequest.Parser);
    }

    internal global::GrpcProto.Protos.SetSaveHistReply DeserializeSetSaveHistReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.SetSaveHistReply>(context, SetSaveHistReply.Parser);
    }

    /// <summary>
    /// GetRowStructTypeFromTagNameRequest is handled like the other lookup requests, with one
    /// helper call.
    /// </summary>
    internal global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest DeserializeGetRowStructTypeFromTagNameRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetRowStructTypeFromTagNameRequest>(context, GetRowStructTypeFromTagNameRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply DeserializeGetRowStructTypeFromTagNameReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetRowStructTypeFromTagNameReply>(context, GetRowStructTypeFromTagNameReply.Parser);
    }

    /// <summary>
    /// IsValidTagRequest only gets turned into a message here. Any check on the tag's validity
    /// happens outside this class.
    /// </summary>
    internal global::GrpcProto.Protos.IsValidTagRequest DeserializeIsValidTagRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.IsValidTagRequest>(context, IsValidTagRequest.Parser);
    }

    internal global::GrpcProto.Protos.IsValidTagReply DeserializeIsValidTagReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.IsValidTagReply>(context, IsValidTagReply.Parser);
    }

    /// <summary>
    /// The two MTV pairs are read independently, each through its own Parser, with no shared state
    /// between them.
    /// </summary>
    internal global::GrpcProto.Protos.GetMTVColumnsFieldsRequest DeserializeGetMTVColumnsFieldsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetMTVColumnsFieldsRequest>(context, GetMTVColumnsFieldsRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetMTVColumnsFieldsReply DeserializeGetMTVColumnsFieldsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetMTVColumnsFieldsReply>(context, GetMTVColumnsFieldsReply.Parser);
    }

    internal global::GrpcProto.Protos.GetMTVRowConfigurationRequest DeserializeGetMTVRowConfigurationRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetMTVRowConfigurationRequest>(context, GetMTVRowConfigurationRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetMTVRowConfigurationReply DeserializeGetMTVRowConfigurationReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetMTVRowConfigurationReply>(context, GetMTVRowConfigurationReply.Parser);
    }

    /// <summary>
    /// IsManagerValidRequest and RemoveManagerRequest below each have their own pair of methods,
    /// with nothing shared between them.
    /// </summary>
    internal global::GrpcProto.Protos.IsManagerValidRequest DeserializeIsManagerValidRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.IsManagerValidRequest>(context, IsManagerValidRequest.Parser);
    }

    internal global::GrpcProto.Protos.IsManagerValidReply DeserializeIsManagerValidReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.IsManagerValidReply>(context, IsManagerValidReply.Parser);
    }

    internal global::GrpcProto.Protos.RemoveManagerRequest DeserializeRemoveManagerRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.RemoveManagerRequest>(context, RemoveManagerRequest.Parser);
    }

    internal global::GrpcProto.Protos.RemoveManagerReply DeserializeRemoveManagerReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.RemoveManagerReply>(context, RemoveManagerReply.Parser);
    }

    /// <summary>
    /// CanConnectRequest is deserialized like any other request. This method makes no connection
    /// and checks none.
    /// </summary>
    internal global::GrpcProto.Protos.CanConnectRequest DeserializeCanConnectRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.CanConnectRequest>(context, CanConnectRequest.Parser);
    }

    internal global::GrpcProto.Protos.CanConnectReply DeserializeCanConnectReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.CanConnectReply>(context, CanConnectReply.Parser);
    }

    /// <summary>
    /// The single-tag and multi-tag property messages that start here are distinct types, each read
    /// only through its own Parser.
    /// </summary>
    internal global::GrpcProto.Protos.GetPropertyFromTagRequest DeserializeGetPropertyFromTagRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertyFromTagRequest>(context, GetPropertyFromTagRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetPropertyFromTagReply DeserializeGetPropertyFromTagReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertyFromTagReply>(context, GetPropertyFromTagReply.Parser);
    }

    internal global::GrpcProto.Protos.GetPropertiesFromTagsRequest DeserializeGetPropertiesFromTagsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagsRequest>(context, GetPropertiesFromTagsRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetPropertiesFromTagsReply DeserializeGetPropertiesFromTagsReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagsReply>(context, GetPropertiesFromTagsReply.Parser);
    }

    /// <summary>
    /// GetPropertiesFromTagRequest differs from GetPropertiesFromTagsRequest just above only by one
    /// letter in its name. Check both the type argument and the Parser when editing either method.
    /// </summary>
    internal global::GrpcProto.Protos.GetPropertiesFromTagRequest DeserializeGetPropertiesFromTagRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagRequest>(context, GetPropertiesFromTagRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetPropertiesFromTagReply DeserializeGetPropertiesFromTagReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetPropertiesFromTagReply>(context, GetPropertiesFromTagReply.Parser);
    }

    /// <summary>
    /// ChangeTagPropertyRequest and the Ex variant below are separate message types, following the
    /// plain and Ex split used by the Enable messages.
    /// </summary>
    internal global::GrpcProto.Protos.ChangeTagPropertyRequest DeserializeChangeTagPropertyRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyRequest>(context, ChangeTagPropertyRequest.Parser);
    }

    internal global::GrpcProto.Protos.ChangeTagPropertyReply DeserializeChangeTagPropertyReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyReply>(context, ChangeTagPropertyReply.Parser);
    }

    internal global::GrpcProto.Protos.ChangeTagPropertyExRequest DeserializeChangeTagPropertyExRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyExRequest>(context, ChangeTagPropertyExRequest.Parser);
    }

    internal global::GrpcProto.Protos.ChangeTagPropertyExReply DeserializeChangeTagPropertyExReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.ChangeTagPropertyExReply>(context, ChangeTagPropertyExReply.Parser);
    }

    /// <summary>
    /// GetTagValuesRequest is read with one helper call. It returns the concrete request type for
    /// the caller to use directly.
    /// </summary>
    internal global::GrpcProto.Protos.GetTagValuesRequest DeserializeGetTagValuesRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagValuesRequest>(context, GetTagValuesRequest.Parser);
    }

    internal global::GrpcProto.Protos.GetTagValuesReply DeserializeGetTagValuesReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.GetTagValuesReply>(context, GetTagValuesReply.Parser);
    }

    /// <summary>
    /// SetValuesToTagPropertiesRequest returns the parsed message only. Nothing in this class
    /// applies the values.
    /// </summary>
    internal global::GrpcProto.Protos.SetValuesToTagPropertiesRequest DeserializeSetValuesToTagPropertiesRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.SetValuesToTagPropertiesRequest>(context, SetValuesToTagPropertiesRequest.Parser);
    }

    internal global::GrpcProto.Protos.SetValuesToTagPropertiesReply DeserializeSetValuesToTagPropertiesReply(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.SetValuesToTagPropertiesReply>(context, SetValuesToTagPropertiesReply.Parser);
    }

    /// <summary>
    /// InitializeGetPropertiesFromTagsRequest is the last method in the class. Like every other
    /// method, it only forwards the context and its Parser to the shared helper.
    /// </summary>
    internal global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest DeserializeInitializeGetPropertiesFromTagsRequest(grpc::DeserializationContext context)
    {
      return global::GrpcProto.Protos.Tags.__Helper_DeserializeMessage<global::GrpcProto.Protos.InitializeGetPropertiesFromTagsRequest>(context, InitializeGetPropertiesFromTagsRequest.Parser);
    }
  }

}

}
#endregion
