/*
 * Nested helper types for the tag integration dialog hold data-type choices and per-member tag
 * rows. DataTypeDefinition2 tracks the selected data type and, when the "<Create new>" entry is
 * chosen, a name for the new type. Each change to either raises notifications through
 * ObservableObject and then calls SetChanges on every item in its data-type list. LeafDefinition
 * holds plain strings for one tag row, and a callback stored on DataTypeDefinition2 runs only when
 * InvokeInitialized is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {
        #region Private Class
        partial class DefinitionHolder
        {
            /// <summary>
            /// Reads and writes the holder's definition field directly, with no change check or
            /// notification.
            /// </summary>
            public DataTypeDefinition Definition
            {
                get => this.definition;
                set => this.definition = value;
            }
        }

        partial class DataTypeDefinition2 : ObservableObject
        {
            string selectedDataType;
            string newDataTypeName;
            Action<DataTypeDefinition2> initializedCallback;
            DataTypeDefinition definition;
            readonly ObservableCollection<MemberItem> members2;
            readonly ObservableCollection<string> dataTypeOptions;
            readonly List<DataTypeItem> dataTypeItems;
            string currentDataType;
            string sourceDataTypeName;

            public DataTypeDefinition GetDefinition()
            {
                return this.definition;
            }

            public void SetDefinition(DataTypeDefinition value)
            {
                this.definition = value;
            }

            public ObservableCollection<MemberItem> Members => this.members2;
            public ObservableCollection<string> DataTypeOptions => this.dataTypeOptions;

            public List<DataTypeItem> GetDataTypeItems()
            {
                return this.dataTypeItems;
            }

            public string GetCurrentDataType()
            {
                return this.currentDataType;
            }

            public void SetCurrentDataType(string value)
            {
                this.currentDataType = value;
            }

            /// <summary>
            /// Unlike SelectedDataType, a change here raises no notification and does not touch the
            /// data-type items, so bound controls won't refresh.
            /// </summary>
            public string SourceDataTypeName
            {
                get => this.sourceDataTypeName;
                set
                {
                    if (this.sourceDataTypeName == value)
                    {
                        return;
                    }

                    this.sourceDataTypeName = value;
                }
            }

            public string SelectedDataType
            {
                get => this.selectedDataType;
                set
                {

                    if (this.selectedDataType == value)
                    {
                        return;
                    }

                    // The stored name is reset before the notifications so that bindings
                    // re-reading NewDataTypeName get the updated value.
                    this.selectedDataType = value;
                    this.ResetNewDataTypeName();
                    this.RaisePropertyChanged(nameof(this.SelectedDataType));
                    // IsCreateNewSelected and NewDataTypeName are derived from the selection, so
                    // they are announced too even though neither has its own setter call here.
                    this.RaisePropertyChanged(nameof(this.IsCreateNewSelected));
                    this.RaisePropertyChanged(nameof(this.NewDataTypeName));

                    // Every item is told of the change after the notifications, so it sees the new
                    // selection and name.
                    foreach (var member in this.GetDataTypeItems())
                    {
                        member.SetChanges();
                    }
                }
            }

            public string NewDataTypeName
            {
                get
                {
                    // Any choice other than "<Create new>" reports an empty name, even if a typed
                    // name is still stored.
                    if (this.IsCreateNewSelected == false)
                    {
                        return string.Empty;
                    }

                    return this.newDataTypeName;
                }
                set
                {
                    if (this.newDataTypeName == value)
                    {
                        return;
                    }

                    this.newDataTypeName = value;
                    this.RaisePropertyChanged(nameof(this.NewDataTypeName));

                    foreach (var member in this.GetDataTypeItems())
                    {
                        member.SetChanges();
                    }
                }
            }

            public bool IsCreateNewSelected
            {
                // Uses an ordinal, case-sensitive match, so "<create new>" does not count.
                get => string.Equals(this.SelectedDataType, "<Create new>", StringComparison.Ordinal);
            }

            /// <summary>
            /// Clears the name when an existing type is chosen, and seeds an empty name from the
            /// current data type when "&lt;Create new&gt;" is chosen. For example, with current
            /// type "Motor" and an empty name, choosing "&lt;Create new&gt;" sets the name to
            /// "Motor", while a name already typed is kept.
            /// </summary>
            private void ResetNewDataTypeName()
            {
                if (this.IsCreateNewSelected == false)
                {
                    this.newDataTypeName = string.Empty;
                    return;
                }

                if(string.IsNullOrEmpty(this.newDataTypeName))
                {
                    this.newDataTypeName = this.GetCurrentDataType();
                }

            }

            public void SetInitializedCallback(Action<DataTypeDefinition2> callback)
            {
                this.initializedCallback = callback;
            }

            /// <summary>
            /// Does nothing if no callback has been set; the callback receives this instance.
            /// </summary>
            public void InvokeInitialized()
            {
                this.initializedCallback?.Invoke(this);
            }
        }
        /// <summary>
        /// Setters skip equal values but raise no notifications, so bound controls won't see later
        /// changes.
        /// </summary>
        class LeafDefinition
        {
            string memberPath;
            string address;
            string type;
            string plcType;
            string tagType;
            string quantity2;

            public string MemberPath { get => this.memberPath; set { if (this.memberPath == value) { return; } this.memberPath = value; } }
            public string Address { get => this.address; set { if (this.address == value) { return; } this.address = value; } }
            public string Type { get => this.type; set { if (this.type == value) { return; } this.type = value; } }
            public string PlcType { get => this.plcType; set { if (this.plcType == value) { return; } this.plcType = value; } }
            public string TagType { get => this.tagType; set { if (this.tagType == value) { return; } this.tagType = value; } }
            public string Quantity { get => this.quantity2; set { if (this.quantity2 == value) { return; } this.quantity2 = value; } }
        }

        abstract class ObservableObject : INotifyPropertyChanged
        {

            PropertyChangedEventHandler propertyChanged;

            /// <summary>
            /// Explicit accessors keep the handlers in a private field so RaisePropertyChanged can
            /// invoke that field directly.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add => this.propertyChanged += value;
                remove => this.propertyChanged -= value;
            }

            protected void RaisePropertyChanged(string name)
            {
                // Copying to a local before the null check means a handler removed between the
                // check and the call cannot cause a null reference.
                PropertyChangedEventHandler ev = this.propertyChanged;
                ev?.Invoke(this, new PropertyChangedEventArgs(name));
            }

            /// <summary>
            /// Protected because the class is abstract and is only built through derived types.
            /// </summary>
            protected ObservableObject()
            {
            }
        }
        #endregion

    }
}
