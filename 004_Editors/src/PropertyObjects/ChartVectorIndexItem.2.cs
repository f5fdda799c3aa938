using System;
using Kernel.Tag;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// Plain holder linking an index tag to a chart series; no setter validates or raises change
    /// notices, so callers must keep fields consistent themselves.
    /// </summary>
    public class ChartVectorIndexItem
    {
        private string _tagIndex;
        private string _tagName;
        private ITagProperty _propToSubscribe;
        private string _indexType;
        private int _serieNumber;
        private int _index;

        /// <summary>
        /// Simple data class that holds informations about tag and tag index
        /// </summary>
        /// <param name="tagIndex">Name of index tag</param>
        /// <param name="tagName">Name of real tag</param>
        /// <param name="propToSubscribe">Reference to real tag</param>
        /// <param name="serieNumber">number of chart serie where values should be displayed</param>
        /// <param name="index">index in array</param>
        /// <param name="indexType">Defines if index is constant or a tag. Possible values are 'const'|'tag'</param>
        public ChartVectorIndexItem(string tagIndex,string tagName, ITagProperty propToSubscribe,int serieNumber, int index,string indexType)
        {
            _tagIndex = tagIndex;
            _tagName = tagName;
            _propToSubscribe = propToSubscribe;
            _serieNumber = serieNumber;
            _index = index;
            _indexType = indexType;
        }

        public string TagIndex
        {
            get
            {
                return _tagIndex;
            }
            set
            {
                _tagIndex = value;
            }
        }

        public string TagName
        {
            get
            {
                return _tagName;
            }
            set
            {
                _tagName = value;
            }
        }

        /// <summary>
        /// Reference to the real tag's property; may differ from what TagName names, since both are
        /// set independently.
        /// </summary>
        public ITagProperty PropToSubscribe
        {
            get
            {
                return _propToSubscribe;
            }
            set
            {
                _propToSubscribe = value;
            }
        }

        public int SerieNumber
        {
            get
            {
                return _serieNumber;
            }
            set
            {
                _serieNumber = value;
            }
        }

        /// <summary>
        /// Array position of the value; no range check is made here.
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Expected to be 'const' or 'tag'; any other string is stored unchanged.
        /// </summary>
        public string IndexType
        {
            get
            {
                return _indexType;
            }
            set
            {
                _indexType = value;
            }
        }
    }
}
