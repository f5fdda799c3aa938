/*
 * Lets a script read a tag property's value as a ScriptVar, and store one back after converting it
 * to the runtime type of the value the tag already holds. The getter picks the typed value that
 * matches the tag's declared type. The setter compares the incoming variable's type with
 * CurrentValueType and, when they differ, converts the content before calling SetValue. Integers
 * and doubles go through ParserHelper. Date and time text is rebuilt from the project's configured
 * date format, separator and time format. Other types use Convert.ChangeType.
 */
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.Threading;

namespace Kernel.Tag
{

    /// <summary>
    /// Class that containt all information about a tag property
    /// </summary>
    public partial class TagProperty : ITagProperty
    {

        /// <summary>
        /// Gets or sets the value to use when compiling scriptValue
        /// </summary>
        public ScriptVar ValueScript
        {
            get
            {

                // Any tag type outside the five listed yields a null string as the script value.
                return this.Type switch
                {
                    EnumTagType.Integer => this.ValueInt,
                    EnumTagType.Float => this.ValueReal,
                    EnumTagType.Boolean => this.ValueBool,
                    EnumTagType.String => this.ValueString,
                    EnumTagType.DateTime => this.ValueDateTime,
                    _ => (string)null!,
                };
            }
            set
            {
                // If any conversion or parse below throws, the exception is discarded and SetValue
                // is never reached, so the assignment has no effect and raises nothing.
                try
                {
                    object tmp = value.ScriptVarValue;

                    // se cambia il tipo allora converto il contenuto della variabile
                    if (value.VarType != this.CurrentValueType)
                    {
                        // The target is the runtime type of the stored value, not the declared tag
                        // type. With no value set, the target is object, which falls through to
                        // the default case.
                        switch (this.CurrentValueType.Name)
                        {
                            case "Int32":
                                tmp = Helpers.ParserHelper.ConvertToInt(value.ScriptVarValue.ToString()!);
                                break;
                            case "Double":
                                tmp = Helpers.ParserHelper.ConvertToDouble(value.ScriptVarValue.ToString()!);
                                break;
                            case "DateTime":
                                // Three shapes are handled: text with ":" and "/" or "-" is a full
                                // date-time, text with ":" only is a time, and text with the
                                // configured separator only is a date. Any other text leaves tmp
                                // as the original value.
                                string dateTimeValue = tmp.ToString()!;

                                if (dateTimeValue.Contains(":"))
                                {
                                    if (dateTimeValue.Contains("/") || dateTimeValue.Contains("-"))
                                    {
                                        string dateFormat = ProjectSettingsHandler.DateFormat;
                                        string separator = ProjectSettingsHandler.DateSeparator;
                                        string fullValue = tmp.ToString()!;

                                        // With separator "/" and input "03/04/Y 3:05:09 PM", the
                                        // parts are "03", "04" and "Y 3:05:09 PM". The last part
                                        // splits on the space into the year, "3:05:09" and "PM",
                                        // and the time then splits on ":" into 3, 05 and 09.
                                        string[] dateParts = fullValue.Split(separator, StringSplitOptions.None);
                                        string[] timeParts = dateParts[dateParts.Length - 1].Split(' ', StringSplitOptions.None);
                                        dateParts[dateParts.Length - 1] = timeParts[0];
                                        timeParts = timeParts[1].Split(':', StringSplitOptions.None);

                                        // The fields array is filled as year, month, day, hour,
                                        // minute, second, which assumes three date parts and three
                                        // time parts.
                                        int[] fields = new int[dateParts.Length + timeParts.Length];
                                        string[] formatParts = dateFormat.Split(separator, StringSplitOptions.None);

                                        // The first token of the configured format decides the
                                        // date order. With "dd/MM/yyyy", dateParts is read as day,
                                        // month, year. If no branch matches, the date fields stay
                                        // zero and the DateTime constructor throws.
                                        if (formatParts[0].Contains("d") || formatParts[0].Contains("D"))
                                        {
                                            fields[0] = int.Parse(dateParts[2]);
                                            fields[1] = int.Parse(dateParts[1]);
                                            fields[2] = int.Parse(dateParts[0]);
                                        }
                                        else if (formatParts[0].Contains("m") || formatParts[0].Contains("M"))
                                        {
                                            fields[0] = int.Parse(dateParts[2]);
                                            fields[1] = int.Parse(dateParts[0]);
                                            fields[2] = int.Parse(dateParts[1]);
                                        }
                                        else if (formatParts[0].Contains("y") || formatParts[0].Contains("Y"))
                                        {
                                            fields[0] = int.Parse(dateParts[0]);
                                            fields[1] = int.Parse(dateParts[1]);
                                            fields[2] = int.Parse(dateParts[2]);
                                        }

                                        for (int i = 0; i < timeParts.Length; i++)
                                            fields[i + dateParts.Length] = int.Parse(timeParts[i]);

                                        // In the example, "PM" with hour 3 gives hour 15.
                                        if (fullValue.Contains("PM") && fields[3] < 12)
                                            fields[3] += 12;

                                        // "12 AM" is midnight, so it becomes hour 0.
                                        if (fullValue.Contains("AM") && fields[3] == 12)
                                            fields[3] = 0;

                                        DateTime composed = new DateTime(fields[0], fields[1], fields[2], fields[3], fields[4], fields[5]);
                                        string fullFormat = ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat;

                                        // Formatting the composed value and parsing it back with
                                        // the configured date and time format makes the result
                                        // follow the project's format.
                                        dateTimeValue = composed.ToString(fullFormat);
                                        tmp = DateTime.ParseExact(dateTimeValue, fullFormat, Thread.CurrentThread.CurrentCulture);
                                    }
                                    else
                                        tmp = DateTime.ParseExact(dateTimeValue, ProjectSettingsHandler.TimeFormat, Thread.CurrentThread.CurrentCulture);
                                }
                                else if (dateTimeValue.Contains(ProjectSettingsHandler.DateSeparator))
                                {
                                    // The split uses the configured separator.
                                    string splitChar = ProjectSettingsHandler.DateSeparator;

                                    string[] dateParts = dateTimeValue.Split(splitChar, StringSplitOptions.None);
                                    dateTimeValue = "";

                                    // Single-digit parts are padded with a leading zero, so "3/4"
                                    // becomes "03/04" and matches two-digit format tokens.
                                    for (int i = 0; i < dateParts.Length; i++)
                                    {
                                        dateTimeValue += (dateParts[i].Length == 1 ? "0" + dateParts[i] : dateParts[i])
                                            + (i < dateParts.Length - 1 ? ProjectSettingsHandler.DateSeparator : "");
                                    }

                                    // With only two parts, the year is missing. It is appended
                                    // only when "y" comes after both "M" and "d" in the configured
                                    // format.
                                    if (dateParts.Length == 2)
                                    {
                                        var index0 = ProjectSettingsHandler.DateFormat.IndexOf("y");
                                        var index1 = ProjectSettingsHandler.DateFormat.IndexOf("M");
                                        var index2 = ProjectSettingsHandler.DateFormat.IndexOf("d");

                                        if (index0 > index1 && index0 > index2)
                                        {
                                            dateParts = dateTimeValue.Split(splitChar, StringSplitOptions.None);

                                            // The full four-digit current year is used only when
                                            // "yyyy" appears after the start of the format.
                                            // Otherwise its last two digits are used.
                                            string year = ProjectSettingsHandler.DateFormat.IndexOf("yyyy") <= 0
                                                ? DateTime.Now.Year.ToString().Substring(2)
                                                : DateTime.Now.Year.ToString();

                                            dateTimeValue = dateParts[0] + splitChar + dateParts[1] + splitChar + year;
                                        }
                                    }

                                    // Parsing is exact against the configured date format, so text
                                    // in any other order or with other padding throws.
                                    tmp = DateTime.ParseExact(dateTimeValue, ProjectSettingsHandler.DateFormat, Thread.CurrentThread.CurrentCulture);
                                }

                                break;
                            default:
                                // This also handles the Boolean and String targets, and the object
                                // target used when no value is set.
                                tmp = Convert.ChangeType(value.ScriptVarValue, this.CurrentValueType);
                                break;
                        }

                    }

                    // Whether converted or passed through unchanged, the value is stored through
                    // SetValue.
                    SetValue(tmp, true, true);

                }
                catch (Exception)
                {
                }

            }
        }

        /// <summary>
        /// Gets the type of the current value, object when no value is set
        /// </summary>
        private System.Type CurrentValueType
        {
            // This uses the value's runtime type, so the setter's conversion target changes with
            // whatever was last stored.
            get
            {
                if (Value == null)
                    return typeof(object);

                return Value.GetType();
            }
        }


    }
}
