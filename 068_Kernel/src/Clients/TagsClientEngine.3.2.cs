/*
 * Keeps client-side tag subscriptions in step with a server, removing them by property or name and
 * applying tag events the server pushes. Subscribed entries live in q5XqVw0Pwk, keyed by TagKey
 * and guarded by locking on it. UnsubscribeProperty builds the key string under a lock on
 * AxjqX3PbU1 and then calls Unsubscribe, so AxjqX3PbU1 is locked before q5XqVw0Pwk.
 * ProcessTagChangedCallback writes changed values into subscribed tag properties, clears
 * subscriptions when tags resolve or their members change, and may reload the engine. Failures in
 * either path are logged and can dump a file and call RestartServers.
 */
#region Using Directives

using System;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Security;
using Kernel.Tag;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;

using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

#endregion Using Directives

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// True while AxjqX3PbU1 holds at least one entry, counted under a lock on AxjqX3PbU1.
        /// </summary>
        public bool HasPendingTags
        {
            get
            {
                lock (AxjqX3PbU1)
                {
                    return (AxjqX3PbU1.Count > 0);
                }
            }
        }

        public void UnsubscribeProperty(ITagProperty prop)
        {
            String name;
            lock (AxjqX3PbU1)
            {
                // The key string depends on the tag's type. A TagKey uses its own text. An ITag
                // uses the second '/'-separated segment of its name plus ';' and the index,
                // upper-cased, so 'Area/Pump1' with index 2 gives 'PUMP1;2'. A DynamicVector uses
                // its full vector name in the same way. Any other type yields an empty name, and
                // nothing is unsubscribed.
                if (prop.Tag is TagKey)
                    name = ((TagKey)prop.Tag).ToString();
                else if (prop.Tag is ITag)
                    name = String.Format("{0};{1}", ((ITag)prop.Tag).Name.ValueString.Split('/')[1], prop.Index).ToUpper();
                else if (prop.Tag is Tag.DynamicVector)
                    name = String.Format("{0};{1}", TagManager.GetVectorFullName((DynamicVector)prop.Tag), prop.Index).ToUpper();
                else
                    name = "";

                if (!String.IsNullOrEmpty(name))
                    Unsubscribe(name);
            }
        }

        /// <summary>
        /// Removes one subscription by name. The name becomes a TagKey, and only if q5XqVw0Pwk
        /// holds that key is the server told and the entry disposed and removed; an unknown name
        /// does nothing.
        /// </summary>
        public void Unsubscribe(String propertyName)
        {
            TagKey key = null;

            lock (q5XqVw0Pwk)
            try
            {
                    key = new TagKey(propertyName);
                    if (q5XqVw0Pwk.ContainsKey(key))
                    {
                        // The server call is made only when kRYqeSGTRB() returns false; the local
                        // entry is disposed and removed either way.
                        if (!kRYqeSGTRB())
                        {
                            try
                            {
                                // The deadline is one minute (1000 * 60 * 1 = 60000 ms). Any
                                // exception from this call is swallowed, so the local cleanup
                                // below still runs.
                                V6tqqqBjpt.Unsubscribe(new UnsubscribeRequest { PropertyName = propertyName }, deadline: DateTime.UtcNow.AddMilliseconds(1000 * 60 * 1));
                            }
                            catch
                            {
                            }
                        }

                        q5XqVw0Pwk[key].Dispose();
                        q5XqVw0Pwk.Remove(key);
                    }
            }
            catch (System.Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.TagsClientEngine, ex);
                // xfQqYxZnON keeps the dump-and-restart step from being entered again while one is
                // running, and it is reset once RestartServers returns.
                if (!xfQqYxZnON)
                {
                    xfQqYxZnON = true;
                    Logger.LogDumpFile(ex, "Unsubscribe");
                    RestartServers();
                    xfQqYxZnON = false;
                }
            }
        }

        /// <summary>
        /// Handles one server push. While kRYqeSGTRB() returns true nothing is done, not even
        /// Dispose. TAG_CHANGED writes values into subscribed properties. TAG_RESOLVED and
        /// TAG_MEMBERS_CHANGED collect every item's key and clear the matching subscriptions, but
        /// only while ViewerTagManager.IsRunning.
        /// </summary>
        private void ProcessTagChangedCallback(StateInfoWithTypeServer stateInfo)
        {
            try
            {
                if (!kRYqeSGTRB())
                {
                    if (stateInfo == null)
                    {
                        return;
                    }

                    if (stateInfo.Action == StateEvent.TAG_CHANGED)
                    {
                        if (stateInfo.TagsData != null)
                        {
                            int i = 0;
                            while (i < stateInfo.TagsData.Length)
                            {
                                ChangedItemWithTypeServer tagState = stateInfo.TagsData[i];

                                // Viewer system tags (matched in lower case) are skipped, as are
                                // changes whose ViewerId equals this viewer's Id.
                                if (!TagManager.LowerViewerSystemTags.Contains(tagState.Key.ToLower()) && tagState.ViewerId != ViewerTagManager.Id)
                                {
                                    TagKey key = new TagKey(tagState);

                                    // Member subscriptions of a dynamically sized tag are cleared
                                    // before the subscription check, so this happens even when the
                                    // tag itself is not subscribed.
                                    if (tagState.IsDynamicTagSize)
                                    {
                                        ViewerTagManager.ClearTagMembersSubscription(tagState.Key);
                                    }

                                    bool subscribed = false;
                                    // The lookup runs under the dictionary lock, which is released
                                    // before the value is applied, so SetValueFromClient runs
                                    // without holding it.
                                    if (q5XqVw0Pwk != null)
                                        lock (q5XqVw0Pwk)
                                            subscribed = q5XqVw0Pwk.Count > 0 && q5XqVw0Pwk.ContainsKey(key);

                                    if (subscribed)
                                    {
                                        Tag.ITagProperty tagProperty = Kernel.Tag.ViewerTagManager.GetTagProperty(tagState.Key, (int)tagState.PropertyIndex, false);

                                        // A missing property or a null value leaves the tag
                                        // unchanged.
                                        if (tagProperty != null && tagState.Value != null)
                                        {
                                            // IsServerUpdate is set only around
                                            // SetValueFromClient. It is cleared again even if
                                            // that call throws.
                                            PermissionHandler.IsServerUpdate = true;

                                            if (PermissionHandler.ServerUpdateLocker == null) // Carrega uma única vez
                                                PermissionHandler.ServerUpdateLocker = new object();

                                            object value = tagState.Value;
                                            // A Boolean value is passed on as a string: true
                                            // becomes "True" through ToString and ToTitleCase.
                                            if (value.GetType().ToString() == "System.Boolean")
                                            {
                                                value = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(tagState.Value.ToString());
                                            }

                                            try
                                            {
                                                // EngineInfo points at this engine only while
                                                // SetValueFromClient runs; the finally block sets it
                                                // back to null.
                                                tagProperty.EngineInfo = new EngineInfo(this);

                                                tagProperty.SetValueFromClient(value, tagState.ViewerId.ToString());
                                            }
                                            finally
                                            {
                                                tagProperty.EngineInfo = null;

                                                PermissionHandler.IsServerUpdate = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An item whose key is not subscribed also leaves
                                        // IsServerUpdate false.
                                        PermissionHandler.IsServerUpdate = false;
                                    }
                                }

                                i++;
                            }

                            // NeedsReload is checked once, after all items are handled. The reload
                            // runs only when ViewerTagManager is not running, with the engine
                            // paused before Reload and unpaused after it.
                            if (stateInfo.NeedsReload)
                            {
                                if (!ViewerTagManager.IsRunning)
                                {
                                    AbstractEngine.Pause();

                                    Reload();

                                    AbstractEngine.Unpause();
                                }
                            }
                        }
                    }
                    else if (stateInfo.Action == StateEvent.TAG_RESOLVED)
                    {
                        if (ViewerTagManager.IsRunning)
                        {
                            if (stateInfo.TagsData.Length > 0)
                            {
                                string[] keys = new string[stateInfo.TagsData.Length];

                                int i = 0;
                                while (i < stateInfo.TagsData.Length)
                                {
                                    ChangedItemWithTypeServer item = stateInfo.TagsData[i];
                                    keys[i] = item.Key;

                                    i++;
                                }
                                ViewerTagManager.ClearTagSubscription(keys);
                            }
                        }
                    }
                    else if (stateInfo.Action == StateEvent.TAG_MEMBERS_CHANGED)
                    {
                        if (ViewerTagManager.IsRunning)
                        {
                            if (stateInfo.TagsData.Length > 0)
                            {
                                string[] keys = new string[stateInfo.TagsData.Length];

                                int i = 0;
                                while (i < stateInfo.TagsData.Length)
                                {
                                    ChangedItemWithTypeServer item = stateInfo.TagsData[i];
                                    keys[i] = item.Key;

                                    i++;
                                }
                                ViewerTagManager.ClearTagMembersSubscription(keys);
                            }
                        }
                    }

                    // Reseta objeto de informação: Aliviando o garbage collector
                    stateInfo.Dispose();

                    // Disposal happens only for non-null input while kRYqeSGTRB() returns false.
                    stateInfo = null;
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);

                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.ProcessTagChangedCallback");

                // Every exception is printed and logged; all but NullReferenceException also write
                // a dump file and restart the servers.
                if (!(ex is System.NullReferenceException))
                {
                    Logger.LogDumpFile(ex, "ProcessTagChangedCallback");

                    RestartServers();
                }
            }
        }
    }
}
