/*
 * Turns property-change notifications from the OPC UA document into undo/redo entries, exposes the
 * document and this view to the host, and routes menu commands to save, undo, redo and tag
 * integration. Each Notify method captures the document's current values, together with the
 * position of a related control in controlList, and passes them to RecordState. Saving goes
 * through the tags grid (TGrid), and a completed save clears the undo history. Undo and Redo mark
 * the document dirty and then tidy the grid's empty rows.
 */
using Kernel;
using Editors;
using Editors.Controls;
using System;
using System.Linq;
using Memento;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace OPCUAClientEditor;

public partial class OPCUAView : Grid, ICommunicationView
{
    /// <summary>
    /// PropertyChanging is normally raised before the new value is stored, so the values read by
    /// the Notify and Record methods are the ones in effect before the edit.
    /// </summary>
    void OnPropertyChanging(object sender, PropertyChangingEventArgs e)
    {
        switch (e.PropertyName)
        {
            case "Target":
                RecordTargetChange();
                break;
            case "Port":
                RecordPortChange();
                break;
            case "ServerName":
                RecordServerNameChange();
                break;
            case "Action":
                NotifyActionChanged();
                break;
            case "SyncWrite":
                NotifySyncWriteChanged();
                break;
            case "Enable":
                NotifyEnableChanged();
                break;
            case "ReadType":
            case "ReadInterval":
                NotifyReadChanged();
                break;
            case "SecurityMode":
            case "SecurityPolicy":
            case "SignatureAlgorithm":
                NotifySecurityChanged();
                break;
            case "IsAnonymous":
            case "Username":
            case "Password":
                NotifyCredentialsChanged();
                break;
            case "Status":
            case "StatusRead":
            case "StatusWrite":
                RecordStatusChange();
                break;
            case "ArrayBrowseMode":
                RecordArrayBrowseChange();
                break;
            default:
                break;
        }
        // This check runs after the switch, so a subscription property whose name also matches a
        // case above is recorded twice.
        if (sender == (object)m_OPCUADocument.SubscriptionProperties)
            RecordSubscriptionChange();
    }
    #region ICommunicationView Members
    public FrameworkElement Container
    {
        get
        {
                return this;
        }
    }
    public IDocument Document
    {
        get { return m_OPCUADocument; }
        set { m_OPCUADocument = value as OPCUADocument; }
    }

    public string EnableControlName
    {
        get
        {
            // If the group name starts with a digit, an underscore is put in front of it, so
            // "1Group" becomes "_1Group_Enable". An empty name gives "_Enable".
            string str_name = Kernel.Helpers.Paths.ReturnCompiledGroupName(m_OPCUADocument.FullName, m_OPCUADocument.Editor.DocDirectory);
            if (!string.IsNullOrEmpty(str_name) && char.IsDigit(str_name[0]))
                str_name = "_" + str_name;
            return str_name + "_Enable";
        }
    }

    public void UpdateData()
    {
        // Refreshing here only moves keyboard focus to the view.
        Keyboard.Focus(this);
    }

    public void MenuCommand(string cmd)
    {
        switch (cmd)
        {
            case "Save":
            case "SaveAll":
            case "SaveAs":
                SaveDocuments(cmd);
                break;
            case "Undo":
                Undo();
                break;
            case "Redo":
                Redo();
                break;
            case "TagIntegration":
                TagIntegration();
                break;
            default:
                break;
        }
    }
    private void SaveDocuments(string command)
    {
        // Nothing is saved unless the grid allows it. SaveAll is the one command that still
        // refreshes the tags grid at the end when saving is refused.
        if (TGrid.CanSaveDocuments(Document.Editor.Container))
        {
            switch (command)
            {
                case "Save":
                case "SaveAll":
                    // SaveAll saves only this document here. Any other command reaching this
                    // switch, in practice SaveAs, opens the save-as path.
                    Document.Save();
                    break;
                default:
                    Document.SaveAs();
                    break;
            }

            // A save the user cancelled leaves the grid, the dirty flag and the undo history as
            // they were.
            if (!m_OPCUADocument.SaveCancel)
            {
                // The static UpdateViewEvent is detached while the grid is rebuilt and saved, and
                // it is reattached after SaveGrid. Until then, raising it does not call this
                // grid's UpdateGrid.
                Editors.Controls.TagsGrid.UpdateViewEvent -= TGrid.UpdateGrid;
                TGrid.CanOrderCollection = false;
                TGrid.ForceUpdateGroup(m_OPCUADocument.FullName);
                if (command == "SaveAs")
                    TGrid.CanSaveDocuments(Document.Editor.Container, TGrid.oTagsList.ToList());
                TGrid.SaveGrid();
                Editors.Controls.TagsGrid.UpdateViewEvent += TGrid.UpdateGrid;
                // The document is marked clean here only when a grid cell changed. Otherwise it
                // keeps whatever state Save left.
                if (TGrid.TGCellChanged)
                    Document.IsDirty = false;
                // After a save the history is cleared, so undo cannot step back past the saved
                // state.
                undoRedoHistory.Clear();
                TGrid.RefreshTGrid();
                TGrid.UpdatedItems.Clear();
            }
        }
        if (command == "SaveAll")
            OnTagsGridRefresh();
    }

