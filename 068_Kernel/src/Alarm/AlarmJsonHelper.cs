/*
 * Turns alarm-enumeration JSON text into AlarmEnumeration objects and repairs text that a strict
 * parse rejects. Repair runs in a fixed order: FixSingleQuotes first escapes apostrophes between
 * word characters, then FixJsonPropertyNames rewrites single-quoted strings as double-quoted ones.
 * SafeDeserialize is lenient and falls back to a new empty AlarmEnumeration. TryDeserializeImport
 * also requires the repaired JSON to match the export layout that IsExportedFormat checks before
 * it converts it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Kernel.Alarm
{
    /// <summary>
    /// Alarm JSON 辅助工具类，处理属性名带引号和单引号问题。
    /// </summary>
    public abstract class AlarmJsonHelper
    {
        /// <summary>
        /// These are the only keys allowed on the root object of an import, matched
        /// case-insensitively; IntAsHex is the one that may be absent.
        /// </summary>
        private static readonly HashSet<string> NamedAlarmItemProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Name", "Items", "IntAsHex"
        };

        /// <summary>
        /// These are the only keys allowed on each object inside the Items array of an import, also
        /// matched case-insensitively.
        /// </summary>
        private static readonly HashSet<string> UnnamedAlarmItemProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Value", "Message", "Priority", "State", "Type"
        };

        /// <summary>
        /// 安全地将JSON字符串反序列化为AlarmEnumeration对象，自动处理属性名带引号和单引号问题。
        /// </summary>
        public static AlarmEnumeration SafeDeserialize(string json)
        {
            AlarmEnumeration alarmEnumeration;
            if (!string.IsNullOrEmpty(json))
            {
                // The strict parse comes first, and the repair passes run only when it throws, so
                // valid JSON is not rewritten.
                try
                {
                    alarmEnumeration = JsonConvert.DeserializeObject<AlarmEnumeration>(json);
                }
                catch
                {
                    try
                    {
                        // The apostrophe pass must come before FixJsonPropertyNames; otherwise the
                        // apostrophe in 'It's' would close the single-quoted string early.
                        json = FixSingleQuotes(json);
                        alarmEnumeration = JsonConvert.DeserializeObject<AlarmEnumeration>(FixJsonPropertyNames(json));
                    }
                    catch
                    {
                        // A failure after repair yields an empty object instead of an exception.
                        alarmEnumeration = new AlarmEnumeration();
                    }
                }
            }
            else
            {
                alarmEnumeration = new AlarmEnumeration();
            }
            return alarmEnumeration;
        }

        /// <summary>
        /// Returns false with a null out value for blank input, for text that cannot be parsed even
        /// after repair, or for a root that fails IsExportedFormat.
        /// </summary>
        public static bool TryDeserializeImport(string json, out AlarmEnumeration alarmEnumeration)
        {
            alarmEnumeration = null;
            if (string.IsNullOrWhiteSpace(json))
            {
                return false;
            }

            try
            {
                // JObject.Parse also throws when the root is an array or a scalar, and the catch
                // turns that into false.
                JObject jObject = JObject.Parse(FixJsonStringValues(json));
                if (!IsExportedFormat(jObject))
                {
                    return false;
                }

                alarmEnumeration = jObject.ToObject<AlarmEnumeration>();
                return alarmEnumeration != null;
            }
            catch
            {
                return false;
            }
        }

        private static bool IsExportedFormat(JObject jObject)
        {
            if (jObject == null)
            {
                return false;
            }

            if (jObject.Properties().Any(property => !NamedAlarmItemProperties.Contains(property.Name)))
            {
                return false;
            }

            // Both lookups compare case-insensitively, like the sets, so "name" and "Name" both
            // match.
            JProperty jProperty = jObject.Properties().FirstOrDefault(property => string.Equals(property.Name, "Name", StringComparison.OrdinalIgnoreCase));
            JProperty jProperty2 = jObject.Properties().FirstOrDefault(property => string.Equals(property.Name, "Items", StringComparison.OrdinalIgnoreCase));

            if (jProperty == null || jProperty.Value.Type != JTokenType.String)
            {
                return false;
            }

            // A missing Items property gives null here and is rejected. An empty array passes,
            // because All returns true when there are no elements.
            JArray itemArray = jProperty2?.Value as JArray;
            return itemArray != null &&
                   itemArray.All(item =>
                   {
                       JObject itemObject = item as JObject;
                       if (itemObject == null)
                       {
                           return false;
                       }

                       return itemObject.Properties().All(property => UnnamedAlarmItemProperties.Contains(property.Name));
                   });
        }

        /// <summary>
        /// Valid input is returned unchanged. For example, {'Name':'A'} fails JToken.Parse, so both
        /// passes run and it becomes {"Name":"A"}.
        /// </summary>
        private static string FixJsonStringValues(string json)
        {
            try
            {
                JToken.Parse(json);
                return json;
            }
            catch
            {
                return FixJsonPropertyNames(FixSingleQuotes(json));
            }
        }

        private static string FixSingleQuotes(string inputJson)
        {
            return Regex.Replace(inputJson, @"(?<=\w)'(?=\w)", "\\u0027");
        }

        // 修正属性名带引号问题
        private static string FixJsonPropertyNames(string json)
        {
            // Scans the text once: inString and startQuote track whether the scan is inside a
            // string and which quote opened it, so only the matching quote closes it.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool inString = false;
            char startQuote = '\0';
            int i = 0;
            while (i < json.Length)
            {
                char prev = json[i];
                if (!inString)
                {
                    // Outside a string, either quote kind opens a string written with a double
                    // quote. Every other character, backslashes included, is copied unchanged.
                    if (prev == '\'')
                    {
                        // 改为双引号
                        sb.Append('"');
                        inString = true;
                        startQuote = '\'';
                    }
                    else if (prev == '"')
                    {
                        // 保留双引号
                        sb.Append('"');
                        inString = true;
                        startQuote = '"';
                    }
                    else
                    {
                        // 其他普通字符
                        sb.Append(prev);
                    }
                }
                else
                {
                    // Copying the pair keeps an escaped quote such as \' or \" from ending the
                    // string. A backslash that is the last character is copied alone by the final
                    // else branch.
                    if (prev == '\\' && i + 1 < json.Length)
                    {
                        // 转义字符连同下一个字符原样保留
                        sb.Append(prev);
                        sb.Append(json[i + 1]);
                        i++;
                    }
                    else if ((startQuote == '\'' && prev == '\'') || (startQuote == '"' && prev == '"'))
                    {
                        // 结束字符串
                        sb.Append('"');
                        inString = false;
                    }
                    else if (startQuote == '\'' && prev == '"')
                    {
                        // A raw double quote inside a single-quoted string would end the new
                        // double-quoted string, so it is written as \".
                        sb.Append("\\\"");
                    }
                    else
                    {
                        sb.Append(prev);
                    }
                }
                i++;
            }
            // An unclosed string gets no closing quote here, so the later parse throws.
            return sb.ToString();
        }
    }
}
