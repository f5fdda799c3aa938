using System;
using System.Collections.Generic;


namespace Kernel.Helpers
{
    public class StringLine
    {
        private IList<string> mList;
        private char mSep;

        // Get method for a double read from a string (see Set method below)
        public static double GetElementDouble(string source, int index)
        {
            return StringLine.GetElementDouble(source, index, ',');
        }

        // Get method for a double read from a string (see Set method below)
        public static double GetElementDouble(string source, int index, char sep)
        {
            string aVal = string.Empty;
            double nVal = 0.0;
            aVal = StringLine.GetElement(source, index, sep);
            // Empty or unparsable text reads as 0.0, so a stored zero cannot be told apart from a
            // missing or bad field; parsing uses the current culture, or the invariant culture
            // when the separator is a comma.
            if (aVal.Length != 0)
            {
                try
                {
                    nVal = sep == ',' ? Convert.ToDouble(aVal, System.Globalization.CultureInfo.InvariantCulture) : Convert.ToDouble(aVal);
                }
                catch (Exception)
                {
                    // ignored
                    nVal = 0.0;
                }
            }
            return nVal;
        }

        // Get method for an int read from a string (see Set method below)
        public static int GetElementInt(string source, int index)
        {
            return StringLine.GetElementInt(source, index, ',');
        }

        // Get method for an int read from a string (see Set method below)
        public static int GetElementInt(string source, int index, char sep)
        {
            string aVal = string.Empty;
            int nVal = 0;
            aVal = StringLine.GetElement(source, index, sep);
            if (aVal.Length != 0)
            {
                try
                {
                    nVal = Convert.ToInt32(aVal);
                }
                catch (Exception)
                {
                    // ignored
                    nVal = 0;
                }
            }
            return nVal;
        }

        // Get method for a int read from a string (see Set method below)
        public static int GetElementByte(string source, int index)
        {
            return StringLine.GetElementInt(source, index, ',');
        }

        // Get method for a byte read from a string (see Set method below)
        public static byte GetElementByte(string source, int index, char sep)
        {
            string aVal = string.Empty;
            byte nVal = 0;
            aVal = StringLine.GetElement(source, index, sep);
            if (aVal.Length != 0)
            {
                try
                {
                    // Values outside 0 to 255 or non-numeric text give 0.
                    nVal = Convert.ToByte(aVal);
                }
                catch (Exception)
                {
                    // ignored
                    nVal = 0;
                }
            }
            return nVal;
        }


        public static DateTime GetElementDateTime(string source, int index)
        {
            return StringLine.GetElementDateTime(source, index, ',');
        }

        public static DateTime GetElementDateTime(string source, int index, char sep)
        {
            string aVal = string.Empty;
            DateTime nVal;

            aVal = StringLine.GetElement(source, index, sep);

            // An empty field reads as DateTime.MinValue, as does text that does not parse in the
            // current culture.
            if (aVal.Length == 0)
            {
                nVal = DateTime.MinValue;
                return nVal;
            }

            try
            {
                nVal = Convert.ToDateTime(aVal);
            }
            catch (Exception)
            {
                nVal = DateTime.MinValue;
            }

            return nVal;
        }


        // Get method for a boolean read from a string (see Set method below)
        public static bool GetElementBool(string source, int index)
        {
            return StringLine.GetElementBool(source, index, ',');
        }

        // Get method for a boolean read from a string (see Set method below)
        public static bool GetElementBool(string source, int index, char sep)
        {
            string aVal = string.Empty;
            bool nVal = false;
            aVal = StringLine.GetElement(source, index, sep);
            if (aVal.Length != 0)
            {
                try
                {
                    // Only text that Convert.ToBoolean accepts, such as True or false, gives true;
                    // anything else reads as false.
                    nVal = Convert.ToBoolean(aVal);
                }
                catch (Exception)
                {
                    // ignored
                    nVal = false;
                }
            }
            else
            {
                nVal = false;
            }
            return nVal;
        }

        // Get method for a string read from a StringLine (see Set method below)
        public static string GetElement(string source, int index)
        {
            return StringLine.GetElement(source, index, ',');
        }

        // Get method for a string read from a StringLine (see Set method below)
        public static string GetElement(string source, int index, char sep)
        {
            string[] aList;
            if (source == null)
                return "";

            // Split here ignores quotes, so a separator inside a quoted field shifts the following
            // indexes.
            aList = source.Split(sep);

            // A missing field, including any index past the end, reads as an empty string; a
            // negative index is not checked and Split results will throw on it.
            if (index >= aList.Length)
            {
                return "";
            }
            else
            {
                return aList[index];
            }
        }

