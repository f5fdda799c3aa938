/*
 * Decides whether a driver item's tag is already bound to a communication source other than this
 * driver document. The tag name is resolved through a GeneralTagEnumerator and the TagManager that
 * owns its main tag. The check then depends on what was found: a plain tag, an indexed element
 * whose parent is a dynamic vector, a dynamic vector's elements, or a manager's contents. Each
 * one's CommUri Server and Group is compared with this document. Inspection runs under a lock on
 * the manager, and any exception is logged and treated as not configured.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {

        public bool IsTagConfigured(IDriverItem oItem)
        {
            // A null or empty tag name returns false before any enumerator is created.
            if (string.IsNullOrEmpty(oItem.Tag)) return false;
            // The enumerator is given the name with a leading "@". If it yields no entry, the tag
            // cannot be resolved and the item counts as not configured.
            var enumerator = new GeneralTagEnumerator("@" + oItem.Tag, null);
            if (!enumerator.MoveNext())
            {
                enumerator.Dispose();
                return false;
            }

            char c = '@';
            string sStart = c.ToString();

            // The main tag may keep its "@" prefix. If no manager matches it, the lookup is
            // retried without the first character, so "@Motor" falls back to "Motor".
            var oManager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
            if (oManager == null && enumerator.Current.MainTag.StartsWith(sStart))
                oManager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag.Substring(1));

            try
            {
                // Without an owning manager there is nothing to inspect, so the item is reported
                // as not configured.
                if (oManager == null) return false;
                // The manager is locked so that tag lookup and enumeration of its contents do not
                // interleave with other code locking the same manager.
                lock (oManager)
                {
                    object oData = enumerator.FindTag(enumerator.Current);
                    var oTag = oManager.GetTag(oItem.Tag, false);
                    // A dummy tag marks a failed lookup. As with the manager, the name is retried
                    // once without a leading "@".
                    if (TagManager.IsDummyTag(oTag) && oItem.Tag.StartsWith(sStart))
                        oTag = oManager.GetTag(oItem.Tag.Substring(1), false);

                    if (!TagManager.IsDummyTag(oTag))
                    {
                        // For an indexed element such as "Axis[3]", the parent name is the text
                        // before the last "[", here "Axis". If that parent is a dynamic vector
                        // with a server other than None, the element counts as configured.
                        if (oItem.Tag.EndsWith("]"))
                        {
                            string sParent = oItem.Tag.Substring(0, oItem.Tag.LastIndexOf("["));
                            var oParentEnumerator = new GeneralTagEnumerator("@" + sParent, null);
                            if (oParentEnumerator.MoveNext())
                            {
                                var oParentVector = oParentEnumerator.FindTag(oParentEnumerator.Current) as DynamicVector;
                                if (oParentVector != null && oParentVector.CommUri.Server != null &&
                                    oParentVector.CommUri.Server != ServerType.None.ToString())
                                {
                                    enumerator.Dispose();
                                    return true;
                                }
                            }
                        }

                        // A tag is configured when its server is set to anything other than Driver
                        // or None, or when its group names a document other than this one. For
                        // example, Server "Driver" with Group equal to FullNameDocument is not
                        // configured.
                        string sServer = oTag.CommUri.Server;
                        if ((sServer != ServerType.Driver.ToString() && sServer != null && sServer != ServerType.None.ToString()) ||
                            (oTag.CommUri.Group != m_oDocument.FullNameDocument && !string.IsNullOrEmpty(oTag.CommUri.Group)))
                        {
                            enumerator.Dispose();
                            return true;
                        }
                    }
                    else if (oData is DynamicVector oDynamicVector)
                    {
                        if (oDynamicVector.Size1.ValueInt > 0)
                        {
                            // Reset positions the vector before its first element so MoveNext
                            // walks it from the start.
                            oDynamicVector.Reset();
                            while (oDynamicVector.MoveNext())
                            {
                                ITag oLocalTag = oDynamicVector.Current as ITag;
                                if (oLocalTag != null && oLocalTag.CommUri.Server != null &&
                                    oLocalTag.CommUri.Server != ServerType.None.ToString())
                                {
                                    enumerator.Dispose();
                                    return true;
                                }
                            }
                        }

                        string sServer = oDynamicVector.CommUri.Server;
                        if ((sServer != ServerType.Driver.ToString() && sServer != null && sServer != ServerType.None.ToString()) ||
                            (oDynamicVector.CommUri.Group != m_oDocument.FullNameDocument && !string.IsNullOrEmpty(oDynamicVector.CommUri.Group)))
                        {
                            enumerator.Dispose();
                            return true;
                        }
                    }
                    else if (oData is TagManager oDynamicManager)
                    {
                        // When hasStructureChanged is set, only the manager's own CommUri is
                        // checked. Its contents are not examined.
                        if (hasStructureChanged)
                        {
                            string sServer = oDynamicManager.CommUri.Server;
                            if ((sServer != ServerType.Driver.ToString() && sServer != null && sServer != ServerType.None.ToString()) ||
                                (oDynamicManager.CommUri.Group != m_oDocument.FullNameDocument && !string.IsNullOrEmpty(oDynamicManager.CommUri.Group)))
                            {
                                enumerator.Dispose();
                                return true;
                            }
                        }
                        else
                        {
                            // Contained tags, elements of non-dynamic vectors and tags of direct
                            // sub-managers are checked. Any server other than None, Driver
                            // included, or a group naming another document makes the item
                            // configured.
                            foreach (object item in oDynamicManager.Tags)
                            {
                                if (item is ITag oLocalTag)
                                {
                                    if (oLocalTag.CommUri.Server != null && oLocalTag.CommUri.Server != ServerType.None.ToString())
                                        return true;
                                    if (oLocalTag.CommUri.Group != m_oDocument.FullNameDocument && !string.IsNullOrEmpty(oLocalTag.CommUri.Group))
                                        return true;
                                }
                                else if (item is AbstractVector oVector && !(item is DynamicVector))
                                {
                                    oVector.Reset();
                                    while (oVector.MoveNext())
                                    {
                                        ITag oVectorTag = oVector.Current as ITag;
                                        if (oVectorTag == null) continue;
                                        if (oVectorTag.CommUri.Server != null && oVectorTag.CommUri.Server != ServerType.None.ToString())
                                            return true;
                                        if (oVectorTag.CommUri.Group != m_oDocument.FullNameDocument && !string.IsNullOrEmpty(oVectorTag.CommUri.Group))
                                            return true;
                                    }
                                }
                                else if (item is TagManager oSubManager)
                                {
                                    // Only one level of sub-manager is searched. Vectors and
                                    // managers nested inside it are not inspected.
                                    foreach (object subItem in oSubManager.Tags)
                                    {
                                        ITag oSubTag = subItem as ITag;
                                        if (oSubTag == null) continue;
                                        if (oSubTag.CommUri.Server != null && oSubTag.CommUri.Server != ServerType.None.ToString())
                                            return true;
                                        if (oSubTag.CommUri.Group != m_oDocument.FullNameDocument && !string.IsNullOrEmpty(oSubTag.CommUri.Group))
                                            return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged at Error severity for the driver source, and control
                // falls through to return false.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, "Driver Tag configuration -- ", ex);
            }

            // Reached when every applicable check found no foreign or non-driver binding.
            enumerator.Dispose();
            return false;
        }

    }
}
