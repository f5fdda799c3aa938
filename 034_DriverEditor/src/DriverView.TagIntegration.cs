/*
 * Imports the tags picked in a tag-integration dialog into the driver's tag grid. Tags that are
 * missing or are dummy tags are first saved to the tag manager. For each tag, it builds an OPC DA
 * communication URI whose item field joins the item's comm values in errorMessages order, replaces
 * any existing row for that tag and records an undo memento. All rows from one import form a
 * single compound undo step, after which the main window's tag count is refreshed and the grid is
 * tidied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DatabaseEditor;
using DriverEditor.Dialogs;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using Memento;
using RemoveDriverUndo;
using OPCDAClientEditor;
using OPCUAClientEditor;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace DriverEditor;

public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
{
    /* Methods */
    public void TagIntegration()
    {
        if (m_oDocument == null) return;
        TagIntegrationDlg tagIntegrationDlg = new(m_oDocument.DriverType, m_oDocument.PropsDocument, allowEdit);

        // A cancelled dialog and a null dialog result both end here, because the null-coalescing
        // default treats a null result as not confirmed.
        if (!tagIntegrationDlg.ShowDialog() ?? true) return;
        if (tagIntegrationDlg.Tags == null) return;
        //Add items to grid:
        undoHistory.BeginCompoundDo();
        foreach (var importItem in tagIntegrationDlg.Tags)
        {
            ITag? ittag = TagManager.GetRuntimeTagFromTagName(importItem.TagName) as ITag;
            //In case of _DummyTag:
            if (ittag == null || TagManager.IsDummyTag(ittag))
                ittag = FindOrCreateTag(importItem, tagIntegrationDlg.TagsDocument);
            // A tag that could not be found or saved is skipped and gets no row.
            if (ittag == null)
                continue;

            ICommURI uri = new CommURI("");
            uri.Server = ServerType.OpcDA.ToString();
            uri.Group = m_oDocument.FullNameDocument;

            var comm = "";
            // Character 168 starts the item string and follows each errorMessages entry, so a
            // missing comm value leaves an empty field; with two types and a value only for the
            // second, the result is 168, 168, value, 168.
            comm += (char) 168;
            foreach (var type in errorMessages)
            {
                if (importItem.Comm.ContainsKey(type))
                    comm += importItem.Comm[type];
                comm += (char) 168;
            }
            uri.Item = comm;

            var tagName = ittag.Name.ValueString;
            // Keeps the text after the last slash, so "Plant/Line1/Temp" gives "Temp"; a name with
            // no slash stays whole because LastIndexOf returns -1.
            var name = tagName[(tagName.LastIndexOf('/') + 1)..];

            // An existing row for the same tag is removed and disposed first, so the import
            // replaces that row instead of duplicating it.
            var resItem = driverItems.FirstOrDefault(item => item.Tag == importItem.TagName);
            if (resItem != null)
            {
                RemoveItems(new List<int> { driverItems.IndexOf(resItem) }, true);
                ((IDisposable) resItem).Dispose();
            }

            IDriverItem item = new TagsGridDriverItem(uri.Uri, name);
            driverItems.Add(item);
            undoHistory.Do(new RemoveDriverMemento(documentIndexes.IndexOf(gridTags), item));
            m_oDocument.IsDirty = true;
        }

        var mWnd = Application.Current?.MainWindow;
        if (mWnd is IViewContainer viewContainer)
            viewContainer.UpdateNumberOfTags();
        RemoveEmptyItems();
        AddNewItem(true);
        undoHistory.EndCompoundDo();
    }

    private ITag? FindOrCreateTag(TagIntegrationItem importItem, string? tagProps) //Add item to database:
    {
        var index = JsonHelper.GetMultiIndex(m_oDocument.FullName);
        var size = 0;

        // The size is read from the comm value keyed by the document's multi-index; an
        // out-of-range index or an unparsable value leaves size 0.
        if (index >= 0 && errorMessages.Count > index)
        {
            var key = errorMessages[index];
            if (importItem.Comm.ContainsKey(key))
                int.TryParse(importItem.Comm[key], out size);
        }

        string errStr = "";
        // A size above 1 saves a one-dimensional tag, so size 4 passes dimension 1 and size 4. A
        // size of 0 or 1 passes dimension 0, and the grid then uses element 0 of a vector.
        if (TagManager.SaveNewTag(importItem.TagName, importItem.TagType, tagProps, size > 1 ? 1 : 0, size, 0, 0, false, ref errStr)) //Saving in _TagManager:
        {
            var t = TagManager.GetRuntimeTagFromTagName(importItem.TagName);
            if (size > 1 && t is Vector1Dim vector1 && vector1.Size1.ValueInt > 0) //Use the first element of the vector.
                return vector1[0] as ITag;

            return t as ITag;
        }

        return null;
    }
}
