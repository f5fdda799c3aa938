/*
 * Keeps the rows in oTagsList in step with cell edits and with the tag database. OnCellEditEnding
 * writes pasted text into a cell. It opens the cell, sets the value on its TagPicker (column 0) or
 * PhiTextBox (column 1), and then raises a commit. UpdateGroupName rewrites the communication URI
 * of each listed tag with a new group and saves it. UpdateGrid removes the row of a given tag.
 * RefreshTGrid rebuilds the list and logs a warning for each tag name that disappeared. The static
 * RefreshGrid and OnInsertNewTag pass their call on to the delegates i2t96DR05qj and V1D96fXiQya
 * and do nothing when these are null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using CustomItemsControl;
using Kernel.Tag;
using Kernel.DeviceConnection;
using ConfigSuite.ProjectSettings;
using Kernel;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using DriverView.Controls;

namespace Editors.Controls
{
  public partial class TagsGrid : WPFHelpers.Controls.DataGridFix, IDisposable
  {
    private bool OnCellEditEnding(TagsGrid tagsGrid, int row, int column, string content)
    {      
      DataGridRow dataGridRow = null;   
      DataGridCell dataCell = null;
      TagPicker tagPicker = null;
      WPFHelpers.Controls.PhiTextBox textBox = null;

      // Null or empty text returns false before any cell is touched.
      if (string.IsNullOrEmpty(content))
        return false;

      // Forcing the template and layout builds the visual tree, so GetCell has containers to
      // search.
      tagsGrid.ApplyTemplate();
      tagsGrid.UpdateLayout();

      // Select row and cell
      dataCell = DataGridHelper.GetCell(tagsGrid, row, column);

      if (dataCell != null)
      {
        // Edit mode makes the cell show its editing template, so the editors searched for below
        // exist inside the presenter.
        dataCell.IsEditing = true;

        // Get content inside cell
        ContentPresenter contentPresenter = dataCell.Content as ContentPresenter;
        contentPresenter.ApplyTemplate();
        contentPresenter.UpdateLayout();

        // Clf96Wrk7qG keeps the row's tag and item from before the new value is written. A row
        // without a TagsListItem gets a fresh empty one, which is also added to oTagsList.
        if (contentPresenter.Content is TagsListItem)
        {
          Clf96Wrk7qG.Tag = ((TagsListItem)contentPresenter.Content).Tag;
          Clf96Wrk7qG.Item = ((TagsListItem)contentPresenter.Content).Item;
        }
        else
        {
          // Put a empty object
          contentPresenter.Content = new TagsListItem();
          oTagsList.Add(contentPresenter.Content as TagsListItem);

          Clf96Wrk7qG.Tag = "";
          Clf96Wrk7qG.Item = "";
        }

        if (column == 0)
        {
          // Column 0 holds the tag name, and IsPasting is set on the picker before NameTag is
          // assigned.
          tagPicker = WPFHelpers.WPFHelper.FindVisualChild<TagPicker>(contentPresenter);

          if (tagPicker != null)
          {
            ((TagsListItem)contentPresenter.Content).Tag = content;
            tagPicker.IsPasting = true;
            tagPicker.NameTag = content;
          }
        }
        else if (column == 1)
        {
          // Column 1 goes to the PhiTextBox, which is focused before Valor is assigned.
          textBox = WPFHelpers.WPFHelper.FindVisualChild<WPFHelpers.Controls.PhiTextBox>(contentPresenter);

          if (textBox != null)
          {
            textBox.Focus();
            textBox.Valor = content;
          }
        }

        dataCell.IsEditing = false;
        // Select row and cell
        dataGridRow = DataGridHelper.GetRow(tagsGrid, row);

        // The commit is raised through the grid's own handler, with the presenter passed as the
        // editing element.
        tagsGrid.OnCellEditEnding(new DataGridCellEditEndingEventArgs(dataCell.Column, dataGridRow, contentPresenter, DataGridEditAction.Commit));

        // If jvB967ioOc5 is still set and both the item and the recorded tag are empty, the
        // placeholder row is removed again. Otherwise the flag is cleared.
        if (jvB967ioOc5 && ((TagsListItem)contentPresenter.Content).Item == "" && Clf96Wrk7qG.Tag == "")
        {
          oTagsList.Remove(contentPresenter.Content as TagsListItem);
        }
        else
        {
          jvB967ioOc5 = false;
        }
      }

      L2T96K8An6s();

      // When the flag is cleared the result is wqX96u7pTHP, otherwise true.
      if (!jvB967ioOc5)
        return wqX96u7pTHP;

      return true;
    }
  

    public void UpdateGroupName(string groupName)
    {
      GeneralTagEnumerator gte = null;
      ITag tagdb;
      ICommURI commURI = null;
      TagManager driverManager = null;
      
        // One CommURI is reused for every tag and disposed after the loop.
        commURI = new CommURI("");

        for (int i = 0; i < oTagsList.Count; i++)
        {
          // Names are looked up with an "@" prefix. A tag whose manager is null is skipped without
          // saving.
          gte = new GeneralTagEnumerator("@" + oTagsList[i].Tag, null);

          //Pick from DB the tag with this TAGNAME and update it
          if (gte.MoveNext())
          {
            driverManager = TagManager.GetManagerFromTagName(gte.Current.MainTag);

            if (driverManager == null)
            {
              gte.Dispose();
              gte = null;
              continue;
            }

            tagdb = driverManager.GetTag(oTagsList[i].Tag, false);
            // Server and item are copied from the stored URI, and only the group is replaced.
            commURI.Server = tagdb.CommUri.Server;
            commURI.Group = groupName;
            commURI.Item = tagdb.CommUri.Item;
            tagdb.Comm.Value = commURI.Uri;

            // Each updated tag is saved through its own manager straight away.
            driverManager.Save();
          }
          gte.Dispose();
          gte = null;
        }

        if (gte != null)
        {
          gte.Dispose();
        }
        gte = null;

        if (commURI != null)
        {
          ((IDisposable)commURI).Dispose();
          commURI = null;
        }
        return;
    }


    public void UpdateGrid(ITag tag, string oldGroup)
    {
      GeneralTagEnumerator gte;      
      int i;

        // Nothing is done while NZo96d4hZBn is set.
        if (NZo96d4hZBn)
          return;

        //Check if the variable has been changed
        if (tag != null)
        {
          gte = new GeneralTagEnumerator("@" + tag.Name.ValueString, null);
          //Pick from DB the tag with this TAGNAME and update it
          if (gte.MoveNext())
          {
            for (i = 0; i < oTagsList.Count; i++)
            {
              // Only the first row whose Tag matches the database TagName is removed, and then the
              // view is refreshed.
              if (oTagsList[i].Tag.CompareTo(gte.Current.TagName) == 0)
              {
                oTagsList.RemoveAt(i);

                ((CollectionView)Items).Refresh();
                break;
              }
            }
          }
          gte.Dispose();
        }
        gte = null;

        return;
    }

    public void RefreshTGrid()
    {
      List<string> tagNames;
      IEnumerator<TagsListItem> tagsEnumerator;
      TagsListItem tagItem;
      IEnumerator<string> enumerator;
      string tagName;

      // Refreshing is skipped when no refresh delegate is set, or while a cell is being edited or
      // text is being pasted.
      if (i2t96DR05qj == null || IsEditingCell || IsPasting)
      {
        return;
      }

      tagNames = new List<string>();
      
        //This instruction is done in order to do not put wrong elements inside the table
        //And also update the listview when the tag is created
        tagsEnumerator = oTagsList.GetEnumerator();

        try
        {
          while (tagsEnumerator.MoveNext())
          {
            tagItem = tagsEnumerator.Current;
            if (!string.IsNullOrEmpty(tagItem.Tag))
            {
              // Names are stored without "@" and trimmed, so " @Tank1 " becomes "Tank1".
              tagNames.Add(tagItem.Tag.Replace("@", "").Trim());
            }
          }
        }
        finally
        {
          if (tagsEnumerator != null)
            tagsEnumerator.Dispose();
        }

        // The list is rebuilt from tpt96loJTAD and xNR968m8DF6, which replaces the rows that were
        // read above.
        InitializeTagsGrid(tpt96loJTAD, xNR968m8DF6);
        ((CollectionView)Items).Refresh();

        //Check if the tag editing in this grid is bound with any other editors opened
        //If this tag is not bound with any other tags, delete the tag from this grid with the related comunication
        //Loop over all tags shown on grid
        enumerator = tagNames.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            tagName = enumerator.Current;
            //Always notify that a comunication has been deleted
            if (oTagsList.ToList().Find(x => x.Tag == tagName.ToUpper()) == null)
            {
              Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, new Kernel.Messages.MessageData(string.Format(StringTable.DriverView_TagHasBeenRemoved, "@" + tagName, tpt96loJTAD), tpt96loJTAD));
            }
          }
        }
        finally
        {
          enumerator.Dispose();
        }
    }

    public static void RefreshGrid()
    {
      // A null delegate makes the call a no-op.
      if (i2t96DR05qj == null)
        return;

      i2t96DR05qj.Invoke();
    }

    public void OnInsertNewTag(object oTag)
    {
      // Without a handler the tag is ignored.
      if (V1D96fXiQya == null)
        return;

      V1D96fXiQya.Invoke(oTag);
    }
  }
}
