/*
 * Defines view-model objects nested in the tag integration dialog, each deriving from
 * ObservableObject so WPF bindings can observe them. A TagDefinition holds per-tag state and
 * forwards its data-type properties to the DataTypeDefinition2 held in Definition, returning null
 * or false while none is assigned. A MemberItem describes one member of a data type and can hold
 * child members, and its selection goes through a recursive helper. Assigning Definition raises no
 * notification, so callers call RefreshDefinitionProperties afterwards to make bound controls
 * re-read the forwarded values.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using ConfigSuite;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {
        #region Inner Classes

        private partial class DataTypeDefinition2 : ObservableObject
        {
            /// <summary>
            /// Starts with empty, non-null collections for members, type options and tag items, so
            /// code that adds to them needs no null checks.
            /// </summary>
            public DataTypeDefinition2()
            {
                members2 = new ObservableCollection<MemberItem>();
                dataTypeOptions = new ObservableCollection<string>();
                dataTypeItems = new List<TagDefinition>();
            }
        }

        private class TagDefinition : ObservableObject
        {
            #region Private Members

            private bool selected;
            private string tagName;
            private string label;
            private string addressText;
            private DataTypeDefinition2 owner;
            private FieldMapping parent;
            #endregion

            #region Public Members

            /// <summary>
            /// Label and parent are exposed as methods rather than properties, so WPF bindings
            /// cannot reach them and changing them raises no notification.
            /// </summary>
            public string GetLabel()
            {
                return label;
            }

            public void SetLabel(string value)
            {
                label = value;
            }

            /// <summary>
            /// Address and Definition set their fields without raising PropertyChanged. After
            /// replacing Definition, call RefreshDefinitionProperties so the forwarding properties
            /// below are re-read.
            /// </summary>
            public string Address { get { return addressText; } set { addressText = value; } }
            public DataTypeDefinition2 Definition { get { return owner; } set { owner = value; } }

            public FieldMapping GetParent()
            {
                return parent;
            }

            public void SetParent(FieldMapping value)
            {
                parent = value;
            }

            /// <summary>
            /// Raises IsSelected only when the value actually changes, so setting the same value
            /// twice notifies listeners once.
            /// </summary>
            public bool IsSelected
            {
                get { return selected; }
                set
                {
                    if (selected != value)
                    {
                        selected = value;

                        RaisePropertyChanged("IsSelected");
                    }
                }
            }

            public string InstanceTagName
            {
                get { return tagName; }
                set
                {
                    if (tagName != value)
                    {
                        tagName = value;

                        RaisePropertyChanged("InstanceTagName");
                    }
                }
            }

            /// <summary>
            /// These forward to Definition and yield null, or false for IsCreateNewSelected, while
            /// Definition is unset.
            /// </summary>
            public ObservableCollection<string> DataTypeOptions { get { return Definition?.DataTypeOptions; } }
            /// <summary>
            /// The setter writes through only when Definition exists but raises notifications
            /// either way. It also raises IsCreateNewSelected, because that flag is read from the
            /// same Definition and bound controls must re-read it after the selection changes.
            /// </summary>
            public string SelectedDataType { get { return Definition?.SelectedDataType; } set { if (Definition != null) Definition.SelectedDataType = value; RaisePropertyChanged("SelectedDataType"); RaisePropertyChanged("IsCreateNewSelected"); } }
            public string NewDataTypeName { get { return Definition?.NewDataTypeName; } set { if (Definition != null) Definition.NewDataTypeName = value; RaisePropertyChanged("NewDataTypeName"); } }
            public bool IsCreateNewSelected { get { return (Definition != null)?Definition.IsCreateNewSelected:false; } }
            public string SourceDataTypeName { get { return Definition?.SourceDataTypeName; } }
            public ObservableCollection<MemberItem> Members { get { return Definition?.Members; } }
            /// <summary>
            /// Raises a change for every forwarding property, so bindings pick up a newly assigned
            /// or modified Definition in one call.
            /// </summary>
            public void RefreshDefinitionProperties()
            {
                RaisePropertyChanged("DataTypeOptions");
                RaisePropertyChanged("SelectedDataType");
                RaisePropertyChanged("NewDataTypeName");
                RaisePropertyChanged("IsCreateNewSelected");
                RaisePropertyChanged("SourceDataTypeName");
                RaisePropertyChanged("Members");
            }

            /// <summary>
            /// New tags start selected; the field is set directly, so no notification fires during
            /// construction.
            /// </summary>
            public TagDefinition()
            {
                this.selected = true;
            }
            #endregion
        }

        /// <summary>
        /// Stores the definition for a member of a data type.
        /// </summary>
        private partial class MemberItem : ObservableObject
        {
            #region Private Members

            private bool isSelected;
            private DataTypeDefinition2 ownerRef;
            private string memberPathText;
            private string addressText;
            private string typeName;
            private string plcTypeName;
            private string displayPlcTypeName;
            private int  dimensionValue;
            private int  size1Value;
            private int  size2Value;
            private int  size3Value;
            /// <summary>
            /// Readonly, so the Children collection reference cannot be swapped after construction;
            /// bindings observe changes to its contents instead.
            /// </summary>
            private readonly ObservableCollection<MemberItem> childList;
            #endregion

            #region Public Properties
            public DataTypeDefinition2 GetOwner()
            {
                return ownerRef;
            }

            public void SetOwner(DataTypeDefinition2 value)
            {
                ownerRef = value;
            }

            /// <summary>
            /// These plain properties raise no PropertyChanged, so bound controls are not told when
            /// they change.
            /// </summary>
            public string MemberPath { get { return memberPathText; } set { memberPathText = value; } }
            public string Address { get { return addressText; } set { addressText = value; } }
            public string Type { get { return typeName; } set { typeName = value; } }
            public string PlcType { get { return plcTypeName; } set { plcTypeName = value; } }
            public string DisplayPlcType { get { return displayPlcTypeName; } set { displayPlcTypeName = value; } }
            public int Dimension { get { return dimensionValue; } set { dimensionValue = value; } }
            public int Size1 { get { return size1Value; } set { size1Value = value; } }
            public int Size2 { get { return size2Value; } set { size2Value = value; } }
            public int Size3 { get { return size3Value; } set { size3Value = value; } }

            public ObservableCollection<MemberItem> Children { get { return childList; } }
            #endregion

            #region Public Methods

            /// <summary>
            /// Gets or sets a value indicating whether the member is selected.
            /// </summary>
            /// <value>
            /// <c>true</c> if this instance is selected; otherwise, <c>false</c>.
            /// </value>
            public bool IsSelected
            {
                get { return isSelected; }
                set
                {
                    // Delegates to SetSelectedRecursive with true as the second argument instead
                    // of storing the value here; the getter reads isSelected, which this setter
                    // does not assign itself.
                    SetSelectedRecursive(value, true);
                }
            }
            #endregion
        }

        #endregion
    }
}
