/*
 * Reacts to a tree row being collapsed or expanded in the data watcher, starting from whatever
 * visual raised the event and working on the TreeListItem that contains it. For text-box rows it
 * first re-subscribes each attached tag event to its tag property. Then, unless an early exit
 * applies, it reads the row's tag name and the values of the row's first two PhiTextBox controls
 * to work out a memory database path and member name. The pendingMessage field, and whether the
 * first text box still matches it, decide what happens to the row: it is reset, its children are
 * rebuilt from MemoryDatabase, or its child rows are removed. The method ends by refreshing the
 * tree unless it returned early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using WPFHelpers;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using Aga.Controls.Tree;
using Kernel.Messages;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using Aga.Controls.Tree;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Helpers;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using WPFHelpers.Controls;


namespace DataTreeViewer
{
    public partial class DataWatcher : System.Windows.Controls.UserControl, Kernel.Tag.IEventHandler
    {
        private void tree_CollapsedExpanded(object o)
        {
            // Walks up the visual tree from o to the enclosing TreeListItem; when none is found
            // selNode is null and all row work below is skipped, leaving only the checkbox test.
            TreeListItem selNode = WPFHelpers.WPFHelper.GetVisualParent<TreeListItem>(o as Visual);
            if (selNode != null)
            {
                // Rows whose node Tag is not a RowStruct are left alone; returning here also skips
                // the refresh at the end.
                if (!(selNode.Node.Tag is RowStruct))
                    return;

                RowStruct selRow = ((RowStruct)selNode.Node.Tag);

                // Only TextBox rows re-subscribe their tag events when toggled.
                if (selRow.rowType == Kernel.Tag.RowStructType.TextBox)
                {
                    try
                    {
                        if (selRow.tagEvent != null)
                        {
                            // Each event with a non-null Tag is re-subscribed to the property
                            // looked up from the tag's string form; a failure for one event is
                            // logged and the loop moves on to the next.
                            for (int i = 0; i < selRow.tagEvent.Count; i++)
                            {
                                ITagEvent te = selRow.tagEvent[i];
                                if (te.Tag != null)
                                {
                                    try
                                    {
                                        if (selRow.rowType == RowStructType.LabelVectorDynamicSize)
                                        {
                                            ITagProperty tagVector =
                                                    Kernel.Tag.ViewerTagManager.GetDynamicVectorSize(te.Tag.ToString());

                                            if (tagVector != null)
                                            {
                                                tagVector.Subscribe(te, false, false);
                                            }
                                        }
                                        else
                                        {
                                            // A null result from GetTagProperty leaves this event
                                            // unsubscribed without any log entry.
                                            ITagProperty tagSingle = Kernel.Tag.ViewerTagManager.GetTagProperty(te.Tag.ToString(), false);
                                            if (tagSingle != null)
                                            {
                                                tagSingle.Subscribe(te, false, false);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.UNKNOWN, "Data Watcher (TextBox) Value changed -- ", ex);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The outer catch logs anything thrown outside the per-event try, so a
                        // failure here does not stop the checks below.
                        RuntimeLogger.Log(LogLevel.MessageSeverity.WARNING, RuntimeSource.UNKNOWN, "Data Watcher (TextBox) Value changed -- ", ex);
                    }
                }
            }

            //Tests If selected Node has the tag SystemTags
            if (selNode != null && selNode.Node.Tag is RowStruct rs && rs.tagName != null && rs.tagName.ToUpper() == "SystemTags".ToUpper())
            {
                // A row named "SystemTags" in any letter case returns early when ViewerSystemTags
                // holds that same name, compared in lower case with any "@" removed.
                foreach (string tag in TagManager.ViewerSystemTags)
                {
                    if (tag.ToLower().Equals(((RowStruct)selNode.Node.Tag).tagName.Replace("@", "").ToLower()))
                        return;
                }
            }

            // While the show/hide system tags checkbox is checked, the row is not rebuilt and the
            // tree is not refreshed.
            if ((bool?)cbShowHideSystemTags.IsChecked == true)
                return;

            if (selNode != null)
            {
                if (selNode.Node == null)
                    return;

                // A row with no tag name goes to UpdateMemoryVariableNames instead of having its
                // children rebuilt.
                if ((selNode.Node.Tag as RowStruct).tagName == null)
                    UpdateMemoryVariableNames();
                else
                {
                    string tagFullName = (selNode.Node.Tag as RowStruct).tagName;

                    // Names starting with "|" lose everything from the first "(" on, e.g.
                    // "|Data(2)" becomes "|Data"; other names keep their parentheses.
                    if (tagFullName.StartsWith("|"))
                    {
                        int indexParentesis = tagFullName.IndexOf('(');
                        if (indexParentesis != -1)
                            tagFullName = tagFullName.Substring(0, indexParentesis);
                    }

                    // The code below reads index 0 as the definition column and index 1 as the
                    // type column, so the row must contain at least two PhiTextBox controls.
                    List<PhiTextBox> textBoxPath = WPFHelpers.WPFHelper.FindAllVisualChild<PhiTextBox>(selNode);

                    //Clear path and Type of column
                    string memoryDB = "";
                    string tagName = "";


                    // The type is read from the row's type column; only the exact value
                    // "6:Matrix" takes this branch.
                    string memoryType = textBoxPath[1].Valor ?? "";
                    if (memoryType == "6:Matrix")
                        memoryDB = textBoxPath[0].Valor;
                    else
                    {
                        // A name containing "@" is handled as a matrix: the first box's value
                        // becomes memoryDB and is also stored in pendingMessage, which selects the
                        // branch below.
                        if (tagFullName.Contains("@"))
                        {
                            memoryType = "6:Matrix";
                            memoryDB = textBoxPath[0].Valor;
                            pendingMessage = memoryDB;
                        }
                        else
                        {
                            // The dotted name is split into a database path and a final member,
                            // e.g. "A.B.Names" gives memoryDB "A.B" and tagName "Names"; a name
                            // without dots gives an empty memoryDB and the whole name as tagName.
                            string[] tag = tagFullName.Split('.');

                            for (int i = 0; i < tag.Length - 1; i++)
                            {
                                if (string.IsNullOrEmpty(memoryDB))
                                    memoryDB = tag[i];
                                else
                                    memoryDB = memoryDB + "." + tag[i];
                            }

                            tagName = tag[tag.Length - 1];
                        }
                    }

                    //Memory Address Column
                    if (!string.IsNullOrEmpty(pendingMessage))
                    {
                        // pendingMessage is a field, so a value set on an earlier toggle still
                        // selects this branch when the current name has no "@".
                        textBoxPath[1].Valor = pendingMessage;

                        // The type column becomes the resolved property's Type, or "Table" for a
                        // dotted name ending in ".Type", or empty otherwise.
                        ITagProperty tagGroup = ViewerTagManager.GetTagProperty(ViewerTagManager.GetPropertyFromName(tagFullName), false);
                        if (tagGroup != null)
                            textBoxPath[1].Valor = tagGroup.Type.ToString();
                        else if (tagFullName.Contains('.') && tagFullName.EndsWith(".Type"))
                        {
                            textBoxPath[1].Valor = "Table";
                        }
                        else
                            textBoxPath[1].Valor = "";


                        TreeNode treeTableItem = null;
                        IEnumerator<TreeNode> enTable = null;
                        // When the first box no longer holds pendingMessage, the row is reset: its
                        // children are removed, the expander is hidden, the first box is emptied,
                        // the error marking is cleared and UpdateTag is called.
                        if (textBoxPath[0].Valor != pendingMessage)
                        {
                            //Clear Definition of the column
                            selNode.Node.Children.Clear();

                            // CheckOpenAndCloseArrayCount on the row's tag name chooses between
                            // letting the tree verify the node's children and removing each child
                            // from the tree and tree.Rows; both paths end with the expander
                            // hidden.
                            if (!CheckOpenAndCloseArrayCount(((RowStruct)selNode.Node.Tag).tagName))
                            {
                                tree.VerifyChildren(selNode.Node);
                                //Clear Content of the column
                                selNode.Node.Children.Clear();

                                WPFHelpers.WPFHelper.FindVisualChild<RowExpander>(selNode).Visibility = System.Windows.Visibility.Hidden;
                            }
                            else
                            {
                                //Clear Content of the column
                                enTable = selNode.Node.Children.GetEnumerator();
                                // The finally block disposes the enumerator even if RemoveChildren
                                // or Rows.Remove throws.
                                try
                                {
                                    while (enTable.MoveNext())
                                    {
                                        treeTableItem = enTable.Current;
                                        tree.RemoveChildren(treeTableItem);
                                        tree.Rows.Remove(treeTableItem);
                                    }
                                }
                                finally
                                {
                                    if (enTable != null)
                                    {
                                        IDisposable disposable = enTable as IDisposable;
                                        disposable.Dispose();
                                    }
                                }
                                WPFHelpers.WPFHelper.FindVisualChild<RowExpander>(selNode).Visibility = System.Windows.Visibility.Hidden;
                            }

                            //Clear Definition of the column
                            textBoxPath[0].Valor = "";

                            //Clear Content of the column
                            selNode.Node.Children.Clear();

                            tree.CleanNodeWithError(selNode.Node);
                            
                            // UpdateTag receives the index one below tree.SelectedIndex, e.g. 4
                            // when the row at index 5 is selected.
                            UpdateTag(tree.SelectedIndex - 1);
                        }
                        else
                        {
                            // The definition still matches pendingMessage, so the row keeps it,
                            // and for a non-empty name its children are rebuilt below.
                            tree.CleanNodeWithError(selNode.Node);

                            if (!tagFullName.Equals(""))
                            {
                                // For "@" types tagName loses its first character, and an empty
                                // tagName throws into the catch, which returns silently; if the
                                // row's name is a viewer system tag, the other boxes are cleared
                                // and the method returns without rebuilding or refreshing.
                                if (memoryType.StartsWith("@"))
                                {
                                    try
                                    {
                                        tagName = tagName.Substring(1);

                                        ///////////Verify Case of tags name
                                        foreach (string tag in TagManager.ViewerSystemTags)
                                        {
                                            if (tag.ToLower().Equals(((RowStruct)selNode.Node.Tag).tagName.Replace("@", "").ToLower()))
                                            {

                                                // textboxIndex starts at 1 and rises with i, so the
                                                // loop clears indices 1 through Count-1; a box that
                                                // is not a TagAutoCompleteBox makes the cast throw,
                                                // and the catch turns that into a return.
                                                int textboxIndex = 1;
                                                for (int i = 1; i < textBoxPath.Count; i++)
                                                {
                                                    ((TagAutoCompleteBox)textBoxPath[textboxIndex]).TextBox.Text = "";
                                                    textBoxPath[textboxIndex].Valor = "";
                                                    if (textboxIndex > 0)
                                                    {
                                                        textboxIndex = textboxIndex + 1;
                                                    }
                                                }

                                                return;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        return;
                                    }
                                }
                                else if (memoryType.StartsWith("6:"))
                                {
                                    // Matrix types drop the first character of memoryDB, e.g.
                                    // "XAB" becomes "AB"; memoryDB must hold at least one
                                    // character here because this Substring sits outside any try.
                                    memoryDB = memoryDB.Substring(1);
                                }

                                // The old children and every PhiTextBox value in the row are
                                // emptied first, so a tagName other than "Names", "Array" or
                                // "DimArray" leaves the row blank with its expander shown.
                                selNode.Node.Children.Clear();

                                for (int i = 0; i < textBoxPath.Count; i++)
                                {
                                    textBoxPath[i].Valor = "";
                                }

                                List<TreeNode> treeNodes;
                                bool? order;
                                int memDBIndex = 0;
                                switch (tagName)
                                {
                                    case "Names":
                                        // "Names" loads the database by name, which yields an
                                        // index and an ordering flag, and builds child rows from
                                        // both; each node goes into Children and tree.Rows, and
                                        // the first failed add stops the loop but keeps the nodes
                                        // already added.
                                        memDBIndex = MemoryDatabase.LoadByName(memoryDB, out order);
                                        treeNodes = MemoryDatabase.CreateTableItems(tree, ref selNode, memDBIndex, order);

                                        for (int i = 0; i < treeNodes.Count; i++)
                                        {
                                            try
                                            {
                                                selNode.Node.Children.Add(treeNodes[i]);
                                                tree.Rows.Add(treeNodes[i]);
                                            }
                                            catch (Exception ex)
                                            {
                                                break;
                                            }
                                        }
                                        break;
                                    case "DimArray":
                                    case "Array":
                                        // memDBIndex is still 0 on entry here, so this load always
                                        // runs, passing true as its third argument, and the
                                        // ordering flag is not given to CreateTableItems.
                                        if (memDBIndex == 0)
                                            memDBIndex = MemoryDatabase.LoadByName(memoryDB, out order, true);

                                        treeNodes = MemoryDatabase.CreateTableItems(tree, ref selNode, memDBIndex);

                                        // A null list leaves the row without children, yet the
                                        // expander is still made visible after the switch.
                                        if (treeNodes == null)
                                        {
                                            selNode.Node.Children.Clear();
                                            break;
                                        }
                                        for (int i = 0; i < treeNodes.Count; i++)
                                        {
                                            try
                                            {
                                                selNode.Node.Children.Add(treeNodes[i]);
                                                tree.Rows.Add(treeNodes[i]);
                                            }
                                            catch (Exception ex)
                                            {
                                                break;
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                WPFHelpers.WPFHelper.FindVisualChild<RowExpander>(selNode).Visibility = System.Windows.Visibility.Visible;
                            }
                        }
                    }
                    else
                    {
                        //Clear Definition of the column
                        selNode.Node.Children.Clear();

                        // With no pendingMessage the row is cleared the same way as in the reset
                        // branch above, but UpdateTag is not called.
                        if (!CheckOpenAndCloseArrayCount(((RowStruct)selNode.Node.Tag).tagName))
                        {
                            tree.VerifyChildren(selNode.Node);
                            //Clear Content of the column
                            selNode.Node.Children.Clear();

                            WPFHelpers.WPFHelper.FindVisualChild<RowExpander>(selNode).Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            //Clear Content of the column
                            IEnumerator<TreeNode> enTable = selNode.Node.Children.GetEnumerator();
                            TreeNode treeTableItem;
                            try
                            {
                                while (enTable.MoveNext())
                                {
                                    treeTableItem = enTable.Current;
                                    tree.RemoveChildren(treeTableItem);
                                    tree.Rows.Remove(treeTableItem);
                                }
                            }
                            finally
                            {
                                if (enTable != null)
                                {
                                    IDisposable disposable = enTable as IDisposable;
                                    disposable.Dispose();
                                }
                            }
                            WPFHelpers.WPFHelper.FindVisualChild<RowExpander>(selNode).Visibility = System.Windows.Visibility.Hidden;
                        }

                        //Clear Definition of the column
                        textBoxPath[0].Valor = "";

                        //Clear Content of the column
                        selNode.Node.Children.Clear();

                        tree.CleanNodeWithError(selNode.Node);
                    }
                }

                // Runs after whichever branch was taken, including the UpdateMemoryVariableNames
                // path, as long as no early return occurred.
                tree.RefreshItens();
            }
        }
    }
}
