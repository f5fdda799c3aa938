/*
 * Holds one tag index entry of a chart: the index text, the tag name, the tag property to
 * subscribe to, a series number, an index and an index type. The constructor sets all six values.
 * Each one can then be read or replaced through a plain get/set property, with no checks and no
 * change notification.
 */
using System;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// Used for binding scripting tags (indexes tags in chart) to the DataGrid.
    /// Item is monitoring by ChartEditor and List of tags in ChartDialog.
    /// </summary>
    public class ChartVectorIndexItem
    {
        private string _tagIndex;
        private string _tagName;
        private Kernel.Tag.ITagProperty _propToSubscribe;
        private string _indexType;
        private int _serieNumber;
        private int _index;

        /// <summary>
        /// The argument order differs from the field order: indexType comes last, after the two
        /// integers. Every value is stored exactly as given, without validation.
        /// </summary>
        public ChartVectorIndexItem(string tagIndex, string tagName, Kernel.Tag.ITagProperty propToSubscribe, int serieNumber, int index, string indexType)
        {
            this._tagIndex = tagIndex;
            this._tagName = tagName;
            this._propToSubscribe = propToSubscribe;
            this._serieNumber = serieNumber;
            this._index = index;
            this._indexType = indexType;
        }
        public string TagIndex
        {
            get { return _tagIndex; }
            set { _tagIndex = value; }
        }
        public string TagName
        {
            get { return _tagName; }
            set { _tagName = value; }
        }
        public Kernel.Tag.ITagProperty PropToSubscribe
        {
            get { return _propToSubscribe; }
            set { _propToSubscribe = value; }
        }
        public int SerieNumber
        {
            get { return _serieNumber; }
            set { _serieNumber = value; }
        }
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        public string IndexType
        {
            get { return _indexType; }
            set { _indexType = value; }
        }
    }
}