        // Set method for an int stored in a string (see Get method above)
        public static string SetElementInt(string source, int index, int val)
        {
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal);
        }

        // Set method for an int stored in a string (see Get method above)
        public static string SetElementInt(string source, int index, int val, char sep)
        {
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal, sep);
        }
        public static string SetElementByte(string source, int index, byte val, char sep)
        {
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal, sep);
        }

        public static string SetElementDateTime(string source, int index, DateTime val)
        {
            // ToString uses the current culture, so a date written on one machine may not read
            // back on another with a different culture; the same holds for doubles.
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal);
        }

        public static string SetElementDateTime(string source, int index, DateTime val, char sep)
        {
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal, sep);
        }

        // Set method for a boolean stored in a string (see Get method above)
        public static string SetElementBool(string source, int index, bool val)
        {
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal);
        }

        // Set method for a boolean stored in a string (see Get method above)
        public static string SetElementBool(string source, int index, bool val, char sep)
        {
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal, sep);
        }

        // Set method for a double stored in a string (see Get method above)
        public static string SetElementDouble(string source, int index, double val)
        {
            // The double is written in the invariant culture, so a comma decimal separator cannot
            // split it into two fields when the separator is a comma.
            string aVal = val.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return StringLine.SetElement(source, index, aVal);
        }

        // Set method for a double stored in a string (see Get method above)
        public static string SetElementDouble(string source, int index, double val, char sep)
        {
            string aVal = val.ToString();
            return StringLine.SetElement(source, index, aVal, sep);
        }

        // Set method for a string stored in a string (see Get method above)
        public static string SetElement(string source, int index, string val)
        {
            return StringLine.SetElement(source, index, val, ',');
        }

        // Set method for a string stored in a string (see Get method above)
        public static string SetElement(string source, int index, string val, char sep)
        {
            string[] aList;
            int maxAux = 0;
            int x;
            // A null source counts as one empty field, so setting index 0 gives just the value.
            aList = new string[] { "" };
            if (source != null)
                aList = source.Split(sep);

            // The result has at least index + 1 fields; for source "a,b" and index 4 the output is
            // "a,b,,,val".
            maxAux = Math.Max(aList.Length - 1, index);
            System.Text.StringBuilder myStringBuilder = new System.Text.StringBuilder();
            for (x = 0; x <= maxAux; x++)
            {
                if (x == index)
                {
                    myStringBuilder.Append(val);
                }
                else
                {
                    if (x < aList.Length)
                    {
                        myStringBuilder.Append(aList[x]);
                    }
                    else
                    {
                        myStringBuilder.Append("");
                    }
                }

                if (x < maxAux)
                {
                    myStringBuilder.Append(sep);
                }
            }
            return myStringBuilder.ToString();
        }

        public StringLine()
        {
            mList = new List<string>();
            mSep = ',';
        }

        public StringLine(char sep)
        {
            mList = new List<string>();
            // The default is overwritten at once by the given separator.
            mSep = ',';
            mSep = sep;
        }

        public StringLine(string source)
            : this(source, ',')
        {
        }

        /// <summary>
        /// The static methods split on every separator and ignore quotes; only this constructor
        /// keeps quoted fields together, so indexes can differ between the two for the same line.
        /// </summary>
        public StringLine(string source, char sep)
        {
            mList = new List<string>();
            mSep = ',';
            mSep = sep;
            // Splitting keeps quoted fields whole, so for "a,\"b,c\",d" the list holds three
            // fields: a, "b,c" and d.
            if (source != null)
            {
                bool hasMore = false;
                string aVal = string.Empty;
                string[] array = source.Split(sep);
                for (int x = 0; x < array.Length; x++)
                {
                    string aux = array[x];
                    // A piece that both starts and ends with a quote is a whole quoted field, so
                    // it closes any open quote; the length check keeps a lone quote character out
                    // of this branch.
                    if (aux.Length > 1 && aux.StartsWith("\"") && aux.EndsWith("\""))
                    {
                        aVal = aux;
                        hasMore = false;
                    }
                    else if (aux.Equals("\""))
                    {
                        if (hasMore)
                        {
                            aVal = aVal + mSep.ToString() + aux;
                            hasMore = false;
                        }
                        else
                        {
                            aVal = aux;
                            hasMore = true;
                        }
                    }
                    else if (aux.StartsWith("\""))
                    {
                        aVal = aux;
                        hasMore = true;
                    }
                    else if (hasMore)
                    {
                        // Pieces inside an open quoted field are rejoined with the separator that
                        // Split removed, so "\"x,y\"" becomes one field "\"x,y\"" with its quotes
                        // kept.
                        aVal = aVal + mSep.ToString() + aux;
                        if (aux.EndsWith("\""))
                            hasMore = false;
                    }
                    else
                    {
                        aVal = aux;
                    }

                    // A field is stored only once it is closed; if the line ends while a quote is
                    // still open, the collected text is added after the loop.
                    if (!hasMore)
                    {
                        mList.Add(aVal);
                        aVal = string.Empty;
                    }
                }
                if (hasMore)
                    mList.Add(aVal);
            }
        }

        public int Count
        {
            get
            {
                // The list is created in every constructor, so this guard only matters if it is
                // ever cleared to null.
                if (mList == null)
                {
                    return 0;
                }

                return mList.Count;
            }
        }

        public double GetElementDouble(int index)
        {
            double nVal = 0.0;
            string aVal = string.Empty;

            aVal = GetElement(index);

            if (aVal.Length != 0)
            {
                try
                {
                    nVal = Convert.ToDouble(aVal);
                }
                catch (Exception)
                {
                    // ignored
                    nVal = 0.0;
                }
            }

            return nVal;
        }

        public int GetElementInt(int index)
        {
            string aVal = string.Empty;
            int nVal = 0;

            aVal = GetElement(index);

            if (aVal.Length == 0)
            {
                return 0;
            }

            try
            {
                nVal = Convert.ToInt32(aVal);
            }
            catch (Exception)
            {
                // ignored
                nVal = 0;
            }

            return nVal;
        }

        public bool GetElementBool(int index)
        {
            string aVal = string.Empty;
            bool nVal = false;

            aVal = GetElement(index);

            if (aVal.Length == 0)
            {
                return false;
            }

            try
            {
                nVal = Convert.ToBoolean(aVal);
            }
            catch (Exception)
            {
                // ignored
                nVal = false;
            }

            return nVal;
        }

        public string GetElement(int index)
        {
            if (mList == null)
            {
                return "";
            }

            // Past-the-end reads give an empty string instead of throwing, matching the static
            // readers.
            if (index >= mList.Count)
            {
                return "";
            }

            return mList[index];
        }

        public void SetElementInt(int index, int val)
        {
            SetElement(index, val.ToString());
        }

        public void SetElementDouble(int index, double val)
        {
            SetElement(index, val.ToString());
        }

        public void SetElement(int index, string val)
        {
            int maxAux = 0;
            maxAux = mList.Count;

            // The list is padded with empty fields up to the index, so setting index 3 on a
            // two-field line gives four fields.
            while (maxAux <= index)
            {
                mList.Add("");
                maxAux += 1;
            }
            mList[index] = val;
        }

        public void Add(string val)
        {
            mList.Add(val);
        }

        public void Remove(int index)
        {
            // An index past the end is ignored; a negative index still throws.
            if (index < mList.Count)
            {
                mList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Drops the first index fields from the front; asking for more than exist just empties the
        /// list.
        /// </summary>
        public void RemoveElements(int index)
        {
            int i = 0;

            while (i < index)
            {
                if (mList.Count > 0)
                {
                    mList.RemoveAt(0);
                }
                i += 1;
            }
        }

        public override string ToString()
        {
            // Fields are joined as stored, so quoted fields keep their quotes and a value holding
            // the separator is not escaped.
            return string.Join(mSep, mList);
        }

        public static string ExportWithQuotes(string value)
        {
            return "\"" + value + "\"";
        }

        public static string FormatExportTrigger(string value)
        {
            if (value == null)
            {
                return "";
            }
            else
            {
                // Each special character becomes a marker word so the value can sit in one
                // separated field on one line; for example a,b becomes aSVCommab.
                return value.Replace("\"", "SVQuotes").Replace(",", "SVComma").Replace(";", "SVSemiComma").Replace("\n", "SVBarN").Replace("\r", "SVBarR").Replace("\x13", "");
            }
        }

        public static string FormatImportTrigger(string value)
        {
            if (value == null)
            {
                return "";
            }
            else
            {
                // SVSemiComma is replaced after SVComma; since SVComma is not a prefix of it the
                // order is harmless, but text that already contained a marker word is turned into
                // the character on import.
                return value.Replace("SVQuotes", "\"").Replace("SVComma", ",").Replace("SVSemiComma", ";").Replace("SVBarN", "\n").Replace("SVBarR", "\r");
            }
        }
    }
}
