/*
 * Converts JSON text into string or int arrays with Newtonsoft.Json, serializes objects back to
 * JSON text, and turns System.Text.Json elements into plain values. Both array converters return
 * an empty array when the input is null or empty or when the parsed root is not a JSON array. The
 * methods are static and share no state, so they can be called in any order.
 */
using System.Text.Json;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace WebAppServerApi.Helpers
{
    public class JsonHelper
    {
        #region Ctor

        #endregion
        #region Public methods

        public static string[] ConvertToStringArray(string stringArray)
        {
            var result = new string[0];
            if (string.IsNullOrEmpty(stringArray))
                return result;
            // A JSON object or scalar fails the JArray cast and gives an empty array, while
            // malformed text makes DeserializeObject throw.
            var arrayObject = JsonConvert.DeserializeObject(stringArray) as JArray;
            if(arrayObject == null)
                return result;
            result = new string[arrayObject.Count];
            var token = arrayObject.GetEnumerator();
            for(var i = 0; token.MoveNext(); i++)
            {
                // String elements come out without quotes, so ["a",1] gives "a" and "1".
                result[i] = token.Current.ToString();
            }
            return result;
        }
        public static int[] ConvertToIntArray(string stringArray)
        {
            var result = new int[0];
            JArray? arrayObject = null;
            if(!string.IsNullOrEmpty(stringArray))
                arrayObject = JsonConvert.DeserializeObject(stringArray) as JArray;
            if (arrayObject == null)
                return result;
            result = new int[arrayObject.Count];
            var token = arrayObject.GetEnumerator();
            for(var i = 0; token.MoveNext(); i++)
            {
                var value = token.Current;
                var intValue = 0;
                // Elements that do not parse as an int are stored as 0, so [1,"x",2.5] gives
                // [1,0,0].
                int.TryParse(value.ToString(), out intValue);
                result[i] = intValue;
            }
            return result;
        }

        public static string ConvertToJsonString(object obj)
        {
            // A null object gives an empty string rather than the JSON literal null.
            return obj != null ? JsonConvert.SerializeObject(obj) : "";
        }
        public static object GetValue(object value)
        {

            // Values that are not a System.Text.Json element are returned unchanged.
            if (value is System.Text.Json.JsonElement)
            {
                var valueJE = (System.Text.Json.JsonElement)value;
                if (valueJE.ValueKind == JsonValueKind.True)
                {
                    value = valueJE.GetBoolean();
                }
                else if (valueJE.ValueKind == JsonValueKind.String)
                {
                    value = valueJE.GetString();
                }
                else if (valueJE.ValueKind == JsonValueKind.False)
                {
                    value = valueJE.GetBoolean();
                }
                else
                {
                    // Numbers, objects and arrays are parsed again from the element's text by
                    // Newtonsoft, so 5 becomes a long and an object becomes a JObject.
                    value = JsonConvert.DeserializeObject(value.ToString());
                }

            }

            return value;
        }
        #endregion
    }
}
