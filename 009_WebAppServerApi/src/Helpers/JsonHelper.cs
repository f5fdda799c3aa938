/*
 * Static helpers turn JSON text into string or int arrays and objects into JSON text with
 * Newtonsoft.Json, and unwrap System.Text.Json JsonElement values into plain .NET values; they
 * share no state.
 */
using Editors.PropertyObjects;
using Kernel;
using Kernel.Tag;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ServiceCommonTypes.Tags;
using System.Text.Json;
using WebAppServer.Sessions;
using WebAppServerApi.ProjectObjects;

namespace WebAppServerApi.Helpers
{
    public class JsonHelper
    {
        /// <summary>
        /// Null, empty or non-array JSON gives an empty array; each element becomes its ToString
        /// text, so string elements come back without quotes.
        /// </summary>
        public static string[] ConvertToStringArray(string stringArray)
        {
            string[] array = new string[0];
            if (string.IsNullOrEmpty(stringArray))
            {
                return array;
            }

            JArray columns_aux = JsonConvert.DeserializeObject(stringArray) as JArray;
            if (columns_aux != null)
            {
                array = new string[columns_aux.Count];
                int pos = 0;
                foreach (JToken item in columns_aux)
                {
                    array[pos] = item.ToString();
                    pos++;
                }

            }
            return array;
        }

        /// <summary>
        /// An element that does not parse as an int becomes 0 because TryParse sets value to 0 on
        /// failure, so [1,"x",3] gives [1,0,3].
        /// </summary>
        public static int[] ConvertToIntArray(string stringArray)
        {
            int[] intArray = new int[0];
            if (string.IsNullOrEmpty(stringArray))
            {
                return intArray;
            }

            JArray columns_aux = JsonConvert.DeserializeObject(stringArray) as JArray;

            if (columns_aux != null)
            {
                intArray = new int[columns_aux.Count];
                int value;
                int pos = 0;
                foreach (JToken item in columns_aux)
                {
                    int.TryParse(item.ToString(), out value);
                    intArray[pos] = value;

                    pos++;
                }
            }


            return intArray;
        }

        public static string ConvertToJsonString(object obj)
        {
            // Null gives an empty string rather than the JSON text "null".
            if (obj == null)
            {
                return "";
            }
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Strings and booleans are unwrapped directly; other element kinds are re-parsed from
        /// their text by Newtonsoft, and values that are not JsonElement are returned unchanged.
        /// </summary>
        public static object GetValue(object value)
        {
            if (value is JsonElement)
            {
                JsonElement element = (JsonElement)value;

                if (element.ValueKind == JsonValueKind.String)
                {
                    value = element.GetString();
                }
                else if (element.ValueKind == JsonValueKind.True)
                {
                    value = element.GetBoolean();
                }
                else if (element.ValueKind == JsonValueKind.False)
                {
                    value = element.GetBoolean();
                }
                else
                {
                    //string force deserialize
                    value = JsonConvert.DeserializeObject(value.ToString());
                }
            }
           
            return value;
        }
    }
}
