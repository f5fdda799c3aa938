/*
 * Keeps a library of function elements, each a signature plus code, and renders them into one
 * source text, a signature line, a code line and a blank line per element. The element list and
 * that text are the shared state: the text is rebuilt from the list when it is empty, and only the
 * text is a data member. Before serialization, a document whose text is empty is filled with three
 * test entries. Elements are offered to the editor as logical objects and are found by tag
 * searches that match the function name in a signature.
 */
namespace ZentaDex
{
    using Kernel.Engine;
    using Kernel.Messages;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Editors;
	
    [DataContract(Name = "ZentaDexDocument", Namespace = "ZentaDex")]
	public class ZentaDexDocument : AbstractDocument
	{
	    #region Test
        /// <summary>
        /// Load logical objects for editor tests
        /// </summary>
        public void LoadObjects()
        {
            // Runs only while no list exists, so it never overwrites elements added through
            // FunctionLibraryElements. The text is built in insertion order with CRLF line ends,
            // not sorted.
            if(functionLibraryElements == null) {
                sourceCode = "";
                functionLibraryElements = new List<ZentaDexElement>();
                ZentaDexElement element_1 = new ZentaDexElement();
                element_1.Signature = "int sum(int a, int b)";
                element_1.Code = "{//JallaTra};";
                functionLibraryElements.Add(element_1);
                sourceCode += element_1.Signature + "\r\n";
                sourceCode += element_1.Code + "\r\n\r\n";
                ZentaDexElement element_2 = new ZentaDexElement();
                element_2.Signature = "float sum(float a, float b)";
                element_2.Code = "{//JallaTra};";
                functionLibraryElements.Add(element_2);
                sourceCode += element_2.Signature + "\r\n";
                sourceCode += element_2.Code + "\r\n\r\n";
                ZentaDexElement element_3 = new ZentaDexElement();
                element_3.Signature = "string sum(string a, string b)";
                element_3.Code = "{//JallaTra};";
                functionLibraryElements.Add(element_3);
                sourceCode += element_3.Signature + "\r\n";
                sourceCode += element_3.Code + "\r\n\r\n";
            }
        }
        #endregion

        /// <summary>
        /// Orders by Signature, so the test entries come out "float sum…", "int sum…", "string
        /// sum…". With no list, sourceCode keeps its current value.
        /// </summary>
        private void SortSourceCode()
        {
            if(functionLibraryElements != null) {
                sourceCode = "";
                foreach(var element in functionLibraryElements.OrderBy(x => x.Signature)) {
                    sourceCode += element.Signature + "\r\n";
                    sourceCode += element.Code + "\r\n\r\n";
                }
            }
        }

        /// <summary>
        /// Creates a new scripts document
        /// </summary>
        public ZentaDexDocument()
        {
            Closed += new EventHandler(ZentaDexDocument_Closed);
            IsReadOnly = true;
		}
        
        void ZentaDexDocument_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets/Sets the code (contained in this script)
        /// </summary>
        public string SourceCode
        {
            get
            {
                // Rebuilt lazily only when null or empty, so assigning "" through the setter makes
                // the next read regenerate the text from the elements.
                if(string.IsNullOrEmpty(sourceCode))
                    SortSourceCode();
                return sourceCode;
            }
            set
            {
                sourceCode = value;
                base.SetChanged("SourceCode");
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Always false, whatever SetChanged reported, so the document never counts as
                // having unsaved edits.
                return false;
            }
        }
        /// <summary>
        /// Not a data member, so a data contract round trip carries only sourceCode; this list
        /// stays null until FunctionLibraryElements or LoadObjects creates it.
        /// </summary>
        List<ZentaDexElement> functionLibraryElements;

        [DataMember(Name = "SourceCode")]
        private string sourceCode = "";

        /// <summary>
        /// Define the logical objects to show at the logical objects selector of the editor
        /// </summary>
        /// <returns></returns>
        public override IList<object> getLogicalObjects()
        {
            // Returns a new list, empty when no elements exist, so callers cannot alter the
            // library through it.
            List<object> temp = new List<object>();
            if(functionLibraryElements != null) {
                foreach(ZentaDexElement var in functionLibraryElements) {
                    temp.Add(var);
                }
            }
            return temp;
        }