    public int UndoCount
    {
        get { return undoRedoHistory.UndoCount; }
    }

    public int RedoCount
    {
        get { return undoRedoHistory.RedoCount; }
    }

    public void Undo()
    {
        if (undoRedoHistory.CanUndo)
        {
            undoRedoHistory.Undo();
            // The document is marked dirty first, and then the history may clear the flag again,
            // for example when undoing returns the document to its saved state.
            m_OPCUADocument.IsDirty = true;
            undoRedoHistory.ClearIsDirty(m_OPCUADocument);
            // After the history is restored, empty tag rows are removed and a new blank row is
            // offered when possible.
            TGrid.RemoveEmptyTags();
            TGrid.TryAddNewItem();
        }
    }

    public void Redo()
    {
        if (undoRedoHistory.CanRedo)
        {
            undoRedoHistory.Redo();
            m_OPCUADocument.IsDirty = true;
            TGrid.RemoveEmptyTags();
            TGrid.TryAddNewItem();
        }
    }

    #endregion
}
public partial class OPCUAView : Grid, ICommunicationView
{
    private void NotifyEnableChanged()
    {
        // Each entry stores the index of its control in controlList, so replaying the entry can
        // find that control again.
        EnableEvents.EnableArgs UndoRedoManagerEntry = new EnableEvents.EnableArgs(controlList.IndexOf(BControl), m_OPCUADocument.Enable);
        RecordState(UndoRedoManagerEntry);
    }

    private void NotifyActionChanged()
    {
        // The Action enum is boxed as an int.
        ActionEvents.ActionArgs UndoRedoManagerEntry = new ActionEvents.ActionArgs(controlList.IndexOf(m_oComboBoxAction), (object)(int)m_OPCUADocument.Action);
        RecordState(UndoRedoManagerEntry);
    }

    private void NotifySyncWriteChanged()
    {
        SyncWriteEvents.SyncWriteArgs UndoRedoManagerEntry = new SyncWriteEvents.SyncWriteArgs(controlList.IndexOf(m_oBCSyncWrite), m_OPCUADocument.SyncWrite);
        RecordState(UndoRedoManagerEntry);
    }

    private void NotifyReadChanged()
    {
        // The read, security and credential entries use the document's own index in controlList
        // rather than a control's index.
        ReadEvents.ReadArgs UndoRedoManagerEntry = new ReadEvents.ReadArgs(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.ReadType, m_OPCUADocument.ReadInterval);
        RecordState(UndoRedoManagerEntry);
    }

    private void NotifySecurityChanged()
    {
        SecurityEvents.SecurityArgs UndoRedoManagerEntry = new SecurityEvents.SecurityArgs(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.SecurityMode, m_OPCUADocument.SecurityPolicy);
        RecordState(UndoRedoManagerEntry);
    }

    private void NotifyCredentialsChanged()
    {
        CredentialEvents.CredentialArgs UndoRedoManagerEntry = new CredentialEvents.CredentialArgs(controlList.IndexOf(m_OPCUADocument), m_OPCUADocument.IsAnonymous, m_OPCUADocument.Username,m_OPCUADocument.Password);
        RecordState(UndoRedoManagerEntry);
    }
}
