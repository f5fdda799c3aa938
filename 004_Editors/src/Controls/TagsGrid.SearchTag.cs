/*
 * Reports whether the tag named by a grid row is tied to a server other than OPC DA, or to a
 * communication group other than CurrentDocument. SearchTag resolves the row's name with a
 * GeneralTagEnumerator, finds the owning TagManager and holds that manager's monitor while it
 * inspects the resolved object. If the name resolves only to a dummy tag, it checks the elements
 * of the vector or manager the name points to instead. The first tag with a matching CommUri ends
 * the search with true; anything else, including an exception, gives false.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Controls.DataVisualization;
using WPFHelpers.Controls;
using Kernel.Tag;
using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for TagsGrid.xaml
    /// </summary>
    public partial class TagsGrid
        : DataGridFix, IDisposable
    {
        #region SearchTag

        /// <summary>
        /// Returns true on the first CommUri that names a server which is neither null nor OpcDA
        /// (and, on some paths, also not serverTypeName), or a non-empty group that differs from
        /// CurrentDocument. A null tag is looked up from item.Tag.
        /// </summary>
        private bool SearchTag(TagsListItem item, ITag tag)
        {
            // With no name there is nothing to resolve, so the row never counts as a match.
            if (string.IsNullOrEmpty(item.Tag)) return false;

            // The enumerator is given the name with a leading '@'. It must be disposed on every
            // exit, which is why each return below calls Dispose first.
            var enumeratorTag = new GeneralTagEnumerator("@" + item.Tag, null);

            if (enumeratorTag.MoveNext())
            {
                var pattern = '@';
                var prefix = pattern.ToString();

                // A manager is found from the main tag name; if none is found and that name still
                // carries the '@', the lookup is repeated without it.
                var tagManager = TagManager.GetManagerFromTagName(enumeratorTag.Current.MainTag);

                if (tagManager == null && enumeratorTag.Current.MainTag.StartsWith(prefix))
                    tagManager = TagManager.GetManagerFromTagName(enumeratorTag.Current.MainTag.Substring(1));

                try
                {
                    if (tagManager == null)
                        return false;

                    // Monitor.Enter sets this flag only once the lock is really taken, so the
                    // finally block releases only a lock that is held.
                    var lockobject = false;

                    try
                    {
                        Monitor.Enter(tagManager, ref lockobject);

                        // tg is the object the name points to (a vector, a manager or a tag). It
                        // is resolved under the lock, together with the tag lookups below.
                        var tg = enumeratorTag.FindTag(enumeratorTag.Current);

                        if (tag == null)
                            tag = tagManager.GetTag(item.Tag, false);

                        // A dummy result for a name with a leading '@' gets one more lookup
                        // without it. For example, "@Motor" is retried as "Motor".
                        if (TagManager.IsDummyTag(tag) && item.Tag.StartsWith(prefix))
                            tag = tagManager.GetTag(item.Tag.Substring(1), false);

                        // If the name still gives a dummy tag, no single tag can be checked, so
                        // the container that tg points to is scanned instead.
                        if (TagManager.IsDummyTag(tag))
                        {
                            if (tg is DynamicVector)
                            {
                                var vector = tg as DynamicVector;

                                // Elements are walked only when the vector's first dimension holds
                                // at least one element. The vector's own CommUri is checked
                                // afterwards either way.
                                if (vector.Size1.ValueInt > 0)
                                {
                                    vector.Reset();

                                    while (vector.MoveNext())
                                    {
                                        if (!(vector.Current is ITag))
                                            continue;

                                        var itemServer = (vector.Current as ITag).CommUri.Server;

                                        // Vector elements are not compared with serverTypeName,
                                        // so any non-null, non-OPC server on an element counts as
                                        // bound.
                                        if (itemServer != null && itemServer != ServerType.OpcDA.ToString())
                                        {
                                            enumeratorTag.Dispose();
                                            return true;
                                        }
                                    }
                                }

                                var vectorServer = vector.CommUri.Server;

                                // Unlike the element check above, the vector itself must also
                                // differ from serverTypeName to count.
                                if (vectorServer != serverTypeName && vectorServer != null &&
                                    vectorServer != ServerType.OpcDA.ToString())
                                {
                                    enumeratorTag.Dispose();
                                    return true;
                                }

                                // An empty group counts as no group, so it never makes a match.
                                if (vector.CommUri.Group != CurrentDocument && !string.IsNullOrEmpty(vector.CommUri.Group))
                                {
                                    enumeratorTag.Dispose();
                                    return true;
                                }
                            }
                            else if (tg is TagManager)
                            {
                                // Only one level of nesting is searched: direct tags, elements of
                                // non-dynamic abstract vectors, and tags of child managers.
                                foreach (ITypeString dta in (tg as TagManager).Tags)
                                {
                                    if (dta is ITag)
                                    {
                                        var dtaTag = dta as ITag;

                                        // Returns from this branch leave through the finally
                                        // block, so the lock is still released.
                                        if (dtaTag.CommUri.Server != null && dtaTag.CommUri.Server != ServerType.OpcDA.ToString())
                                            return true;

                                        if (dtaTag.CommUri.Group != CurrentDocument && !string.IsNullOrEmpty(dtaTag.CommUri.Group))
                                            return true;
                                    }
                                    else if (!(dta is DynamicVector) && dta is AbstractVector)
                                    {
                                        var abstractVector = dta as AbstractVector;

                                        // Reset rewinds the enumeration so that every element is
                                        // visited from the start.
                                        abstractVector.Reset();

                                        while (abstractVector.MoveNext())
                                        {
                                            if (!(abstractVector.Current is ITag))
                                                continue;

                                            var item1 = abstractVector.Current as ITag;

                                            if (item1.CommUri.Server != null && item1.CommUri.Server != ServerType.OpcDA.ToString())
                                                return true;

                                            if (item1.CommUri.Group != CurrentDocument && !string.IsNullOrEmpty(item1.CommUri.Group))
                                                return true;
                                        }
                                    }
                                    else if (dta is TagManager)
                                    {
                                        foreach (ITypeString inner in (dta as TagManager).Tags)
                                        {
                                            if (!(inner is ITag))
                                                continue;

                                            var innerTag = inner as ITag;

                                            if (innerTag.CommUri.Server != null && innerTag.CommUri.Server != ServerType.OpcDA.ToString())
                                                return true;

                                            if (innerTag.CommUri.Group != CurrentDocument && !string.IsNullOrEmpty(innerTag.CommUri.Group))
                                                return true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A name such as "Pump[3]" refers to an element. Its vector "Pump" is
                            // resolved so that a server set on the whole dynamic vector counts for
                            // the element too.
                            if (item.Tag.EndsWith("]"))
                            {
                                // If the name ends in "]" but has no "[", Substring receives -1
                                // and throws. The catch below logs this, and the method returns
                                // false.
                                var tagname = item.Tag.Substring(0, item.Tag.LastIndexOf("["));

                                var td = new GeneralTagEnumerator("@" + tagname, null);

                                if (td.MoveNext())
                                {
                                    var vectorTag = td.FindTag(td.Current);

                                    // Only a DynamicVector's server is checked here. Its group is
                                    // not checked, and neither is serverTypeName.
                                    if (vectorTag is DynamicVector)
                                    {
                                        var dynamicServer = (vectorTag as DynamicVector).CommUri.Server;

                                        if (dynamicServer != null && dynamicServer != ServerType.OpcDA.ToString())
                                        {
                                            td.Dispose();
                                            enumeratorTag.Dispose();
                                            return true;
                                        }
                                    }
                                }
                                td.Dispose();
                            }

                            // For a real tag, its own server must differ from serverTypeName and
                            // from OpcDA, and must not be null.
                            var tagServer = tag.CommUri.Server;

                            if (tagServer != serverTypeName && tagServer != null &&
                                tagServer != ServerType.OpcDA.ToString())
                            {
                                enumeratorTag.Dispose();
                                return true;
                            }

                            // Same group rule as for containers: a non-empty group other than
                            // CurrentDocument makes a match.
                            if (tag.CommUri.Group != CurrentDocument && !string.IsNullOrEmpty(tag.CommUri.Group))
                            {
                                enumeratorTag.Dispose();
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        // The finally block runs on every return inside the try, so the manager's
                        // monitor cannot stay held.
                        if (lockobject) Monitor.Exit(tagManager);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while resolving or inspecting the tag is logged as a driver
                    // configuration error. Control then continues to the shared false result
                    // below.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, "Driver Tag configuration -- ", ex);
                }
            }

            // Reached when MoveNext finds nothing, when there is no manager, after an exception,
            // or when no check matched.
            enumeratorTag.Dispose();

            return false;
        }
        #endregion
    }
}
