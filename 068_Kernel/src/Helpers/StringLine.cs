using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Kernel.Helpers
{
    /// <summary>
    /// Implementa métodos de trabalho com strings delimitadas por pontuação.
    /// </summary>
    public class StringLine
    {
        /// <summary>
        /// Recupera um indice de uma string com campo double.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        public static double GetElementDouble(string source, int index)
        {
            return GetElementDouble(source, index, ',');
        }
        /// <summary>
        /// Recupera um indice de uma string com campo double.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="sep">caracter delimitador</param>
        public static double GetElementDouble(string source, int index, char sep)
        {
            double ret = default;
            string val = GetElement(source, index, sep);
            if (val.Length != 0)
            {
                try
                {
                    // Parsing uses the current culture, or the invariant culture when the
                    // separator is a comma. Any failure, including overflow, gives 0, as does an
                    // empty or missing field, so 0 cannot be told apart from a bad value.
                    ret = sep == ',' ? Convert.ToDouble(val, System.Globalization.CultureInfo.InvariantCulture) : Convert.ToDouble(val);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            else
                return 0;
            return ret;
        }

        /// <summary>
        /// Recupera um indice de uma string com campo int.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        public static int GetElementInt(string source, int index)
        {
            return GetElementInt(source, index, ',');
        }
        /// <summary>
        /// Recupera um indice de uma string com campo int.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="sep">caracter delimitador</param>
        public static int GetElementInt(string source, int index, char sep)
        {
            string val = GetElement(source, index, sep);
            if (val.Length != 0)
            {
                int ret;
                try
                {
                    // Values outside the int range or with decimals fail here and give 0.
                    ret = Convert.ToInt32(val);
                }

                catch (Exception)
                {
                    ret = 0;
                }

                return ret;
            }
            return 0;
        }

        /// <summary>
        /// Recupera um indice de uma string com campo byte.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        public static int GetElementByte(string source, int index)
        {
            return GetElementByte(source, index, ',');
        }
        /// <summary>
        /// Recupera um indice de uma string com campo byte.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="sep">caracter delimitador</param>
        public static byte GetElementByte(string source, int index, char sep)
        {
            byte ret = default;
            string val = GetElement(source, index, sep);
            if (val.Length != 0)
            {
                try
                {
                    // Only 0–255 parses. Anything else gives 0.
                    ret = Convert.ToByte(val);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            else
                return 0;
            return ret;
        }

        /// <summary>
        /// Recupera um indice de uma string com campo DateTime.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        public static DateTime GetElementDateTime(string source, int index)
        {
            return GetElementDateTime(source, index, ',');
        }
        /// <summary>
        /// Recupera um indice de uma string com campo DateTime.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="sep">caracter delimitador</param>
        public static DateTime GetElementDateTime(string source, int index, char sep)
        {
            var val = GetElement(source, index, sep);
            DateTime ret;
            if (val.Length != 0)
            {
                try
                {
                    // An empty, missing or unparsable field gives default(DateTime), not an
                    // exception.
                    ret = Convert.ToDateTime(val);
                }
                catch (Exception)
                {
                    ret = new DateTime();
                }
            }
            else
            {
                ret = new DateTime();
                return new DateTime();
            }

            return ret;
        }
        /// <summary>
        /// Recupera um indice de uma string com campo boleano.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        public static bool GetElementBool(string source, int index)
        {
            return GetElementBool(source, index, ',');
        }
        /// <summary>
        /// Recupera um indice de uma string com campo boleano.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="sep">caracter delimitador</param>
        public static bool GetElementBool(string source, int index, char sep)
        {
            string val = GetElement(source, index, sep);
            bool ret;
            if (val.Length != 0)
            {
                try
                {
                    // Convert.ToBoolean accepts only "True"/"False" in any case, matching what
                    // SetElementBool writes. "1" or "yes" gives false.
                    ret = Convert.ToBoolean(val);
                }
                catch (Exception)
                {
                    ret = false;
                }
            }
            else
                return false;
            return ret;
        }

        /// <summary>
        /// Recupera um indice de uma string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        public static string GetElement(string source, int index)
        {
            return GetElement(source, index, ',');
        }
        /// <summary>
        /// Recupera um indice de uma string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="sep">caracter delimitador</param>
        public static string GetElement(string source, int index, char sep)
        {
            if (source == null)
                return "";
            // Every separator splits here, even one inside quotes; only the instance constructor
            // rejoins quoted fields. A negative index passes this test and throws.
            string[] elementos = source.Split(sep);
            if (index < elementos.Length)
                return elementos[index];
            else
                return "";
        }

        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo int.</param>
        public static string SetElementInt(string source, int index, int val)
        {
            return SetElement(source, index, val.ToString());
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo int.</param>
        /// <param name="sep">caracter delimitador</param>
        public static string SetElementInt(string source, int index, int val, char sep)
        {
            return SetElement(source, index, val.ToString(), sep);
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo byte.</param>
        /// <param name="sep">caracter delimitador</param>
        public static string SetElementByte(string source, int index, byte val, char sep)
        {
            return SetElement(source, index, val.ToString(), sep);
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo DateTime.</param>
        public static string SetElementDateTime(string source, int index, DateTime val)
        {
            // ToString uses the current culture, so the text reads back through GetElementDateTime
            // only under the same culture.
            return SetElement(source, index, val.ToString());
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo DateTime.</param>
        /// <param name="sep">caracter delimitador</param>
        public static string SetElementDateTime(string source, int index, DateTime val, char sep)
        {
            return SetElement(source, index, val.ToString(), sep);
        }

        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo boleano.</param>
        public static string SetElementBool(string source, int index, bool val)
        {
            return SetElement(source, index, val.ToString());
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo boleano.</param>
        /// <param name="sep">caracter delimitador</param>
        public static string SetElementBool(string source, int index, bool val, char sep)
        {
            return SetElement(source, index, val.ToString(), sep);
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo double.</param>
        public static string SetElementDouble(string source, int index, double val)
        {
            // The double is written in the invariant culture, so a comma decimal mark cannot split
            // it into two fields.
            return SetElement(source, index, val.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo double.</param>
        /// <param name="sep">caracter delimitador</param>
        public static string SetElementDouble(string source, int index, double val, char sep)
        {
            return SetElement(source, index, val.ToString(), sep);
        }

        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte .</param>
        /// <param name="val">valor a gravar se houver um campo string.</param>
        public static string SetElement(string source, int index, string val)
        {
            return SetElement(source, index, val, ',');
        }
        /// <summary>
        /// Seta um indice na string.
        /// </summary>
        /// <param name="source">texto fonte.</param>
        /// <param name="index">indice na string fonte.</param>
        /// <param name="val">valor a gravar se houver um campo string.</param>
        /// <param name="sep">caracter delimitador</param>
        public static string SetElement(string source, int index, string val, char sep)
        {
            string[] elementos;
            // A null source counts as one empty field, so index 0 gives just val.
            if (source == null)
                elementos = new string[1] { "" };
            else
                elementos = source.Split(sep);
            // The result spans the existing fields or reaches index, whichever is longer. "a,b"
            // with index 4 and val "x" gives "a,b,,,x". A negative index matches no position, so
            // the fields come back unchanged.
            int tot = Math.Max(elementos.Length - 1, index);
            StringBuilder varM = new StringBuilder();
            for (int iLoop = 0; iLoop <= tot; iLoop++)
            {
                if (iLoop == index)
                    varM.Append(val);
                else if (iLoop < elementos.Length)
                    varM.Append(elementos[iLoop]);
                else
                {
                    varM.Append("");
                }

                // A separator goes between fields but not after the last one.
                if (iLoop < tot)
                    varM.Append(sep);
            }

            return varM.ToString();
        }


        /// <summary>
        /// Every constructor assigns this list, so Count and GetElement see an empty list, never
        /// null, in this class.
        /// </summary>
        private IList<string> _elements;
        private char _separator;
        /// <summary>
        /// Inicializa a classe.
        /// </summary>
        public StringLine()
        {
            _elements = new List<string>();
            _separator = ',';
        }
        /// <summary>
        /// Inicializa a classe.
        /// </summary>
        /// <param name="sep">Delimitador da String.</param>
        public StringLine(char sep)
        {
            _elements = new List<string>();
            _separator = ',';
            _separator = sep;
        }
        /// <summary>
        /// Inicializa a classe.
        /// </summary>
        /// <param name="source">Texto para operar com os indices.</param>
        public StringLine(string source)
            : this(source, ',')
        {
            ;
        }
        /// <summary>
        /// Inicializa a classe.
        /// </summary>
        /// <param name="source">Texto para operar com os indices.</param>
        /// <param name="sep">Delimitador da String.</param>
        public StringLine(string source, char sep)
        {
            // Fields are kept with their quotes, so ToString gives back the same line. For
            // `a,"b,c",d` Split yields a, "b, c", d; the pieces "b and c" are rejoined, giving
            // three elements: a, "b,c" and d.
            _elements = new List<string>();
            _separator = ',';
            // The separator is only taken from sep when source is not null.
            if (source != null)
            {
                bool isSpan = false;
                string splitStr = string.Empty;
                string[] tempArray = source.Split(sep);

                _separator = sep;
                foreach (var item in tempArray)
                {
                    // A piece that opens and closes with a quote is a whole field; `""` (length 2)
                    // counts as one too.
                    if (item.Length > 1 && item.StartsWith("\"") && item.EndsWith("\""))
                    {
                        splitStr = item;
                        _elements.Add(splitStr);
                        continue;
                    }
                    else if (item.Length == 1 && item.Equals("\""))
                    {
                        if(isSpan)
                        {
                            // Split removed the separator between the pieces, so it is put back to
                            // rebuild the text inside the quotes.
                            splitStr += _separator + item;
                            isSpan = false;
                            _elements.Add(splitStr);
                            continue;
                        }
                        else
                        {
                            splitStr = item;
                            isSpan = true;
                            continue;
                        }
                    }
                    else if (item.StartsWith("\""))
                    {
                        splitStr = item;
                        isSpan = true;
                        continue;
                    }
                    else if (item.EndsWith("\""))
                    {
                        if (isSpan)
                            splitStr += _separator + item ;
                        else
                            splitStr = item;
                        isSpan = false;
                        _elements.Add(splitStr);
                        continue;
                    }
                    else if (isSpan)
                        splitStr += _separator + item;
                    else
                        _elements.Add(item);
                }
                if (isSpan)
                    _elements.Add(splitStr);
            }
        }

        /// <summary>
        /// Conta elementos da string.
        /// </summary>
        public int Count
        {
            get
            {
                if (_elements == null)
                    return 0;
                else
                    return _elements.Count;
            }
        }
        /// <summary>
        /// Recupera um indice de uma string com campo double.
        /// </summary>
        /// <param name="index">indice na string.</param>
        public double GetElementDouble(int index)
        {
            double temp = 0;
            // Reads from the parsed fields, so a quoted field keeps its quotes and fails to parse,
            // giving 0.
            string val = GetElement(index);
            if (val.Length != 0)
            {
                try
                {
                    temp = Convert.ToDouble(val);
                }
                catch (Exception)
                {
                    temp = 0;
                }
            }
            else
                return 0;
            return temp;
        }
        /// <summary>
        /// Recupera um indice de uma string com campo int.
        /// </summary>
        /// <param name="index">indice na string.</param>
        public int GetElementInt(int index)
        {
            string val = GetElement(index);
            int temp;
            if (val.Length != 0)
            {
                try
                {
                    temp = Convert.ToInt32(val);
                }
                catch (Exception)
                {
                    temp = 0;
                }

                return temp;
            }
            return 0;
        }
        /// <summary>
        /// Recupera um indice de uma string com campo boleano.
        /// </summary>
        /// <param name="index">indice na string.</param>
        public bool GetElementBool(int index)
        {
            string val = GetElement(index);
            bool temp;
            if (val.Length != 0)
            {
                try
                {
                    temp = Convert.ToBoolean(val);
                }
                catch (Exception)
                {
                    temp = false;
                }
            }
            else
                return false;
            return temp;
        }
        /// <summary>
        /// Recupera um indice de uma string.
        /// </summary>
        /// <param name="index">indice na string.</param>
        public string GetElement(int index)
        {
            if (_elements == null)
                return "";
            // An index past the end gives "", like an empty field. A negative one throws.
            if (index < _elements.Count)
                return _elements[index];
            else
                return "";
        }

        /// <summary>
        /// Seta um indice de uma string com campo int.
        /// </summary>
        /// <param name="index">indice na string.</param>
        /// <param name="val">valor a gravar se houver um campo int.</param>
        public void SetElementInt(int index, int val)
        {
            SetElement(index, val.ToString());
        }
        /// <summary>
        /// Seta um indice de uma string com campo double.
        /// </summary>
        /// <param name="index">indice na string.</param>
        /// <param name="val">valor a gravar se houver um campo double.</param>
        public void SetElementDouble(int index, double val)
        {
            SetElement(index, val.ToString());
        }
        /// <summary>
        /// Seta um indice de uma string.
        /// </summary>
        /// <param name="index">indice na string.</param>
        /// <param name="val">valor a gravar se houver um campo string.</param>        
        public void SetElement(int index, string val)
        {
            // The list is padded with empty fields until index exists. Count 2 with index 4 adds
            // three, then slot 4 is overwritten. A negative index adds nothing and throws at the
            // assignment.
            int tot = _elements.Count;
            for (int iLoop = 0; iLoop <= index; iLoop++)
            {
                if (iLoop >= tot)
                {
                    _elements.Add("");
                }
            }
            // val goes in as given. A val holding the separator is split again when the line is
            // read back, unless it is quoted.
            _elements[index] = val;
        }
        /// <summary>
        /// Adiciona um indice na string.
        /// </summary>
        /// <param name="val">valor a gravar se houver um campo string.</param>        
        public void Add(string val)
        {
            _elements.Add(val);
        }

        /// <summary>
        /// Remove o indice na string.
        /// </summary>
        public void Remove(int index)
        {
            // An index past the end is ignored. A negative one throws.
            if (index >= _elements.Count)
                return;
            _elements.RemoveAt(index);
        }

        /// <summary>
        /// Remove elementos da string.
        /// </summary>
        /// <param name="index">indice do primeiro elemento a ser mantido.</param>
        public void RemoveElements(int index)
        {
            // Drops the first index elements, so the old element index becomes element 0. For
            // a,b,c,d with index 2 only c,d remain. It stops early when the list runs out.
            for (int iLoop = 0; iLoop < index; iLoop++)
            {
                if (_elements.Count > 0)
                {
                    _elements.RemoveAt(0);
                }
                else
                    break;
            }
        }
        /// <summary>
        /// Faz a conversao da string para o formato inicial.
        /// </summary>
        public override String ToString()
        {
            // Quoted fields still carry their quotes and inner separators, so this rebuilds the
            // line they were parsed from.
            return string.Join(_separator, _elements);
        }

        /// <summary>
        /// Metodo que adiciona aspas na string.
        /// </summary>
        public static String ExportWithQuotes(string value)
        {
            // Wrapping a value that holds the separator lets the constructor keep it as one field:
            // `"a,b"` stays whole instead of becoming `"a` and `b"`.
            return "\"" + value + "\"";
        }

        /// <summary>
        /// Método que formata a exportação de triggers, evitando conflito de caracteres.
        /// </summary>
        public static String FormatExportTrigger(string value)
        {
            if (value != null)
                return value.Replace("\"", "SVQuotes")
                      .Replace(",", "SVComma")
                      .Replace(";", "SVSemiComma")
                      .Replace("\n", "SVBarN")
                      .Replace("\r", "SVBarR")
                      .Replace("\u0013", "");
            return "";
        }

        /// <summary>
        /// Método que formata a importação de triggers, evitando conflito de caracteres.
        /// </summary>
        public static String FormatImportTrigger(String value)
        {
            // Any text that already held one of these tokens before export is also turned into the
            // character here. Such text does not come back unchanged.
            if (value != null)
                return value.Replace("SVQuotes", "\"")
                    .Replace("SVComma", ",")
                    .Replace("SVSemiComma", ";")
                    .Replace("SVBarN", "\n")
                    .Replace("SVBarR", "\r");
            return "";
        }
    }
}
