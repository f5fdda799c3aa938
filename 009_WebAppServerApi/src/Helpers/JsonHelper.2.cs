using System.Text;

namespace WebAppServerApi.Helpers
{
    public class JsonHelper
    {
        /// <summary>
        /// Method that formats a stringArray from the app
        /// </summary>
        /// <returns>Returns an array of strings from the string array (in fact is a json array)</returns>
        public static string[] ConvertToStringArray(string stringArray)
        {
            string[] outputArray = new string[0];

            if (!string.IsNullOrEmpty(stringArray))
            {
                Newtonsoft.Json.Linq.JArray data = Newtonsoft.Json.JsonConvert.DeserializeObject(stringArray) as Newtonsoft.Json.Linq.JArray;

                if (data != null)
                {
                    outputArray = new string[data.Count];

                    int index = 0;
                    foreach (var item in data)
                    {
                        outputArray[index] = item.ToString();
                        index++;
                    }
                }
            }

            return outputArray;
        }

        /// <summary>
        /// Method that formats a stringArray from the app
        /// </summary>
        /// <returns>Returns an array of ints from the string array (in fact is a json array)</returns>
        public static int[] ConvertToIntArray(string stringArray)
        {
            int[] outputArray = new int[0];

            if (!string.IsNullOrEmpty(stringArray))
            {
                Newtonsoft.Json.Linq.JArray data = Newtonsoft.Json.JsonConvert.DeserializeObject(stringArray) as Newtonsoft.Json.Linq.JArray;

                if (data != null)
                {
                    outputArray = new int[data.Count];

                    int index = 0;
                    int number = 0;
                    foreach (var item in data)
                    {
                        int.TryParse(item.ToString(), out number);
                        outputArray[index] = number;
                        index++;
                    }
                }
            }

            return outputArray;
        }

        /// <summary>
        /// Method that formats an object to the jsonString
        /// </summary>
        /// <returns>Returns the json string of the object, or an empty string if the object is null</returns>
        public static string ConvertToJsonString(object obj)
        {
            if (obj != null)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            }
            else
            {
                return "";
            }
        }

        public static object GetValue(object value)
        {
            if (value is System.Text.Json.JsonElement)
            {
                System.Text.Json.JsonElement d = (System.Text.Json.JsonElement)value;

                if (d.ValueKind == System.Text.Json.JsonValueKind.String)
                {
                    value = d.GetString();
                }
                else if (d.ValueKind == System.Text.Json.JsonValueKind.True || d.ValueKind == System.Text.Json.JsonValueKind.False)
                {
                    value = d.GetBoolean();
                }
                else
                {
                    value = Newtonsoft.Json.JsonConvert.DeserializeObject(value.ToString());
                }
            }

            return value;
        }
    }
}
