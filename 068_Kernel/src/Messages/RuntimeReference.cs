/*
 * Defines data-contract message types that point an editor at the source of a runtime message.
 * RuntimeReference turns an engine's name into a RuntimeSource value. ScriptEditorReference
 * records a script name with line, column and length, and compares by value.
 * ScriptGraphicEditorReference adds column and length to a graphic-object reference and stores a
 * function name in a field it inherits from its base. Private fields marked DataMember are
 * serialized under the names given in their attributes.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using Kernel.Engine;

namespace Kernel.Messages
{
    [DataContract(Name = "RuntimeReference", Namespace = "Kernel.Messages")]
    public class RuntimeReference : EditorReference
    {
        /// <summary>
        /// Backing field for Source. It keeps the enum's default (zero) value when
        /// GetEngineRuntimeReference finds no matching engine name.
        /// </summary>
        private RuntimeSource m_eRuntimeSource;
        [DataMember(Name = "Source")]
        public RuntimeSource Source
        {
            get { return m_eRuntimeSource; }
            set { m_eRuntimeSource = value; }
        }

        /// <summary>
        /// Always returns a new RuntimeReference, even when the engine is null or its name is
        /// unknown. Callers get it typed as EditorReference and must cast it to read Source. Names
        /// must match a case label exactly, including case and spacing. For example, "Machine
        /// Learning" and "MachineLearning" both give MachineLearning, but "machine learning"
        /// matches nothing and leaves Source at its default.
        /// </summary>
        public static EditorReference GetEngineRuntimeReference(IEngine engine)
        {
            RuntimeReference runtimeRef = new RuntimeReference();

            string sRuntimeName = null;

            if (engine != null)
            {
                sRuntimeName = engine.EngineName;
            }

            // A null or empty name skips the switch, so Source stays at its default value.
            if (!string.IsNullOrEmpty(sRuntimeName))
            {
                switch (sRuntimeName)
				{
                    case "DataExchange":
                    case "Data Exchange":
                        runtimeRef.Source = RuntimeSource.DataExchange;
                        break;
                    
                    // This third spelling maps to the same DataExchange source as the two labels
                    // above it.
                    case "SmartViewDataExchange":
                        runtimeRef.Source = RuntimeSource.DataExchange;
                        break;

                    case "Graphics":
                        runtimeRef.Source = RuntimeSource.Graphics;
                        break;

                    case "System":
                        runtimeRef.Source = RuntimeSource.System;
                        break; 

                    case "VXL":
                        runtimeRef.Source = RuntimeSource.VXL;
                        break;

                    case "Driver":
                        runtimeRef.Source = RuntimeSource.Driver;
                        break;

                    case "Tunneling":
                        runtimeRef.Source = RuntimeSource.Tunneling;
                        break;

                    case "Database":
                        runtimeRef.Source = RuntimeSource.Database;
                        break;

                    case "History":
                        runtimeRef.Source = RuntimeSource.History;
                        break;

                    // Only the spaced form is accepted here. "OPCClient" would fall through with
                    // no match.
                    case "OPC Client":
                        runtimeRef.Source = RuntimeSource.OPC;
                        break;

                    case "OPC HDA Client":
                        runtimeRef.Source = RuntimeSource.OPCHDA;
                        break;

                    case "PI":
                        runtimeRef.Source = RuntimeSource.PI;
                        break;

                    case "Recipe":
                        runtimeRef.Source = RuntimeSource.Recipe;
                        break;

                    case "FunctionLibrary":
                        runtimeRef.Source = RuntimeSource.FunctionLibrary;
                        break;

                    case "Service":
                        runtimeRef.Source = RuntimeSource.Service;
                        break;

                    case "Trigger":
                        runtimeRef.Source = RuntimeSource.Trigger;
                        break;

                    case "MachineLearning":
                    case "Machine Learning":
                        runtimeRef.Source = RuntimeSource.MachineLearning;
                        break;

                    case "RuleBasedAdvancedSystem":
                    case "Rule Based Advanced System":
                        runtimeRef.Source = RuntimeSource.RuleBasedSystemAdvanced;
                        break;

                    case "Alarms":
                        runtimeRef.Source = RuntimeSource.Alarm;
                        break;

                    case "Report":
                    case "Reports":
                        runtimeRef.Source = RuntimeSource.Reports;
                        break;

                    case "OPC UA Client":
                        runtimeRef.Source = RuntimeSource.OPCUA_Client;
                        break;

                    case "OPC UA Server":
                        runtimeRef.Source = RuntimeSource.OPCUA_Server;
                        break;


                    // The switch has no default branch, so any unlisted name leaves Source
                    // unchanged.
                    case "Rule Based System":
                    case "RuleBasedSystem":
						runtimeRef.Source = RuntimeSource.RuleBasedSystemBasic;
						break;
				}
            }

            return runtimeRef;
        }
    }

    [DataContract(Name = "ScriptEditorReference", Namespace = "Kernel.Messages")]
    public class ScriptEditorReference: EditorReference
    {
        /// <summary>
        /// The four DataMember fields are serialized; m_sInfo is not, so it is not restored on
        /// deserialization.
        /// </summary>
        [DataMember(Name = "Name")]
        private string m_sName;
        [DataMember(Name = "Line")]
        private int m_iLine;
        [DataMember(Name = "Column")]
        private int m_iColumn;
        [DataMember(Name = "Length")]
        private int m_iLenght;

        private string m_sInfo;

        /// <summary>
        /// Every constructor first sets line, column and length to -1 and info to an empty string,
        /// then overwrites whichever values it receives. A -1 therefore means that position part
        /// was not supplied. This constructor leaves the name null.
        /// </summary>
        public ScriptEditorReference(int nLine)
        {
            m_iLine   = -1;
            m_iColumn = -1;
            m_iLenght = -1;
            m_sInfo   = "";

            m_iLine   = nLine;
        }

        public ScriptEditorReference(string name)
        {
            m_iLine   = -1;
            m_iColumn = -1;
            m_iLenght = -1;
            m_sInfo   = "";

            m_sName = name;
        }

        public ScriptEditorReference(string name, string info)
        {
            m_iLine   = -1;
            m_iColumn = -1;
            m_iLenght = -1;
            m_sInfo   = "";

            m_sName = name;
            m_sInfo = info;
        }

        public ScriptEditorReference(string name, int line, int column, int lenght, string info)
        {
            m_iLine   = -1;
            m_iColumn = -1;
            m_iLenght = -1;
            m_sInfo   = "";

            m_sName = name;
            m_iLine = line;
            m_iColumn = column;
            m_iLenght = lenght;
            m_sInfo = info;
        }

        public ScriptEditorReference(string name, int line, int column, int lenght)
        {
            m_iLine   = -1;
            m_iColumn = -1;
            m_iLenght = -1;
            m_sInfo   = "";

            m_sName   = name;
            m_iLine   = line;
            m_iColumn = column;
            m_iLenght = lenght;
        }

        public ScriptEditorReference(string name, int line, int column)
        {
            m_iLine   = -1;
            m_iColumn = -1;
            m_iLenght = -1;
            m_sInfo   = "";

            m_sName = name;
            m_iLine = line;
            m_iColumn = column;
        }

        public string Name
        {
            get { return m_sName; }
        }

        public int Line
        {
            get { return m_iLine; }
        }

        public int Column
        {
            get { return m_iColumn; }
        }

        public int Length
        {
            get { return m_iLenght; }
        }


        /// <summary>
        /// Equality uses name, length, line and column, but not the info text, so two references
        /// that differ only in info are equal. The name comparison uses string.Compare, which is
        /// culture-sensitive and treats two null names as equal. The type test also accepts
        /// subclasses of ScriptEditorReference.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ScriptEditorReference)
            {
                if (string.Compare(m_sName, ((ScriptEditorReference)obj).m_sName) != 0)
                    return false;

                if (m_iLenght != ((ScriptEditorReference)obj).m_iLenght)
                    return false;

                if (m_iLine != ((ScriptEditorReference)obj).m_iLine)
                    return false;

                if (m_iColumn != ((ScriptEditorReference)obj).m_iColumn)
                    return false;

                return true;
            }
            return false;
        }

        public override string GetReferenceInfo()
        {
            if (m_sInfo == "" || m_sInfo == "Line: -1")
            {
                return (string.Format(StringTable.ScriptEditorReference_Line, m_iLine.ToString()));
            }
            else
            {
                return m_sInfo;
            }
        }

        /// <summary>
        /// Combines the same four fields that Equals compares, multiplying by 397 before each XOR.
        /// The unchecked block lets the multiplication wrap on overflow instead of throwing. The
        /// name is hashed with the current culture to stay consistent with the culture-sensitive
        /// name comparison in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = m_sName == null ? 0 : StringComparer.CurrentCulture.GetHashCode(m_sName);
                hash = (hash * 397) ^ m_iLenght;
                hash = (hash * 397) ^ m_iLine;
                hash = (hash * 397) ^ m_iColumn;
                return hash;
            }
        }
    }

    [DataContract(Name = "ScriptGraphicEditorReference", Namespace = "Kernel.Messages")]
    public class ScriptGraphicEditorReference : GraphicEditorReference
    {
        /// <summary>
        /// Serialized under the same "Column" and "Length" names that ScriptEditorReference uses.
        /// </summary>
        [DataMember(Name = "Column")]
        private int m_iColumn;
        [DataMember(Name = "Length")]
        private int m_iLenght;

        /// <summary>
        /// Passes the graphic object, tag name and user-object flag to the base constructor, then
        /// sets the inherited m_sFunctionName. Column and length stay -1 because this overload
        /// takes neither.
        /// </summary>
        public ScriptGraphicEditorReference(string sGraphicObject, 
            string sFunction, string tagName = null, bool isUserObject = false)
            : base(sGraphicObject, tagName, isUserObject)
        {
            m_iColumn = -1;
            m_iLenght = -1;
            this.m_sFunctionName = sFunction;
        }

        /// <summary>
        /// Same as the previous constructor, but also passes the line number to the base
        /// constructor.
        /// </summary>
        public ScriptGraphicEditorReference(string sGraphicObject, int iLine, 
            string sFunction, string tagName = null, bool isUserObject = false)
            : base(sGraphicObject, iLine, tagName, isUserObject)
        {
            m_iColumn = -1;
            m_iLenght = -1;
            this.m_sFunctionName = sFunction;
        }

        public ScriptGraphicEditorReference(string graphicObjectName, int line,
            string function, int column, int length, string tagName = null, bool isUserObject = false)
            : base(graphicObjectName, line, tagName, isUserObject)
        {
            // These -1 defaults are overwritten on the next two lines by the caller's column and
            // length.
            m_iColumn = -1;
            m_iLenght = -1;

            m_iColumn = column;
            m_iLenght = length;
            m_sFunctionName = function;
        }

        /// <summary>
        /// Returns -1 unless the constructor that takes a column was used.
        /// </summary>
        public int Column
        {
            get { return m_iColumn; }
        }

        /// <summary>
        /// Returns -1 unless the constructor that takes a length was used.
        /// </summary>
        public int Length
        {
            get { return m_iLenght; }
        }

    }
}
