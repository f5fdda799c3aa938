/*
 * Turns engine set-events on tags into single-item change messages and passes them to whoever
 * subscribed to OnReceiveSetEventEvent. SetEvent reads the event's tag property and fills one
 * ChangedItemWithTypeServer with key, value, type and index. It wraps that item in a
 * StateInfoWithTypeServer and invokes the current handler chain. Dynamic vectors take a shorter
 * route that sends only the key, a size flag and the viewer id, and viewer tags are dropped
 * without any notice. Subscription goes through lock-free add and remove accessors, and
 * RegisterOnReceiveSetEventEvent first removes handlers that share the new handler's method.
 */
using ConfigSuite.ProjectSettings;

using Kernel.Tag;
using Kernel.Engine;

using ServiceCommonTypes.Tags;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace GrpcService.Services
{
    public class TagsEngine : AbstractEngine
    {
        /// <summary>
        /// Backing delegate for the event; SetEvent copies it into a local before invoking, so a
        /// concurrent unsubscribe cannot null it between the check and the call.
        /// </summary>
        private OnReceiveSetEventHandler OnReceiveSetEvent;
        private static TagsEngine _me;

        public event OnReceiveSetEventHandler OnReceiveSetEventEvent
        {
            add
            {
                OnReceiveSetEventHandler current;
                OnReceiveSetEventHandler comparand = OnReceiveSetEvent;
                // Retries until no other thread changed the delegate between reading it and
                // swapping in the combined chain, so concurrent subscribers are not lost.
                do
                {
                    current = comparand;
                    OnReceiveSetEventHandler combined = (OnReceiveSetEventHandler)Delegate.Combine(current, value);
                    comparand = Interlocked.CompareExchange<OnReceiveSetEventHandler>(ref OnReceiveSetEvent, combined, current);
                }
                while (comparand != current);
            }
            remove
            {
                OnReceiveSetEventHandler current;
                OnReceiveSetEventHandler comparand = OnReceiveSetEvent;
                // Same compare-and-swap retry as add, so a concurrent add or remove is not
                // overwritten.
                do
                {
                    current = comparand;
                    OnReceiveSetEventHandler remaining = (OnReceiveSetEventHandler)Delegate.Remove(current, value);
                    comparand = Interlocked.CompareExchange<OnReceiveSetEventHandler>(ref OnReceiveSetEvent, remaining, current);
                }
                while (comparand != current);
            }
        }

        /// <summary>
        /// Replaces rather than stacks: any handler with a matching method is removed first, so
        /// calling this twice with the same method leaves one subscription.
        /// </summary>
        public void RegisterOnReceiveSetEventEvent(OnReceiveSetEventHandler handler)
        {
            if (OnReceiveSetEvent != null)
            {
                this.UnregisterOnReceiveSetEventEvent(handler);
            }
            this.OnReceiveSetEventEvent += handler;
        }

        public void UnregisterOnReceiveSetEventEvent(OnReceiveSetEventHandler handler)
        {
            if (this.OnReceiveSetEvent != null)
            {
                Delegate[] invocationList = this.OnReceiveSetEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    Delegate registered = invocationList[i];
                    // Matches on the method alone, not its target, so handlers using the same
                    // method on other instances are removed too.
                    if (registered.Method == handler.Method)
                    {
                        this.OnReceiveSetEventEvent -= (OnReceiveSetEventHandler)registered;
                    }
                }
            }
        }
        public delegate void OnReceiveSetEventHandler(ServiceCommonTypes.Tags.StateInfoWithTypeServer info);
        public override string EngineName { get { return "TagsEngine"; } }
        /// <summary>
        /// Returns false on every path; the converted data reaches callers only through the event.
        /// </summary>
        public override bool SetEvent(IEvent ev)
        {
            if (ev == null)
                return false;

            StateInfoWithTypeServer stateInfo = new ServiceCommonTypes.Tags.StateInfoWithTypeServer();

            ServiceCommonTypes.Tags.ChangedItemWithTypeServer[] tagsData = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer[1];
            tagsData[0] = new ServiceCommonTypes.Tags.ChangedItemWithTypeServer();

            // When Info is not a tag property, the item is still sent, with no key, value or type
            // set.
            if (ev.Info is ITagProperty pr)
            {
                if (pr.Tag is ITag t)
                {
                    tagsData[0].Key = TagKey.FormatTagName(t.Name.ValueString);
                }
                else if (pr.Tag is DynamicVector dy)
                {
                    if (dy.isCleaning)
                    {
                        // A vector that is being cleaned is reported with an empty key instead of
                        // its name.
                        tagsData[0].Key = "";
                    }
                    else
                    {
                        tagsData[0].Key = TagKey.FormatTagName(TagManager.GetVectorFullName(dy));
                        tagsData[0].IsDynamicTagSize = true;
                    }
                    if (!string.IsNullOrEmpty(pr.FromViewerId))
                        tagsData[0].ViewerId = new Guid(pr.FromViewerId);
                    // The vector path sends here and returns early, so Value, Type and
                    // PropertyIndex stay unset.
                    stateInfo.TagsData = tagsData;
                    OnReceiveSetEventHandler overriderSetHandler = this.OnReceiveSetEvent;
                    if (overriderSetHandler != null)
                        overriderSetHandler(stateInfo);

                    return false;
                }
                // Viewer tags are never forwarded, and the key built above is discarded.
                if (pr.Tag is ITag { IsViewerTag: true })
                {
                    return false;
                }
                if (pr.Type == EnumTagType.DateTime)
                {
                    // Dates use the project's historics format with invariant culture, so the text
                    // does not depend on the server locale.
                    tagsData[0].Value = pr.ValueDateTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                }
                else
                {
                    tagsData[0].Value = Convert.ToString(pr.Value);
                }

                tagsData[0].Type = (int)pr.Type;
                tagsData[0].PropertyIndex = pr.Index;
            }
            stateInfo.TagsData = tagsData;
            OnReceiveSetEventHandler overriderSetHandler2 = this.OnReceiveSetEvent;
            if (overriderSetHandler2 != null)
                overriderSetHandler2(stateInfo);
            return false;
        }

        protected override bool EnableReloadOnTagChange { get { return false; } }

        public TagsEngine()
        {
        }
    }


}
