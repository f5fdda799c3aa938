/*
 * Builds the list of tag completions for text typed in a rich-text range. CollectTagSuggestions
 * reads the text between two pointers, keeps it from the last '@', flattens brackets through
 * FlattenBrackets and strips a leading bracketPrefix. Dotted input is resolved through
 * TagManager.TagsMap and ResolveTagMember, then completed with UDT member names or with properties
 * marked for the tag viewer. Undotted input is matched against the atomic name of each entry in
 * TagsMap. The sorted results go into objectsList, while lastPointer and inBracketSection are left
 * as state shared with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Documents;
using ConfigSuite.AttributeHelper;
using Editors;
using Kernel.Tag;
using WPFHelpers.Controls;

namespace ReportEditor
{
    /// <summary>
    /// Logica di interazione per ReportView.xaml
    /// </summary>
    public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
    {
        private void CollectTagSuggestions(TextPointer start, TextPointer end)
        {
            // objectsList is replaced before any early return, so every exit, including empty
            // text, leaves no suggestions from an earlier call.
            lastPointer = end;
            objectsList = new ObjectsList();
            string text = new TextRange(start, end).Text;
            if (text == "")
                return;
            #region SIMPLE TAGS
            // Only an '@' after the first character trims the text: at index 0 the text already
            // starts with it, and with none (-1) the whole text is kept. For example, "x @A.B"
            // becomes "@A.B".
            int indx = text.LastIndexOf("@");
            if (indx > 0)
                text = text.Substring(indx);
            string tag = FlattenBrackets(text);
            bool bracketed = false;
            inBracketSection = false;
            // The prefix is stripped here, and bracketed records it so the undotted branch can put
            // it back on each suggestion.
            if (tag.StartsWith(bracketPrefix))
            {
                tag = tag.Substring(1);
                bracketed = true;
            }
            #endregion
            if (tag.Contains('.'))
            #region WITH DOT ATTACHED
            {
                // left comes from the raw text, not the flattened tag, so suggestions keep what
                // the user typed inside brackets. For example, "@A.B[1].C" gives "@A.B[1]", and a
                // suggestion becomes that text plus memberSeparator plus a name.
                string left = text.Substring(0, text.LastIndexOf('.'));
                string[] tags = tag.Split('.');
                string[] bo = new string[tags.Length];

                // bo holds each segment with its index part removed, so "B[1]" becomes "B" for
                // ResolveTagMember.
                for (int i = 0; i < tags.Length; i++)
                    if (tags[i].Contains('['))
                        bo[i] = tags[i].Split('[')[0];
                    else
                        bo[i] = tags[i];

                string root = tags[0];
                if (root.Contains('['))
                    root = root.Split('[')[0];
                ITypeString ity = null;
                if (TagManager.TagsMap.ContainsKey(root.ToUpper()))
                    ity = TagManager.TagsMap[root.ToUpper()] as ITypeString;

                int index;
                // A null result means the path did not resolve, and the list stays empty. index is
                // the position in tags used by the checks below.
                ITypeString ob = ResolveTagMember(ity, bo, out index);
                if (ob == null)
                    return;

                string member = tags[tags.Length - 1];
                // Vectors, and managers whose atomic name contains '[', need an index before
                // members can be listed.
                if (ob is AbstractVector || (ob is TagManager && (ob as TagManager).AtomicName.Contains('[')))
                    inBracketSection = true;

                // If the resolved segment equals the last typed segment, ignoring case, no
                // suggestions are given.
                if (tags[index].ToUpper() == member.ToUpper())
                    return;

                if (inBracketSection)
                {
                    // The resolved segment must contain both '[' and ']'. For example, "V[2" gives
                    // nothing until it is closed. The flag is reset either way.
                    bool closed = tags[index].Contains('[') && tags[index].Contains(']');
                    inBracketSection = false;
                    if (!closed)
                        return;
                }
                #region TAGS
                string[] udtMembers = null;
                // When UDT member names are found, they are returned alone and properties are not
                // listed.
                if (ob is TagManager)
                    udtMembers = TagManager.GetUDTMembers((ob as TagManager).StringType);
                else if (ob is AbstractVector && (ob as AbstractVector).Current is TagManager)
                    udtMembers = TagManager.GetUDTMembers((ob as AbstractVector).Current.StringType);

                if (udtMembers != null)
                {
                    foreach (string s in udtMembers)
                        if (member.Length == 0 || s.ToUpper().StartsWith(member.ToUpper()))
                        {
                            objectsList.Add(left + memberSeparator + s);
                        }
                    objectsList.Sort();
                    return;
                }
                #endregion
                // More than one segment beyond the resolved one, such as three segments with index
                // 0, ends with an empty list.
                if (tags.Length - index > 2)
                {
                    inBracketSection = false;
                    return;
                }
                #region PROPERTIES
                // For a vector, the properties of its Current element are inspected.
                Type currentType = ob is AbstractVector ? (ob as AbstractVector).Current.GetType() : ob.GetType();
                foreach (PropertyInfo item in currentType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    ShowOnTagViewerAttribute stvAttr;
                    // A property is listed only if it carries ShowOnTagViewerAttribute with Show
                    // true, its name starts with the typed member ignoring case, and its type is
                    // ITagProperty.
                    if ((stvAttr = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(currentType, item, true)) != null)
                        if (stvAttr.Show)
                            if (member.Length == 0 || item.Name.ToUpper().StartsWith(member.ToUpper()))
                                if (item.PropertyType == typeof(Kernel.Tag.ITagProperty))
                                {
                                    objectsList.Add(left + memberSeparator + item.Name);
                                }
                }
                objectsList.Sort();
                #endregion
            }
            #endregion
            else
            #region WITHOUT DOT ATTACHED
            {
                string name = tag;
                if (tag.Contains('['))
                    name = tag.Split('[')[0];

                TagManager manager = null;
                // Only the first result of the enumerator is checked, to find out whether the
                // named tag holds a vector.
                GeneralTagEnumerator globals = new GeneralTagEnumerator(bracketPrefix + name, (Dictionary<string, string>)null);
                if (globals.MoveNext())
                {
                    manager = TagManager.GetManagerFromTagName(globals.Current.MainTag);
                    object value = null;
                    if (manager != null)
                        value = manager.Get(globals.Current.MainTag);
                    // An index typed on a value that is not a vector ends with an empty list. The
                    // enumerator is disposed on this path as well as at the end.
                    if (tag.Contains('[') && !(value is AbstractVector))
                    {
                        inBracketSection = false;
                        globals.Dispose();
                        return;
                    }
                    if (value is AbstractVector)
                        inBracketSection = true;
                }

                List<object> o = TagManager.TagsMap.Values.ToList();
                for (int j = 0; j < o.Count; j++)
                {
                    ITypeString items = o[j] as ITypeString;
                    // An empty name lists every tag. Otherwise the atomic name must start with
                    // tag, ignoring case.
                    if (name.Length == 0 || items.AtomicName.ToUpper().StartsWith(tag.ToUpper()))
                    {
                        if (bracketed)
                            objectsList.Add(bracketPrefix + items.AtomicName);
                        else
                            objectsList.Add(items.AtomicName);
                    }
                }
                globals.Dispose();
                objectsList.Sort();
            }
            #endregion
        }
    }
}
