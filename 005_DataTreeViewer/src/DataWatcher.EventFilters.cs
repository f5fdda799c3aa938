/*
 * Nested helpers that the DataWatcher control uses to match tree rows, forward events and show its
 * connection state. NodeFilter and TagNameFilter take their criteria in public fields, which must
 * be set before their predicates run over TreeNode items whose Tag holds a RowStruct.
 * EventDispatchState passes its stored event to the watcher's UpdateRowsForEvent. StateUpdater
 * writes one connection flag into the status controls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Aga.Controls.Tree;
using Kernel.Tag;
using Kernel.Engine;
using WPFHelpers.Controls;
using WPFHelpers;
using Editors;
using ServiceCommonTypes;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.Configuration;




namespace DataTreeViewer
{
  public partial class DataWatcher : UserControl, IEventHandler
  {
    #region Nested Types

    private sealed partial class EventDispatchState
    {
      internal void ForwardEvent()
      {
        watcher.UpdateRowsForEvent(forwardedEvent);
      }
    }

    private sealed class NodeFilter
    {
      public ITagEvent filterTag;
      public RowStruct targetRow;

      /// <summary>
      /// Casts Tag to RowStruct without checking its type. Rows with an empty name or a null Tag
      /// never match. Otherwise it first compares tag text, ignoring case by upper-casing both
      /// sides, and then falls back to the row's tagEvent collection.
      /// </summary>
      internal bool MatchesTagEvent(TreeNode oNode)
      {
        if (string.IsNullOrEmpty(((RowStruct)oNode.Tag).tagName))
        {
          return false;
        }

        if (((RowStruct)oNode.Tag).Tag == null)
        {
          return false;
        }

        if (((RowStruct)oNode.Tag).Tag.Tag.ToString().ToUpper().Equals(filterTag.Tag.ToString().ToUpper()))
        {
          return true;
        }

        if (((RowStruct)oNode.Tag).tagEvent != null)
        {
          return ((RowStruct)oNode.Tag).tagEvent.Contains(filterTag);
        }

        return false;
      }

      /// <summary>
      /// Unlike MatchesTagEvent, this comparison is exact and case-sensitive against targetRow.
      /// </summary>
      internal bool MatchesTagName(TreeNode oNode)
      {
        if (string.IsNullOrEmpty(((RowStruct)oNode.Tag).tagName))
        {
          return false;
        }

        return ((RowStruct)oNode.Tag).tagName.Equals(targetRow.tagName);
      }
    }

    private sealed class TagNameFilter
    {
      public string tagName;

      internal bool MatchesName(TreeNode oNode)
      {
        // Checks the type first, so nodes without a RowStruct give false rather than a cast error.
        if (oNode.Tag != null && oNode.Tag is RowStruct && ((RowStruct)oNode.Tag).tagName != null)
        {
          return ((RowStruct)oNode.Tag).tagName.ToUpper().Equals(tagName.ToUpper());
        }

        return false;
      }
    }

    private sealed class StateUpdater
    {
      public DataWatcher watcher;
      public bool isConnected;

      internal void RefreshStatus()
      {
        watcher.IpTextBox.Text = watcher.IP;

        // Each control follows isConnected; the tooltip is cleared while connected.
        watcher.elpStatus.Fill = isConnected ? Brushes.LawnGreen : Brushes.Red;
        watcher.tblStatus.Text = isConnected ? StringTable.DataWatcher_Status_Connected 
          : StringTable.DataWatcher_Status_Disconnected;

        watcher.gridStatus.ToolTip = isConnected ? null 
          : StringTable.DataWatcher_Status_TryConnectToolTip;

        watcher.btnConnect.Content = isConnected ? StringTable.DataWatcher_Disconnect : StringTable.DataWatcher_Connect;
      }
    }

    #endregion
  }
}
