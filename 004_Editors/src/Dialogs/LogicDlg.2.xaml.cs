/*
 * A modal WPF dialog for editing a named script in an AvalonEdit editor, with custom syntax
 * highlighting, tag lookup, autocomplete popups and validation. Every constructor ends in
 * Initialize, which blocks hit-testing on the main window until OnClosing turns it back on, then
 * loads the editor and wires the keyboard, mouse and completion handlers. Validation runs through
 * VerifyCode: it calls the static ValidateCodeEvent, stores the outcome in resultVerify and
 * resultVerifyError, and colours the error border; Validate also shows a message and hides it
 * after five seconds on success. Autocomplete state (currentText, oldText, the offsets and
 * forceCompletion) is shared between OnTextEntered and OnTextAreaKeyUp. It is also published to
 * static fields of MyCompletionData.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Runtime.CompilerServices;


using ConfigurationInterface;
using ConfigSuite.Configuration;
using Kernel.Tag;

using Editors.Controls.Validation;

using Kernel.Helpers;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;

using WPFHelpers;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;

namespace Editors.Dialogs
{
	/// <summary>
	/// Lógica de interacción para LogicDlg.xaml
	/// </summary>
	public partial class LogicDlg : Window, ITextEditor, INotifyPropertyChanged
	{
		/// <summary>
		/// Raised from OnEditorPreviewKeyDown only for Delete, Enter and Backspace, and only when a
		/// subscriber exists; raising it also sets canStartTimer to false.
		/// </summary>
		public event KeyPressedHandler KeyPressedEvent;

		/// <summary>
		/// Static, so one subscription serves every dialog. VerifyCode invokes it directly and
		/// OnLoaded calls VerifyCode, so a handler must be attached before any dialog loads. A
		/// non-empty returned string is treated as a validation error.
		/// </summary>
		public static event ValidateCodeHandler ValidateCodeEvent;

		/// <summary>
		/// Document text as captured by the last autocomplete pass. OnCompleteCompletionData and
		/// Ctrl+V/Ctrl+X also overwrite it.
		/// </summary>
		public string CurrentText
		{
			get
			{
				return currentText;
			}
			set
			{
				currentText = value;
			}
		}

		/// <summary>
		/// Previous text snapshot, handed to FindCompleteString together with CurrentText.
		/// </summary>
		public string OldText
		{
			get
			{
				return oldText;
			}
			set
			{
				oldText = value;
			}
		}

		/// <summary>
		/// Passed to FindTag and GenerateCompletionList. Initialize sets it to true after any
		/// constructor runs.
		/// </summary>
		public bool UseTagInitiator
		{
			get
			{
				return useTagInitiator;
			}
			set
			{
				useTagInitiator = value;
			}
		}

		public LogicDlg(string name)
		{
			parametersText = "";

			tagPrefix = "";
			memberSeparator = "";

			currentText = "";
			oldText = "";

			// Used by OnTextEntered to decide whether the caret sits at the end of a word.
			separators = new char[]
			{
				' ',
				'+',
				'-',
				'*',
				'/',
				'(',
				')',
				';',
				'\r',
				'\n',
				'\t',
				'!'
			};

			resultVerifyError = String.Empty;

			this.Initialize(name);
		}

		/// <summary>
		/// Initialize first sets a title from name; the title is then replaced by one built from
		/// displayName.
		/// </summary>
		public LogicDlg(string name, string displayName)
		{
			parametersText = "";

			tagPrefix = "";
			memberSeparator = "";

			currentText = "";
			oldText = "";

			separators = new char[]
			{
				' ',
				'+',
				'-',
				'*',
				'/',
				'(',
				')',
				';',
				'\r',
				'\n',
				'\t',
				'!'
			};

			resultVerifyError = String.Empty;

			this.Initialize(name);
			this.ScriptTitle = String.Format(ConfigSuite.Internationalization.StringTable.LogicDlg_Title, displayName);
		}

		/// <summary>
		/// Chains to the four-argument constructor, then stores originalCode. VerifyCode treats a
		/// script whose trimmed text equals this value as not verified.
		/// </summary>
		public LogicDlg(string name, string parameters, bool _isMTVItem, bool isExpr, string aux) : this(name, parameters, _isMTVItem, isExpr)
		{
			originalCode = aux;
		}

		/// <summary>
		/// Setting hasParameters makes ParametersVisibility return Visible. Parameters stores the
		/// text already formatted through the localized template.
		/// </summary>
		public LogicDlg(string name, string parameters, bool _isMTVItem, bool isExpr)
		{
			parametersText = "";

			tagPrefix = "";
			memberSeparator = "";

			currentText = "";
			oldText = "";

			separators = new char[]
			{
				' ',
				'+',
				'-',
				'*',
				'/',
				'(',
				')',
				';',
				'\r',
				'\n',
				'\t',
				'!'
			};

			resultVerifyError = String.Empty;

			this.hasParameters = true;

			this.isMTVItem = _isMTVItem;
			this.isExpression = isExpr;
			this.Parameters = parameters;

			this.Initialize(name);
		}

		/// <summary>
		/// Chains to the two-argument constructor with name as displayName. The flags are set after
		/// Initialize but before Loaded fires, so the first VerifyCode call already sees them.
		/// </summary>
		public LogicDlg(string name, bool isDyn, bool isExpr = false, bool isDynColor = false) : this(name, name)
		{
			this.isExpression = isExpr;
			this.isDynamicColor = isDynColor;
		}

		private void Initialize(string name)
		{
			// Disables input to the main window while this dialog is open. OnClosing restores it
			// only if a main window still exists.
			Application.Current.MainWindow.IsHitTestVisible = false;

			this.InitializeComponent();

			this.InitializeEditor();

			this.ScriptName = name;

			if (String.IsNullOrEmpty(this.ScriptTitle))
			{
				this.ScriptTitle = String.Format(ConfigSuite.Internationalization.StringTable.LogicDlg_Title, name);
			}

			base.MouseRightButtonUp += new MouseButtonEventHandler(this.OnMouseRightButtonUp);
			base.PreviewMouseRightButtonUp += new MouseButtonEventHandler(this.OnPreviewMouseRightButtonUp);

			this.txbScript.PreviewKeyDown += new KeyEventHandler(this.OnEditorPreviewKeyDown);
			this.txbScript.TextArea.TextEntering += new TextCompositionEventHandler(this.OnTextEntering);
			this.txbScript.TextArea.TextEntered += new TextCompositionEventHandler(this.OnTextEntered);
			this.txbScript.TextArea.KeyUp += new KeyEventHandler(this.OnTextAreaKeyUp);

			// The constructors set both fields to empty strings, so after these appends they
			// become "@" and ".".
			this.tagPrefix += "@";
			this.memberSeparator += ".";

			useTagInitiator = true;

			WPFHelpers.ConfigurationHelper.SetWindowImage(this, "Suite");

			this.Loaded += new RoutedEventHandler(this.OnLoaded);
			// Hooks a static completion event. OnClosing passes an equal delegate to the matching
			// unregister call.
			WPFHelpers.MyCompletionData.RegisterOnCompleteMyCompletionDataEvent(new WPFHelpers.MyCompletionData.CompleteMyCompletionDataHandler(this.OnCompleteCompletionData));
		}

		/// <summary>
		/// Focus comes first so typing goes to the editor. VerifyCode then colours the border for
		/// the initial text.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			this.FocusEditor();

			this.VerifyCode();
		}

		public string Parameters
		{
			get
			{
				return this.parametersText;
			}
			set
			{
				// The getter returns the formatted string, not the raw value that was assigned.
				this.parametersText = String.Format(ConfigSuite.Internationalization.StringTable.LogicDlg_Parameters, value);
			}
		}

		public Visibility ParametersVisibility
		{
			get
			{
				if (this.hasParameters)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Loads the highlighting definition from an embedded resource and throws
		/// InvalidOperationException if that resource is absent. The definition is then registered
		/// in the global HighlightingManager under a fixed name, once for every dialog created.
		/// </summary>
		private void InitializeEditor()
		{
			this.txbScript.PreviewMouseUp += new MouseButtonEventHandler(this.OnEditorPreviewMouseUp);
			this.txbScript.PreviewKeyUp += new KeyEventHandler(this.OnEditorPreviewKeyUp);

			IHighlightingDefinition highlightingDefinition;
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Editors.CustomHighlighting.xshd"))
			{
				if (stream == null)
				{
					throw new InvalidOperationException("Could not find embedded resource");
				}
				using (XmlTextReader xmlTextReader = new XmlTextReader(stream))
				{
					// Parse the stream
					highlightingDefinition = HighlightingLoader.Load(xmlTextReader, HighlightingManager.Instance);
				}
			}
			// And register it in the global collection as a valid highlighting named "Custom Highlighting"
			ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance.RegisterHighlighting("Custom Highlighting", new string[]
			{
				".cool"
			}, highlightingDefinition);

			this.InitializeComponent();

			this.txbScript.SyntaxHighlighting = highlightingDefinition;

			this.txbScript.ShowLineNumbers = true;

			// Shows the caret's line number at startup; the key-up and mouse-up handlers below
			// keep it current.
			this.m_oTextLine.Text = this.Line.ToString();
		}

		private void OnEditorPreviewKeyUp(object sender, KeyEventArgs e)
		{
			this.m_oTextLine.Text = this.Line.ToString();
		}

		private void OnEditorPreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			this.m_oTextLine.Text = this.Line.ToString();
		}

		private void FocusEditor()
		{
			this.txbScript.Focus();
			FocusManager.SetFocusedElement(this, this.txbScript);
		}

		/// <summary>
		/// 1-based line number of the document line that contains the caret offset.
		/// </summary>
		public int Line
		{
			get
			{
				return this.txbScript.Document.GetLineByOffset(this.txbScript.CaretOffset).LineNumber;
			}
		}

		/// <summary>
		/// The menu is built lazily on the first right-button release and reused afterwards.
		/// </summary>
		private void OnPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (base.ContextMenu == null)
			{
				this.CreateContextMenu();
			}
		}

		private void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (this.txbScript == null)
			{
				return;
			}

			if (this.txbScript.SelectedText.Trim() == "")
			{
				return;
			}

			// Looks up a tag if the trimmed selection starts with '@' or the character just before
			// the selection is '@'. For example, in "x=@Tank" with "Tank" selected from index 3,
			// the check reads Text[2], which is '@'. At index 0 it checks the selection's own
			// first character.
			if (this.txbScript.SelectedText.Trim().StartsWith('@'.ToString()) || this.txbScript.Text[(this.txbScript.SelectionStart > 0 ? (this.txbScript.SelectionStart - 1) : this.txbScript.SelectionStart)] == '@')
			{
				this.searchTag(this.txbScript.SelectedText, e);
			}
		}

		private void OnCompletionListPreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.completionWindow == null)
			{
				return;
			}

			if (e.MouseDevice.DirectlyOver is TextBlock)
			{
				this.completionWindow.CompletionList.RequestInsertion(e);
			}
		}

		/// <summary>
		/// Items are matched on click by comparing their localized header text.
		/// </summary>
		private void CreateContextMenu()
		{
			base.ContextMenu = new ContextMenu();
			this.AddContextMenuItem(ConfigSuite.Internationalization.StringTable.GView_ContextMenuItem_Cut);
			this.AddContextMenuItem(ConfigSuite.Internationalization.StringTable.GView_ContextMenuItem_Copy);
			this.AddContextMenuItem(ConfigSuite.Internationalization.StringTable.GView_ContextMenuItem_Paste);
		}

		private void OnContextMenuItemClick(object sender, RoutedEventArgs e)
		{
			MenuItem menuItem = sender as MenuItem;
			if (menuItem == null)
			{
				return;
			}
			if (menuItem.Header.ToString().CompareTo(ConfigSuite.Internationalization.StringTable.GView_ContextMenuItem_Copy) == 0)
			{
				this.txbScript.Copy();
				return;
			}
			if (menuItem.Header.ToString().CompareTo(ConfigSuite.Internationalization.StringTable.GView_ContextMenuItem_Paste) == 0)
			{
				this.txbScript.Paste();
				return;
			}
			if (menuItem.Header.ToString().CompareTo(ConfigSuite.Internationalization.StringTable.GView_ContextMenuItem_Cut) == 0)
			{
				this.txbScript.Cut();
				return;
			}
		}

		private MenuItem AddContextMenuItem(string header)
		{
			MenuItem menuItem = new MenuItem();
			menuItem.Name = header.Replace(" ", "");
			menuItem.Header = header;
			menuItem.Click += new RoutedEventHandler(this.OnContextMenuItemClick);
			base.ContextMenu.Items.Add(menuItem);
			return menuItem;
		}

		/// <summary>
		/// F12 runs a tag lookup on the selection or on the word around the caret. It can only mark
		/// the key event handled; it does nothing else.
		/// </summary>
		private void OnEditorPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.F12)
			{
				TextEditor textEditor = sender as TextEditor;

				if (!String.IsNullOrEmpty(textEditor.Text.Trim()))
				{
					if (textEditor.SelectedText.Trim() != "")
					{
						if (textEditor.SelectedText.Trim().StartsWith('@'.ToString()) || textEditor.Text[(textEditor.SelectionStart > 0 ? (textEditor.SelectionStart - 1) : textEditor.SelectionStart)] == '@')
						{
							this.searchTag(textEditor.SelectedText, e);
						}
					}
					else
					{
						// With no selection, the scan steps backward one character at a time using
						// a one-character selection, as long as characters match the tag class.
						// When it finds '@' it scans forward to measure the tag. For example, in
						// "a+@Tk" with the caret at 5, the backward scan stops at index 2 and the
						// forward scan stops at the last index. That gives Substring(2,3) = "@Tk".
						// Meeting '+' first ends the scan with no lookup.
						int caretPosition = textEditor.SelectionStart;
						Regex regex = new Regex("[@_.,\\[\\]A-Za-z0-9]");

						while (textEditor.SelectionStart > 0)
						{
							textEditor.SelectionStart--;

							textEditor.SelectionLength = 1;
							if (!regex.Match(textEditor.SelectedText).Success)
							{
								break;
							}

							if (textEditor.SelectedText == '@'.ToString())
							{
								int tagStart = textEditor.SelectionStart;
								int tagLength = 1;

								while (textEditor.SelectionStart < textEditor.Text.Length - 1)
								{
									textEditor.SelectionStart++;

									textEditor.SelectionLength = 1;
									if (!regex.Match(textEditor.SelectedText).Success)
									{
										break;
									}

									tagLength++;
								}

								this.searchTag(textEditor.Text.Substring(tagStart, tagLength), e);
								textEditor.Focus();
								break;
							}

							textEditor.Focus();
						}

						// Undoes the selection moves made during the scan and puts the caret back
						// where it was.
						textEditor.SelectionLength = 0;
						textEditor.SelectionStart = caretPosition;
					}
				}
			}

			// Returning here keeps canStartTimer false. Every other key, and these keys when
			// nobody subscribes, set it to true.
			if (this.KeyPressedEvent != null && (e.Key == Key.Delete || e.Key == Key.Enter || e.Key == Key.Back))
			{
				this.canStartTimer = false;
				this.KeyPressedEvent(e);
				return;
			}

			this.canStartTimer = true;
		}

		public bool CanStartTimer
		{
			get
			{
				return this.canStartTimer;
			}
		}

		/// <summary>
		/// Names without '@' are first formatted by TagManager. The first parsed element must have
		/// no error, exist in TagsMap under its upper-case name, have a manager, and resolve to a
		/// runtime tag that is neither UDT nor dummy. Only then is the event marked handled. All
		/// exceptions are swallowed, including an invalid cast when e is neither mouse nor key
		/// event args.
		/// </summary>
		public void searchTag(string tagComposition, EventArgs e)
		{
			try
			{
				if (!tagComposition.StartsWith('@'.ToString()))
				{
					tagComposition = TagManager.FormatName(tagComposition);
				}

				VectorGeneralTagEnumerator vectorGeneralTagEnumerator = new VectorGeneralTagEnumerator(tagComposition, null);
				if (vectorGeneralTagEnumerator.MoveNext())
				{
					KeyValuePair<EnumTagStringErrors, string> errorCode = vectorGeneralTagEnumerator.Current.ErrorCode;
					if (errorCode.Key == EnumTagStringErrors.ETSE_OK && TagManager.TagsMap.ContainsKey(vectorGeneralTagEnumerator.Current.MainTag.ToUpper()))
					{
						if (TagManager.GetManagerFromTagName(vectorGeneralTagEnumerator.Current.MainTag) == null)
						{
							vectorGeneralTagEnumerator.Dispose();
							return;
						}

						ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagComposition);
						if (tag != null)
						{
							if (TagManager.IsUDT(tag) || TagManager.IsDummyTag(tag))
							{
								vectorGeneralTagEnumerator.Dispose();
								return;
							}

							if (e is MouseButtonEventArgs)
							{
								((MouseButtonEventArgs)e).Handled = true;
							}
							else
							{
								((KeyEventArgs)e).Handled = true;
							}
						}
					}
				}

				vectorGeneralTagEnumerator.Dispose();
			}
			catch (Exception)
			{
			}
		}

		private void OnValidateClick(object sender, RoutedEventArgs e)
		{
			this.Validate();
		}

		/// <summary>
		/// Any running hide-timer is stopped first, so an earlier tick cannot clear the new
		/// message. The message stays visible on failure; on success a five-second one-shot timer
		/// hides it.
		/// </summary>
		private void Validate()
		{
			if (this.validationTimer != null)
			{
				this.validationTimer.Stop();
			}

			this.tbScriptValidation.Visibility = Visibility.Visible;

			// Clears a static flag on TagsValidationRules, which affects every user of that class
			// and not just this dialog.
			TagsValidationRules.ValidateScriptTag = false;

			this.VerifyCode();

			this.tbScriptValidation.Text = this.ValidationMessage();

			if (this.resultVerify)
			{
				this.validationTimer = new DispatcherTimer();
				this.validationTimer.Interval = TimeSpan.FromMilliseconds(5000.0);
				this.validationTimer.Start();
				this.validationTimer.Tick += new EventHandler(this.timer_Tick);
			}
		}

		/// <summary>
		/// Stops the sending timer, so each timer hides the message once.
		/// </summary>
		public void timer_Tick(object sender, EventArgs e)
		{
			this.tbScriptValidation.Text = String.Empty;
			this.tbScriptValidation.Visibility = Visibility.Hidden;

			(sender as DispatcherTimer).Stop();
		}

		/// <summary>
		/// The value from ValidateScript is overwritten in both branches below. The final
		/// resultVerify depends only on the returned error string and the unchanged check.
		/// m_bDialogResult becomes true either way.
		/// </summary>
		public void VerifyCode()
		{
			TagsValidationRules tagsValidationRules = new TagsValidationRules();

			this.resultVerify = tagsValidationRules.ValidateScript(this.SourceCode);

			this.resultVerifyError = LogicDlg.ValidateCodeEvent(this.SourceCode, this.ScriptName, this.isMTVItem, this.isExpression, this.isDynamicColor, null);

			// True only when both texts are non-blank and equal after trimming, e.g. "a=1 "
			// against " a=1". A blank originalCode never counts as unchanged.
			bool unchanged = !String.IsNullOrEmpty(this.SourceCode)
				&& !String.IsNullOrEmpty(this.originalCode)
				&& !String.IsNullOrEmpty(this.SourceCode.Trim())
				&& !String.IsNullOrEmpty(this.originalCode.Trim())
				&& this.SourceCode.Trim() == this.originalCode.Trim();

			if (!String.IsNullOrEmpty(this.resultVerifyError) || unchanged)
			{
				TagsValidationRules.ValidateBorderScript(this.bError, false);
				this.m_bDialogResult = true;

				this.resultVerify = false;

				return;
			}

			TagsValidationRules.ValidateBorderScript(this.bError, true);
			this.m_bDialogResult = true;

			this.resultVerify = true;
		}

		/// <summary>
		/// A prefix followed by OK, by the returned error text, or by a generic "wrong" text. An
		/// unchanged script with no error string gets the generic text.
		/// </summary>
		public string ValidationMessage()
		{
			string text = ConfigSuite.Internationalization.StringTable.Script_ValidationResult + " ";
			if (this.resultVerify)
			{
				text += ConfigSuite.Internationalization.StringTable.Script_OK;
			}
			else
			{
				text += (!String.IsNullOrEmpty(this.resultVerifyError) ? this.resultVerifyError : ConfigSuite.Internationalization.StringTable.Script_Wrong);
			}
			return text;
		}

		private void OnCancelClick(object sender, RoutedEventArgs e)
		{
			this.m_bDialogResult = false;

			base.Close();
		}

		/// <summary>
		/// Closes even when validation fails. The caller reads resultVerify and m_bDialogResult
		/// afterwards.
		/// </summary>
		private void OnAcceptClick(object sender, RoutedEventArgs e)
		{
			this.Validate();

			base.Close();
		}

		/// <summary>
		/// Reads straight from the editor. The setter raises PropertyChanged even when the text is
		/// the same.
		/// </summary>
		public string SourceCode
		{
			get
			{
				return this.txbScript.Text;
			}
			set
			{
				this.txbScript.Text = value;

				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs("SourceCode"));
				}
			}
		}

		public string ScriptName
		{
			get
			{
				return this.scriptName;
			}
			set
			{
				if (this.scriptName != value)
				{
					this.scriptName = value;

					if (this.PropertyChanged != null)
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs("ScriptName"));
					}
				}
			}
		}

		public string ScriptTitle
		{
			get
			{
				return this.scriptTitle;
			}
			set
			{
				if (this.scriptTitle != value)
				{
					this.scriptTitle = value;

					if (this.PropertyChanged != null)
					{
						this.PropertyChanged(this, new PropertyChangedEventArgs("ScriptTitle"));
					}
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Undoes the static registration and the main-window lock set up in Initialize.
		/// </summary>
		private void OnClosing(object sender, CancelEventArgs e)
		{
			WPFHelpers.MyCompletionData.UnregisterOnCompleteMyCompletionDataEvent(new WPFHelpers.MyCompletionData.CompleteMyCompletionDataHandler(this.OnCompleteCompletionData));

			if (System.Windows.Application.Current.MainWindow != null)
			{
				Application.Current.MainWindow.IsHitTestVisible = true;
			}
		}

		/// <summary>
		/// One-way: no code here clears the flag, so OnTextEntered stays inactive for the rest of
		/// the dialog's life.
		/// </summary>
		public void HideAutoComplete()
		{
			this.autoCompleteHidden = true;
		}

		private void OnCompleteCompletionData(string text)
		{
			this.currentText = text;
		}

		/// <summary>
		/// Also called by OnTextAreaKeyUp with null event args, which this method never reads.
		/// </summary>
		private void OnTextEntered(object sender, TextCompositionEventArgs e)
		{
			if (!Kernel.Helpers.Constants.CanUseAutocomplete || this.autoCompleteHidden)
			{
				return;
			}

			TextArea textArea = sender as TextArea;

			// On the first pass oldText is empty, so it is set to the current text.
			this.oldText = this.currentText;
			this.currentStringOffset = textArea.Caret.Offset;
			this.currentText = textArea.Document.Text;

			if (this.oldText == "")
			{
				this.oldText = this.currentText;
			}

			string tagText = TextEditorAutoCompleteHelper.FindTag(textArea, this.useTagInitiator);
			string libText = TextEditorAutoCompleteHelper.FindLib(textArea);
			string objectText = TextEditorAutoCompleteHelper.FindObject(textArea);
			string graphicText = TextEditorAutoCompleteHelper.FindGraphic(textArea);

			// When no tag, library, object or graphic context is found, no popup opens and any
			// forced completion is cancelled.
			if (String.IsNullOrEmpty(tagText) && String.IsNullOrEmpty(libText) && String.IsNullOrEmpty(objectText) && String.IsNullOrEmpty(graphicText))
			{
				this.forceCompletion = false;
				return;
			}

			// The offset may be changed through ref. A list whose only entry equals the tag or
			// library already typed is dropped, since there is nothing left to complete.
			List<ICompletionData> list = TextEditorAutoCompleteHelper.GenerateCompletionList(textArea, this.useTagInitiator, ref this.currentStringOffset, !this.isExpression, !this.isExpression, false);
			if (list.Count == 1 && ((tagText != null && list[0].Text == tagText) || (libText != null && list[0].Text == libText)))
			{
				list = null;
			}

			// Select(0,0) clears any selection. The caret offset saved beforehand is then put
			// back.
			int caretOffset = textArea.Caret.Offset;
			this.txbScript.Select(0, 0);
			textArea.Caret.Offset = caretOffset;

			// The snapshots are aligned when the caret is at the end of the text or right before a
			// separator or ']'. For example, with "f(@T" followed by ")", the next character ')'
			// is a separator.
			if (caretOffset == this.currentText.Length
				|| this.currentText.Substring(caretOffset).IndexOfAny(this.separators) == 0
				|| this.currentText.Substring(caretOffset).IndexOf(']') == 0)
			{
				this.oldText = this.currentText;
			}

			// Uses tagText when it is non-blank. Otherwise it asks FindCompleteString with true
			// and retries with false when that returns an empty string.
			string completeString = String.IsNullOrWhiteSpace(tagText)
				? WPFHelpers.TextEditorAutoCompleteHelper.FindCompleteString(this.currentStringOffset, true, this.oldText, this.currentText, this.forceCompletion)
				: tagText;

			if (completeString.Length == 0)
			{
				completeString = WPFHelpers.TextEditorAutoCompleteHelper.FindCompleteString(this.currentStringOffset, false, this.oldText, this.currentText, this.forceCompletion);
			}

			// These are static fields, so they hold the context of the most recent popup across
			// all dialogs.
			WPFHelpers.MyCompletionData.CurrentString = completeString;
			WPFHelpers.MyCompletionData.CurrentStringOffset = this.currentStringOffset;
			WPFHelpers.MyCompletionData.ObjectInstance = this;

			if (list != null && list.Count > 0)
			{
				// A new window is built for each popup. Moving the dialog closes it through
				// OnLocationChanged.
				this.completionWindow = new CompletionWindow(textArea);
				this.completionWindow.Width = 250.0;
				this.completionWindow.MaxWidth = 500.0;

				this.LocationChanged += new EventHandler(this.OnLocationChanged);
				foreach (MyCompletionData myCompletionData in list)
				{
					this.completionWindow.CompletionList.CompletionData.Add(myCompletionData);
				}

				if (this.completionWindow.CompletionList.ListBox != null && this.completionWindow.CompletionList.ListBox.Items.Count > 0)
				{
					// Preselects the first entry, so Enter accepts it straight away.
					this.completionWindow.CompletionList.SelectedItem = (this.completionWindow.CompletionList.ListBox.Items[0] as ICompletionData);
				}
				this.completionWindow.CompletionList.ListBox.PreviewMouseUp += new MouseButtonEventHandler(this.OnCompletionListPreviewMouseUp);

				this.completionWindow.Show();
				this.completionWindow.Closed += new EventHandler(this.OnCompletionWindowClosed);
				// OnTextAreaKeyUp closes the popup once the caret leaves this offset.
				this.completionStartOffset = caretOffset;
			}

			this.forceCompletion = false;
		}

		private void OnLocationChanged(object sender, EventArgs e)
		{
			if (this.completionWindow != null)
			{
				this.completionWindow.Close();
			}
		}

		private void OnTextEntering(object sender, TextCompositionEventArgs e)
		{
		}

		private void OnTextAreaKeyUp(object sender, KeyEventArgs e)
		{
			TextArea textArea = sender as TextArea;

			// Deleting text reruns completion with forceCompletion set, as long as the document is
			// not empty.
			if ((e.Key == Key.Back || e.Key == Key.Delete) && textArea.Document.Text.Length > 0)
			{
				this.forceCompletion = true;
				this.OnTextEntered(sender, null);
			}

			// After a paste or cut, currentText is refreshed so the next pass compares against the
			// edited text.
			if ((e.Key == Key.V || e.Key == Key.X) && Keyboard.Modifiers == ModifierKeys.Control)
			{
				this.currentText = textArea.Document.Text;
			}

			if (this.completionWindow != null && textArea.Caret.Offset != this.completionStartOffset)
			{
				this.completionWindow.Close();
			}

			if (e.Key == Key.DeadCharProcessed || e.Key == Key.OemQuotes || e.Key == Key.OemOpenBrackets || (e.Key == Key.D6 && Keyboard.Modifiers == ModifierKeys.Shift))
			{
				if (this.completionWindow != null)
				{
					this.completionWindow.Close();
				}
			}
		}

		/// <summary>
		/// Clearing the field lets the null checks elsewhere know that no popup is open.
		/// </summary>
		private void OnCompletionWindowClosed(object sender, EventArgs e)
		{
			this.completionWindow = null;
			this.completionStartOffset = 0;
		}

		/// <summary>
		/// Non-null only while a completion popup is open.
		/// </summary>
		private CompletionWindow completionWindow;

		private bool forceCompletion;

		private char[] separators;

		private bool canStartTimer;

		/// <summary>
		/// Set to true by every VerifyCode call and to false by Cancel.
		/// </summary>
		public bool m_bDialogResult;

		private string parametersText;

		private string tagPrefix;

		private string memberSeparator;

		private int currentStringOffset;

		private int completionStartOffset;

		private string currentText;

		private string oldText;

		private bool hasParameters;

		private bool isMTVItem;

		private bool isExpression;

		private bool isDynamicColor;

		private string originalCode;

		private bool useTagInitiator;

		private string scriptName;

		private string scriptTitle;

		/// <summary>
		/// Final verification result from VerifyCode, read by ValidationMessage and Validate.
		/// </summary>
		public bool resultVerify;

		public string resultVerifyError;

		private DispatcherTimer validationTimer;

		private bool autoCompleteHidden;
	}
}
