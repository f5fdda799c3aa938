/*
 * Decides whether the tag named by an OPC HDA item is already bound for communication somewhere
 * else. It resolves the name through a GeneralTagEnumerator and the owning TagManager. It returns
 * true as soon as the tag, its parent dynamic vector or any vector element has a server other than
 * None, or sits in a non-empty group whose last path segment differs from this document's
 * FullNameDocument. Every other outcome yields false, including an empty name, an unresolved tag,
 * a missing manager or an exception. As a side effect, a bare name that resolves to a fixed-size
 * vector is rewritten in the item so it addresses element 0.
 */
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Tag;
using Memento;
using OPCHDAClientEditor.OPCHDAKernel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ListViewItem = System.Windows.Controls.ListViewItem;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// Interaction logic for OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true when the item's tag is configured outside this document; oItem.Tag may be
        /// changed along the way.
        /// </summary>
        public bool IsTagConfigured(OPCHDAItemProperties oItem)
        {
            if (!string.IsNullOrEmpty(oItem.Tag))
            {
                // The name is prefixed with "@" before enumeration, and only the first match from
                // MoveNext is examined.
                GeneralTagEnumerator enumeratorTags = new GeneralTagEnumerator("@" + oItem.Tag, null);
                if (enumeratorTags.MoveNext())
                {
                    TagManager tagManagerVector = null;
                    // The manager is looked up by the match's MainTag; without one the method goes
                    // straight to returning false.
                    tagManagerVector = TagManager.GetManagerFromTagName(enumeratorTags.Current.MainTag);
                    if (tagManagerVector != null)
                    {
                        bool status = false;
                        try
                        {
                            // Holds the manager instance's monitor while its tags are read and the
                            // item's name is rewritten, so other code locking the same manager
                            // waits until this finishes.
                            lock (tagManagerVector)
                            {
                                if (tagManagerVector == null)
                                {
                                    status = false;
                                    return status;
                                }

                                object tmp = enumeratorTags.FindTag(enumeratorTags.Current);
                                // Fixed vectors are addressed by element: "Pump" becomes "Pump[0]"
                                // so GetTag receives an element name. Names already ending in "]"
                                // and dynamic vectors are left as they are, and the change to
                                // oItem stays even when false is returned.
                                if (tmp is Vector1Dim && !(tmp is DynamicVector))
                                {
                                    if (!oItem.Tag.EndsWith("]"))
                                    {
                                        oItem.Tag = oItem.Tag + "[0]";
                                    }
                                }

                                ITag tagComm = tagManagerVector.GetTag(oItem.Tag, false);
                                // A dummy result means no concrete tag exists under that name;
                                // only a dynamic vector is then examined further, and any other
                                // dummy falls through to false.
                                if (TagManager.IsDummyTag(tagComm))
                                {
                                    if (tmp is DynamicVector)
                                    {
                                        DynamicVector dynamicVector = tmp as DynamicVector;
                                        // Elements are scanned only when the size is positive; the
                                        // first element tag whose CommUri.Server is neither null
                                        // nor "None" marks the whole vector as configured.
                                        if (dynamicVector.Size1.ValueInt > 0)
                                        {
                                            dynamicVector.Reset();
                                            while (dynamicVector.MoveNext())
                                            {
                                                ITypeString element = dynamicVector.Current;
                                                if (element is ITag)
                                                {
                                                    ITag elementTag = element as ITag;
                                                    if (elementTag.CommUri.Server != null)
                                                    {
                                                        if (elementTag.CommUri.Server != ServerType.None.ToString())
                                                        {
                                                            status = true;
                                                            return status;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Get group for the vector
                                        string vectorGroup = dynamicVector.CommUri.Group;
                                        // Only the last path segment is compared, e.g. a group
                                        // "Plant\\Line1\\Doc" reduces to "Doc"; a plain name
                                        // without separators is kept whole.
                                        if (vectorGroup.Contains("\\") || vectorGroup.Contains("//"))
                                        {
                                            vectorGroup = vectorGroup.Split('\\', '/')[vectorGroup.Split('\\', '/').Length - 1];
                                        }
                                        // A null server passes this first test but stops at the
                                        // null check, so only a real server name other than "None"
                                        // returns true.
                                        if (dynamicVector.CommUri.Server != ServerType.None.ToString())
                                        {
                                            if (dynamicVector.CommUri.Server != null)
                                            {
                                                if (dynamicVector.CommUri.Server != ServerType.None.ToString())
                                                {
                                                    status = true;
                                                    return status;
                                                }
                                            }
                                        }
                                        // A non-empty group other than this document means the
                                        // vector belongs to another document; an empty group or
                                        // this document's own name does not count as configured.
                                        if (vectorGroup != m_OPCHDADocument.FullNameDocument)
                                        {
                                            if (!string.IsNullOrEmpty(vectorGroup))
                                            {
                                                status = true;
                                                return status;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Validate if tag is an array
                                    string groupName = "";
                                    string tagName = "";
                                    // For an element such as "Level[3]", the index is stripped to
                                    // "Level" and the parent is looked up. An element of a dynamic
                                    // vector that is itself bound to a server therefore counts as
                                    // configured.
                                    if (oItem.Tag.EndsWith("]"))
                                    {
                                        tagName = oItem.Tag.Substring(0, oItem.Tag.LastIndexOf("["));
                                        GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + tagName, null);
                                        if (enumerator.MoveNext())
                                        {
                                            ITypeString mainTag = enumerator.FindTag(enumerator.Current);
                                            if (mainTag != null && mainTag is DynamicVector)
                                            {
                                                DynamicVector mainVector = mainTag as DynamicVector;
                                                if (mainVector.CommUri.Server != null)
                                                {
                                                    if (mainVector.CommUri.Server != ServerType.None.ToString())
                                                    {
                                                        status = true;
                                                        return status;
                                                    }
                                                }
                                            }
                                        }
                                        enumerator.Dispose();
                                        enumerator = null;
                                    }

                                    // Get group for current tag
                                    groupName = tagComm.CommUri.Group;
                                    // Same last-segment reduction as for vectors, applied to the
                                    // concrete tag's group.
                                    if (groupName.Contains("\\") || groupName.Contains("//"))
                                    {
                                        groupName = groupName.Split('\\', '/')[groupName.Split('\\', '/').Length - 1];
                                    }
                                    // Same server rule as for vectors: null or "None" leaves the
                                    // decision to the group check below.
                                    if (tagComm.CommUri.Server != ServerType.None.ToString())
                                    {
                                        if (tagComm.CommUri.Server != null)
                                        {
                                            if (tagComm.CommUri.Server != ServerType.None.ToString())
                                            {
                                                status = true;
                                                return status;
                                            }
                                        }
                                    }
                                    // A non-empty group naming some other document marks the tag
                                    // as taken; this document's own group or an empty group does
                                    // not.
                                    if (groupName != m_OPCHDADocument.FullNameDocument)
                                    {
                                        if (!string.IsNullOrEmpty(groupName))
                                        {
                                            status = true;
                                            return status;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Also reached after the catch, so any exception during lookup ends in false.
                enumeratorTags.Dispose();
                enumeratorTags = null;
            }
            // False covers empty names, names with no enumerator match, a missing manager, and
            // every path where none of the checks above succeeded.
            return false;
        }
    }
}
