/*
 * Carries a serializable tag-state snapshot made of a reload flag, an array of changed items and
 * an integer action. Dispose releases those items once and then drops the array.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceCommonTypes.Tags
{
    /// <summary>
    /// The data-contract name and namespace set the serialized identity, so both sides that
    /// exchange this type must use the same values.
    /// </summary>
    [DataContract(Name = "StateInfoWithType", Namespace = "ServiceCommonTypes.Tags")]
    public class StateInfoWithType : IDisposable

    {
        #region Fields
        private bool _needsReload;
        private ChangedItemWithType[] _tagsData;
        private int _action;
        #endregion

        #region Public properties

        [DataMember(Name = "NeedsReload")]
        public bool NeedsReload { get { return _needsReload; } set { _needsReload = value; } }

        [DataMember(Name = "TagsData")]
        public ChangedItemWithType[] TagsData { get { return _tagsData; } set { _tagsData = value; } }

        [DataMember(Name = "Action")]
        public int Action { get { return _action; } set { _action = value; } }


        #endregion

        #region Dispose

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// The lock is static, so disposals of all instances of this class run one at a time on a
        /// single shared object.
        /// </summary>
        private static object disposeLock = new object();
        private bool _disposed = false;
        public void Dispose(bool disposing)
        {
            lock (disposeLock)
            {
                // Later calls return here, so items that were already disposed are never disposed
                // a second time.
                if (_disposed)
                {
                    return;
                }

                if (disposing)
                {

                    #region освобождаем управляемые ресурсы

                    if (_tagsData != null)
                    {
                        for (int i = 0; i < _tagsData.Length; i++)
                        {
                            if (_tagsData[i] != null)
                            {
                                _tagsData[i].Dispose();
                                // Each slot is set to null after its item is disposed, and empty
                                // slots are skipped. Code that still holds the array therefore
                                // finds null rather than a disposed item.
                                _tagsData[i] = null;
                            }
                        }
                        _tagsData = null;
                    }
                    #endregion
                }
                _disposed = true;
            }
        }
        #endregion

        public StateInfoWithType() { }

    }
}
