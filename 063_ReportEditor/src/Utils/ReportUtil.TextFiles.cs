using System;
using System.IO;
using System.Collections.Generic;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.XPath;
using ReportEditor;
using ReportEditor.Objects;
using System.Windows.Xps;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using System.Windows.Controls.DataVisualization.Charting;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Media.TextFormatting;
using System.Windows.Media.Animation;
using System.Runtime.Intrinsics.Arm;


#if ONLYVIEWER
using Editors;
#endif

namespace ReportEditor.Utils
{
    public abstract partial class ReportUtil
    {
        #region Methods

        private static void FormatCsvLines(object output, object file)
        {
            string lineSep = ";";
            string str = "";
            foreach (string line in SplitLines(output))
            {
                string csvLine = line.Replace("\r\n", lineSep + lineSep + "\r\n");
                csvLine = csvLine.Replace('\t', ';');
                str += csvLine;
            }
            SaveTextFile(file, str);
        }

        private static List<string> SplitLines(object txt)
        {
            List<string> list = new List<string>();

            for (int i=((string)(txt)).IndexOf("\r\n"); i != -1; i=((string)(txt)).IndexOf("\r\n") )
            {
                list.Add(((string)(txt)).Substring(0, i+2));
                txt=((string)(txt)).Substring(i+2);
            }         
            if (((string)(txt)).Length > 0)
                list.Add((string)(txt));
         
            return list;
        }

        private static bool IsParentDirectoryValid(object filename)
        {          
            string path = System.IO.Path.GetDirectoryName((string)filename);
            if (string.IsNullOrEmpty((string)filename))
                return false;
            if(!Directory.Exists((string) path))
                return false;
          
            return true;
        }

        private static bool SaveTextFile(object filename, object text, Encoding encoding = null)
        {
            try
            {
                // return value
                bool retVal = false;

                // write only if the target directory exists
                if (ReportUtil.IsParentDirectoryValid((string)filename))
                {
                    File.WriteAllText((string)filename, (string)text, encoding ?? Encoding.Default);
                    retVal = true;
                }
                return retVal;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsFileInUse(string file)
        {
            bool inUse = false;
            FileStream fileStream = null;
            try
            {
                if (!File.Exists(file))
                    return false;
                fileStream = File.Open(file, FileMode.Open, FileAccess.Write);
                return false;
            }
            catch (IOException)
            {
                inUse = true;
            }
            catch (UnauthorizedAccessException)
            {
                inUse = true;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return inUse;
        }


        public static bool IsValidFormat(string format)
        {
            bool isValid = false;
            switch (format.ToUpper())
            {
                case "HTML":
                case "XPS":
                case "RTF":
                case "TXT":
                case "PDF":
                case "CSV":
                    isValid = true;
                    break;
                default:
                    isValid = false;
                    break;
            }
            return isValid;
        }

        #endregion
    }
}
