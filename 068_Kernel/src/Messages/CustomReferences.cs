/*
 * Defines four kinds of EditorReference, each describing a location inside a different kind of
 * edited document and turning it into display text through GetReferenceInfo. The recipe reference
 * holds a document name, an optional tag and a line. The report reference holds text coordinates
 * (line, column, length, name, position) alongside table coordinates (row group, row, cell,
 * inline, cell inline). The rule-based reference holds a line, column, length and flag, and the V2
 * report reference holds only text. Across these types, -1 marks a coordinate that was not
 * supplied. Only the recipe reference defines its own equality and hash code here.
 */
using System;
namespace Kernel.Messages
{
    [System.Runtime.Serialization.DataContract(Name = "RecipeEditorReference", Namespace = "Kernel.Messages")]
    public class RecipeEditorReference : EditorReference
    {
        /// <summary>
        /// None of these fields carries a DataMember attribute, so a DataContractSerializer does
        /// not write them as part of this contract.
        /// </summary>
        string doc_name;
        string info;
        int line;

        public RecipeEditorReference(string docName) { 
            this.doc_name = docName; 
            // Only this constructor and the info-taking one mark the line as absent with -1; info
            // is left null here.
            this.line = -1;
        }
        public RecipeEditorReference(string docName, string info) {
            this.doc_name = docName;
            this.info = info;
            this.line = -1;
        }
        /// <summary>
        /// The info field stays null, so GetReferenceInfo for such a reference returns just the
        /// document name.
        /// </summary>
        public RecipeEditorReference(string docName, int line) { 
            this.doc_name = docName;
            this.line = line; 
        }

        public int Line { 
            get { return this.line; }
            set { this.line = value; }
        }
        public string Info {
            get { return this.info; }
            set { this.info = value; }
        }

        /// <summary>
        /// Only the three listed tags are appended to the document name. For example, doc_name
        /// "Mix" with info "TriggerSave" gives "Mix - TriggerSave", while info "Other" or null
        /// gives "Mix". The line number never appears in the text.
        /// </summary>
        public override string GetReferenceInfo()
        {
            if (this.info == "TriggerLoad")
                return this.doc_name + " - " + this.info;
            if (this.info == "TriggerSave")
                return this.doc_name + " - " + this.info;
            if (this.info == "SmartItem")
                return this.doc_name + " - " + this.info;
            return this.doc_name;
        }

        public override bool Equals(object obj) {
            // The loop runs at most once, because every path either breaks out or returns; it
            // serves as a block that any mismatch can leave early. It also rejects null and other
            // types. This instance's doc_name must be non-null, because CompareTo is called on it.
            while (obj is RecipeEditorReference)
            {
                // CompareTo compares with the current culture, which is why GetHashCode hashes
                // doc_name with StringComparer.CurrentCulture, so that equal references hash
                // alike.
                if (this.doc_name.CompareTo(((RecipeEditorReference)obj).doc_name) != 0) break;
                if (this.info != ((RecipeEditorReference)obj).info) break;
                if (this.line != ((RecipeEditorReference)obj).line) break;
                return true;
            }
            return false;
        }
        public override int GetHashCode() {
            // The hash mixes name, info and line as (h(name)*31 + h(info))*31 + line. A null part
            // counts as 0, so a reference with only a line of -1 hashes to -1.
            int hash = this.doc_name == null ? 0 : StringComparer.CurrentCulture.GetHashCode(this.doc_name);
            hash = hash * 31 + (this.info == null ? 0 : this.info.GetHashCode());
            // Large hashes wrap around under the default unchecked arithmetic instead of failing.
            return hash * 31 + this.line;
        }
    }

    [System.Runtime.Serialization.DataContract(Name = "ReportEditorReference", Namespace = "Kernel.Messages")]
    public class ReportEditorReference : EditorReference
    {
        [System.Runtime.Serialization.DataMember(Name = "Line")]
        private int line;
        [System.Runtime.Serialization.DataMember(Name = "Column")]
        private int column;
        [System.Runtime.Serialization.DataMember(Name = "Length")]
        private int length;
        [System.Runtime.Serialization.DataMember(Name = "Name")]
        private string name;
        [System.Runtime.Serialization.DataMember(Name = "Position")]
        private int position;
        [System.Runtime.Serialization.DataMember(Name = "RowGroup")]
        private int row_group;
        [System.Runtime.Serialization.DataMember(Name = "Row")]
        private int row;
        [System.Runtime.Serialization.DataMember(Name = "Cell")]
        private int cell;
        [System.Runtime.Serialization.DataMember(Name = "Inline")]
        private int inline;
        [System.Runtime.Serialization.DataMember(Name = "CellInline")]
        private int cell_inline;
        /// <summary>
        /// The info field has no DataMember attribute, so it is not part of the serialized
        /// contract. Deserialization does not run these constructors, so unserialized fields come
        /// back with default values rather than the -1 and "" set below.
        /// </summary>
        private string info;

        /// <summary>
        /// Every constructor first resets all ten fields to -1 or "" and then overwrites only its
        /// own arguments. Any coordinate a constructor does not take therefore reads back as -1.
        /// </summary>
        public ReportEditorReference()
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;
        }

