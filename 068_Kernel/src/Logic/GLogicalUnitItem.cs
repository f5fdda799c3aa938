/*
 * Builds the source text of a logical-unit function from user code. SetParams first makes sure the
 * parallel name and type lists hold "val" and "index". GetFunctionFromCode then splits the code
 * into lines and can insert event and screen-tag update calls after recorded lines. It wraps the
 * result in FunctionPrototype when the code does not already contain it, and stores the resulting
 * signature. Dispose clears that signature once.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using ServiceBase.Emei;
using System.Runtime.Serialization;

namespace Kernel.Logic
{
    [DataContract(Name = "GLogicalUnitItem", Namespace = "Kernel.Logic")]
    public class GLogicalUnitItem : GLogicalUnit
    {
        #region Свойства
        /// <summary>
        /// Empty until GetFunctionFromCode runs, which fills it from _retType, _functionName and
        /// _funcParams; set to null by Dispose(true).
        /// </summary>
        private string m_sFunctionSignature = "";
        public string FunctionSignature
        {
            get { return m_sFunctionSignature; }
        }

        /// <summary>
        /// Makes Dispose run its body, including base.Dispose, only on the first call.
        /// </summary>
        private bool m_bDisposed;
        #endregion

        #region Методы

        public GLogicalUnitItem(string parentObjectName)
            : base(parentObjectName)
        {
            
        }

        public GLogicalUnitItem(string parentObjectName, string parameters)
            : base(parentObjectName, parameters, true)
        {
            
        }

        #region file

        /// <summary>
        /// The name and type lists are parallel, so each insert or overwrite uses the same index in
        /// both. A missing "val" goes to position 0 and a missing "index" to position 1; an
        /// existing one keeps its position and only its type is overwritten. Example: names ["a"]
        /// become ["val", "a"], then ["val", "index", "a"].
        /// </summary>
        public override void SetParams()
        {
            if (m_lParametersNames == null)
                m_lParametersNames = new System.Collections.Generic.List<string>();

            if (m_lParametersTypes == null)
                m_lParametersTypes = new System.Collections.Generic.List<string>();

            if (!m_lParametersNames.Contains("val"))
            {
                m_lParametersNames.Insert(0, "val");
                m_lParametersTypes.Insert(0, "ref object");
            }
            else
                m_lParametersTypes[m_lParametersNames.IndexOf("val")] = "ref object";

            if (!m_lParametersNames.Contains("index"))
            {
                m_lParametersNames.Insert(1, "index");
                m_lParametersTypes.Insert(1, "int");
            }
            else
                m_lParametersTypes[m_lParametersNames.IndexOf("index")] = "int";

            base.SetParams();
        }

        protected override string GetFunctionFromCode(string code, bool addUpdateCode = false)
        {
            // Splitting on '\n' and then stripping '\r' gives the same lines for CRLF and LF
            // input.
            List<string> lines = code.Split('\n').ToList();

            for (int indx = 0; indx < lines.Count; indx++)
                lines[indx] = lines[indx].Replace("\r", "");

            if (addUpdateCode == true)
            {
                string[] arrParamsVal = new string[m_lParametersNames.Count];

                // Counts the lines inserted so far, so that each later record's line number is
                // shifted past them.
                int indxLine = 0;
                foreach (var record in m_dLinesToUpdateEvents)
                {
                    bool bIncludesAll = true;

                    foreach (string paramName in record.Value.Value)
                    {
                        arrParamsVal[m_lParametersNames.IndexOf(paramName)] = paramName;

                        // A record is skipped if its line comes before the line of any parameter
                        // it names.
                        if (record.Key < m_lParametersLines[m_lParametersNames.IndexOf(paramName)])
                            bIncludesAll = false;
                    }

                    // Parameters the record does not name become "0" if they have a nonzero line,
                    // and otherwise their own name.
                    if (record.Value.Value.Count < m_lParametersNames.Count)
                    {
                        foreach (string paramName in m_lParametersNames.Except(record.Value.Value))
                        {
                            if (m_lParametersLines[m_lParametersNames.IndexOf(paramName)] != 0)
                                arrParamsVal[m_lParametersNames.IndexOf(paramName)] = "0";
                            else
                                arrParamsVal[m_lParametersNames.IndexOf(paramName)] = paramName;
                        }
                    }

                    if (!bIncludesAll)
                        continue;

                    // The call is wrapped in braces unless the record's Key flag is set, or the
                    // only argument is "index".
                    bool bWrapInBlock = !record.Value.Key && !(arrParamsVal.Length == 1 && arrParamsVal[0] == "index");

                    if (bWrapInBlock)
                        lines.Insert(record.Key + indxLine++, "{");

                    lines.Insert(Math.Max(m_lParametersLines.Min(), record.Key) + ++indxLine, "sender.UpdateRegisteredEvents(new object[] { val, " + string.Join(", ", arrParamsVal) + " }, true); sender.UpdateRegisteredScreenTags(new object[] { val, " + string.Join(", ", arrParamsVal) + " }, true);");

                    if (bWrapInBlock)
                        lines.Insert(record.Key + ++indxLine, "}");
                }
            }

            StringBuilder builder = new StringBuilder();

            // The prototype and the opening and closing braces are added only when the code lacks
            // the prototype, so code that already contains it is not wrapped twice.
            if (!code.Contains(FunctionPrototype))
            {
                builder.Append(FunctionPrototype);
                builder.Append("\n{\n");
            }

            foreach (string sLine in lines)
                builder.AppendLine(sLine);

            if (!code.Contains(FunctionPrototype))
                builder.Append("}\n");

            m_sFunctionSignature = string.Format("{0} {1}{2}", _retType, _functionName, _funcParams);

            return builder.ToString();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!m_bDisposed)
            {
                if (disposing)
                {
                    m_sFunctionSignature = null;
                }

                base.Dispose(disposing);
                m_bDisposed = true;
            }
        }
        #endregion
    }
}
