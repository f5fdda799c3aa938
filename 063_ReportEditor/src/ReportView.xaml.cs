/*
 * Declares the state and events of a WPF report view that derives from ScrollViewer; its named
 * controls come from ReportView.xaml. Four mouse selection events and one document-properties
 * event each keep their subscribers in a private delegate field. Subscribing and unsubscribing
 * swap that field with a compare-and-swap loop, so concurrent calls do not overwrite each other's
 * changes. The remaining fields hold the selected report objects, caret and text-search positions,
 * autocomplete and edit flags, chart lists and undo state. A static field holds a ReportView
 * instance for use inside the assembly.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Editors;
using Kernel;
using Kernel.Messages;
using Microsoft.Win32;
using ReportEditor.Objects;
using ReportEditor.Objects.Properties;
using Point = System.Windows.Point;

#endregion



namespace ReportEditor
{
	/// <summary>
	/// Interaction logic for ReportView.xaml
	/// </summary>
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
	{
		private ReportEditor.Objects.Properties.ReportDocProperty docProperty;
		private ReportDocument reportDocument;

		/// <summary>
		/// These four delegate fields back the four public mouse events below; they are replaced
		/// only through the compare-and-swap loops in those events' accessors.
		/// </summary>
		private MouseButtonEventHandler chartSelectedHandler;//When ChartSelected
		private MouseButtonEventHandler dataGridSelectedHandler;//When TableSelected
		private MouseButtonEventHandler imageSelectedHandler;//When ImageSelected
		private MouseButtonEventHandler documentSelectedHandler;//When Selected event occurs
		/// <summary>
		/// Win32 mouse_event synthesizes mouse input: dwFlags selects the motion or button action,
		/// and dx and dy give the movement or position.
		/// </summary>
		[DllImport ("user32.dll")] 
		public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint cButtons, uint dwExtraInfo); //allows us to make mouse events

		public ReportEditor.Objects.RChart _selectedChart;
		public ReportEditor.Objects.RDataGrid _selectedDataGrid;
		public ReportEditor.Objects.RTable _selectedTable;
		public ReportEditor.Objects.RImage _selectedImage;
		private MyChart activeChart;
		private Image chartImage;

		private AdornerLayer adornerLayer;
		private ReportEditor.Objects.RChart focusedChart;
		private DragContext dragContext;
		private bool dropActive = false;
		public TextPointer _insertPointer;
		public bool firstKeyDown = false;
		private int caretOffset;
		private int lastOffset;
		public object ObjToFocus;
		private AutoCompleteBox autoCompleteBox;
		private bool hasPendingEdit;
		private Paragraph currentParagraph;
		private Inline currentInline;
		private bool focusPending;
		private string ExtraDelimiterPattern;
		private char[] PathDelimiters;
		ObjectsList objectsList = null;
		private string bracketPrefix = "";
		private string memberSeparator = "";
		private bool inMemberSection = false;
		private bool inBracketSection = false;
		private TextPointer lastPointer = null;
		private string lastSearchText = "";
		private string highlightText = "";

		/// <summary>
		/// Starts as an empty list rather than null, so code can add charts without a null check.
		/// </summary>
		private List<MyChart> chartList = new List<MyChart>();
		private SelectDocPropertiesHandler selectDocPropertiesHandler = null;
		/// <summary>
		/// The undo manager records compound steps as ArrayList entries; mementoList starts empty
		/// and is created with the view.
		/// </summary>
		Editing.ReportCompoundHistory<ArrayList> undoManager;
		private ArrayList mementoList = new ArrayList();

		public event MouseButtonEventHandler ChartSelected
		{
			// Reads the field, builds the combined list and publishes it only if the field still
			// holds the value that was read. Example: this add reads null, another thread then
			// stores h1, so CompareExchange returns h1 instead of null and the loop retries,
			// combining h1 with value.
			add
			{
				MouseButtonEventHandler Double = chartSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					// CompareExchange returns the value it found in the field, and the loop ends
					// only when that value equals Single, which means the swap took effect.
					Double = Interlocked.CompareExchange(ref chartSelectedHandler, (MouseButtonEventHandler)Delegate.Combine(Single, value), Double);

				} while (Double != Single);

			}
			// Delegate.Remove drops the last matching occurrence; a handler that was never added
			// leaves the list unchanged, and removing the last handler leaves null.
			remove
			{
				MouseButtonEventHandler Double = chartSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					Double = Interlocked.CompareExchange(ref chartSelectedHandler, (MouseButtonEventHandler)Delegate.Remove(Single, value), Double);

				} while (Double != Single);
			}
		}
		public event MouseButtonEventHandler TableSelected
		{
			add
			{
				MouseButtonEventHandler Double = dataGridSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					// The + operator on delegates compiles to Delegate.Combine, so this follows
					// the same retry rule as ChartSelected; adding one handler twice makes it run
					// twice.
					Double = Interlocked.CompareExchange(ref dataGridSelectedHandler, Single + value, Double);

				} while (Double != Single);

			}
			remove
			{
				MouseButtonEventHandler Double = dataGridSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					// The - operator maps to Delegate.Remove and can set the field back to null.
					Double = Interlocked.CompareExchange(ref dataGridSelectedHandler, Single - value, Double);

				} while (Double != Single);
			}
		}
		public event MouseButtonEventHandler ImageSelected
		{
			add
			{
				MouseButtonEventHandler Double = imageSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					Double = Interlocked.CompareExchange(ref imageSelectedHandler, Single + value, Double);

				} while (Double != Single);

			}
			remove
			{
				MouseButtonEventHandler Double = imageSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					Double = Interlocked.CompareExchange(ref imageSelectedHandler, Single - value, Double);

				} while (Double != Single);
			}
		}
		public event MouseButtonEventHandler Selected
		{
			add
			{
				MouseButtonEventHandler Double = documentSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					Double = Interlocked.CompareExchange(ref documentSelectedHandler, Single + value, Double);

				} while (Double != Single);

			}
			remove
			{
				MouseButtonEventHandler Double = documentSelectedHandler;
				MouseButtonEventHandler Single;
				do
				{
					Single = Double;
					Double = Interlocked.CompareExchange(ref documentSelectedHandler, Single - value, Double);

				} while (Double != Single);
			}
		}

		/// <summary>
		/// Public switch with a default of false; outside code may set it.
		/// </summary>
		public bool EnableMementoDuringHighlight = false;
		private bool isCompoundActive;
		private TextPointer markPointer;
		private bool isMementoPending;
		private List<Image> highlightImages = new List<Image>();

		private int blockOffset;
		private bool fontFamilyApplied;
		private bool fontSizeApplied;
		private PropertyChangedEventHandler propertyChangedHandler;

		private void AttachDocPropertiesObserver(ReportView.DataGridInsertCallback value)
		{
		}

		private void DetachDocPropertiesObserver(ReportView.DataGridInsertCallback value)
		{
		}

		/// <summary>
		/// Same lock-free pattern as the mouse events, but it stores an explicit updatedHandler
		/// local before swapping.
		/// </summary>
		public event ReportView.SelectDocPropertiesHandler SelectDocPropertiesEvent
		{
			add
			{
				ReportView.SelectDocPropertiesHandler handler = selectDocPropertiesHandler;
				ReportView.SelectDocPropertiesHandler previousHandler;
				do
				{
					previousHandler = handler;
					ReportView.SelectDocPropertiesHandler updatedHandler = (ReportView.SelectDocPropertiesHandler)Delegate.Combine(previousHandler, value);
					handler = Interlocked.CompareExchange<ReportView.SelectDocPropertiesHandler>(ref selectDocPropertiesHandler, updatedHandler, previousHandler);
				}
				while (handler != previousHandler);
			}
			remove
			{
				// When no handlers are stored, removal returns at once; the loop inside still
				// rereads the field on each retry, so a concurrent change is not lost.
				if (selectDocPropertiesHandler != null)
				{
					ReportView.SelectDocPropertiesHandler handler = selectDocPropertiesHandler;
					ReportView.SelectDocPropertiesHandler previousHandler;
					do
					{
						previousHandler = handler;
						ReportView.SelectDocPropertiesHandler updatedHandler = (ReportView.SelectDocPropertiesHandler)Delegate.Remove(previousHandler, value);
						handler = Interlocked.CompareExchange<ReportView.SelectDocPropertiesHandler>(ref selectDocPropertiesHandler, updatedHandler, previousHandler);
					}
					while (handler != previousHandler);
				}
			}
		}

		private int columnOffset;
		private int pageHeight;
		private bool isCompletionOpen;

		private FlowDocument documentCopy;
		private bool isReadOnly;

		private bool suppressEvents;
		private bool isEditing;

		private EditorReference editorReference;
		private bool isInitialized;
		private bool isMouseCaptured;
		// The named controls (Grid, m_oTagPickerTrigger, m_oComboBoxOutput, m_oPhiTextBoxFilePath, m_oButtonBrowser,
		// m_oRelative, m_oComboBoxPageSize, m_oComboBoxOrientation, BControl, rtbReport) are declared by ReportView.xaml.
		internal static ReportView instance;
	}
}