        /// <summary>
        /// The line is assigned after the reset block; assigning it earlier would be undone by that
        /// block.
        /// </summary>
        public ReportEditorReference(int line)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.line = line;
        }
        /// <summary>
        /// This constructor and the ten-argument one are the only ones that set row and cell. Info
        /// stays "", so the Table text in GetReferenceInfo is not produced by a reference built
        /// here.
        /// </summary>
        public ReportEditorReference(int row, int cell)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.row = row;
            this.cell = cell;
        }
        public ReportEditorReference(int line, int column, int length, string name, int position)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.line = line;
            this.column = column;
            this.length = length;
            this.name = name;
            this.position = position;
        }
        /// <summary>
        /// Unlike the overloads on either side, this one leaves position at -1.
        /// </summary>
        public ReportEditorReference(int line, int column, int length, string name, string info)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.line = line;
            this.column = column;
            this.length = length;
            this.name = name;
            this.info = info;
        }
        public ReportEditorReference(int line, int column, int length, string name, int position, string info)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.info = info;
            this.line = line;
            this.column = column;
            this.length = length;
            this.name = name;
            this.position = position;
        }
        public ReportEditorReference(string info)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.info = info;
        }
        /// <summary>
        /// This carries the same data as the five-argument overload that ends with info, with info
        /// moved to the front; position again stays -1.
        /// </summary>
        public ReportEditorReference(string info, int line, int column, int length, string name)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.info = info;
            this.line = line;
            this.column = column;
            this.length = length;
            this.name = name;
        }
        /// <summary>
        /// The parameter order differs from the field order: rowGroup comes before length. Callers
        /// must pass arguments in this order. Position is not taken and remains -1.
        /// </summary>
        public ReportEditorReference(int line, int column, int rowGroup, int length, int row, int cell, int inline, int cellInline, string name, string info)
        {
            this.info = "";
            this.line         = -1;
            this.column       = -1;
            this.length       = -1;
            this.name         = "";
            this.position     = -1;

            this.row_group    = -1;
            this.row          = -1;
            this.cell         = -1;
            this.inline       = -1;
            this.cell_inline  = -1;

            this.info = info;
            this.line = line;
            this.column = column;
            this.length = length;
            this.row_group = rowGroup;
            this.row = row;
            this.cell = cell;
            this.inline = inline;
            this.cell_inline = cellInline;
            this.name = name;
        }

        public int Line { get { return this.line; } }
        public int Inline { get { return this.inline; } }
        public int CellInline { get { return this.cell_inline; } }
        public int Column { get { return this.column; } }
        public int Length { get { return this.length; } }
        public int RowGroup { get { return this.row_group; } }
        public int Row { get { return this.row; } }
        public int Cell { get { return this.cell; } }
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }
        public int Position {
            get { return this.position; }
            set { this.position = value; }
        }

        public override string GetReferenceInfo()
        {
            if (this.line != -1 && this.info == "FDocument") return string.Format(ConfigSuite.Internationalization.StringTable.ReportEditorReference_Info, this.line.ToString());
            // Requires both row and cell to be set and info to be "Table". Of the constructors
            // here, only the ten-argument one can supply all three.
            if (this.row != -1 && this.cell != -1 && this.info == "Table") return string.Format(ConfigSuite.Internationalization.StringTable.TableReportEditorReference_Info, this.row.ToString(), this.cell.ToString());
            // Any other combination shows info unchanged, which is "" for the constructors that
            // take no info.
            return this.info;
        }
    }

    [System.Runtime.Serialization.DataContract(Name = "ReportV2EditorReference", Namespace = "Kernel.Messages")]
    public class ReportV2EditorReference : EditorReference
    {
        string info;
        /// <summary>
        /// The text is stored as given, so a null argument makes GetReferenceInfo return null.
        /// </summary>
        public ReportV2EditorReference(string info) { this.info = info; }
        public override string GetReferenceInfo() { return this.info; }
    }

    [System.Runtime.Serialization.DataContract(Name = "RuleBasedSystemEditorReference", Namespace = "Kernel.Messages")]
    public class RuleBasedSystemEditorReference : EditorReference
    {
        [System.Runtime.Serialization.DataMember(Name = "Column")]
        private int column;
        [System.Runtime.Serialization.DataMember(Name = "Length")]
        private int length;
        [System.Runtime.Serialization.DataMember(Name = "Line")]
        private int line;
        [System.Runtime.Serialization.DataMember(Name = "Flag")]
        private bool flag;
        private string info;

        public RuleBasedSystemEditorReference()
        {
            this.info = "";
            this.column = -1;
            this.length = -1;
            this.line = -1;
        }
        /// <summary>
        /// Flag is not assigned here or in the parameterless constructor, so it keeps its default
        /// of false.
        /// </summary>
        public RuleBasedSystemEditorReference(string info) {
            this.column = -1;
            this.length = -1;
            this.line = -1;
            this.info = info;
        }
        /// <summary>
        /// This is the only constructor that sets the flag. It applies no -1 defaults, so every
        /// coordinate comes straight from the caller.
        /// </summary>
        public RuleBasedSystemEditorReference(string info, int line, int column, int length, bool flag) { 
            this.info = info;
            this.line = line;
            this.column = column;
            this.length = length;
            this.flag = flag;
        }

        public bool Flag { 
            get { return this.flag; }
            set { this.flag = value; }
        }
        public int Column { get { return this.column; } }
        public int Length { get { return this.length; } }
        public int Line {
            get { return this.line; }
            set { this.line = value; }
        }

        /// <summary>
        /// Only info is shown; line, column, length and flag stay available through the properties
        /// for callers that need the position.
        /// </summary>
        public override string GetReferenceInfo() { return this.info; }
    }
}
