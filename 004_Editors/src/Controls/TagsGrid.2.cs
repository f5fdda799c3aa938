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
      if (this.WIfMQ9Nj7C)
        return;
      DataGrid dataGrid = sender as DataGrid;
      DataGridCellInfo currentCell = dataGrid.CurrentCell;
      if (!(currentCell.Item is TagsListItem item))
        return;
      // Keeps a copy of the row as it was before editing begins.
      this.eddMRqh0wH = (TagsListItem) item.Clone();
      currentCell = dataGrid.CurrentCell;
      this.EditingItem = (TagsListItem) currentCell.Item;
      this.FglMnnlLbW();
    }

    public void InitializeTagsGrid(string docFullName, string docServer)
    {
      if (this.oTagsList != null)
        this.oTagsList.Clear();
      else
        this.oTagsList = new ObservableCollection<TagsListItem>();
      // The group is the part after the first "/", with any further slashes turned into
      // backslashes, so "A/B/C" gives "B\C". A leading "/" keeps the whole name.
      int separatorIndex = docFullName.IndexOf("/");
      if (separatorIndex > 0)
        this.ddGMNNeMrR = docFullName.Substring(separatorIndex + 1);
      else
        this.ddGMNNeMrR = docFullName;
      this.ddGMNNeMrR = this.ddGMNNeMrR.Replace("/", "\\");
      this.MspMlEDPHc = docServer;
      if (this.NdMMMFhE6o == null)
        this.NdMMMFhE6o = new List<TagsListItem>();
      else
        this.NdMMMFhE6o.Clear();
      IList<ITag> objList = TagManager.RetrieveAllTagsBeforeSerializing();
      using (IEnumerator<ITag> enumerator = objList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          ITag current = enumerator.Current;
          if (this.ddGMNNeMrR != current.CommUri.Group && this.ddGMNNeMrR != current.CommUri.Group.Replace("/", "\\"))
            continue;
          if (this.MspMlEDPHc != current.CommUri.Server)
            continue;
          // Uses the second "/" segment of the tag name, so every matching name must contain a
          // "/".
          string server = current.Name.ValueString.Split('/', StringSplitOptions.None)[1];
          TagsListItem tagsListItem = new TagsListItem();
          using (TagEnumerator tagEnumerator = new GeneralTagEnumerator("@" + server, (Dictionary<string, string>) null))
          {
            if (!tagEnumerator.MoveNext())
              continue;
            tagsListItem.Tag = tagEnumerator.Current.TagName;
            // For Ads items, only the text before the first '¨' is shown.
            if (current.CommUri.Server == ServerType.Ads.ToString() && current.CommUri.Item.Contains('¨'))
              tagsListItem.Item = current.CommUri.Item.Split('¨', StringSplitOptions.None)[0];
            else
              tagsListItem.Item = current.CommUri.Item;
            this.NdMMMFhE6o.Add(tagsListItem);
          }
        }
      }
      objList.Clear();
      foreach (TagsListItem updatedItem in this.UpdatedItems)
      {
        // Listed tags are matched on the updated tag with spaces removed and upper-cased.
        string tagKey = updatedItem.Tag.Replace(" ", "").ToUpper();
        int index = this.NdMMMFhE6o.FindIndex(item => item.Tag == tagKey);
        // A deletion only removes and reports a tag that is listed. An unlisted update is added
        // only if b0spmnHXAp accepts it.
        if (updatedItem.Action == TGAction.Deleted)
        {
          if (index != -1)
          {
            this.NdMMMFhE6o.RemoveAt(index);
            this.vpypboPPx2(updatedItem, null);
          }
        }
        else if (index != -1)
          this.NdMMMFhE6o[index] = updatedItem;
        else if (this.b0spmnHXAp(updatedItem))
          this.NdMMMFhE6o.Add(updatedItem);
      }
      this.OrderCollection();
      // An empty result still shows one blank row.
      if (this.NdMMMFhE6o.Count > 0)
        this.AddPendingItems();
      else
        this.oTagsList.Add(new TagsListItem());
    }

    private void AddPendingItems()
    {
      if (this.NdMMMFhE6o == null)
        return;
      List<TagsListItem> pendingItems = this.NdMMMFhE6o;
      lock (pendingItems)
      {
        if (this.NdMMMFhE6o.Count <= 0)
          return;
        // Fills at most 200 rows per call and leaves the rest pending: 450 items take calls of
        // 200, 200 and 50. TryAddNewItem runs only after the last batch.
        if (this.NdMMMFhE6o.Count <= 200)
        {
          for (int index = 0; index < this.NdMMMFhE6o.Count; ++index)
            this.oTagsList.Add(this.NdMMMFhE6o[index]);
          this.NdMMMFhE6o.Clear();
          this.TryAddNewItem();
        }
        else
        {
          for (int index = 0; index < 200; ++index)
            this.oTagsList.Add(this.NdMMMFhE6o[index]);
          this.NdMMMFhE6o.RemoveRange(0, 200);
        }
      }
    }

    /// <summary>
    /// The stored group has no "/" left, so passing it back yields the same group.
    /// </summary>
    public void ReInitializeTagsGrid() => this.InitializeTagsGrid(this.ddGMNNeMrR, this.MspMlEDPHc);

    public bool SaveDocuments(IViewContainer container, bool saveDocument)
    {
      return this.SaveDocuments(container, saveDocument, this.UpdatedItems, false);
    }

    private string TrimLastCharacter(string s)
    {
      if (s.EndsWith('.') || s.EndsWith('['))
        return s.Remove(s.Length - 1);
      return s;
    }
  }
}
