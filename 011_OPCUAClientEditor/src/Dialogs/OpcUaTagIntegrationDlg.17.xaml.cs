/*
 * Defines the data types nested in the OPC UA tag integration dialog. FileEntry carries a file's
 * name, path and size through simple accessors. BrowseNode3 models one node of a browsed OPC UA
 * address space as a tree: each node keeps a parent link and an observable list of children, along
 * with the attributes read for it. Of its properties, only IsChecked raises PropertyChanged, so
 * check-box changes are the only updates a bound view is told about. StructDefinition groups
 * naming, ordering and timing settings with a source node and two lists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace OPCUAClientEditor.Dialogs
{
	/// <summary>
	/// Logique d'interaction pour OpcUaTagIntegrationDlg.xaml
	/// </summary>
	public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
	{
		private partial class FileEntry
		{
			public void SetFileName(string value)
			{
				fileName = value;
			}
			public string Path
			{
				get { return path; }
				set { path = value; }
			}
			public long GetSize()
			{
				return size;
			}
			public void SetSize(long value)
			{
				size = value;
			}

			public FileEntry()
			{
			}
		}
		/// <summary>
		/// A tree node for a browsed OPC UA item that holds its check state for the dialog's tree
		/// view.
		/// </summary>
		internal class BrowseNode3 : INotifyPropertyChanged
		{
			private bool isChecked;
			private string name;
			private string description;
			private string documentation;
			private LibUA.Core.NodeId nodeId;

			private string variableType;
			private string category;
			private string displayType;
			/// <summary>
			/// Starts at 1, so a new node reports a Quantity of 1 until it is assigned.
			/// </summary>
			private int quantity3 = 1;
			private int depth;
			private int sortOrder;
			private int accessLevel;
			private int valueRank;
			private bool isReadable;
			private bool isWritable;
			private bool isExpanded;
			private LibUA.Core.NodeClass nodeClass;

			private BrowseNode3 parent;

			/// <summary>
			/// Readonly and created in the constructor, so the Children reference is never null and
			/// never replaced. A view bound to it sees items being added and removed through the
			/// collection's own change events.
			/// </summary>
			private readonly System.Collections.ObjectModel.ObservableCollection<BrowseNode3> children;

			public string Name
			{
				get { return name; }
				set { name = value; }
			}
			public string GetDescription()
			{
				return description;
			}
			public void SetDescription(string value)
			{
				description = value;
			}
			public string GetDocumentation()
			{
				return documentation;
			}
			public void SetDocumentation(string value)
			{
				documentation = value;
			}
			public LibUA.Core.NodeId GetNodeId()
			{
				return nodeId;
			}
			public void SetNodeId(LibUA.Core.NodeId value)
			{
				nodeId = value;
			}
			public string VariableType
			{
				get { return variableType; }
				set
				{
					// An equal assignment returns early, but this setter raises no PropertyChanged
					// even when the value changes.
					if (variableType == value)
						return;
					variableType = value;
				}
			}
			public string GetCategory()
			{
				return category;
			}
			public void SetCategory(string value)
			{
				category = value;
			}
			public string DisplayType
			{
				get { return displayType; }
				set
				{
					if (displayType == value)
						return;
					displayType = value;
				}
			}
			public int Quantity
			{
				get { return quantity3; }
				set
				{
					quantity3 = value;
				}
			}
			public int GetDepth()
			{
				return depth;
			}
			public void SetDepth(int value)
			{
				depth = value;
			}
			public int GetSortOrder()
			{
				return sortOrder;
			}
			public void SetSortOrder(int value)
			{
				sortOrder = value;
			}
			public int GetAccessLevel()
			{
				return accessLevel;
			}
			public void SetAccessLevel(int value)
			{
				accessLevel = value;
			}
			public int GetValueRank()
			{
				return valueRank;
			}
			public void SetValueRank(int value)
			{
				valueRank = value;
			}
			public bool GetIsReadable()
			{
				return isReadable;
			}
			public void SetIsReadable(bool value)
			{
				isReadable = value;
			}
			public bool GetIsWritable()
			{
				return isWritable;
			}
			public void SetIsWritable(bool value)
			{
				isWritable = value;
			}
			public bool GetIsExpanded()
			{
				return isExpanded;
			}
			public void SetIsExpanded(bool value)
			{
				isExpanded = value;
			}
			public LibUA.Core.NodeClass GetNodeClass()
			{
				return nodeClass;
			}
			public void SetNodeClass(LibUA.Core.NodeClass value)
			{
				nodeClass = value;
			}
			public BrowseNode3 GetParent()
			{
				return parent;
			}
			public void SetParent(BrowseNode3 value)
			{
				parent = value;
			}
			public ObservableCollection<BrowseNode3> Children => children;

			public bool IsChecked
			{
				get { return isChecked; }
				set
				{
					// Returning on an equal value means assigning the current state does not raise
					// the event again.
					if (isChecked == value)
						return;
					isChecked = value;
					// The handler is copied to a local first, so a subscriber that detaches
					// between the null check and the call does not make the call fail.
					var handler = PropertyChanged;
					if (handler == null)
						return;
					handler(this, new PropertyChangedEventArgs("IsChecked"));
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			/// <summary>
			/// Builds a blank child node with an empty name, expanded and writable, under the given
			/// node. The cast throws if copyItem is not a BrowseNode3, and null gives a node with
			/// no parent. The new node is not added to the parent's Children.
			/// </summary>
			public static BrowseNode3 Create(object copyItem)
			{
				var copie = new BrowseNode3()
				{
					Name = ""
				};
				copie.SetParent((BrowseNode3)copyItem);
				copie.SetIsExpanded(true);
				copie.SetIsWritable(true);
				return copie;
			}

			public BrowseNode3()
			{
				children = new ObservableCollection<BrowseNode3>();
			}
		}
		internal partial class StructDefinition
		{
			/// <summary>
			/// Of these fields, only name is exposed through a property in this type.
			/// </summary>
			private string name;
			private string browseName;
			private string displayName;
			private string description;
			private string address;
			private int position;
			private int level;
			private int order;
			private int timeout;
			private BrowseNode3 source;
			private bool enabled;
			private bool isRequired;
			private bool active;
			/// <summary>
			/// Nothing here creates these lists, so attributes and mappings are null until they are
			/// assigned.
			/// </summary>
			private List<BrowseNode2> attributes;
			private List<ArrayLeaf> mappings;

			public string Name
			{
				get { return name; }
				set { name = value; }
			}
		}
	}
}
