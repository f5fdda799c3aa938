/*
 * Binds a driver item's communication address onto the tag that its Tag text names. UpdateComm
 * resolves that name through a GeneralTagEnumerator and the owning TagManager. Then, under a lock
 * on that manager, it branches on what the name resolves to: a single tag or vector element, a
 * DynamicVector, or a structure whose members are handled one by one. Single tags and structure
 * members go through EvleVelUriFromItem. A DynamicVector gets its CommUri fields set here, and it
 * and its manager are queued in tagsToUpdateView and managersToSave. Exceptions raised inside the
 * lock are logged, not rethrown.
 */
using Editors;
using Kernel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Helpers.Drivers;
using Kernel.Helpers;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Update the communication of the tag linked to a driver item
        /// </summary>
        public void UpdateComm(IDriverItem oItem)
        {
            // A null item or an empty tag name leaves the method before any collection or
            // enumerator is created.
            if (oItem == null)
                return;

            if (string.IsNullOrEmpty(oItem.Tag))
                return;

            TagManager oManager = null;
            // sAlias ends up as the separator text "@" either way; it marks names that may carry a
            // leading alias prefix.
            string sAlias = "@";
            char cSeparator = '@';

            // managersToSave is created lazily so the DynamicVector branch can add managers to it
            // without a null check.
            if (managersToSave == null)
                managersToSave = new Dictionary<string, TagManager>();

            sAlias = cSeparator.ToString();

            // The enumerator is given the item's name with the separator in front, e.g.
            // "Motor.Speed" becomes "@Motor.Speed".
            GeneralTagEnumerator oEnumerator = new GeneralTagEnumerator("@" + oItem.Tag, null);

            if (oEnumerator.MoveNext())
            {
                oManager = TagManager.GetManagerFromTagName(oEnumerator.Current.MainTag);

                // If the main tag has no manager and starts with "@", the lookup is retried
                // without that character, e.g. "@Motor" becomes "Motor".
                if (oManager == null && oEnumerator.Current.MainTag.StartsWith(sAlias))
                {
                    oManager = TagManager.GetManagerFromTagName(oEnumerator.Current.MainTag.Substring(1));
                }

                try
                {
                    // This path disposes the enumerator and returns, so it never reaches the
                    // Dispose call at the end of the method.
                    if (oManager == null)
                    {
                        oEnumerator.Dispose();
                        return;
                    }

                    // Lookups and edits on this manager's tags are serialized with any other code
                    // that locks the same manager.
                    lock (oManager)
                    {
                        object oTag = oEnumerator.FindTag(oEnumerator.Current);

                        // A fixed-size vector named without an index gets its first element's
                        // index appended, e.g. a 2D "Temps" becomes "Temps[0, 0]". This rewrites
                        // oItem.Tag itself, so later lookups resolve an element.
                        if (oTag is AbstractVector && !(oTag is DynamicVector))
                        {
                            if (!oItem.Tag.EndsWith("]"))
                            {
                                if (oTag is Vector1Dim)
                                {
                                    oItem.Tag = oItem.Tag + "[0]";
                                }
                                else if (oTag is Vector2Dim)
                                {
                                    oItem.Tag = oItem.Tag + "[0, 0]";
                                }
                                else if (oTag is Vector3Dim)
                                {
                                    oItem.Tag = oItem.Tag + "[0, 0, 0]";
                                }
                            }
                        }

                        ITag oItemTag = oManager.GetTag(oItem.Tag, false);

                        // The alias fallback is repeated at tag level when GetTag returns the
                        // dummy placeholder.
                        if (TagManager.IsDummyTag(oItemTag) && oItem.Tag.StartsWith(sAlias))
                        {
                            oItemTag = oManager.GetTag(oItem.Tag.Substring(1), false);
                        }

                        if (!TagManager.IsDummyTag(oItemTag))
                        {
                            if (oItem.Tag.EndsWith("]"))  //It is only one tag of a vector
                            {
                                // The vector name is the text before the last "[", e.g. "Temps[0,
                                // 0]" gives "Temps".
                                string sVectorTag = oItem.Tag.Substring(0, oItem.Tag.LastIndexOf("["));
                                GeneralTagEnumerator oVectorEnumerator = new GeneralTagEnumerator("@" + sVectorTag, null);

                                if (oVectorEnumerator.MoveNext())
                                {
                                    ITypeString oVector = oVectorEnumerator.FindTag(oVectorEnumerator.Current);
                                    // An element is being addressed on its own, so a dynamic
                                    // parent vector has its vector-level Comm cleared.
                                    if (oVector is DynamicVector)
                                    {
                                        ((DynamicVector)oVector).Comm = "";
                                    }
                                }

                                oVectorEnumerator.Dispose();
                            }

                            EvleVelUriFromItem(oItem, oItemTag, oManager, false);
                        }
                        else if (oTag is DynamicVector)  //It is a vector of node vectors
                        {
                            // This branch is reached only when no single tag resolved and the name
                            // refers to a whole dynamic vector.
                            DynamicVector oAbsVector = (DynamicVector)oTag;

                            // Element addresses are cleared only when the vector's sample is an
                            // ITag. Each element's Comm and CommUri are reset to the empty URI's
                            // value.
                            if (oAbsVector.getSample() != null && oAbsVector.getSample() is ITag)
                            {
                                CommURI oEmptyUri = new CommURI("");
                                for (int i = 0; i < oAbsVector.Count; i++)
                                {
                                    if (oAbsVector[i] is ITag oTagValue)
                                    {
                                        oTagValue.Comm.Value = "";
                                        oTagValue.CommUri.Uri = oEmptyUri.Uri;
                                    }
                                }
                                ((IDisposable)oEmptyUri).Dispose();
                            }

                            // The vector's Server, Group and Item are copied one by one from the
                            // URI built from the item. Comm then receives the full Uri string.
                            ICommURI oCommUri = CreateCommUri(oItem);
                            oAbsVector.CommUri.Server = oCommUri.Server;
                            oAbsVector.CommUri.Group = oCommUri.Group;
                            oAbsVector.CommUri.Item = oCommUri.Item;
                            oAbsVector.Comm = oCommUri.Uri;

                            // Both guards keep each manager, by name, and each vector in the
                            // pending lists only once, even when many items target them.
                            if (!managersToSave.ContainsKey(oManager.Name))
                            {
                                managersToSave.Add(oManager.Name, oManager);
                            }

                            if (!tagsToUpdateView.Contains(oAbsVector))
                            {
                                tagsToUpdateView.Add(oAbsVector);
                            }
                        }
                        else
                        {
                            // Anything that is not a TagManager falls through here with no address
                            // assigned.
                            TagManager oStructure = oTag as TagManager;

                            if (oStructure != null)
                            {
                                // When hasStructureChanged is set, the whole structure is passed
                                // at once instead of walking its members.
                                if (hasStructureChanged)
                                {
                                    EvleVelUriFromItem(oItem, oStructure, oManager, false);
                                }
                                else
                                {
                                    for (int i = 0; i < oStructure.Tags.Count; i++)
                                    {
                                        if (oStructure.Tags[i] is ITag)
                                        {
                                            EvleVelUriFromItem(oItem, oStructure.Tags[i] as ITag, oManager, false);
                                        }
                                        else
                                        {
                                            AbstractVector oVector = null;
                                            // DynamicVector members are skipped as vectors and
                                            // fall through to the TagManager check below.
                                            if (!(oStructure.Tags[i] is DynamicVector))
                                            {
                                                oVector = oStructure.Tags[i] as AbstractVector;
                                            }

                                            if (oVector != null)
                                            {
                                                // Reset comes before MoveNext so the walk starts at
                                                // the first element regardless of any earlier
                                                // enumeration.
                                                oVector.Reset();
                                                while (oVector.MoveNext())
                                                {
                                                    EvleVelUriFromItem(oItem, oVector.Current as ITag, oManager, false);
                                                }
                                            }
                                            else
                                            {
                                                TagManager oSubManager = oStructure.Tags[i] as TagManager;
                                                if (oSubManager != null)
                                                {
                                                    // Only the direct ITag members of a nested structure
                                                    // are updated; deeper levels are not visited.
                                                    foreach (ITypeString oSubTag in oSubManager.Tags)
                                                    {
                                                        ITag oSubItem = oSubTag as ITag;
                                                        if (oSubItem != null)
                                                        {
                                                            EvleVelUriFromItem(oItem, oSubItem, oManager, false);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception me)
                {
                    // After logging at error severity, execution continues to the final Dispose.
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, RuntimeSource.ProjectEditor_Driver, "Driver Update communication -- ", me);
                }
            }

            // This is reached whether or not MoveNext found a tag and after any logged exception.
            oEnumerator.Dispose();
        }
    }
}
