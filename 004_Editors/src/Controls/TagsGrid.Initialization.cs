/*
 * Builds the grid's tag rows for one document and server. InitializeTagsGrid filters the tags
 * TagManager returns by group and server and resolves each tag's name. It then merges the grid's
 * own UpdatedItems into the beforeInitCache list and sorts it. AddPendingItems moves that cache
 * into the bound oTagsList in batches of at most 200. Editing a row keeps a cloned pre-edit copy
 * in oOldValue next to the live EditingItem.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers.Controls;

#nullable disable
namespace Editors.Controls
{
  public partial class TagsGrid : DataGridFix, IDisposable, IComponentConnector, IStyleConnector
  {
    private void TagsGrid_BeginningEdit(object sender, EventArgs e)
    {
      // No edit setup happens while the tag list error is showing.
      if (this.isShowingTagListError)
        return;
      DataGrid dataGrid = sender as DataGrid;
      DataGridCellInfo currentCell = dataGrid.CurrentCell;
      if (!(currentCell.Item is TagsListItem item))
        return;
      // The clone keeps the row's pre-edit values, while EditingItem refers to the live row object
      // itself.
      this.oOldValue = (TagsListItem) item.Clone();
      currentCell = dataGrid.CurrentCell;
      this.EditingItem = (TagsListItem) currentCell.Item;
      this.InsertTagIntoLogicalTree();
    }

    public void InitializeTagsGrid(string docFullName, string docServer)
    {
      if (this.oTagsList != null)
        this.oTagsList.Clear();
      else
        this.oTagsList = new ObservableCollection<TagsListItem>();
      // Only text after the first "/" is kept, and only when that slash is not the first
      // character. So "P/Screens/Main" becomes "Screens/Main" and then "Screens\Main". Because of
      // that replacement, ReInitializeTagsGrid passes a name with no "/", and the name is used as
      // is.
      int separatorIndex = docFullName.IndexOf("/");
      if (separatorIndex > 0)
        this.CurrentDocument = docFullName.Substring(separatorIndex + 1);
      else
        this.CurrentDocument = docFullName;
      this.CurrentDocument = this.CurrentDocument.Replace("/", "\\");
      this.serverTypeName = docServer;
      if (this.beforeInitCache == null)
        this.beforeInitCache = new List<TagsListItem>();
      else
        this.beforeInitCache.Clear();
      IList<ITag> objList = TagManager.RetrieveAllTagsBeforeSerializing();
      using (IEnumerator<ITag> enumerator = objList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          ITag current = enumerator.Current;
          // The group is compared both raw and with "/" turned into "\", so either form matches
          // CurrentDocument.
          if (this.CurrentDocument != current.CommUri.Group && this.CurrentDocument != current.CommUri.Group.Replace("/", "\\"))
            continue;
          if (this.serverTypeName != current.CommUri.Server)
            continue;
          // The tag's name must contain a "/". The second segment, "B" from "A/B/C", is looked up
          // as "@B". Tags with no match are skipped.
          string server = current.Name.ValueString.Split('/', StringSplitOptions.None)[1];
          TagsListItem tagsListItem = new TagsListItem();
          using (TagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + server, null))
          {
            if (!tagEnumerator.MoveNext())
              continue;
            tagsListItem.Tag = tagEnumerator.Current.TagName;
            // For driver tags, only the text before the first '¨' is shown as the item.
            if (current.CommUri.Server == ServerType.Driver.ToString() && current.CommUri.Item.Contains('¨'))
              tagsListItem.Item = current.CommUri.Item.Split('¨', StringSplitOptions.None)[0];
            else
              tagsListItem.Item = current.CommUri.Item;
            this.beforeInitCache.Add(tagsListItem);
          }
        }
      }
      objList.Clear();
      foreach (TagsListItem updatedItem in this.UpdatedItems)
      {
        // Spaces are removed and the key is uppercased, so "my tag" becomes "MYTAG". The
        // comparison is exact, so cached tags match only when stored in that form.
        string tagKey = updatedItem.Tag.Replace(" ", "").ToUpper();
        int index = this.beforeInitCache.FindIndex(item => item.Tag == tagKey);
        // A deletion only removes and reports a tag that is listed. An unlisted update is added
        // only if HasTagManager accepts it.
        if (updatedItem.Action == TGAction.Deleted)
        {
          if (index != -1)
          {
            this.beforeInitCache.RemoveAt(index);
            this.MakeTagList(updatedItem, null);
          }
        }
        else if (index != -1)
          this.beforeInitCache[index] = updatedItem;
        else if (this.HasTagManager(updatedItem))
          this.beforeInitCache.Add(updatedItem);
      }
      this.OrderCollection();
      // An empty result still gets one blank row.
      if (this.beforeInitCache.Count > 0)
        this.AddPendingItems();
      else
        this.oTagsList.Add(new TagsListItem());
    }

    private void AddPendingItems()
    {
      if (this.beforeInitCache == null)
        return;
      // The lock is taken on the list object itself.
      List<TagsListItem> pendingItems = this.beforeInitCache;
      lock (pendingItems)
      {
        if (this.beforeInitCache.Count <= 0)
          return;
        // At most 200 rows move per call. With 450 cached, calls move 200, then 200, then the last
        // 50. Only the final call clears the cache and runs TryAddNewItem.
        if (this.beforeInitCache.Count <= 200)
        {
          for (int index = 0; index < this.beforeInitCache.Count; ++index)
            this.oTagsList.Add(this.beforeInitCache[index]);
          this.beforeInitCache.Clear();
          this.TryAddNewItem();
        }
        else
        {
          for (int index = 0; index < 200; ++index)
            this.oTagsList.Add(this.beforeInitCache[index]);
          this.beforeInitCache.RemoveRange(0, 200);
        }
      }
    }

    public void ReInitializeTagsGrid() => this.InitializeTagsGrid(this.CurrentDocument, this.serverTypeName);

    public bool SaveDocuments(IViewContainer container, bool saveDocument)
    {
      // Saves the grid's UpdatedItems, passing false for the overload's last flag.
      return this.SaveDocuments(container, saveDocument, this.UpdatedItems, false);
    }

    private string TrimLastCharacter(string s)
    {
      // Removes just one trailing '.' or '[': "Motor." gives "Motor", "A.." gives "A.", and "" is
      // returned unchanged.
      if (s.EndsWith('.') || s.EndsWith('['))
        return s.Remove(s.Length - 1);
      return s;
    }
  }
}
