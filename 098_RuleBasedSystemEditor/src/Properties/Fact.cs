/*
 * Describes one fact of the rule-based system and reads its rows on demand from a database table,
 * a CSV file or a runtime tag, chosen by the Type string. Fields marked as data members are saved
 * and loaded with a data contract, and after loading OriginalName is set from Name so a later
 * rename can be compared with the loaded name. Most property setters act only when the value
 * differs, raising PropertyChanging before the field is written and PropertyChanged after it.
 * Clone and Copy route values through those setters, and Register/Unregister manage the two
 * events.
 */
using Kernel;
using Kernel.Collections;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.RuleBasedSystem;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace RuleBasedSystemEditor.Properties
{
    /// <summary>
    /// Only the fields marked DataMember below take part in the data contract. A data contract load
    /// does not run the constructor, so defaults set there are not applied to loaded facts, and
    /// members absent from the stored data keep the type's default value.
    /// </summary>
    [DataContract(Name = "Fact", Namespace = "RuleBasedSystemEditor.Properties")]

    public class Fact : IFact, INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Variables

        [DataMember(Name = "Name")]
        private string name;

        [DataMember(Name = "Enabled")]
        private bool enabled;

        [DataMember(Name = "Description")]
        private string description;

        /// <summary>
        /// GetValues compares this against "Database", "CSV" and "Tag" with exact, case-sensitive
        /// matching. Any other value, null included, gives an empty result.
        /// </summary>
        [DataMember(Name = "Type")]
        private string type;

        [DataMember(Name = "ClassCode")]
        private string classCode;

        /// <summary>
        /// The order of this list sets the column order of the database query, and its count is
        /// passed to the table read.
        /// </summary>
        [DataMember(Name = "ColumnsInfo")]
        private List<ColumnInfo> columnInfos;

        /// <summary>
        /// This field is not a data member. It is filled only by ResetOriginalName, or set to empty
        /// by the constructor.
        /// </summary>
        private string originalName;

        [DataMember(Name = "DbConnectionItem")]
        private string dbConnectionItem;

        [DataMember(Name = "DbTable")]
        private string dbTable;

        /// <summary>
        /// When true, csvPath is resolved against the rule-based system path before the file is
        /// read. The constructor sets it to true.
        /// </summary>
        [DataMember(Name = "CsvRelativePath")]
        private bool csvRelativePath;

        [DataMember(Name = "CsvPath")]
        private string csvPath;

        [DataMember(Name = "CsvSeparator")]
        private string csvSeparator;

        [DataMember(Name = "Tag")]
        private string tag;

        [DataMember(Name = "TagDataTypeClass")]
        private Dictionary<string, string> tagDataTypeClass;



        #endregion

        #region Properties
        /// <summary>
        /// Returns the default object text, which is the full type name rather than Name.
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                // Plain string inequality is used, so a change from null to an empty string counts
                // as a change and raises both events.
                if (this.name != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.name = value;
                    this.SetChanged(nameof(Name));
                }
            }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (this.enabled != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.enabled = value;
                    this.SetChanged(nameof(Enabled));
                }
            }
        }

        public string Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.description = value;
                    this.SetChanged(nameof(Description));
                }
            }
        }

        public string Type
        {
            get { return this.type; }
            set
            {
                if (type != value)
                {
                    this.SetChanging(nameof(Fact));
                    type = value;
                    this.SetChanged(nameof(Type));
                }
            }
        }

        public string ClassCode
        {
            get { return this.classCode; }
            set
            {
                if (this.classCode != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.classCode = value;
                    this.SetChanged(nameof(ClassCode));
                }
            }
        }

        public List<ColumnInfo> ColumnInfos
        {
            get
            {
                return this.columnInfos;
            }
            // Replaces the reference and raises no change events, unlike the scalar properties.
            set
            {
                this.columnInfos = value;
            }
        }


        /// <summary>
        /// Read-only. It changes only through ResetOriginalName, so edits to Name leave it as it
        /// was at load time or at the last reset.
        /// </summary>
        public string OriginalName
        { get { return this.originalName; } }

        public string DbConnectionItem
        {
            get { return this.dbConnectionItem; }
            set
            {
                if (this.dbConnectionItem != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.dbConnectionItem = value;
                    this.SetChanged(nameof(DbConnectionItem));
                }
            }
        }

        public string DbTable
        {
            get { return this.dbTable; }
            set
            {
                if (this.dbTable != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.dbTable = value;
                    this.SetChanged(nameof(DbTable));
                }
            }
        }

        public bool CsvRelativePath
        {
            get { return this.csvRelativePath; }
            set
            {
                if (this.csvRelativePath != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.csvRelativePath = value;
                    this.SetChanged(nameof(CsvRelativePath));
                }
            }
        }

        public string CsvPath
        {
            get { return this.csvPath; }
            set
            {
                if (this.csvPath != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.csvPath = value;
                    this.SetChanged(nameof(CsvPath));
                }
            }
        }

        public string CsvSeparator
        {
            get { return this.csvSeparator; }
            set
            {
                if (this.csvSeparator != value)
                {
                    this.SetChanging(nameof(Fact));
                    csvSeparator = value;
                    this.SetChanged(nameof(CsvSeparator));
                }
            }
        }

        public string Tag
        {
            get { return this.tag; }
            set
            {
                if (this.tag != value)
                {
                    this.SetChanging(nameof(Fact));
                    this.tag = value;
                    this.SetChanged(nameof(Tag));
                }
            }
        }

        /// <summary>
        /// Like ColumnInfos, this setter raises no change events. In this class the dictionary is
        /// only duplicated by Clone and Copy and emptied by Dispose.
        /// </summary>
        public Dictionary<string, string> TagDataTypeClass
        {
            get
            {
                return this.tagDataTypeClass;
            }
            set
            {
                this.tagDataTypeClass = value;
            }
        }


        #endregion

        #region Methods


        /// <summary>
        /// Looks up the runtime tag by name and passes it to the overload. If the lookup yields
        /// null, the overload returns an empty list.
        /// </summary>
        public List<List<object>> GetTagValues(string tagName)
        {
            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);
            return this.GetTagValues(tag);
        }

        /// <summary>
        /// Builds a list of rows from a tag tree by recursion. A single tag gives one row, a vector
        /// gives the rows of all its children, and a manager gives one flat row.
        /// </summary>
        public List<List<object>> GetTagValues(ITypeString tag)
        {
            List<List<object>> Values = new List<List<object>>();

            // Null and dummy tags, and tags that match none of the three kinds below, give an
            // empty list.
            if (tag != null && !TagManager.IsDummyTag(tag))
            {
                // This test runs first, so an object that is both a tag and a vector is treated as
                // one tag. The row has four cells: the partial path of its name, the value, the
                // quality as an integer and the timestamp.
                if (tag is ITag t)
                {
                    List<object> Objs = new List<object>() { Paths.GetParcialPath(t.Name.ValueString), t.Value.Value, t.Quality.ValueInt, t.Timestamp.ValueDateTime };
                    Values.Add(Objs);
                }
                else if (tag is AbstractVector v)
                {
                    // The child results are concatenated. For example, a vector holding two tags
                    // and a vector with three tags gives five rows.
                    foreach (AbstractTypeString at in v.GetTags())
                    {
                        List<List<object>> values = this.GetTagValues(at);
                        if (values.Count > 0)
                        {
                            Values.AddRange(values);
                        }
                    }
                }
                else if (tag is TagManager m)
                {
                    // Every cell of every child row goes into one list. For example, a manager
                    // with two plain tags gives a single row of eight cells: path, value, quality
                    // and timestamp, twice.
                    IList<object> Tags = m.Tags;
                    List<object> LObj = new List<object>();
                    foreach (object o in Tags)
                    {
                        if (o is ITypeString ats)
                        {
                            List<List<object>> values = this.GetTagValues(ats);
                            foreach (List<object> list in values)
                            {
                                foreach (object obj in list)
                                {
                                    LObj.Add(obj);
                                }
                            }
                        }
                    }
                    // The row is added even when no child produced cells, so a manager that has no
                    // usable children gives one empty row.
                    Values.Add(LObj);
                }
            }

            return Values;
        }

        public List<List<object>> GetValues()
        {
            List<List<object>> Values = new List<List<object>>();
            // Each branch replaces the empty list made above, and a Type with no matching case
            // returns that empty list.
            switch (this.Type)
            {
                case "Database":
                    // An empty or null table name skips the read and returns no rows.
                    if (!string.IsNullOrEmpty(this.dbTable))
                    {
                        // A new DatabaseManager is opened on every call and closed right after the
                        // read, even if ReadTable throws.
                        var dbm = new DatabaseManager(this.dbConnectionItem);

                        string clo = "";

                        // Joins the column names with ", ". For example, columns Id and Price give
                        // "Id, Price", and the first name gets no leading separator.
                        foreach (ColumnInfo info in this.columnInfos)
                        {
                            clo += (string.IsNullOrEmpty(clo) ? "" : ", ") + info.Name;
                        }

                        try
                        {
                            // The empty string is passed as the third argument, and the column
                            // count tells the reader how many cells to take per row.
                            Values = dbm.ReadTable(this.dbTable, clo, "", this.columnInfos.Count);
                        }
                        finally
                        {
                            dbm.Close();
                        }
                    }
                    break;
                case "CSV":

                    string error = "";

                    string r = this.csvPath;
                    // A relative path is combined with the rule-based system path. Otherwise
                    // csvPath is used as given.
                    if (this.csvRelativePath)
                    {
                        r = Paths.GetPathAbsolutFromProjectPath(r, relativeTo: Paths.RuleBasedSystemPath);
                    }

                    Values = FileHelper.GetCsvValues(r, this.csvSeparator, onlyHeaders: false, errors: ref error, filter: "", typeAndDate: null, headers: null);

                    // Strips only the first column whose header cell is an empty string, from
                    // every row. The loop breaks right after the removal, so a second empty header
                    // stays. An empty result or a null first row skips the loop.
                    for (int i = 0; Values.Count > 0 && Values[0] != null && i < Values[0].Count; i++)
                    {
                        if (Values[0] != null)
                        {
                            // Only string cells are checked, so a null header cell is not a string
                            // and its column is kept.
                            if (Values[0][i] is string header && string.IsNullOrEmpty(header))
                            {
                                foreach (List<object> o in Values)
                                {
                                    o.RemoveAt(i);
                                }

                                break;
                            }
                        }
                    }
                    break;
                case "Tag":

                    // Reads using the stored tag name, through the overload that looks the tag up
                    // at run time.
                    Values = this.GetTagValues(this.Tag);

                    break;
            }

            return Values;
        }

        /// <summary>
        /// Runs after a data contract load. Because the constructor is skipped, this is where
        /// OriginalName gets the loaded Name.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            this.ResetOriginalName();
        }

        /// <summary>
        /// Makes the current Name the new baseline, and should be called after a rename has been
        /// accepted.
        /// </summary>
        public void ResetOriginalName()
        {
            this.originalName = this.Name;
        }

        /// <summary>
        /// The new instance has no event subscribers, so the setters raise nothing. Its
        /// OriginalName stays empty because the constructor sets it so and ResetOriginalName is not
        /// called. The list and dictionary containers are new, so adding or removing items in one
        /// fact does not change the other.
        /// </summary>
        public Fact Clone()
        {
            return new Fact
            {
                Name = Name,
                Description = Description,
                Enabled = Enabled,
                Type = Type,
                DbConnectionItem = DbConnectionItem,
                DbTable = DbTable,
                ClassCode = ClassCode,
                ColumnInfos = this.ColumnInfos != null ? new List<ColumnInfo>(this.ColumnInfos) : null,
                CsvRelativePath = CsvRelativePath,
                CsvPath = CsvPath,
                CsvSeparator = CsvSeparator,
                TagDataTypeClass = this.TagDataTypeClass != null ? new Dictionary<string, string>(this.TagDataTypeClass) : null,
                Tag = Tag,
            };
        }

        /// <summary>
        /// A null argument leaves this fact unchanged. Each value goes through its setter, so every
        /// value that differs raises events to this instance's subscribers. OriginalName and the
        /// event subscriptions are not copied.
        /// </summary>
        public void Copy(Fact fact)
        {
            if (fact != null)
            {
                this.Name = fact.Name;
                this.Description = fact.Description;
                this.Enabled = fact.Enabled;
                this.Type = fact.Type;
                this.DbConnectionItem = fact.DbConnectionItem;
                this.DbTable = fact.DbTable;
                this.ClassCode = fact.ClassCode;
                this.ColumnInfos = fact.ColumnInfos != null ? new List<ColumnInfo>(fact.ColumnInfos) : null;
                this.CsvRelativePath = fact.CsvRelativePath;
                this.CsvPath = fact.CsvPath;
                this.CsvSeparator = fact.CsvSeparator;
                this.TagDataTypeClass = fact.TagDataTypeClass != null ? new Dictionary<string, string>(fact.TagDataTypeClass) : null;
                this.Tag = fact.Tag;
            }
        }

        #endregion

        #region Notifications

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Null-conditional invoke, so raising with no subscribers does nothing.
        /// </summary>
        protected void SetChanged(string prop)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
        /// <summary>
        /// While the application is being validated, nothing is subscribed. Otherwise any handler
        /// with the same method is removed first, so registering the same handler twice leaves one
        /// subscription.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (!LogicalCompiler.ValidatingApplication && this.PropertyChanged != null)
            {
                this.UnregisterOnPropertyChanged(handler);
            }
            if (!LogicalCompiler.ValidatingApplication) this.PropertyChanged += handler;
        }
        /// <summary>
        /// Walks a snapshot of the invocation list and removes every entry whose method matches the
        /// handler.
        /// </summary>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.PropertyChanged != null)
            {
                Delegate[] Old_Delegates = this.PropertyChanged.GetInvocationList();

                for (int k = 0; k < Old_Delegates.Length; k++)
                {
                    Delegate TemporalDelegate = Old_Delegates[k];
                    // Only Method is compared, not Target, so handlers bound to the same method on
                    // different objects are all removed.
                    if (TemporalDelegate.Method == handler.Method)
                    {
                        this.PropertyChanged -= (PropertyChangedEventHandler)TemporalDelegate;
                    }
                }
            }
        }
        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// The arguments are always built, even when there are no subscribers.
        /// </summary>
        protected void SetChanging(string name)
        {
            PropertyChangingEventArgs args = new PropertyChangingEventArgs(name);
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, args);
            }
        }
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging.Invoke(this, args);
            }
        }
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (!LogicalCompiler.ValidatingApplication && this.PropertyChanging != null)
            {
                this.UnregisterOnPropertyChanging(handler);
            }
            if (!LogicalCompiler.ValidatingApplication) this.PropertyChanging += handler;
        }
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.PropertyChanging != null)
            {
                Delegate[] Old_Delegates = this.PropertyChanging.GetInvocationList();

                for (int k = 0; k < Old_Delegates.Length; k++)
                {
                    Delegate TemporalDelegate = Old_Delegates[k];
                    if (TemporalDelegate.Method == handler.Method)
                    {
                        this.PropertyChanging -= (PropertyChangingEventHandler)TemporalDelegate;
                    }
                }
            }
        }

        #endregion

        #region IDispose

        private bool _disposed = false;

        private bool _disposing = false;

        /// <summary>
        /// Returns at once if already disposed, so a second call does nothing. The two bool fields
        /// are never changed by the setters.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }

            if (this._disposing)
            {
                return;
            }

            // Writes fields directly, bypassing the setters, so no change events fire. The enabled
            // and csvRelativePath values are left as they are.
            if (disposing)
            {
                this.name = null;
                this.type = null;
                this.classCode = null;
                this.dbConnectionItem = null;
                this.dbTable = null;
                this.csvPath = null;
                this.csvSeparator = null;
                this.description = null;
                this.tag = null;

                // The list is cleared before it is released, so any other holder of the same list
                // reference sees it empty. Lists made by Clone or Copy are separate and stay
                // intact.
                if (this.columnInfos != null)
                {
                    this.columnInfos.Clear();
                    this.columnInfos = null;
                }
                if (this.tagDataTypeClass != null)
                {
                    this.tagDataTypeClass.Clear();
                    this.tagDataTypeClass = null;
                }
            }

            // Set even when disposing is false, so a later call with true will not clear the
            // fields.
            this._disposed = true;
            this._disposing = false;
        }

        /// <summary>
        /// Only direct construction applies these defaults. A new fact starts enabled, with an
        /// empty column list, an empty OriginalName and relative CSV paths.
        /// </summary>
        public Fact()
        {
            this.enabled = true;
            this.columnInfos = new List<ColumnInfo>();
            this.originalName = "";
            this.csvRelativePath = true;
        }
        #endregion
    }
}
