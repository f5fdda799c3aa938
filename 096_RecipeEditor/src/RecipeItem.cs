using System;
using System.Text;

namespace RecipeEditor
{
    /// <summary>
    /// One tag value of a recipe file. In an .rpf file it is one line "TagName=Value"; a backslash, a carriage
    /// return and a line feed in the value are written as \\, \r and \n.
    /// </summary>
    [Serializable]
    public class RecipeItem
    {
        public string TagName { get; set; }

        public object Value { get; set; }

        public string WriteToFile()
        {
            string value = Value == null ? "" : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
            return TagName + "=" + value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>
        /// Reads a line written by WriteToFile; a line without a tag name gives null.
        /// </summary>
        public static RecipeItem ReadFromFile(string line)
        {
            if (string.IsNullOrEmpty(line))
                return null;

            int separator = line.IndexOf('=');
            if (separator <= 0)
                return null;

            string text = line.Substring(separator + 1);
            StringBuilder value = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    i++;
                    value.Append(text[i] == 'n' ? '\n' : text[i] == 'r' ? '\r' : text[i]);
                }
                else
                    value.Append(text[i]);
            }

            return new RecipeItem { TagName = line.Substring(0, separator).Trim(), Value = value.ToString() };
        }
    }
}
