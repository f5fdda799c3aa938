/*
 * Decides whether a tag named by a grid row, or the vector or folder that name resolves to, has
 * its own communication settings: a server that is neither null nor the default ServerType, or a
 * non-empty group other than tpt96loJTAD. The name is resolved through a GeneralTagEnumerator and
 * the TagManager that owns it, and every lookup runs under a lock on that manager. An array
 * element also counts a server set on its base DynamicVector, and folders are scanned one
 * subfolder level deep. Any exception is logged and returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Editors.Dialogs;
using Kernel.Helpers;
using Kernel.Tag;


using WPFHelpers.Collections;
using MessageBox = System.Windows.MessageBox;
using RuntimeLogger = Kernel.Helpers.RuntimeLogger;
using WPFHelpers.Controls;
using Kernel.Messages;
using ConfigSuite.ProjectSettings;

namespace Editors.Controls
{
    public partial class TagsGrid : WPFHelpers.Controls.DataGridFix
    {

        /// <summary>
        /// b may be null, in which case it is looked up from a.Tag; it is also replaced when that
        /// lookup gives a dummy tag.
        /// </summary>
        private bool gps96gQqpQR(TagsListItem a, ITag b)
        {
            if (string.IsNullOrEmpty(a.Tag))
                return false;

            // The finally block disposes this enumerator, so every early return below still
            // releases it.
            GeneralTagEnumerator c = new GeneralTagEnumerator("@" + a.Tag, (Dictionary<string, string>)null);
            try
            {
                if (!c.MoveNext())
                    return false;

                string prefix = '@'.ToString();
                TagManager manager = TagManager.GetManagerFromTagName(c.Current.MainTag);
                // When the first manager lookup fails, it is retried with the leading '@' removed
                // from the main tag name.
                if (manager == null && c.Current.MainTag.StartsWith(prefix))
                    manager = TagManager.GetManagerFromTagName(c.Current.MainTag.Substring(1));
                if (manager == null)
                    return false;

                // Holds the string of ServerType's default value, which the checks below treat as
                // having no server of its own.
                string defaultServer = default(Kernel.Helpers.ServerType).ToString();

                // This helper serves folder children and vector elements; unlike the checks on b
                // and on the vector, it does not compare Server with xNR968m8DF6.
                bool HasOwnSettings(ITag tag)
                {
                    if (tag.CommUri.Server != null && tag.CommUri.Server != defaultServer)
                        return true;
                    return !string.IsNullOrEmpty(tag.CommUri.Group) && tag.CommUri.Group != tpt96loJTAD;
                }

                try
                {
                    // All lookups and traversals run while the manager is locked, so other code
                    // that locks the same manager waits until the result is known.
                    lock (manager)
                    {
                        object found = c.FindTag(c.Current);
                        if (b == null)
                            b = manager.GetTag(a.Tag, false);
                        // A dummy result for a name that starts with '@' is retried once without
                        // the '@'.
                        if (TagManager.IsDummyTag((ITypeString)b) && a.Tag.StartsWith(prefix))
                            b = manager.GetTag(a.Tag.Substring(1), false);

                        if (!TagManager.IsDummyTag((ITypeString)b))
                        {
                            // A name ending in ']' is an element, such as "Pump.Flow[3]" with base
                            // "Pump.Flow". A server set on that base DynamicVector counts for the
                            // element. A name with ']' but no '[' makes Substring throw, and the
                            // catch turns that into false.
                            if (a.Tag.EndsWith("]"))
                            {
                                string baseName = a.Tag.Substring(0, a.Tag.LastIndexOf("["));
                                using (GeneralTagEnumerator baseEnumerator = new GeneralTagEnumerator("@" + baseName, (Dictionary<string, string>)null))
                                {
                                    if (baseEnumerator.MoveNext())
                                    {
                                        ITypeString baseTag = baseEnumerator.FindTag(baseEnumerator.Current);
                                        if (baseTag is DynamicVector baseVector
                                            && baseVector.CommUri.Server != null
                                            && baseVector.CommUri.Server != defaultServer)
                                            return true;
                                    }
                                }
                            }

                            // Server is checked before Group, so a server override decides the
                            // result even when the group is empty.
                            if (b.CommUri.Server != xNR968m8DF6 && b.CommUri.Server != null && b.CommUri.Server != defaultServer)
                                return true;
                            return !string.IsNullOrEmpty(b.CommUri.Group) && b.CommUri.Group != tpt96loJTAD;
                        }

                        // Reached only when no real tag was found for the name, as for a whole
                        // vector or a folder.
                        if (found is DynamicVector vector)
                        {
                            // Elements are scanned only when the first dimension is positive.
                            // Reset starts the scan from the first element.
                            if (((Vector1Dim)vector).Size1.ValueInt > 0)
                            {
                                vector.Reset();
                                while (vector.MoveNext())
                                {
                                    ITag element = vector.Current as ITag;
                                    if (element != null && element.CommUri.Server != null && element.CommUri.Server != defaultServer)
                                        return true;
                                }
                            }

                            if (vector.CommUri.Server != xNR968m8DF6 && vector.CommUri.Server != null && vector.CommUri.Server != defaultServer)
                                return true;
                            return !string.IsNullOrEmpty(vector.CommUri.Group) && vector.CommUri.Group != tpt96loJTAD;
                        }

                        // A folder counts as soon as any child checked below has its own settings.
                        if (found is TagManager folder)
                        {
                            foreach (object child in folder.Tags)
                            {
                                ITypeString item = (ITypeString)child;
                                if (item is ITag tag)
                                {
                                    if (HasOwnSettings(tag))
                                        return true;
                                }
                                else if (!(item is DynamicVector))
                                {
                                    // Vector children that are not DynamicVector have each element
                                    // checked. Subfolders have only their direct ITag children
                                    // checked, so deeper levels are not visited.
                                    if (item is AbstractVector elements)
                                    {
                                        elements.Reset();
                                        while (elements.MoveNext())
                                        {
                                            if (elements.Current is ITag element && HasOwnSettings(element))
                                                return true;
                                        }
                                    }
                                    else if (item is TagManager subFolder)
                                    {
                                        foreach (object subChild in subFolder.Tags)
                                        {
                                            if (subChild is ITag subTag && HasOwnSettings(subTag))
                                                return true;
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }
                }
                catch (Exception de)
                {
                    // Errors are logged here and treated as having no own settings.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Editors, "Driver Tag configuration -- ", de);
                    return false;
                }
            }
            finally
            {
                // Runs after the return value is computed and after any exception is handled.
                c.Dispose();
            }
        }
    }
}
