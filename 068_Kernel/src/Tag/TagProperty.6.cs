/*
 * Exposes a tag's value to the script engine and accepts values back from it. The getter wraps the
 * current value in a ScriptVar chosen by the tag's Type. The setter converts an incoming ScriptVar
 * to the .NET type of the value already held, then stores it through SetValue. Date and time text
 * is read using the project's configured date format, time format and separator. Any exception
 * during conversion is discarded, so SetValue is never reached and the stored value stays as it
 * was.
 */
using Kernel.Enums;
using Kernel.Helpers;
using ScriptEngine;
using ConfigSuite.ProjectSettings;
using System;
using System.Linq;
using System.Text.Json;

namespace Kernel.Tag
{
    /// <summary>
    /// TagProperty represente une valeur intelligente contenue dans une variable
    /// </summary>
    public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
    {
        /// <summary>
        /// Type .NET de la valeur courante, object si aucune valeur
        /// </summary>
        private System.Type CurrentValueType
        {
            // When no value is held this yields object, so the setter's type check and conversion
            // target fall back to object.
            get { return (Value == null ? typeof(object) : Value.GetType()); }
        }

        /// <summary>
        /// Valeur sous forme de variable de script si le type de la variable est convertible en type variable de script,  Null sinon
        /// </summary>
        public ScriptVar ValueScript
        {
            get
            {
                // Only the five listed tag types map to a ScriptVar; every other type falls
                // through to the null-string ScriptVar below.
                switch (Type)
                {
                    case EnumTagType.Integer:
                        return new ScriptVar(ValueInt);
                    case EnumTagType.Float:
                        return new ScriptVar(ValueReal);
                    case EnumTagType.Boolean:
                        return new ScriptVar(ValueBool);
                    case EnumTagType.String:
                        return new ScriptVar(ValueString);
                    case EnumTagType.DateTime:
                        return new ScriptVar(ValueDateTime);
                }

                return (ScriptVar)(string)null;
            }

            set
            {
                try
                {
                    // The target type comes from the value currently held, not from the tag's
                    // Type, so a tag with no value converts toward object.
                    object val = value.ScriptVarValue;
                    System.Type type = CurrentValueType;

                    // Conversion runs only when the types differ; a matching value goes straight
                    // to SetValue unchanged.
                    if (value.ScriptVarType != type)
                    {
                        // The type is matched by its short name, so "DateTime", "Int32" and
                        // "Double" select the special parsers.
                        if (type.Name == "DateTime")
                        {
                            string txt = val.ToString();

                            // A colon plus a slash or dash marks combined date and time text; a
                            // colon alone means time only, and the configured separator alone
                            // means date only.
                            if (txt.Contains(":") && (txt.Contains("/") || txt.Contains("-")))
                            {
                                #region Parsing Date

                                string text;
                                string[] tabValue, tabTime;

                                int[] values;
                                DateTime date;

                                string format = ProjectSettingsHandler.DateFormat;
                                string sep = ProjectSettingsHandler.DateSeparator;

                                text = val.ToString();

                                // The date and time must be separated by one space, because
                                // tabTime[1] is read. For "D/M/Y h:m:s" with separator "/",
                                // tabValue ends as [D, M, Y] and tabTime as [h, m, s].
                                tabValue = text.Split(sep, StringSplitOptions.None);
                                tabTime = tabValue[tabValue.Length - 1].Split(' ');
                                tabValue[tabValue.Length - 1] = tabTime[0];
                                tabTime = tabTime[1].Split(':');

                                // Six slots are needed, since the DateTime constructor below reads
                                // values[0] to values[5], so seconds must be present.
                                values = new int[tabValue.Length + tabTime.Length];

                                string[] tabFormat = format.Split(sep, StringSplitOptions.None);

                                // Only the first part of the configured format decides the order;
                                // values is always filled as year, month, day. If that part holds
                                // no d, m or y letter, the three date slots stay 0.
                                if (tabFormat[0].Contains("d") || tabFormat[0].Contains("D")) // Day first
                                {
                                    values[0] = Int32.Parse(tabValue[2]);
                                    values[1] = Int32.Parse(tabValue[1]);
                                    values[2] = Int32.Parse(tabValue[0]);
                                }
                                else if (tabFormat[0].Contains("m") || tabFormat[0].Contains("M")) // Month first
                                {
                                    values[0] = Int32.Parse(tabValue[2]);
                                    values[1] = Int32.Parse(tabValue[0]);
                                    values[2] = Int32.Parse(tabValue[1]);
                                }
                                else if (tabFormat[0].Contains("y") || tabFormat[0].Contains("Y")) // Year first
                                {
                                    values[0] = Int32.Parse(tabValue[0]);
                                    values[1] = Int32.Parse(tabValue[1]);
                                    values[2] = Int32.Parse(tabValue[2]);
                                }

                                int j = 0;
                                // Time parts go after the date parts, so hour, minute and second
                                // land in values[3], values[4] and values[5].
                                while (j < tabTime.Length)
                                {
                                    values[j + tabValue.Length] = Int32.Parse(tabTime[j]);
                                    j++;
                                }

                                // A PM hour below 12 is shifted to the 24-hour form. 12 AM and 24
                                // are not valid hours here, so they become 0.
                                if (text.Contains("PM") && values[3] < 12)
                                    values[3] += 12;

                                if (values[3] == 24 || (text.Contains("AM") && values[3] == 12))
                                    values[3] = 0;


                                // Out-of-range parts make the constructor throw, which the catch
                                // below absorbs.
                                date = new DateTime(values[0], values[1], values[2], values[3], values[4], values[5]);

                                txt = date.ToString(ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat);

                                #endregion

                                // Formatting and reparsing with the project format makes val match
                                // that format, so parts the format omits, such as seconds, are
                                // dropped.
                                val = DateTime.ParseExact(txt, ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, System.Threading.Thread.CurrentThread.CurrentCulture);
                            }
                            else if (txt.Contains(":"))
                            {
                                // Time-only text must match the configured time format exactly.
                                val = DateTime.ParseExact(txt, ProjectSettingsHandler.TimeFormat, System.Threading.Thread.CurrentThread.CurrentCulture);
                            }
                            else if (txt.Contains(ProjectSettingsHandler.DateSeparator))
                            {
                                // The split uses the configured separator.
                                string separator = ProjectSettingsHandler.DateSeparator;
                                string[] parts = txt.Split(separator, StringSplitOptions.None);

                                txt = "";
                                // Single-character parts get a leading zero so that two-digit
                                // format fields match: "5/3" becomes "05/03".
                                for (int k = 0; k < parts.Length; k++)
                                {
                                    txt = txt + (parts[k].Length == 1 ? "0" + parts[k] : parts[k]) + (k < parts.Length - 1 ? ProjectSettingsHandler.DateSeparator : "");
                                }

                                // Date sans année : on complète avec l'année courante
                                if (parts.Length == 2
                                    && ProjectSettingsHandler.DateFormat.IndexOf("y") > ProjectSettingsHandler.DateFormat.IndexOf("M")
                                    && ProjectSettingsHandler.DateFormat.IndexOf("y") > ProjectSettingsHandler.DateFormat.IndexOf("d"))
                                {
                                    // Adds the current year after a trailing separator, in four
                                    // digits when "yyyy" appears past the start of the format and
                                    // in its last two digits otherwise.
                                    parts = txt.Split(separator, StringSplitOptions.None);
                                    txt = parts[0] + separator.ToString() + parts[1] + separator.ToString()
                                        + (ProjectSettingsHandler.DateFormat.IndexOf("yyyy") > 0 ? DateTime.Now.Year.ToString() : DateTime.Now.Year.ToString().Substring(2));
                                }

                                val = DateTime.ParseExact(txt, ProjectSettingsHandler.DateFormat, System.Threading.Thread.CurrentThread.CurrentCulture);
                            }
                        }
                        else if (type.Name == "Int32")
                        {
                            val = ParserHelper.ConvertToInt(value.ScriptVarValue.ToString());
                        }
                        else if (type.Name == "Double")
                        {
                            val = ParserHelper.ConvertToDouble(value.ScriptVarValue.ToString());
                        }
                        else
                        {
                            // Other types use Convert.ChangeType; an impossible conversion throws
                            // and is absorbed below.
                            val = Convert.ChangeType(value.ScriptVarValue, type);
                        }
                    }

                    SetValue(val, true, true);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
