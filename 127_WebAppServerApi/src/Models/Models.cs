/*
 * Defines seven plain data classes whose public properties each read and write one private backing
 * field, with no validation or logic between them. No class refers to another, and no order of
 * calls is needed; an unset field reads as null, zero or false. Array properties store and return
 * the caller's array reference, so later changes to that array show through the model.
 */
using System;

namespace WebAppServerApi.Models
{
    /// <summary>
    /// Carries a single Property/Value pair and also two arrays, PropKeys and PropValues. Nothing
    /// here checks that the arrays have equal length or that Index falls inside either, so any such
    /// rule must be kept by the code that reads them.
    /// </summary>
    public class DynamicTagModel
    {
        string t_Tag;
        string t_prop;
        object t_val;
        string[] t_propKeys;
        object[] t_propValues;
        int t_index;
        string t_propName;
        public string TagName
        {
            get { return t_Tag; }
            set { t_Tag = value; }
        }
        public string Property
        {
            get { return t_prop; }
            set { t_prop = value; }
        }
        public object Value
        {
            get { return t_val; }
            set { t_val = value; }
        }
        public string[] PropKeys
        {
            get { return t_propKeys; }
            set { t_propKeys = value; }
        }
        public object[] PropValues
        {
            get { return t_propValues; }
            set { t_propValues = value; }
        }
        public int Index
        {
            get { return t_index; }
            set { t_index = value; }
        }
        public string PropertyName
        {
            get { return t_propName; }
            set { t_propName = value; }
        }
    }
    /// <summary>
    /// Priority, TimeToLevelUp and Time are ints and Limit, Variance and Deadband are doubles. All
    /// are stored as given: negative values, NaN or infinity pass through unchanged, and Limit is
    /// never checked against Deadband.
    /// </summary>
    public class AlarmModel
    {
        string t_Tag;
        string t_message;
        int t_priority;
        double t_limit;
        double t_var;
        int t_timeToLevelUp;
        int t_time;
        double t_deadband;
        public string Tag
        {
            get { return t_Tag; }
            set { t_Tag = value; }
        }
        public string Message
        {
            get { return t_message; }
            set { t_message = value; }
        }
        public int Priority
        {
            get { return t_priority; }
            set { t_priority = value; }
        }
        public double Limit
        {
            get { return t_limit; }
            set { t_limit = value; }
        }
        public double Variance
        {
            get { return t_var; }
            set { t_var = value; }
        }
        public int TimeToLevelUp
        {
            get { return t_timeToLevelUp; }
            set { t_timeToLevelUp = value; }
        }
        public int Time
        {
            get { return t_time; }
            set { t_time = value; }
        }
        public double Deadband
        {
            get { return t_deadband; }
            set { t_deadband = value; }
        }
    }
    /// <summary>
    /// Satisfies and ExcludeMembers default to false, so a model built without setting them reads
    /// false for both. PropValues stays null until assigned.
    /// </summary>
    public class SVTagModel
    {
        string t_Tag;
        string t_PropKey;
        string[] t_PropValues;
        bool t_satisfies;
        bool t_exclude;
        public string TagName
        {
            get { return t_Tag; }
            set { t_Tag = value; }
        }
        public string PropKey
        {
            get { return t_PropKey; }
            set { t_PropKey = value; }
        }
        public string[] PropValues
        {
            get { return t_PropValues; }
            set { t_PropValues = value; }
        }
        public bool Satisfies
        {
            get { return t_satisfies; }
            set { t_satisfies = value; }
        }
        public bool ExcludeMembers
        {
            get { return t_exclude; }
            set { t_exclude = value; }
        }
    }
    /// <summary>
    /// Holds only a tag name. A null or empty TagName is stored as is.
    /// </summary>
    public class SVTagDocumentModel
    {
        string t_tag;
        public string TagName
        {
            get { return t_tag; }
            set { t_tag = value; }
        }
    }
    /// <summary>
    /// TagToCopy and TagToPaste are never compared, so the same name in both, or null in either, is
    /// stored without complaint. CopyAllProperties defaults to false.
    /// </summary>
    public class SVTagCopyModel
    {
        string t_tagToCopy;
        string t_tagToPaste;
        bool t_copyAllProp;
        public string TagToCopy
        {
            get { return t_tagToCopy; }
            set { t_tagToCopy = value; }
        }
        public string TagToPaste
        {
            get { return t_tagToPaste; }
            set { t_tagToPaste = value; }
        }
        public bool CopyAllProperties
        {
            get { return t_copyAllProp; }
            set { t_copyAllProp = value; }
        }
    }
    /// <summary>
    /// Type is a free string, not checked against any fixed set. Dim1, Dim2 and Dim3 are
    /// independent ints that default to zero and accept negative values.
    /// </summary>
    public class ManipulateRuntimeModel
    {
        string t_docName;
        string t_tagName;
        string t_type;
        int t_dim1;
        int t_dim2;
        int t_dim3;
        public string DocName
        {
            get { return t_docName; }
            set { t_docName = value; }
        }
        public string TagName
        {
            get { return t_tagName; }
            set { t_tagName = value; }
        }
        public string Type
        {
            get { return t_type; }
            set { t_type = value; }
        }
        public int Dim1
        {
            get { return t_dim1; }
            set { t_dim1 = value; }
        }
        public int Dim2
        {
            get { return t_dim2; }
            set { t_dim2 = value; }
        }
        public int Dim3
        {
            get { return t_dim3; }
            set { t_dim3 = value; }
        }
    }
    /// <summary>
    /// TagsName keeps the caller's array directly, so duplicate or null entries are kept. Editing
    /// that array after assignment changes what the model returns.
    /// </summary>
    public class TagsGroupModel
    {
        string t_GrpName;
        string[] t_tags;
        public string GroupName
        {
            get { return t_GrpName; }
            set { t_GrpName = value; }
        }
        public string[] TagsName
        {
            get { return t_tags; }
            set { t_tags = value; }
        }
    }
}
