/*
 * PhiTextBox wraps an autocomplete text box and keeps the text being typed apart from a committed
 * string, Valor. Typed text becomes Valor through UpdateValue, which runs on Enter, on Ctrl+S, or
 * when keyboard focus leaves for something outside the control's own parts. Escape copies Valor
 * back into the text. Each change of Valor pushes through explicit bindings and refreshes
 * tooltips. Many properties forward appearance and behaviour to ACBox.TextBox, or store them on
 * ACBox while that inner text box does not exist yet. Focus and select-all requests made while the
 * text box is hidden wait in WaitForVisibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Kernel.Helpers;
using WPFHelpers.MockHelper;
using System.Windows.Media;
using Kernel.Tag;
using Mock = WPFHelpers.MockHelper.Mock;

namespace WPFHelpers.Controls {
	/// <summary>
	/// The control raises PropertyChanged by hand from several dependency-property callbacks, so
	/// listeners of the CLR event also see those changes, and not only binding clients.
	/// </summary>
	[Serializable]
	public class PhiTextBox : TagAutoCompleteBox, INotifyPropertyChanged {
		/// <summary>
		/// Defaults to true, so the Enter key that commits Valor is marked handled and stops there;
		/// with false, containers also see that Enter. The Explicit trigger means a bound source
		/// gets the value only when UpdateSource is called.
		/// </summary>
		public static readonly DependencyProperty EventHandledOnEnterProperty = DependencyProperty.Register("EventHandledOnEnter", typeof(bool), typeof(PhiTextBox),
			new FrameworkPropertyMetadata(true, OnEventHandledChanged) {
				DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
				BindsTwoWayByDefault = true,
			});



		public bool EventHandledOnEnter
		{
			get { return (bool)GetValue(EventHandledOnEnterProperty); }
			set { SetValue(EventHandledOnEnterProperty, value); }
		}

		/// <summary>
		/// A real change of value raises PropertyChanged. The write-back below stores the value
		/// already held, so it does not call back again.
		/// </summary>
		private static void OnEventHandledChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is PhiTextBox box)) return;
			if ((bool)e.OldValue == (bool)e.NewValue) return;
			box.EventHandledOnEnter = (bool)e.NewValue;
			box.NotifyPropertyChanged("EventHandledOnEnter");
		}

		public delegate void ValorChanged(PhiTextBox sender);
		/// <summary>
		/// Raised by UpdateValue after every commit, including commits that leave Valor unchanged.
		/// </summary>
		public event ValorChanged ValorChangedEvent;
		/// <summary>
		/// With this set, Shift+Enter inserts a line break even when AcceptsReturn is false.
		/// OnKeyUp forces the inner TextBox.AcceptsReturn back to false, so the inner box never
		/// takes Return by itself.
		/// </summary>
		public static readonly DependencyProperty OverrideAcceptsReturnProperty = DependencyProperty.Register("OverrideAcceptsReturn", typeof(bool), typeof(PhiTextBox), new FrameworkPropertyMetadata(false));

		public bool OverrideAcceptsReturn
		{
			get { return (bool)GetValue(OverrideAcceptsReturnProperty); }
			set { SetValue(OverrideAcceptsReturnProperty, value); }
		}

		public PhiTextBox()
		{
			
			// ToLoad and CanSet start empty and false; ForceFirstChar fills them and
			// PhiTextBox_Loaded uses them once.
			ToLoad = "";
			CompleteScreenTags = true;
			// BlockedTagDocuments starts as an empty list, and its setter ignores null, so readers
			// never get null.
			BlockedTagDocuments = new List<string>();
			Loaded += PhiTextBox_Loaded;
			// Text is bound to this control's own Valor, so a committed Valor shows up in Text
			// without outside wiring.
			Binding b = new Binding();
			b.Source = this;
			b.Path = new PropertyPath("Valor");
			SetBinding(TextProperty, b);

		}
		public void PhiTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			// This runs only for the control named ptbTagName after ForceFirstChar has set CanSet.
			// The preloaded string goes into Text, and Select(1, 0) puts the caret after the first
			// character with nothing selected. For example, ToLoad "#" gives caret index 1. CanSet
			// is then cleared so a later Loaded does not repeat it.
			if (Name == "ptbTagName" && CanSet)
			{
				Text = ToLoad;
				if (Text.Length > 0)
				{
					Select(1, 0);
				}
				CanSet = false;
			}
			// An empty text leaves any earlier tooltip in place.
			if (string.IsNullOrEmpty(Text)) return;
			ToolTip = Text;
		}

		#region ACTIVE

		/// <summary>
		/// When true, a click into the control focuses it and selects all text, and so does any
		/// keyboard focus arriving. A null value is coerced to false.
		/// </summary>
		public static readonly DependencyProperty ActiveProperty = DependencyProperty.Register("Active", typeof(bool), typeof(PhiTextBox),
			new FrameworkPropertyMetadata(false,
			FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedChanged, OnCoerceSelected));

		public bool Active
		{
			get { return (bool)GetValue(ActiveProperty); }
			set { SetValue(ActiveProperty, value); }
		}

		private static object OnCoerceSelected(object o, object value)
		{
			if (value != null)
				return value;
			return false;
		}

		private static void OnSelectedChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// The change callback only fires on a real change, so a handler is added once when the
			// value turns true and removed once when it turns false. Because the handlers are
			// static, the same delegate is found by the removal.
			if (!(sender is PhiTextBox text) || !(e.NewValue is bool value)) return;
			if (value)
			{
				text.PreviewMouseLeftButtonDown += TB_PreviewMouseLeftButtonDown;
				text.GotKeyboardFocus += SelectivelyIgnoreMouseButton;
			}
			else
			{
				text.GotKeyboardFocus -= SelectivelyIgnoreMouseButton;
				text.PreviewMouseLeftButtonDown -= TB_PreviewMouseLeftButtonDown;
			}
		}

		private static void SelectivelyIgnoreMouseButton(object sender, object e)
		{
			// The handler reacts only when the element that got focus is itself a TextBox, such as
			// the inner text box of the template.
			if (!(((RoutedEventArgs)e).OriginalSource is TextBox textBox)) return;
			if (textBox != null)
				textBox.SelectAll();
		}

		private static void TB_PreviewMouseLeftButtonDown(object sender, object e)
		{
			// The click usually lands on a part inside the text box, so the walk goes up to the
			// nearest TextBox ancestor.
			var dependencyObject = GetParentFromVisualTree(((RoutedEventArgs)e).OriginalSource);

			if (!(dependencyObject is TextBox textBox))
			{
				return;
			}

			// Only the first click into an unfocused box is consumed. Marking it handled keeps the
			// mouse-down from placing the caret and dropping the selection just made. Later clicks
			// place the caret as usual.
			if (!textBox.IsKeyboardFocusWithin)
			{
				textBox.Focus();
				textBox.SelectAll();
				((RoutedEventArgs)e).Handled = true;
			}
		}

		/// <summary>
		/// Finds the given parent from the visual tree
		/// </summary>
		private static DependencyObject GetParentFromVisualTree(object source)
		{
			// The result is null when the source is not a UIElement, for example a text element,
			// or when no TextBox is found up to the root.
			DependencyObject parent = source as UIElement;

			while (parent != null && !(parent is TextBox))
				parent = VisualTreeHelper.GetParent(parent);

			return parent;
		}

		#endregion
		#region PtbShowPopUp

		public static readonly DependencyProperty PtbShowPopupProperty = DependencyProperty.Register("PtbShowPopup", typeof(bool), typeof(PhiTextBox), new FrameworkPropertyMetadata(false, PopUpChanged)
		{
			DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
			BindsTwoWayByDefault = true,
		});
		public bool PtbShowPopup
		{
			get { return (bool)GetValue(PtbShowPopupProperty); }
			set { SetValue(PtbShowPopupProperty, value); }
		}

		private static void PopUpChanged(object obj, DependencyPropertyChangedEventArgs e)
		{
			var ptb = obj as PhiTextBox;
			if (ptb == null) return;
			// The value is copied into the base class's ShowPopup on every change.
			ptb.ShowPopup = ptb.PtbShowPopup;
		}

		#endregion
		#region AcceptReservedWordsProperty

		public static readonly DependencyProperty AcceptReservedWordsProperty =
			DependencyProperty.Register("AcceptReservedWords", typeof(bool), typeof(PhiTextBox),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
			OnAcceptReservedWordsChanged, OnCoerceValueForAcceptReservedWords));
		public bool AcceptReservedWords
		{
			// The accessors go through the static Get/Set pair, so a write of the value already
			// held causes no SetValue at all.
			get { return GetAcceptReservedWords(this); }
			set { SetAcceptReservedWords(this, value); }
		}
		/// <summary>
		/// The write-back stores the value already held and is skipped by the setter's equality
		/// test; only the PropertyChanged call has an effect here.
		/// </summary>
		private static void OnAcceptReservedWordsChanged(object obj, DependencyPropertyChangedEventArgs e)
		{
			(obj as PhiTextBox).AcceptReservedWords = (bool)e.NewValue; (obj as PhiTextBox).NotifyPropertyChanged("AcceptReservedWords");
		}
		private static object OnCoerceValueForAcceptReservedWords(object o, object value)
		{
			if (value != null)
				return value;
			return false;
		}
		///<summary>
		///AttachedProperty setter statement ( <see cref="SetAcceptReservedWords"></see>).
		///</summary>
		///<param name="element">Dependency object which wants to set the value to the Attached Property</param>
		///<param name="value">value which want to set for attached property AcceptReservedWords</param>
		public static void SetAcceptReservedWords(UIElement element, bool value)
		{
			// The write is skipped when the stored value already equals the new one.
			if (element.GetValue(AcceptReservedWordsProperty) != null && (bool)element.GetValue(AcceptReservedWordsProperty) == value) return;
			element.SetValue(AcceptReservedWordsProperty, value);
		}
		///<summary>
		///AttachedProperty getter statement ( <see cref="GetAcceptReservedWords"></see>).
		///</summary>
		///<param name="element">Dependency object from which want to get the value of attached property AcceptReservedWords</param>
		public static bool GetAcceptReservedWords(UIElement element)
		{
			return (bool)element.GetValue(AcceptReservedWordsProperty);
		}


		#endregion
		#region AcceptNullValueProperty

		/// <summary>
		/// Read by SetValor: with this set, an empty string written over a null Valor is not
		/// stored.
		/// </summary>
		public static readonly DependencyProperty AcceptNullValueProperty = DependencyProperty.Register("AcceptNullValue", typeof(bool), typeof(PhiTextBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAcceptNullValueChanged, OnCoerceValueForAcceptNullValue));
		public bool AcceptNullValue
		{
			get { return GetAcceptNullValue(this); }
			set { SetAcceptNullValue(this, value); }
		}
		private static void OnAcceptNullValueChanged(object obj, DependencyPropertyChangedEventArgs e)
		{
			(obj as PhiTextBox).AcceptNullValue = (bool)e.NewValue;
			(obj as PhiTextBox).NotifyPropertyChanged("AcceptNullValue");
		}
		private static object OnCoerceValueForAcceptNullValue(object o, object value)
		{
			if (value != null)
				return value;
			return false;
		}
		///<summary>
		///AttachedProperty setter statement ( <see cref="SetAcceptNullValue"></see>).
		///</summary>
		///<param name="element">Dependency object which wants to set the value to the Attached Property</param>
		///<param name="value">value which want to set for attached property AcceptNullValue</param>
		public static void SetAcceptNullValue(UIElement element, bool value)
		{
			if (element.GetValue(AcceptNullValueProperty) != null && (bool)element.GetValue(AcceptNullValueProperty) == value) return;
			element.SetValue(AcceptNullValueProperty, value);
		}
		///<summary>
		///AttachedProperty getter statement ( <see cref="GetAcceptNullValue"></see>).
		///</summary>
		///<param name="element">Dependency object from which want to get the value of attached property AcceptNullValue</param>
		public static bool GetAcceptNullValue(UIElement element)
		{
			return (bool)element.GetValue(AcceptNullValueProperty);
		}

		#endregion
		#region KeepOldNameIfError

		/// <summary>
		/// When true, every change of Valor also copies Valor into ACBox.TextBox.Text (see
		/// OnValorChanged).
		/// </summary>
		public static DependencyProperty KeepOldNameIfError = DependencyProperty.Register("KeepOldName", typeof(bool), typeof(PhiTextBox),
			new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnKeepOldNameChanged, OnCoerceValueForKeepOldName));
		private static void OnKeepOldNameChanged(object obj, DependencyPropertyChangedEventArgs e)
		{
			(obj as PhiTextBox).KeepOldName = (bool)e.NewValue;
			(obj as PhiTextBox).NotifyPropertyChanged("KeepOldName");
		}
		private static object OnCoerceValueForKeepOldName(object o, object value)
		{
			if (value != null)
				return value;
			return false;
		}
		///<summary>
		///AttachedProperty setter statement ( <see cref="SetKeepOldName"></see>).
		///</summary>
		///<param name="element">Dependency object which wants to set the value to the Attached Property</param>
		///<param name="value">value which want to set for attached property KeepOldName</param>
		public static void SetKeepOldName(UIElement element, bool value)
		{
			// The combined effect of the two checks is that SetValue runs only when the stored
			// value differs from the new one.
			if (element.GetValue(KeepOldNameIfError) == null)
				element.SetValue(KeepOldNameIfError, value);
			if ((bool)element.GetValue(KeepOldNameIfError) != value && element.GetValue(KeepOldNameIfError) != null)
				element.SetValue(KeepOldNameIfError, value);
		}
		///<summary>
		///AttachedProperty getter statement ( <see cref="GetKeepOldName"></see>).
		///</summary>
		///<param name="element">Dependency object from which want to get the value of attached property KeepOldName</param>
		public static bool GetKeepOldName(UIElement element)
		{
			return (bool)element.GetValue(KeepOldNameIfError);
		}


		#endregion
		#region Valor

		/// <summary>
		/// Valor defaults to an empty string and binds two-way. Its Explicit trigger means the
		/// source is written only by the UpdateSource calls in OnValorChanged.
		/// </summary>
		public static readonly DependencyProperty ValorProperty =
			DependencyProperty.Register("Valor", typeof(string), typeof(PhiTextBox),
			new FrameworkPropertyMetadata("", new PropertyChangedCallback(OnValorChanged))
			{
				DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
				BindsTwoWayByDefault = true,
			});
		private static void OnValorChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var ptb = sender as PhiTextBox;
			if (ptb == null)
				return;
			// Listeners of PropertyChanged hear about every call, including the forced calls from
			// SetValor where old and new values are equal.
			ptb.NotifyPropertyChanged("Valor");

			// A plain binding is tried first and a MultiBinding second. In both cases the value is
			// pushed to the source, then read back when CanUpdateTarget is true, so a source that
			// adjusts the value shows the adjusted form. A plain binding is read back only when it
			// has a data item.
			BindingExpressionBase b = ptb.GetBindingExpression(PhiTextBox.ValorProperty);
			if (b != null)
			{
				b.UpdateSource();
				if (((BindingExpression)b).DataItem != null && ptb.CanUpdateTarget)
					b.UpdateTarget();
			}
			else
			{
				b = BindingOperations.GetMultiBindingExpression(ptb, PhiTextBox.ValorProperty);
				if (b != null)
				{
					b.UpdateSource();
					if (ptb.CanUpdateTarget)
						b.UpdateTarget();
				}
			}

			// Before the template has produced the inner text box, only the bindings above are
			// refreshed.
			if (ptb.ACBox.TextBox == null)
				return;
			if (ptb.KeepOldName)
			{
				ptb.ACBox.TextBox.Text = ptb.Valor;
			}
			// The inner text box tooltip follows Valor; an empty Valor removes it.
			if (!string.IsNullOrEmpty(ptb.Valor))
			{
				ptb.ACBox.TextBox.ToolTip = ptb.Valor;
			}
			else
			{
				ptb.ACBox.TextBox.ToolTip = null;
			}
		}
		/// <summary>
		/// SetValor is the single path that stores Valor. It is used by the Valor property,
		/// UpdateValue and outside callers, and it assumes the element is a PhiTextBox.
		/// </summary>
		public static void SetValor(UIElement element, string value)
		{
			PhiTextBox ptb = element as PhiTextBox;
			ReservedWords rw = new ReservedWords();
			object old = element.GetValue(ValorProperty);
			// Storing an equal value would not fire the change callback, so the callback is called
			// directly. The bindings and tooltip are still refreshed, for example when the user
			// commits text that matches Valor.
			if (old == null ? value == null : old.ToString() == value)
			{
				OnValorChanged(element,
					new System.Windows.DependencyPropertyChangedEventArgs(ValorProperty, value, value));
				return;
			}
			// When reserved words are not accepted, a non-empty value is checked with
			// ReservedWords.IsValid. A value that fails is still stored, and a warning with the
			// active view is logged. The method then returns before the tag colour step below.
			if (!ptb.AcceptReservedWords && !string.IsNullOrEmpty(value))
			{
				if (!rw.IsValid(value, false))
				{
					element.SetValue(ValorProperty, value);
					Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, new Kernel.Messages.MessageData(string.Format(ConfigSuite.Internationalization.StringTable.Log_InvalidTokenMessage, value), WPFHelper.GetActiveView(), null, WPFHelper.GetActiveViewPath()));
					return;
				}
			}
			// When the old value is null, AcceptNullValue is true and the new value is empty, the
			// value is not stored. Only the callback runs, so bindings and the tooltip refresh.
			if (old != null || !(bool)element.GetValue(AcceptNullValueProperty) || !string.IsNullOrEmpty(value))
			{
				// This stores the value; a real change then reaches OnValorChanged through the
				// property system.
				element.SetValue(ValorProperty, value);
			}
			else
			{
				OnValorChanged(element,
				new System.Windows.DependencyPropertyChangedEventArgs(ValorProperty, value, value));
			}
			// When TagManager.GetITag finds something for the inner text, the text is painted
			// black. No other colour is set here.
			if (element is TagAutoCompleteBox && (element as TagAutoCompleteBox).TextBox != null)
			{
				TagAutoCompleteBox box = element as TagAutoCompleteBox;
				if (TagManager.GetITag(box.TextBox.Text) != null)
				{
					box.TextBox.Foreground = new SolidColorBrush(Colors.Black);
				}
			}
		}
		///<summary>
		///AttachedProperty getter statement ( <see cref="GetValor"></see>).
		///</summary>
		///<param name="element">Dependency object from which want to get the value of attached property Valor</param>
		public static string GetValor(UIElement element)
		{
			return (string)element.GetValue(ValorProperty);
		}


		#endregion
		#region ToValorProperty

		/// <summary>
		/// Defaults to true. While false, OnValorChanged still writes to the bound source but does
		/// not read the source value back into the control.
		/// </summary>
		public static readonly DependencyProperty CanUpdateTargetProperty =
			DependencyProperty.Register("CanUpdateTarget", typeof(bool), typeof(PhiTextBox),
			new FrameworkPropertyMetadata(true, OnCanUpdateChanged)
			{
				DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
				BindsTwoWayByDefault = true,
			});
		private static void OnCanUpdateChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var ptb = sender as PhiTextBox;
			if (ptb == null)
				return;
			if (ptb.CanUpdateTarget == (bool)e.NewValue)
				return;
			ptb.CanUpdateTarget = (bool)e.NewValue;
			ptb.NotifyPropertyChanged("CanUpdateTarget");
		}
		public static void SetCanUpdateTarget(UIElement element, bool value)
		{
			// The write is skipped when the stored value already equals the new one.
			if (element.GetValue(CanUpdateTargetProperty) != null && (bool)element.GetValue(CanUpdateTargetProperty) == value) return;
			element.SetValue(CanUpdateTargetProperty, value);
		}
		///<summary>
		///AttachedProperty getter statement ( <see cref="GetCanUpdateTarget"></see>).
		///</summary>
		///<param name="element">Dependency object from which want to get the value of attached property CanUpdateTarget</param>
		public static bool GetCanUpdateTarget(UIElement element)
		{
			return (bool)element.GetValue(CanUpdateTargetProperty);
		}


		#endregion

		/// <summary>
		/// Valor is committed when focus leaves, unless the new focus is still part of this
		/// control. Those parts are an item of a ListBox named "Selector", or a TextBox named
		/// "Text" that is this control's TextBox or acTextBox.TextBox. Moving between those parts
		/// keeps the uncommitted text.
		/// </summary>
		protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			base.OnPreviewLostKeyboardFocus(e);
			bool found = false;
			TextBox textBox = e.NewFocus as TextBox;
			ListBoxItem item = e.NewFocus as ListBoxItem;

			if (item != null)
			{
				ListBox listBox = WPFHelper.GetVisualParent<ListBox>(item);

				if (listBox != null && listBox.Name == "Selector")
				{
					found = true;
				}
			}
			if (textBox != null && textBox.Name == "Text")
			{
				if (textBox.Equals(TextBox))
				{
					found = true;
				}
				else if (acTextBox.TextBox != null && textBox.Equals(acTextBox.TextBox))
				{
					found = true;
				}
			}
			if (!found)
			{
				UpdateValue();
			}
		}

		/// <summary>
		/// Reading and writing Valor go through GetValor and SetValor, so code that sets Valor also
		/// gets the reserved-word check and the null rules.
		/// </summary>
		public string Valor
		{
			get { return GetValor(this); }
			set { SetValor(this, value); }
		}
		public bool KeepOldName
		{
			get { return GetKeepOldName(this); }
			set { SetKeepOldName(this, value); }
		}
		public bool CanUpdateTarget
		{
			get { return GetCanUpdateTarget(this); }
			set { SetCanUpdateTarget(this, value); }
		}
		/// <summary>
		/// When true, Enter and Escape get no special treatment; only Ctrl+S commits.
		/// </summary>
		public static readonly DependencyProperty DontTreatEscEnterProperty = DependencyProperty.Register("DontTreatEscEnter", typeof(bool), typeof(PhiTextBox), new FrameworkPropertyMetadata(false));
		public bool DontTreatEscEnter
		{
			get { return (bool)GetValue(DontTreatEscEnterProperty); }
			set { SetValue(DontTreatEscEnterProperty, value); }
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// The base handler is not called here. Each key release turns off AcceptsReturn on the
			// inner box and copies its text into both tooltips, or clears both when the text is
			// empty.
			TextBox.AcceptsReturn = false;
			if (!string.IsNullOrEmpty(ACBox.TextBox.Text))
			{
				ToolTip = ACBox.TextBox.Text;
				ACBox.TextBox.ToolTip = ACBox.TextBox.Text;
			}
			else
			{
				ACBox.TextBox.ToolTip = null;
				ToolTip = null;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (DontTreatEscEnter)
			{
				// Ctrl+S commits the text and puts focus back into the inner text box. Every key,
				// including Ctrl+S, is left unhandled.
				if (e.Key == Key.S && (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
				{
					UpdateValue();
					Focus();
				}
				return;
			}
			if (e.Key == Key.Enter)
			{
				// The modifiers must be exactly Shift, so Ctrl+Shift+Enter falls to the commit
				// branch.
				if (Keyboard.Modifiers == ModifierKeys.Shift)
				{
					if ((AcceptsReturn || OverrideAcceptsReturn) && TextBox != null)
					{
						int pos = TextBox.CaretIndex;
						// A line break is inserted only when the caret is past index 0. For
						// example, with "ab" and the caret at 2, the text becomes "ab" plus a new
						// line, and the caret moves to 2 plus the length of Environment.NewLine,
						// which is 4 on Windows.
						if (pos > 0)
						{
							TextBox.Text = TextBox.Text.Insert(pos, Environment.NewLine);
							TextBox.CaretIndex = pos + Environment.NewLine.Length;
						}
					}
				}
				else
				{
					// Plain Enter, or Enter with other modifiers, commits the text. The key is
					// marked handled only when EventHandledOnEnter is true.
					UpdateValue();
					if (EventHandledOnEnter)
					{
						e.Handled = true;
					}
				}
			}
			else if (e.Key == Key.Escape)
			{
				// Escape drops the edits by reloading the committed Valor into Text and into the
				// inner autocomplete text box. The key is always handled.
				Text = GetValor(this);
				if (ACBox != null && ACBox.TextBox != null)
				{
					ACBox.TextBox.Text = Text;
				}
				e.Handled = true;
			}
		}

		public void UpdateValue()
		{
			// Before the template has built the inner TextBox, the control's own Text is committed
			// instead.
			SetValor(this, TextBox != null ? TextBox.Text : Text);
			// The event is raised after every commit, whether or not Valor changed.
			if (ValorChangedEvent != null)
			{
				ValorChangedEvent(this);
			}
		}

		#region UTIL
		/// <summary>
		/// Performs AcTextBox.SelectAll
		/// </summary>
		public void SelectAll()
		{
			if (ACBox != null)
			{
				// When the inner text box does not exist yet, the request is only recorded on
				// ACBox as StartWithSeletAll.
				if (ACBox.TextBox == null)
				{
					ACBox.StartWithSeletAll = true;
					return;
				}
				// A visible box needs no pending flag. A hidden one keeps the flag, and
				// WaitForVisibility is hooked so the selection is done again once visibility
				// changes.
				if (Mock.GetElementIsVisible(ACBox.TextBox))
				{
					ACBox.StartWithSeletAll = null;
				}
				else
				{
					ACBox.StartWithSeletAll = true;
					ACBox.TextBox.IsVisibleChanged += WaitForVisibility;
				}
				ACBox.TextBox.SelectAll();
			}
		}

		/// <summary>
		/// Performs AcTextBox.Select
		/// </summary>
		public void Select(int start, int length)
		{
			// ACBox.TextBox must already exist; unlike SelectAll, there is no pending path here.
			ACBox.TextBox.Select(start, length);
		}

		/// <summary>
		/// Inserts theString at pos in the inner text and remembers it in ToLoad with CanSet set,
		/// so PhiTextBox_Loaded can reload it as the whole text of a ptbTagName box.
		/// </summary>
		public void ForceFirstChar(int pos, string theString)
		{
			ACBox.TextBox.Text = ACBox.TextBox.Text.Insert(pos, theString);
			ToLoad = theString;
			CanSet = true;
		}

		public string ToLoad { get { return toLoad; } set { toLoad = value; } }
		public bool CanSet { get { return canSet; } set { canSet = value; } }
		/// <summary>
		/// Performs AcTextBox.Focus
		/// </summary>
		public bool Focus()
		{
			// The result is the inner TextBox.Focus result. It is false when there is no ACBox or
			// no inner text box yet, and false when any exception is thrown, since exceptions are
			// swallowed.
			bool returnValue = false;
			try
			{
				if (ACBox != null)
				{

					if (ACBox.TextBox != null)
					{
						// A visible box clears any pending focus request. A hidden one marks
						// StartWithFocus and hooks WaitForVisibility, while Focus is still tried
						// at once.
						if (Mock.GetElementIsVisible(ACBox.TextBox))
						{
							ACBox.StartWithFocus = null;
						}
						else
						{
							//If the control is not visible this will focus it when the control become
							//visible again
							ACBox.StartWithFocus = true;
							ACBox.TextBox.IsVisibleChanged += WaitForVisibility;
						}
						returnValue = ACBox.TextBox.Focus();
						return returnValue;
					}

					// Without an inner text box, the request is only stored on ACBox and false is
					// returned.
					ACBox.StartWithFocus = true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// WaitForVisibility runs on the next visibility change after being hooked. A pending focus
		/// request wins: it focuses and selects all. Otherwise a pending select-all only selects.
		/// Either way the handler unhooks itself at the end.
		/// </summary>
		private void WaitForVisibility(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (ACBox != null && ACBox.StartWithFocus == true)
			{
				if (ACBox.StartWithFocus.Value)
				{
					if (ACBox.TextBox != null)
					{
						ACBox.TextBox.Focus();
						ACBox.TextBox.SelectAll();
					}
				}
			}
			else if (ACBox != null && ACBox.StartWithSeletAll == true && ACBox.TextBox != null)
			{
				ACBox.TextBox.SelectAll();
			}
			ACBox.TextBox.IsVisibleChanged -= WaitForVisibility;
		}

		/// <summary>
		/// This reports the inner TextBox rather than the control itself, and is false until that
		/// text box exists.
		/// </summary>
		public bool IsFocused
		{
			get
			{
				if (TextBox != null)
				{
					return TextBox.IsFocused;
				}

				return false;
			}
		}

		/// <summary>
		/// The value is kept on ACBox, not on a text box. The getter returns int.MaxValue when
		/// nothing is stored or there is no ACBox, and a set without an ACBox is dropped.
		/// </summary>
		public int MaxLines
		{
			get
			{
				if (ACBox != null && ACBox.StartsWithMaxLines.HasValue)
				{
					return ACBox.StartsWithMaxLines.Value;
				}
				return int.MaxValue;
			}
			set
			{
				if (ACBox != null)
				{
					ACBox.StartsWithMaxLines = value;
				}
			}
		}
		/// <summary>
		/// The getter returns 0 when nothing is stored on ACBox; 0 is the TextBox value for no
		/// length limit.
		/// </summary>
		public int MaxLength
		{
			get
			{
				if (ACBox != null && ACBox.StartsWithMaxLength.HasValue)
				{
					return ACBox.StartsWithMaxLength.Value;
				}
				return 0;
			}
			set
			{
				if (ACBox != null)
				{
					ACBox.StartsWithMaxLength = value;
				}
			}
		}
		/// <summary>
		/// The index of the caret into the text
		/// </summary>
		public int CaretIndex { get { return TextBox.CaretIndex; } set { if (TextBox != null) TextBox.CaretIndex = value; } }
		#endregion

		#region ATTACHED PROPERTIES

		#region tbIsHitTestVisible
		/// <summary>
		/// The tb* properties below forward settings to the inner text box. tbIsHitTestVisible and
		/// tbFocusable default to true. The ones without a default take their type's default:
		/// false, zero thickness, null brush or 0.
		/// </summary>
		public static readonly DependencyProperty tbIsHitTestVisibleProperty =
		DependencyProperty.RegisterAttached("tbIsHitTestVisible", typeof(bool), typeof(PhiTextBox),
		new PropertyMetadata(true, ElementChanged));

		public bool tbIsHitTestVisible
		{
			get { return (bool)GetValue(tbIsHitTestVisibleProperty); }
			set { SetValue(tbIsHitTestVisibleProperty, value); }
		}
		#endregion

		#region tbIsReadOnly
		public static readonly DependencyProperty tbIsReadOnlyProperty =
		DependencyProperty.RegisterAttached("tbIsReadOnly", typeof(bool), typeof(PhiTextBox),
		new PropertyMetadata(new PropertyChangedCallback(ElementChanged)));

		public bool tbIsReadOnly
		{
			get { return (bool)GetValue(tbIsReadOnlyProperty); }
			set { SetValue(tbIsReadOnlyProperty, value); }
		}
		#endregion

		#region tbFocusable
		public static readonly DependencyProperty tbFocusableProperty =
		DependencyProperty.RegisterAttached("tbFocusable", typeof(bool), typeof(PhiTextBox),
		new PropertyMetadata(true, ElementChanged));

		public bool tbFocusable
		{
			get { return (bool)GetValue(tbFocusableProperty); }
			set { SetValue(tbFocusableProperty, value); }
		}
		#endregion

		#region tbBorderThickness
		public static readonly DependencyProperty tbBorderThicknessProperty =
		DependencyProperty.RegisterAttached("tbBorderThickness", typeof(Thickness), typeof(PhiTextBox),
		new PropertyMetadata(new PropertyChangedCallback(ElementChanged)));

		public Thickness tbBorderThickness
		{
			get { return (Thickness)GetValue(tbBorderThicknessProperty); }
			set { SetValue(tbBorderThicknessProperty, value); }
		}
		#endregion

		#region tbBackground

		/// <summary>
		/// tbBackground and tbForeground share BackgroundChnaged, which applies both brushes
		/// whichever one changed.
		/// </summary>
		public static readonly DependencyProperty tbBackgroundProperty =
		DependencyProperty.RegisterAttached("tbBackground", typeof(Brush), typeof(PhiTextBox),
		new PropertyMetadata(Brushes.White, new PropertyChangedCallback(BackgroundChnaged)));

		public Brush tbBackground
		{
			get { return (Brush)GetValue(tbBackgroundProperty); }
			set { SetValue(tbBackgroundProperty, value); }
		}
		#endregion

		#region tbForeground
		public static readonly DependencyProperty tbForegroundProperty =
		DependencyProperty.RegisterAttached("tbForeground", typeof(Brush), typeof(PhiTextBox),
		new PropertyMetadata(Brushes.Black, new PropertyChangedCallback(BackgroundChnaged)));

		public Brush tbForeground
		{
			get { return (Brush)GetValue(tbForegroundProperty); }
			set { SetValue(tbForegroundProperty, value); }
		}
		#endregion

		#region tbBorderBrush
		public static readonly DependencyProperty tbBorderBrushProperty =
		DependencyProperty.RegisterAttached("tbBorderBrush", typeof(Brush), typeof(PhiTextBox),
		new PropertyMetadata(new PropertyChangedCallback(ElementChanged)));

		public Brush tbBorderBrush
		{
			get { return (Brush)GetValue(tbBorderBrushProperty); }
			set { SetValue(tbBorderBrushProperty, value); }
		}
		#endregion

		#region tbStartWithFocus
		public static readonly DependencyProperty tbStartWithFocusProperty =
		DependencyProperty.RegisterAttached("tbStartWithFocus", typeof(bool), typeof(PhiTextBox),
		new PropertyMetadata(new PropertyChangedCallback(ElementChanged)));

		public bool tbStartWithFocus
		{
			get { return (bool)GetValue(tbStartWithFocusProperty); }
			set { SetValue(tbStartWithFocusProperty, value); }
		}
		#endregion

		#region tbMaxLength
		/// <summary>
		/// The limit is applied to the inner text box only if it exists when the value changes; it
		/// is not kept for later.
		/// </summary>
		public static readonly DependencyProperty tbMaxLengthProperty =
		DependencyProperty.RegisterAttached("tbMaxLength", typeof(int), typeof(PhiTextBox),
		new PropertyMetadata(new PropertyChangedCallback(MaxLengthChanged)));

		public int tbMaxLength
		{
			get { return (int)GetValue(tbMaxLengthProperty); }
			set { SetValue(tbMaxLengthProperty, value); }
		}
		#endregion

		/// <summary>
		/// ElementChanged is one callback for several properties and reapplies all of them, not
		/// only the one that changed.
		/// </summary>
		private static void ElementChanged(object obj, DependencyPropertyChangedEventArgs e)
		{
			var ptb = obj as PhiTextBox;
			if (ptb == null) return;
			// When the inner text box exists, the values go onto it directly, and tbStartWithFocus
			// also focuses it right away. A null tbBorderBrush leaves the current border brush in
			// place.
			if (ptb.ACBox.TextBox != null)
			{
				ptb.ACBox.TextBox.IsReadOnly = ptb.tbIsReadOnly;
				ptb.ACBox.TextBox.Focusable = ptb.tbFocusable;
				ptb.ACBox.StartWithFocus = ptb.tbStartWithFocus;
				if (ptb.tbStartWithFocus)
				{
					ptb.ACBox.TextBox.Focus();
				}
				ptb.ACBox.TextBox.IsHitTestVisible = ptb.tbIsHitTestVisible;
				ptb.ACBox.TextBox.BorderThickness = ptb.tbBorderThickness;
				if (ptb.tbBorderBrush != null)
				{
					ptb.ACBox.TextBox.BorderBrush = ptb.tbBorderBrush;
				}
			}
			else
			{
				// Without the inner text box, the values go onto ACBox itself or into its start
				// values. Hit-test visibility and border thickness are not forwarded on this path.
				ptb.ACBox.IsReadOnly = ptb.tbIsReadOnly;
				ptb.ACBox.Focusable = ptb.tbFocusable;
				ptb.ACBox.StartWithFocus = ptb.tbStartWithFocus;
				if (ptb.tbBorderBrush != null)
				{
					ptb.ACBox.StartBorderBrush = ptb.tbBorderBrush;
				}
			}
		}

		private static void BackgroundChnaged(object obj, DependencyPropertyChangedEventArgs e)
		{
			var ptb = obj as PhiTextBox;
			if (ptb == null) return;
			// Before the inner text box exists, both brushes are stored as start values on ACBox,
			// nulls included. Afterwards only non-null brushes are applied.
			if (ptb.ACBox.TextBox == null)
			{
				ptb.ACBox.StartForeground = ptb.tbForeground;
				ptb.ACBox.StartBackground = ptb.tbBackground;
				return;
			}
			if (ptb.tbForeground != null)
			{
				ptb.ACBox.TextBox.Foreground = ptb.tbForeground;
			}
			if (ptb.tbBackground != null)
			{
				ptb.ACBox.TextBox.Background = ptb.tbBackground;
			}
		}

		private static void MaxLengthChanged(object obj, DependencyPropertyChangedEventArgs e)
		{
			var ptb = obj as PhiTextBox;
			if (ptb == null) return;
			if (ptb.ACBox.TextBox != null)
			{
				ptb.ACBox.TextBox.MaxLength = ptb.tbMaxLength;
			}
		}
		#endregion


		/// <summary>
		/// These backing fields hold plain CLR values. They are not dependency properties, so they
		/// cannot be bound or styled.
		/// </summary>
		private string toLoad;
		private bool canSet;
		private bool completeFunctions;
		private bool completeScreenTags;
		private List<string> blockedTagDocuments;
		public bool CompleteFunctions
		{
			get { return completeFunctions; }
			set { completeFunctions = value; }
		}
		public bool CompleteScreenTags
		{
			get { return completeScreenTags; }
			set { completeScreenTags = value; }
		}

		public List<string> BlockedTagDocuments
		{
			get { return blockedTagDocuments; }
			// A null assignment is ignored, so the list from the constructor or the last non-null
			// list stays in place.
			set { if (value != null)

					blockedTagDocuments = value; }
		}

		#region PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name when there are subscribers.
		/// </summary>
		private void NotifyPropertyChanged(string s)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(s));
			}
		}
		#endregion //PropertyChanged

	}
}
