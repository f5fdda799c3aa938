/*
 * Turns tag change events from the kernel engine into a one-item StateInfoWithTypeServer and
 * passes it to the subscribed handlers. SetEvent accepts plain tags and dynamic vectors. For each
 * it builds a key, a formatted value, the type, the property index and the viewer id the change
 * came from, then raises OnReceiveSetEventEvent. Handlers register through
 * RegisterOnReceiveSetEventEvent, which first removes any handler with the same method, so
 * registering twice does not make it run twice.
 */
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Engine;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Globalization;

namespace GrpcService.Services
{
    /// <summary>
    /// Moteur de tags pour le service.
    /// </summary>
    public class TagsEngine : AbstractEngine
    {
        #region Events SetEventReceiver
        public delegate void OnReceiveSetEventHandler(StateInfoWithTypeServer info);
        public event OnReceiveSetEventHandler? OnReceiveSetEventEvent;
        public override string EngineName => "TagsEngine";

        /// <summary>
        /// Calling this twice with the same method leaves exactly one subscription, because the
        /// earlier entry is removed before the new one is added.
        /// </summary>
        public void RegisterOnReceiveSetEventEvent(OnReceiveSetEventHandler handler)
        {
            if (OnReceiveSetEventEvent != null)
            {
                UnregisterOnReceiveSetEventEvent(handler);
            }
            OnReceiveSetEventEvent += handler;
        }

        public void UnregisterOnReceiveSetEventEvent(OnReceiveSetEventHandler handler)
        {
            if (OnReceiveSetEventEvent == null) { return; }

            var list = OnReceiveSetEventEvent.GetInvocationList();

            for (int i = 0; i < list.Length; i++)
            {
                var value = (OnReceiveSetEventHandler)list[i];
                // Handlers are compared by Method only, not by Target, so the same method bound to
                // different instances counts as one handler. Only the first match is removed.
                if (value.Method == handler.Method)
                {
                    OnReceiveSetEventEvent -= value;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false on every path, including after the handlers have run.
        /// </summary>
        public override bool SetEvent(IEvent ev)
        {
            if (ev == null)
                return false;


            ChangedItemWithTypeServer[] changedItem;

            StateInfoWithTypeServer info = new StateInfoWithTypeServer();

            var tagInfo = ev.Info as ITagProperty;
            var tag = tagInfo.Tag as ITag;
            // If Tag is not an ITag, only a DynamicVector is accepted, and anything else is
            // dropped before any handler runs.
            if (tag == null)
            {
                changedItem = new ChangedItemWithTypeServer[1];
                changedItem[0] = new ChangedItemWithTypeServer();
                changedItem[0].IsDynamicTagSize = true;

                var vector = tagInfo.Tag as DynamicVector;
                if (vector == null)
                {
                    return false;
                }
                // The key is the formatted full vector name from TagManager, and it is replaced
                // below if the vector is being cleaned.
                changedItem[0].Key = ServiceCommonTypes.Tags.TagKey.FormatTagName(TagManager.GetVectorFullName(vector));
                // DataTime values use the project's historics format with the invariant culture,
                // so the text does not depend on the server's locale. Other types go through
                // Convert.ToString.
                if (tagInfo.Type == EnumTagType.DataTime)
                {
                    changedItem[0].Value = tagInfo.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                }
                else
                {
                    changedItem[0].Value = Convert.ToString(tagInfo.Value);
                }
                changedItem[0].Type = (int)tagInfo.Type;
                changedItem[0].PropertyIndex = tagInfo.Index;
                changedItem[0].ViewerId = Guid.Empty;

                // A vector that is being cleaned is sent with an empty key.
                if (vector.isCleaning == true)
                {
                    changedItem[0].Key = "";
                }
                if (!String.IsNullOrEmpty(tagInfo.FromViewerId))
                {
                    // The Guid constructor throws if FromViewerId is not a valid GUID string, so
                    // the event would not be raised.
                    changedItem[0].ViewerId = new Guid(tagInfo.FromViewerId);
                }
            }
            else
            {
                // Viewer tags are never forwarded to handlers.
                if (tag.IsViewerTag)
                    return false;

                changedItem = new ChangedItemWithTypeServer[1];
                changedItem[0] = new ChangedItemWithTypeServer();
                changedItem[0].IsDynamicTagSize = false;
                changedItem[0].Key = ServiceCommonTypes.Tags.TagKey.FormatTagName(tag.Name.ValueString);

                if (tagInfo.Type == EnumTagType.DataTime)
                {
                    changedItem[0].Value = tagInfo.ValueDateTime.ToString(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                }
                else
                {
                    changedItem[0].Value = Convert.ToString(tagInfo.Value);
                }
                changedItem[0].Type = (int)tagInfo.Type;
                changedItem[0].PropertyIndex = tagInfo.Index;
                changedItem[0].ViewerId = Guid.Empty;

                if (!String.IsNullOrEmpty(tagInfo.FromViewerId))
                {
                    changedItem[0].ViewerId = new Guid(tagInfo.FromViewerId);
                }
            }

            info.TagsData = changedItem;

            // Copying the delegate to a local keeps a handler that unsubscribes between the null
            // check and the call from causing a null invocation.
            var tmp = OnReceiveSetEventEvent;
            if (tmp == null)
                return false;

            tmp(info);

            return false;
        }

        protected override bool EnableReloadOnTagChange => false;
        #endregion Events SetEventReceiver
    }
}