        /// <summary>
        /// Defines the descriptions for the logical objects to be presented on comboboxes.
        /// </summary>
        /// <param name="logicalObject"></param>
        /// <returns></returns>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            var obj = logicalObject as ZentaDexElement;
            if(obj != null)
                return obj.Signature;
            return logicalObject.ToString();
        }

        public override void Subscribe(IEngine eng, bool activate)
        {
            base.Subscribe(eng, activate);
        }

        /// <summary>
        /// Creates the list on first access so callers can add to it; SortSourceCode and SearchTags
        /// only see elements once it exists.
        /// </summary>
        public List<ZentaDexElement> FunctionLibraryElements {
            get {
                if(functionLibraryElements == null)
                    functionLibraryElements = new List<ZentaDexElement>();
                return functionLibraryElements;
            }
        }

        [OnSerializing()]
        void OnSerializingMethod(StreamingContext context)
        {
            // Runs before serialization, so a document with no element list and no source text gets
            // the test entries. Their text is then written into the serialized SourceCode.
            if(string.IsNullOrEmpty(sourceCode))
                LoadObjects();
        }

        #region IScriptManager Members

        public override System.Collections.Generic.List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            #region Check Parameters
            System.Collections.Generic.List<MessageData> list = new System.Collections.Generic.List<MessageData>();
            // Returns no matches for an empty entry, any '@', or a dotted entry that does not
            // contain FullNameDocument; "Lib.sum" passes when FullNameDocument is "Lib".
            if(string.IsNullOrEmpty(searchEntry) ||
               searchEntry.Contains('@') ||
               (searchEntry.Contains('.') && !searchEntry.Contains(this.FullNameDocument)))
                return list;
            #endregion
            SearchTags(searchEntry, "", list,GetEditorReference(), isCaseSensitive, isMatchWholeWord);
            return list;
        }

        public override void SearchTags(string searchEntry, string property, System.Collections.Generic.List<MessageData> list, EditorReference ed,
                                        bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1,
                                        int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            if(functionLibraryElements == null)
                return;
            foreach(var function in functionLibraryElements) {

                // An entry without a dot is matched by name prefix; a dotted entry goes through
                // the qualified path below.
                bool disableRegex = true;
                string textToSearch = searchEntry;

                if(textToSearch.Contains(".")) {
                    disableRegex = false;
                }
                if(disableRegex) {
                    // Compares against the second space-separated token of the lowercased
                    // signature: "int sum(int a, int b)" gives "sum(int", which "su" matches. An
                    // entry equal to the document name matches the first function. A signature
                    // without a space yields "", which every entry fails unless it is empty.
                    if(searchEntry.Trim().ToLower() != this.Name.ToLower() &&
                        !(function.Signature.ToLower().Split(' ').ElementAtOrDefault(1) ?? "").StartsWith(searchEntry.ToLower())) {
                        continue;
                    }
                    // Returns on the first match, so at most one reference is added, named after
                    // the document.
                    list.Add(CreateTagReference(this.Name, new FunctionLibraryEditorReference(function.Signature)));
                    return;
                }
                // Strips the parameter list, then everything through the first dot: "Lib.sum(1,2)"
                // becomes "Lib.sum", then "sum".
                textToSearch = textToSearch.Trim();
                if(textToSearch.Contains("(")) {
                    textToSearch = textToSearch.Remove(textToSearch.IndexOf("("));
                }
                if(textToSearch.Contains(".")) {
                    textToSearch = textToSearch.Substring(textToSearch.IndexOf(".") + 1);
                }
                if((function.Signature.ToLower().Split(' ').ElementAtOrDefault(1) ?? "").StartsWith(textToSearch.ToLower())) {
                    // Only the first matching function is reported, named by its full signature.
                    list.Add(CreateTagReference(function.Signature, function.GetEditorReference()));
                    return;
                }

            }
        }

        #endregion
    }

}
