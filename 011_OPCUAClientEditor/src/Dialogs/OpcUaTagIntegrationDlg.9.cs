/*
 * Holds per-row state for importing a structured tag into a chosen data type, plus two integer
 * accessors on ArrayLeaf. Each StructImportRow keeps the struct definition it came from, the data
 * type picked from a list of options, and a name to use when "<Create new>" is chosen. The
 * constructor fills the options, preselects one and flattens the definition's tags into member
 * rows. Selection changes go through SetSelectedDataType, which records whether the user made the
 * choice, keeps the new-type name consistent, raises notifications and calls the owner's callback.
 * ResolveDataTypeDefinition later writes the chosen name onto the definition, and FindMember
 * searches the member tree by path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Markup;

namespace OPCUAClientEditor.Dialogs
{
	public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged, IComponentConnector, IStyleConnector
	{
		internal partial class ArrayLeaf
		{
			public void SetFirstValue(int value)
			{
				firstValue = value;
			}

			public int GetSecondValue()
			{
				return secondValue;
			}

			public void SetSecondValue(int value)
			{
				secondValue = value;
			}

			public ArrayLeaf()
				: base()
			{
			}
		}

		public partial class StructImportRow : INotifyPropertyChanged
		{
			private bool isSelected;

			private string selectedDataType;

			private string newDataTypeName;

			/// <summary>
			/// Becomes true when the user picks a type or edits NewDataTypeName;
			/// ResolveDataTypeDefinition uses it to decide whether the definition is marked active.
			/// </summary>
			private bool hasManualDataTypeOverride;

			/// <summary>
			/// True only while ReplaceDataTypeOptions rebuilds the list, so any selection change
			/// arriving then is not counted as a user choice.
			/// </summary>
			private bool isUpdatingOptions;

			/// <summary>
			/// Copy of the definition's name at construction, kept because
			/// ResolveDataTypeDefinition overwrites the definition's Name; used to refill a blank
			/// new-type name.
			/// </summary>
			private readonly string originalName;

			private readonly Action<OpcUaTagIntegrationDlg.StructImportRow> changedCallback;

			/// <summary>
			/// The definition this row was built from; ResolveDataTypeDefinition changes its Name
			/// and active state in place.
			/// </summary>
			private readonly OpcUaTagIntegrationDlg.StructDefinition definition2;

			/// <summary>
			/// When set, ResolveDataTypeDefinition returns it unchanged and leaves the row's own
			/// definition alone.
			/// </summary>
			private OpcUaTagIntegrationDlg.StructDefinition overrideDefinition;

			private string instanceTagName;

			private string address;

			private string sourceDataTypeName;

			private readonly ObservableCollection<string> dataTypeOptions;

			private readonly ObservableCollection<OpcUaTagIntegrationDlg.StructMemberImportRow> members;

			private PropertyChangedEventHandler propertyChanged;

			internal OpcUaTagIntegrationDlg.StructDefinition GetDefinition()
			{
				return definition2;
			}

			internal OpcUaTagIntegrationDlg.StructDefinition GetOverrideDefinition()
			{
				return overrideDefinition;
			}

			internal void SetOverrideDefinition(OpcUaTagIntegrationDlg.StructDefinition value)
			{
				overrideDefinition = value;
			}

			public string InstanceTagName
			{
				get
				{
					return instanceTagName;
				}
				set
				{
					instanceTagName = value;
				}
			}

			public string Address
			{
				get
				{
					return address;
				}
				set
				{
					address = value;
				}
			}

			public string SourceDataTypeName
			{
				get
				{
					return sourceDataTypeName;
				}
				set
				{
					sourceDataTypeName = value;
				}
			}

			public string Signature
			{
				get
				{
					OpcUaTagIntegrationDlg.StructDefinition structDefinition = GetDefinition();
					if (structDefinition == null)
					{
						return null;
					}
					return structDefinition.GetDisplayName();
				}
			}

			public bool HasManualDataTypeOverride => hasManualDataTypeOverride;

			public ObservableCollection<string> DataTypeOptions => dataTypeOptions;

			public ObservableCollection<OpcUaTagIntegrationDlg.StructMemberImportRow> Members => members;

			public bool IsSelected
			{
				get
				{
					return isSelected;
				}
				set
				{
					if (isSelected != value)
					{
						isSelected = value;
						OnPropertyChanged("IsSelected");
					}
				}
			}

			public string SelectedDataType
			{
				get
				{
					return selectedDataType;
				}
				set
				{
					SetSelectedDataType(value, fromUser: true);
				}
			}

			/// <summary>
			/// The getter hides the stored name unless "&lt;Create new&gt;" is selected; the setter
			/// stores it and marks a manual override even when another type is selected.
			/// </summary>
			public string NewDataTypeName
			{
				get
				{
					if (!IsCreateNewSelected)
					{
						return "";
					}
					return newDataTypeName;
				}
				set
				{
					if (newDataTypeName != value)
					{
						newDataTypeName = value;
						hasManualDataTypeOverride = true;
						OnPropertyChanged("NewDataTypeName");
					}
				}
			}

			/// <summary>
			/// Compared case-insensitively, so "&lt;create NEW&gt;" also counts.
			/// </summary>
			public bool IsCreateNewSelected => string.Equals(SelectedDataType, "<Create new>", StringComparison.OrdinalIgnoreCase);

			/// <summary>
			/// Lock-free subscribe and unsubscribe: CompareExchange only swaps if the delegate is
			/// still the one read, otherwise the loop retries with the newer value.
			/// </summary>
			public event PropertyChangedEventHandler PropertyChanged
			{
				add
				{
					PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
					PropertyChangedEventHandler propertyChangedEventHandler2;
					do
					{
						propertyChangedEventHandler2 = propertyChangedEventHandler;
						PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
						propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, value2, propertyChangedEventHandler2);
					}
					while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
				}
				remove
				{
					PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
					PropertyChangedEventHandler propertyChangedEventHandler2;
					do
					{
						propertyChangedEventHandler2 = propertyChangedEventHandler;
						PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
						propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, value2, propertyChangedEventHandler2);
					}
					while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
				}
			}

			internal StructImportRow(OpcUaTagIntegrationDlg.StructDefinition definition, string tagName, string address, List<string> options, Action<OpcUaTagIntegrationDlg.StructImportRow> changed)
			{
				isSelected = true;
				dataTypeOptions = new ObservableCollection<string>();
				members = new ObservableCollection<OpcUaTagIntegrationDlg.StructMemberImportRow>();
				definition2 = definition;
				InstanceTagName = tagName;
				Address = address;
				SourceDataTypeName = definition.SourceDataTypeName;
				originalName = definition.Name;
				// With null options the list starts as just "<Create new>".
				ReplaceDataTypeOptions(options ?? new List<string>
				{
					"<Create new>"
				});
				changedCallback = changed;
				// Example: options ["A","B"] become ["<Create new>","A","B"], so "A" is
				// preselected; with only "<Create new>" the count is 1 and it is chosen. Assigned
				// directly, so no callback runs and no manual override is recorded.
				selectedDataType = ((DataTypeOptions.Count > 1) ? DataTypeOptions[1] : "<Create new>");
				newDataTypeName = definition.Name;
				foreach (OpcUaTagIntegrationDlg.BrowseNode2 item in definition.GetTags())
				{
					AddFlattenedRows(item, "");
				}
			}

			internal void ReplaceDataTypeOptions(IEnumerable<string> options)
			{
				try
				{
					isUpdatingOptions = true;
					DataTypeOptions.Clear();
					foreach (string item in options ?? Enumerable.Empty<string>())
					{
						// Empty entries and case-insensitive duplicates are skipped; the first
						// spelling wins.
						if (!string.IsNullOrEmpty(item) && !DataTypeOptions.Contains(item, StringComparer.OrdinalIgnoreCase))
						{
							DataTypeOptions.Add(item);
						}
					}
					// "<Create new>" is put first only if absent, so a caller-supplied entry keeps
					// its position.
					if (!DataTypeOptions.Contains("<Create new>", StringComparer.OrdinalIgnoreCase))
					{
						DataTypeOptions.Insert(0, "<Create new>");
					}
				}
				finally
				{
					isUpdatingOptions = false;
				}
				OnPropertyChanged("DataTypeOptions");
			}

			internal void ApplySelectedDataType(string value)
			{
				SetSelectedDataType(value, fromUser: false);
			}

			private void SetSelectedDataType(string value, bool fromUser)
			{
				// Selections made while options are being rebuilt are treated as programmatic.
				if (isUpdatingOptions)
				{
					fromUser = false;
				}
				// Re-picking the current value still counts as a user choice, but raises no
				// notifications and skips the callback.
				if (selectedDataType == value)
				{
					if (fromUser)
					{
						hasManualDataTypeOverride = true;
					}
					return;
				}
				selectedDataType = value;
				if (fromUser)
				{
					hasManualDataTypeOverride = true;
				}
				// Leaving "<Create new>" clears the name; entering it with a blank name restores
				// originalName, e.g. "Motor" after switching away and back.
				if (!IsCreateNewSelected)
				{
					newDataTypeName = "";
				}
				else if (string.IsNullOrWhiteSpace(newDataTypeName))
				{
					newDataTypeName = originalName;
				}
				OnPropertyChanged("SelectedDataType");
				OnPropertyChanged("NewDataTypeName");
				OnPropertyChanged("IsCreateNewSelected");
				// Runs after all three notifications, so the owner sees the updated state.
				changedCallback?.Invoke(this);
			}

			internal OpcUaTagIntegrationDlg.StructDefinition ResolveDataTypeDefinition()
			{
				if (GetOverrideDefinition() != null)
				{
					return GetOverrideDefinition();
				}
				// Example: "<Create new>" with an empty name yields an empty Name, which the next
				// step replaces with SourceDataTypeName.
				GetDefinition().Name = (IsCreateNewSelected ? NewDataTypeName : SelectedDataType);
				if (string.IsNullOrEmpty(GetDefinition().Name))
				{
					GetDefinition().Name = GetDefinition().SourceDataTypeName;
				}
				// Active only when a new type is to be created and the user never touched the
				// choice or the name.
				GetDefinition().SetActive(IsCreateNewSelected && !HasManualDataTypeOverride);
				return GetDefinition();
			}

			/// <summary>
			/// Tries the exact path first, then the path returned by StripBracketedIndices if that
			/// differs case-insensitively.
			/// </summary>
			internal OpcUaTagIntegrationDlg.StructMemberImportRow FindMember(string memberPath)
			{
				OpcUaTagIntegrationDlg.StructMemberImportRow structMemberImportRow = FindMemberByPath(Members, memberPath);
				if (structMemberImportRow != null)
				{
					return structMemberImportRow;
				}
				string text = StripBracketedIndices(memberPath);
				if (!string.Equals(text, memberPath, StringComparison.OrdinalIgnoreCase))
				{
					return FindMemberByPath(Members, text);
				}
				return null;
			}

			private OpcUaTagIntegrationDlg.StructMemberImportRow FindMemberByPath(IEnumerable<OpcUaTagIntegrationDlg.StructMemberImportRow> rows, string memberPath)
			{
				// A null collection or empty path gives null, which also ends recursion at rows
				// without children.
				if (rows == null || string.IsNullOrEmpty(memberPath))
				{
					return null;
				}
				// Depth-first: each row is checked before its children, and the first
				// case-insensitive match is returned.
				foreach (OpcUaTagIntegrationDlg.StructMemberImportRow item in rows)
				{
					if (string.Equals(item.MemberPath, memberPath, StringComparison.OrdinalIgnoreCase))
					{
						return item;
					}
					OpcUaTagIntegrationDlg.StructMemberImportRow structMemberImportRow = FindMemberByPath(item.Children, memberPath);
					if (structMemberImportRow != null)
					{
						return structMemberImportRow;
					}
				}
				return null;
			}
		}
	}
}
