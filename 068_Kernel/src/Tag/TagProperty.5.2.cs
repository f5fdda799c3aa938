/*
 * Keeps a tag property's side effects in step with its tag at runtime. It forwards the property to
 * the other CPU in a redundant project and writes a debug log entry when a configured tag changes,
 * resolving the engine info lazily for that entry. It saves the root tag manager when certain
 * property slots change and moves event subscriptions over from another property. Both the
 * forwarding and the logging return early unless RuntimeConfiguration.Program.IsRuntime is true.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag.Extensions;
using Kernel.Tag.Interfaces;
using Kernel.Tag.Services;
using ServiceCommonTypes.Helpers;
using ServiceCommonTypes.Interfaces;
using ServiceCommonTypes.Tags;

#endregion

namespace Kernel.Tag
{
    //Tag property container
    public partial class TagProperty : ITagProperty
    {
        /// <summary>
        /// Forwards only when every guard passes: runtime mode, ViewerTagManager not running, a
        /// current project setting with IsAppRedundant set, Index other than 3, and Tag being an
        /// AbstractTag.
        /// </summary>
        private void UpdateViewerTag()
        {
            if (!RuntimeConfiguration.Program.IsRuntime)
            {
                return;
            }

            if (ViewerTagManager.IsRunning)
            {
                return;
            }

            if (ProjectSettingsHandler.CurrentProjectSetting == null)
            {
                return;
            }

            if (!ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant)
            {
                return;
            }

            if (Index == 3)
            {
                return;
            }

            if (Tag is not AbstractTag tag)
            {
                return;
            }

            //Tags outside the system tags are forwarded to the other CPU
            if (tag.Parent != null)
            {
                // Only the immediate parent's Name is compared here, so a tag nested deeper under
                // "SystemTags" is still forwarded, and a tag with no parent is never forwarded.
                if (tag.Parent.Name != "SystemTags")
                {
                    TagManager.SendToOtherCPU(this);
                }
            }
        }

        /// <summary>
        /// The getter fills PPc4MefAp3 from the yCBlzwsOdJ delegate on first read while it is null.
        /// Setting null makes the next read call the delegate again.
        /// </summary>
        public EngineInfo EngineInfo
        {
            get
            {
                if (PPc4MefAp3 is null)
                {
                    if (yCBlzwsOdJ != null)
                    {
                        PPc4MefAp3 = yCBlzwsOdJ.Invoke();
                    }
                }

                return PPc4MefAp3;
            }
            set => PPc4MefAp3 = value;
        }

        /// <summary>
        /// Logs the change at most once per resolved EngineInfo and then clears it, so the next
        /// change resolves fresh engine info through the getter.
        /// </summary>
        private void VerifyRuntimeLogger()
        {
            if (!RuntimeConfiguration.Program.IsRuntime)
            {
                return;
            }

            // A nonzero GD6l8pHWow skips logging but still clears the cached EngineInfo.
            if (GD6l8pHWow != 0)
            {
                EngineInfo = null;
                return;
            }

            if (EngineInfo == null)
            {
                return;
            }

            // An "AppClient" engine always enables logging. Otherwise RuntimeLoggerSourceAll
            // enables it, and RuntimeLoggerSourceTags decides last.
            bool sourceEnabled;
            if (EngineInfo.Engine != null && EngineInfo.Engine.EngineName == "AppClient")
            {
                sourceEnabled = true;
            }
            else if (ProjectSettingsHandler.RuntimeLoggerSourceAll)
            {
                sourceEnabled = true;
            }
            else
            {
                sourceEnabled = ProjectSettingsHandler.RuntimeLoggerSourceTags;
            }

            if (!sourceEnabled)
            {
                return;
            }

            // Matching ignores case and uses only the last path segment returned by GetTagName.
            if (!ProjectSettingsHandler.RuntimeLoggerSourceTagsConfigured.Contains(GetTagName(), StringComparer.OrdinalIgnoreCase))
            {
                return;
            }

            LogTagChanged();
            EngineInfo = null;
        }

        /// <summary>
        /// For an ITag named "Area/Pump1/Speed", returns "Speed". A name without "/" comes back
        /// whole, and if Tag is neither an ITag with a name nor a TagKey, the result is "".
        /// </summary>
        private string GetTagName()
        {
            if (Tag is ITag tag)
            {
                if (tag.Name != null)
                {
                    return tag.Name.ValueString.Split("/").Last();
                }
            }

            if (Tag is TagKey tagKey)
            {
                if (tagKey is not null)
                {
                    return tagKey.Name;
                }
            }

            return "";
        }

        private void LogTagChanged()
        {
            var info = "";
            string engin = "";
            if (EngineInfo != null)
            {
                // Reading the field directly is valid here because the EngineInfo getter above has
                // just filled it.
                engin = PPc4MefAp3.Engine != null ? PPc4MefAp3.Engine.TrueEngineName : "";
                info = !string.IsNullOrEmpty(PPc4MefAp3.Info) ? ": '" + PPc4MefAp3.Info + "'" : "";
            }

            // The arguments are the short tag name, GQWlowyO1R, the engine's TrueEngineName, and
            // the info text; info "Manual" becomes ": 'Manual'", and empty info adds nothing.
            var message = string.Format(StringTable.RuntimeLogger_TagChanged, GetTagName(), GQWlowyO1R, engin, info);

            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tags, message);
        }

        /// <summary>
        /// Manage the Tag for the save
        /// </summary>
        public void SaveManager(bool isRuntime)
        {
            // Walks up GetParent to the root manager and saves it only when that root's AtomicName
            // is not "SystemTags", unlike UpdateViewerTag, which checks just the direct parent.
            if (Tag is AbstractTag tag && isRuntime)
            {
                var manager = tag.Parent;

                if (manager != null)
                {
                    while (manager.GetParent() != null)
                    {
                        manager = manager.GetParent();
                    }

                    if (manager.AtomicName != "SystemTags")
                    {
                        var currentIndex = Index;
                        // Each index is saved only if this instance is the matching property of
                        // the tag: 2 Description, 5 RetentiveValue, 7 InitialValue, 9 MinValue, 10
                        // MaxValue, 11 EngUnits. Any other index saves nothing.
                        switch (currentIndex)
                        {
                            case 2:
                                if (tag is ITag tagDes && tagDes.Description.Equals(this))
                                {
                                    manager.Save();
                                }

                                break;
                            case 11:
                                if (tag is ITagNumeric tagNum && tagNum.EngUnits.Equals(this))
                                {
                                    manager.Save();
                                }

                                break;
                            case 10:
                                if (tag is ITagNumeric tagMax && tagMax.MaxValue.Equals(this))
                                {
                                    manager.Save();
                                }

                                break;
                            case 9:
                                if (tag is ITagNumeric tagMin && tagMin.MinValue.Equals(this))
                                {
                                    manager.Save();
                                }

                                break;
                            case 5:
                                if (tag is ITag tagRetentiveValue && tagRetentiveValue.RetentiveValue.Equals(this))
                                {
                                    manager.Save();
                                }

                                break;
                            case 7:
                                if (tag is ITag tagInitialValue && tagInitialValue.InitialValue.Equals(this))
                                {
                                    manager.Save();
                                }

                                break;
                        }
                    }
                }
            }
        }

        #region Copy events

        /// <summary>
        /// Returns a copy made under this property's lock, so a caller can iterate it while the
        /// original list changes. With no events, it returns an empty list rather than null.
        /// </summary>
        private List<IEvent> GetEvents()
        {
            lock (this)
            {
                var l = new List<IEvent>();
                if (cvKlDppHKa == null)
                {
                    return l;
                }

                for (var i = 0; i < cvKlDppHKa.Count; i++)
                {
                    l.Add(cvKlDppHKa[i]);
                }

                return l;
            }
        }

        public void CopyEvents(ITagProperty source)
        {
            var p = this;
            lock (p)
            {
                List<IEvent> events = ((TagProperty)source).GetEvents();
                if (events == null)
                {
                    return;
                }

                // Events already on this property are passed to Subscribe with false, disposed,
                // and the list is dropped before the source's events are taken over.
                if (cvKlDppHKa != null)
                {
                    for (var i = 0; i < cvKlDppHKa.Count; i++)
                    {
                        var e = cvKlDppHKa[i];
                        Subscribe(e, false, false);
                        e.Dispose();
                    }

                    cvKlDppHKa.Clear();
                    cvKlDppHKa = null;
                }

                // Each copied tag event is retargeted to M5Dl69mYQE, passed to the source's
                // Subscribe with false, and then to this property's Subscribe with true.
                for (var i = 0; i < events.Count; i++)
                {
                    var v = events[i];
                    if (v is ITagEvent tagEvent)
                    {
                        tagEvent.Tag = M5Dl69mYQE;
                    }

                    source.Subscribe(v, false, false);
                    Subscribe(v, true, false);
                }
            }
        }

        #endregion    
    }
}
