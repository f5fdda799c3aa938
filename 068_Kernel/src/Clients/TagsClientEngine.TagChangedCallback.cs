/*
 * Applies a tag-change notification from the tags server, choosing what to do by its action code.
 * Action 0 writes incoming values into the matching locally subscribed tag properties and can then
 * pause, reload and unpause the engine. Actions 1 and 2 clear the tag subscriptions or tag member
 * subscriptions for the listed keys. The permission handler's server-update flag is raised around
 * each value write and lowered afterwards. Every exception is logged, and any that is not a
 * NullReferenceException also writes a dump file and restarts the servers.
 */
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Security;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Nothing happens when the tags server is null or the notification is null. Dispose is
        /// reached only at the end of normal processing, so the early returns and the reload path
        /// return before it.
        /// </summary>
        private void ProcessTagChangedCallback(StateInfoWithTypeServer stateInfo)
        {
            // Collects up to 8 entries of the form key;propertyIndex for dynamic-size tags, for
            // example key Level with index 3 gives Level;3.
            var froms = new List<string>();
            try
            {
                if (IsTagsServerNull)
                {
                    return;
                }
                if (stateInfo == null)
                {
                    return;
                }

                if (stateInfo.Action == 0)
                {
                    if (stateInfo.TagsData != null)
                    {
                        for (int i = 0; i < stateInfo.TagsData.Length; i++)
                        {
                            var changedItem = stateInfo.TagsData[i];
                            // The key is lowercased before the lookup, so it matches only if the
                            // set holds lowercase names.
                            if (TagManager.LowerViewerSystemTags.Contains(changedItem.Key.ToLower()))
                            {
                                continue;
                            }
                            // changes made by this viewer are not applied again
                            if (changedItem.ViewerId == ViewerTagManager.Id)
                            {
                                continue;
                            }

                            TagKey tagKey = new TagKey(changedItem);
                            // Member subscriptions are cleared for every dynamic-size item, even
                            // after froms has reached its cap of 8.
                            if (changedItem.IsDynamicTagSize)
                            {
                                if (froms.Count < 8)
                                {
                                    froms.Add(changedItem.Key + ";" + changedItem.PropertyIndex.ToString());
                                }
                                ViewerTagManager.ClearTagMembersSubscription(changedItem.Key);
                            }

                            // Only keys present in subscribedTags get a value written. Null properties
                            // and null values are skipped.
                            bool subscribed = false;
                            // The check runs under a lock on the dictionary itself, and a null or
                            // empty dictionary counts as not subscribed.
                            if (subscribedTags != null)
                                lock (subscribedTags)
                                    subscribed = subscribedTags.Count > 0 && subscribedTags.ContainsKey(tagKey);

                            if (subscribed)
                            {
                                Tag.ITagProperty tagProperty = ViewerTagManager.GetTagProperty(changedItem.Key, (int)changedItem.PropertyIndex, false);
                                if (tagProperty == null)
                                {
                                    continue;
                                }
                                if (changedItem.Value == null)
                                {
                                    continue;
                                }

                                // The static flag stays raised only for this write; the finally
                                // block lowers it even if SetValueFromClient throws. The
                                // server-update locker object is created on first use if it is
                                // still null.
                                PermissionHandler.IsServerUpdate = true;
                                if (PermissionHandler.ServerUpdateLocker == null)
                                {
                                    PermissionHandler.ServerUpdateLocker = new object();
                                }

                                object value = changedItem.Value;
                                // A boolean is passed on as a title-cased string, so true becomes
                                // "True".
                                if (value.GetType().ToString() == "System.Boolean")
                                {
                                    value = (System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToString()));
                                }
                                // The engine info is attached only for the duration of the write
                                // and is cleared in the finally block.
                                tagProperty.EngineInfo = new EngineInfo(this);
                                try
                                {
                                    tagProperty.SetValueFromClient(value, changedItem.ViewerId.ToString());
                                }
                                finally
                                {
                                    tagProperty.EngineInfo = null;
                                    PermissionHandler.IsServerUpdate = false;
                                }
                            }
                            // Lowers the flag again for items that were skipped or not subscribed.
                            PermissionHandler.IsServerUpdate = false;
                        }

                        // Runs after all items are applied. If the server asks for a reload while
                        // the viewer tag manager is not running, the engine pauses, reloads and
                        // unpauses in that order.
                        if (stateInfo.NeedsReload && !ViewerTagManager.IsRunning)
                        {
                            Pause();
                            Reload();
                            Unpause();
                            return;
                        }
                    }
                }
                else if (stateInfo.Action == 1)
                {
                    // Acts only while the viewer tag manager is running. It gathers every listed
                    // key, including repeats, and clears their subscriptions in a single call.
                    if (ViewerTagManager.IsRunning && stateInfo.TagsData.Length != 0)
                    {
                        string[] tagsToClear = new string[stateInfo.TagsData.Length];
                        for (int i = 0; i < stateInfo.TagsData.Length; i++)
                        {
                            ChangedItemWithTypeServer changedItem = stateInfo.TagsData[i];
                            tagsToClear[i] = changedItem.Key;
                        }
                        ViewerTagManager.ClearTagSubscription(tagsToClear);
                    }
                }
                else if (stateInfo.Action == 2)
                {
                    // Same pattern as action 1, but it clears tag member subscriptions instead.
                    if (ViewerTagManager.IsRunning && stateInfo.TagsData.Length != 0)
                    {
                        string[] fromsToReChange = new string[stateInfo.TagsData.Length];
                        for (int i = 0; i < stateInfo.TagsData.Length; i++)
                        {
                            ChangedItemWithTypeServer changedItem = stateInfo.TagsData[i];
                            fromsToReChange[i] = changedItem.Key;
                        }
                        ViewerTagManager.ClearTagMembersSubscription(fromsToReChange);
                    }
                }
                stateInfo.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.ProcessTagChangedCallback");
                // A NullReferenceException is only logged; any other exception also writes a dump
                // file and restarts the servers.
                if (!(ex is NullReferenceException))
                {
                    Logger.LogDumpFile(ex, "ProcessTagChangedCallback");
                    RestartServers();
                }
            }
        }
    }
}
