/*
 * Server-side form of the tag-state snapshot that also records a viewer Guid. Its setters skip
 * assignment when the value has not changed. Dispose releases every item and resets the viewer id.
 * Clone builds a new item array from each element's own Clone. Dispose sets TagsData to null, so a
 * Clone taken after disposal returns a copy with no items.
 */
using System;
using System.Runtime.Serialization;

namespace ServiceCommonTypes.Tags
{
    [DataContract(Name = "StateInfoWithTypeServer", Namespace = "ServiceCommonTypes.Tags")]
    public class StateInfoWithTypeServer : IDisposable, ICloneable
    {
        #region Fields
        private bool _needsReload;
        private ChangedItemWithTypeServer[] _tagsData;
        private int _action;
        private Guid _viewerId;
        #endregion






        #region Public properties

        [DataMember(Name = "NeedsReload")]
        public bool NeedsReload { get { return _needsReload; } set { if (_needsReload == value) return; _needsReload = value; } }

        /// <summary>
        /// This comparison checks array references, not contents, so assigning a different array
        /// with the same items still replaces the field.
        /// </summary>
        [DataMember(Name = "TagsData")]
        public ChangedItemWithTypeServer[] TagsData { get { return _tagsData; } set { if (_tagsData == value) return; _tagsData = value; } }


        [DataMember(Name = "Action")]
        public int Action { get { return _action; } set { if (_action == value) return; _action = value; } }

        [DataMember(Name = "ViewerId")]
        public Guid ViewerId { get { return _viewerId; } set { if (_viewerId == value) return; _viewerId = value; } }


        #endregion

        #region Dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The lock is static, so disposals of every instance of this class wait on one shared
        /// object.
        /// </summary>
        private static object disposeLock = new object();
        private bool _disposed = false;
        public void Dispose(bool disposing)
        {
            lock (disposeLock)
            {
                if (_disposed)
                {
                    return;
                }
                if (disposing)
                {

                    #region освобождаем управляемые ресурсы

                    // If an element's Dispose throws, the empty catch ends the loop at that point.
                    // Later slots and ViewerId keep their values, but _disposed is still set to
                    // true below, so the work is not retried.
                    try
                    {
                        if (_tagsData != null)
                        {
                            for (int i = 0; i < _tagsData.Length; i++)
                            {
                                if (_tagsData[i] != null)
                                {
                                    _tagsData[i].Dispose();
                                    _tagsData[i] = null;
                                }
                            }
                            _tagsData = null;
                        }
                        // After disposal, ViewerId reads as Guid.Empty.
                        _viewerId = Guid.Empty;
                    }
                    catch { }


                    #endregion
                }
                _disposed = true;
            }
        }
        #endregion

        #region Clone
        public object Clone()
        {
            StateInfoWithTypeServer result = new()
            {
                NeedsReload = NeedsReload,
                Action = Action
            };

            if (TagsData != null)
            {
                // The copy gets its own array of the same length. Each slot holds whatever that
                // element's Clone returns, cast with as, so a result of another type leaves the
                // slot null.
                result.TagsData = new ChangedItemWithTypeServer[TagsData.Length];

                for (int i = 0; i < TagsData.Length; i++)
                {
                    result.TagsData[i] = TagsData[i].Clone() as ChangedItemWithTypeServer;
                }
            }
            // Guid is a value type, so the clone gets the same viewer id as the source.
            result.ViewerId = ViewerId;
            return result;
        }
        #endregion

        #region ctor

        public StateInfoWithTypeServer() { }
        #endregion
    }
}
