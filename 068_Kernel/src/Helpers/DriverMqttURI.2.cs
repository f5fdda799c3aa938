using System.Runtime.ExceptionServices;

namespace Kernel.Helpers
{
   /// <summary>
   /// Summary description for DriverMqttURI.
   /// </summary>
   public class DriverMqttURI : CommURI, IDriverMqttURI
   {
      #region C'tors and Dtor
      /// <summary>
      /// Constructor of the Class how represents a DriverMqttURI, that is an object of type <seealso cref="DriverMqttURI"/>.
      /// </summary>
      public DriverMqttURI(string uri)
          : base(uri)
      {
      }
      #endregion

      /// <summary>
      /// Gets or sets Topics
      /// </summary>
      public string Topic
      {
         // Field 1 is the topic; field 0 is not used by this address type.
         get
         {
            return StringLine.GetElement(Item, 1, '¨');
         }
         set
         {
            if (Topic != value)
            {
               Item = StringLine.SetElement(Item, 1, value, '¨');
               SetChanged("Topic");
            }
         }
      }

      /// <summary>
      /// Data TX/RX QoS
      /// </summary>
      public byte QoS
      {
         get
         {
            // Field 2 is read as a byte; range is not checked here, although MQTT itself defines
            // QoS levels 0 to 2.
            return StringLine.GetElementByte(Item, 2, '¨');
         }
         set
         {
            // Only a changed value rewrites Item and raises the notification.
            if (QoS != value)
            {
               Item = StringLine.SetElementByte(Item, 2, value, '¨');
               SetChanged("QoS");
            }

         }
      }

      /// <summary>
      /// Data TX/RX Retain
      /// </summary>
      public bool Retain
      {
         get
         {
            // Field 3 holds the retain flag for published messages.
            return StringLine.GetElementBool(Item, 3, '¨');
         }
         set
         {
            // A missing field reads as whatever GetElementBool returns for it, and setting that
            // same value raises no notification.
            if (Retain != value)
            {
               Item = StringLine.SetElementBool(Item, 3, value, '¨');
               SetChanged("Retain");
            }

         }
      }
   }
}
