/*
 * Measures an object's protobuf-net serialized size in bytes by writing it into a memory stream.
 */
using System.IO;
using ProtoBuf;

namespace ServiceCommonTypes.Helpers
{
    public abstract class ServiceHelpers
    {
        public static int GetObjectSize(object val)
        {
            // A SerializationException leaves this at 0, the same result as an object that
            // serializes to no bytes.
            int objectSize = 0;
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    Serializer.Serialize(ms, val);
                    objectSize = (int)ms.Length;
                    ms.Close();
                }
                catch (System.Runtime.Serialization.SerializationException)
                {
                }
            }
            return objectSize;
        }
    }
}
