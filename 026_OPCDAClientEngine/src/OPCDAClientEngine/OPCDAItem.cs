/*
 * Binds one tag to an item path and, on Subscribe, creates one engine tag event whose Info holds
 * the owning group, this item's index in that group's Items list and the FromItemChanged flag,
 * then subscribes the event to the tag's value. Later calls reuse that event, so those three
 * values stay as first captured.
 */
using System;
using Kernel;
using Kernel.Engine;
using Kernel.Tag;



namespace OPCDAClientEngine
{
    public class OPCDAItem : IDisposable
    {
        public OPCDAItem(ITag tag, string itemPath)
        {
            Tag = tag;
            ItemName = itemPath;
        }
        #region fileds and property

        private ITagEvent tagEvent;
        public ITag Tag;
        public string ItemName;

        private bool fromItemChange;
        public bool FromItemChanged
        {
            get { return fromItemChange; }
            set { fromItemChange = value; }
        }

        #endregion

        #region event hundling

        public void Subscribe(IEngine eng, OPCDAGroup group,bool activate)
        {
            if (eng != null)
            {
                if (tagEvent == null)
                {
                    // The comparison ignores case: "true" or "True" gives Synchronous, and any
                    // other SyncWrite text gives Asynchronous.
                    tagEvent = eng.CreateEvent(EngEventType.Simple, group.Doc.SyncWrite.ToUpper() == "TRUE" ? TagEventType.Synchronous : TagEventType.Asynchronous) as ITagEvent;

                    tagEvent.Id = 1;
                    tagEvent.Tag = Tag;
                    object[] info = new object[] { group, group.Items.IndexOf(this), FromItemChanged };
                    tagEvent.Info = info;
                }
            }
            // With a null engine this still subscribes if an earlier call already created the
            // event.
            if (tagEvent != null)
            {
                Tag.Value.Subscribe(tagEvent, activate ? activate : false, false);
            }
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            tagEvent = null;
            Tag = null;
            ItemName = null;
        }
        #endregion

    }
}
