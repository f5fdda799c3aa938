/*
 * Rebuilds a WCF binding with its message encoder replaced by a GZip encoding element, and raises
 * the serializer's object-graph item limit on each operation of a client endpoint. The two static
 * helpers share no state.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

using ServiceCommonTypes.Encoders;

namespace ServiceCommonTypes.Helpers
{
    public class CustomBindHelper
    {
        public static CustomBinding BuildCustomBinding(Binding binding)
        {
            var coll = new BindingElementCollection();

            foreach (BindingElement bindingElement in binding.CreateBindingElements())
            {
                // Each encoder element is swapped for a GZip one at the same position, so
                // transport and other elements keep their order.
                if (bindingElement is MessageEncodingBindingElement)
                {
                    coll.Add(new GZipMessageEncodingBindingElement());
                    continue;
                }
                coll.Add(bindingElement);
            }
            return new CustomBinding(coll);
        }

        public static void ConfigureClientEndpoint(ServiceEndpoint endpoint)
        {
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                var databinding = operation.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
                if (databinding != null)
                    databinding.MaxItemsInObjectGraph = int.MaxValue;
            }
        }
    }
}
