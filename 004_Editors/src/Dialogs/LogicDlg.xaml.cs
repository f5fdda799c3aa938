/*
 * Hosts a script editor window built on an AvalonEdit text editor, with custom syntax
 * highlighting, a caret line label, tag lookup on F12 or right-click, and autocompletion. Every
 * constructor goes through ConfigureLogicDlg, which disables hit testing on the application's main
 * window, loads the editor, wires the keyboard, mouse and text events, and registers for
 * completion-data callbacks. LogicDlg_Closing undoes that registration and re-enables the main
 * window. Typed text flows into OnPreviewTextComposition, which compares the previous and current
 * document text held in fields to choose the string to complete, then opens a CompletionWindow.
 * Validation runs on load, on the Validate button and on OK. VerifyCode stores its outcome in
 * public result fields, and ValidationMessage turns those fields into text.
 */
namespace Editors.Dialogs
{
  using ConfigSuite;
  using ConfigSuite.Internationalization;
  using Editors.Controls.Validation;
  using ICSharpCode.AvalonEdit.CodeCompletion;
  using ICSharpCode.AvalonEdit.Editing;
  using ICSharpCode.AvalonEdit.Highlighting;
  using ICSharpCode.AvalonEdit.Highlighting.Xshd;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.IO;
  using System.Text.RegularExpressions;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;
  using System.Windows.Threading;
  using System.Xml;
  using WPFHelpers;

  /// <summary>
  /// Interaction logic for LogicDlg.xaml
  /// </summary>
  public partial class LogicDlg : Window, ITextEditor, INotifyPropertyChanged
  {
    #region FIELDS

    /// <summary>
    /// Holds text that is already formatted, because the Parameters setter applies the StringTable
    /// format before storing it.
    /// </summary>
    private string m_strParameters = "";
    private string m_strPlaceholderPrefix = "";
    private string m_strTagSeparator = "";
    private string m_strCurrentText = "";
    private string m_strOldText = "";
    /// <summary>
    /// Characters that OnPreviewTextComposition treats as word boundaries when it checks the
    /// character right after the caret.
    /// </summary>
    private char[] m_aSeparators = new char[] { ' ', '+', '-', '*', '/', '(', ')', ';', '\r', '\n', '\t', '!' };
    private string m_strPropertyName = "";
    /// <summary>
    /// The public results written by VerifyCode: the error text, whether the script passed, and a
    /// dialog result flag. VerifyCode sets the flag to true on both outcomes, and btCancel_Click
    /// sets it to false.
    /// </summary>
    public string resultVerifyError = string.Empty;
    public bool resultVerify;
    public bool m_bDialogResult;
    private bool m_bHasParameters;
    private bool m_bIsMTVItem;
    private bool m_bIsExpression;
    private bool m_bDynColor;
    /// <summary>
    /// Exposed as UseTagInitiator and set to true in ConfigureLogicDlg. It is passed to the helpers
    /// that find tags and build the completion list.
    /// </summary>
    private bool m_bIsHost;
    /// <summary>
    /// Set only by HideAutoComplete. Once set, OnPreviewTextComposition returns at once for the
    /// rest of this dialog's life.
    /// </summary>
    private bool m_bHideAutoComplete;
    /// <summary>
    /// Set to true by TextArea_KeyUp on Back or Delete, and passed on to FindCompleteString. Each
    /// path through OnPreviewTextComposition that gets past the tag, lib, object and graphic
    /// lookups clears it.
    /// </summary>
    private bool m_bForceAutoComplete;
    /// <summary>
    /// Written on every PreviewKeyDown: false when KeyPressedEvent was raised for Delete, Enter or
    /// Back, otherwise true.
    /// </summary>
    private bool m_bCanStartTimer;
    private string m_strAux;
    private CompletionWindow m_oCompletionWindow;
    /// <summary>
    /// Caret offset at which the current completion window was opened. TextArea_KeyUp closes the
    /// window once the caret leaves this offset.
    /// </summary>
    private int m_iCompletionOffset;
    private int m_iCurrentPosition;
    /// <summary>
    /// Timer created by Validate after a successful check. It hides the validation message after 5
    /// seconds.
    /// </summary>
    private DispatcherTimer m_oTimer;

    #endregion FIELDS

    #region EVENTS

    /// <summary>
    /// Raised from txbScript_PreviewKeyDown for Delete, Enter and Back; the KeyEventArgs is passed
    /// in as the sender argument.
    /// </summary>
    public event KeyPressedHandler KeyPressedEvent;

    public delegate void KeyPressedHandler(object sender);

    /// <summary>
    /// Event to determine if the code script is valid.
    /// </summary>
    /// <param name="script">The text written in the script</param>
    /// <returns>A string validation, string.empty if the code is correct, otherwise a message</returns>
    public static event ValidateCodeHandler ValidateCodeEvent;

    /// <summary>
    /// VerifyCode always passes null for screenTags. A null or empty return string means the script
    /// is accepted.
    /// </summary>
    public delegate string ValidateCodeHandler(string script, string scriptName, string propertyName, bool isMTVItem, bool isExpression, bool isDynColor, Dictionary<string, string> screenTags);

    #endregion EVENTS

    #region PROPERTIES

    /// <summary>
    /// Current text written in the text area
    /// </summary>
    public string CurrentText
    {
      get { return this.m_strCurrentText; }
      set { this.m_strCurrentText = value; }
    }

    /// <summary>
    /// The snapshot of document text taken before the latest text entry, paired with CurrentText
    /// for completion-string detection.
    /// </summary>
    public string OldText
    {
      get { return this.m_strOldText; }
      set { this.m_strOldText = value; }
    }

    public bool UseTagInitiator
    {
      get { return this.m_bIsHost; }
      set { this.m_bIsHost = value; }
    }

    public string PropertyName
    {
      get { return this.m_strPropertyName; }
      set { this.m_strPropertyName = value; }
    }

    /// <summary>
    /// Shared set-up for every constructor. It must run before any use of txbScript, because
    /// InitializeComponent creates the controls.
    /// </summary>
    private void ConfigureLogicDlg(string name)
    {
      // Blocks mouse input to the main window while this dialog is open. LogicDlg_Closing restores
      // it.
      if (Application.Current.MainWindow != null)
        Application.Current.MainWindow.IsHitTestVisible = false;

      InitializeComponent();

      InitEditor();

      // The default title is filled in only when no title has been set yet. The two-argument
      // constructor overwrites it afterwards with the display name.
      ScriptName = name;
      if (string.IsNullOrEmpty(ScriptTitle))
        ScriptTitle = string.Format(StringTable.LogicDlg_Title, name);

      this.MouseRightButtonUp += new MouseButtonEventHandler(LogicDlg_MouseRightButtonUp);
      this.PreviewMouseRightButtonUp += new MouseButtonEventHandler(LogicDlg_PreviewMouseRightButtonUp);

      this.txbScript.PreviewKeyDown += new KeyEventHandler(txbScript_PreviewKeyDown);

      this.txbScript.TextArea.TextEntering += new TextCompositionEventHandler(txbScript_TextEntering);
      this.txbScript.TextArea.TextEntered += new TextCompositionEventHandler(OnPreviewTextComposition);
      this.txbScript.TextArea.KeyUp += new KeyEventHandler(TextArea_KeyUp);

      // Appending to the initial empty strings gives "@" and "." respectively.
      m_strPlaceholderPrefix += "@";
      m_strTagSeparator += ".";
      m_bIsHost = true;

      ConfigurationHelper.SetWindowImage(this, "Suite");

      this.Loaded += Dlg_Loaded;

      // Lets a chosen completion item report its text back into m_strCurrentText through
      // OnCompleteMyCompletionData.
      MyCompletionData.RegisterOnCompleteMyCompletionDataEvent(new MyCompletionData.CompleteMyCompletionDataHandler(OnCompleteMyCompletionData));
    }

    /// <summary>
    /// Focuses the editor, then runs a first verification so the validation border matches the
    /// initial text.
    /// </summary>
    private void Dlg_Loaded(object sender, RoutedEventArgs e)
    {
      txbScriptSetFocus();

      VerifyCode();
    }

    #endregion PROPERTIES

    #region PUBLIC METHODS

    public LogicDlg(string name)
    {
      ConfigureLogicDlg(name);
    }

    public LogicDlg(string name, string displayName)
    {
      ConfigureLogicDlg(name);
      ScriptTitle = string.Format(StringTable.LogicDlg_Title, displayName);
    }

    /// <summary>
    /// Chains to the four-argument constructor, so m_strAux is set only after ConfigureLogicDlg has
    /// already run.
    /// </summary>
    public LogicDlg(string name, string parameters, bool _isMTVItem, bool isExpr,
      string aux)
      : this(name, parameters, _isMTVItem, isExpr)
    {
      m_strAux = aux;
    }

    /// <summary>
    /// The flags and Parameters are set before ConfigureLogicDlg. Only this constructor sets
    /// m_bHasParameters, so ParametersVisibility is Visible only for dialogs built through it or
    /// the five-argument one.
    /// </summary>
    public LogicDlg(string name, string parameters, bool _isMTVItem, bool isExpr)
    {
      m_bHasParameters = true;
      m_bIsMTVItem = _isMTVItem;
      this.m_bIsExpression = isExpr;
      Parameters = parameters;
      ConfigureLogicDlg(name);
    }

    /// <summary>
    /// Uses name for both the script name and the displayed title. The expression and color flags
    /// set here are later passed to ValidateCodeEvent.
    /// </summary>
    public LogicDlg(string name, bool isDyn, bool isExpr = false,
      bool isDynColor = false)
      : this(name, name)
    {
      m_bIsExpression = isExpr;
      m_bDynColor = isDynColor;
    }

    #endregion PUBLIC METHODS

    #region PRIVATE METHODS

    /// <summary>
    /// Loads the highlighting definition and initialize the editor.
    /// </summary>
    private void InitEditor()
    {
      txbScript.PreviewMouseUp += new MouseButtonEventHandler(txbScript_PreviewMouseUp);
      txbScript.PreviewKeyUp += new KeyEventHandler(txbScript_PreviewKeyUp);

      IHighlightingDefinition customHighlighting;
      // The highlighting definition must exist as an embedded resource in this assembly; if it is
      // missing, the dialog constructor throws.
      using (Stream s = typeof(LogicDlg).Assembly.GetManifestResourceStream("Editors.CustomHighlighting.xshd"))
      {
        if (s == null)
          throw new InvalidOperationException("Could not find embedded resource");
        using (XmlReader reader = new XmlTextReader(s))
        {
          customHighlighting = HighlightingLoader.Load(reader, HighlightingManager.Instance);
        }
      }
      // and register it in the HighlightingManager
      HighlightingManager.Instance.RegisterHighlighting("Custom Highlighting", new string[] { ".cool" }, customHighlighting);

      InitializeComponent();

      // now set the Syntax Highlighting property:
      txbScript.SyntaxHighlighting = customHighlighting;

      this.txbScript.ShowLineNumbers = true;
      // Shows the caret line at start, before any key or mouse event has updated it.
      this.m_oTextLine.Text = this.Line.ToString();
    }

    /// <summary>
    /// Moves the focus to the text editor
    /// </summary>
    private void txbScriptSetFocus()
    {
      txbScript.Focus();
      FocusManager.SetFocusedElement(this, txbScript);
    }

    /// <summary>
    /// Gets the current line where the caret is located
    /// </summary>
    public int Line
    {
      // Maps the caret's character offset to the 1-based number of the document line that contains
      // it.
      get
      {
        return txbScript.Document.GetLineByOffset(txbScript.CaretOffset).LineNumber;
      }
    }

    /// <summary>
    /// Gets or sets the parameters of the script
    /// </summary>
    public string Parameters
    {
      get { return this.m_strParameters; }
      // The value is wrapped in the localized format before it is stored, so reading Parameters
      // and assigning it back would format it twice.
      set { this.m_strParameters = string.Format(StringTable.LogicDlg_Parameters, (value)); }
    }

    /// <summary>
    /// Shows/hides the parameters
    /// </summary>
    public Visibility ParametersVisibility
    {
      get
      {
        if (this.m_bHasParameters)
          return Visibility.Visible;
        else
          return Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Refreshes the line label after each key release, since arrow keys and typing move the caret.
    /// </summary>
    private void txbScript_PreviewKeyUp(object sender, KeyEventArgs e)
    {
      this.m_oTextLine.Text = Line.ToString();
    }

    /// <summary>
    /// Refreshes the line label after a mouse click moves the caret.
    /// </summary>
    private void txbScript_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
      this.m_oTextLine.Text = Line.ToString();
    }

    /// <summary>
    /// Creates the context menu lazily on the first right-click, in the tunneling phase before the
    /// bubbling handler runs.
    /// </summary>
    private void LogicDlg_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
      if (this.ContextMenu == null)
        CreateContextMenu();
    }

    private void LogicDlg_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
      if (this.txbScript != null && this.txbScript.SelectedText.Trim() != "")
      {
        string tag = this.txbScript.SelectedText.Trim();
        if (tag.StartsWith('@'.ToString()))
        {
          searchTag(this.txbScript.SelectedText, e);
        }
        else
        {
          if (this.txbScript.Text[this.txbScript.SelectionStart > 0 ? this.txbScript.SelectionStart - 1 : this.txbScript.SelectionStart] == '@')
            searchTag(this.txbScript.SelectedText, e);
        }
      }
    }

    /// <summary>
    /// Inserts the item clicked in the completion list
    /// </summary>
    /// <param name="sender">Object that contains the message</param>
    /// <param name="e">Event mouse argument</param>
    private void txtEditor_PreviewMouseUp(object sender, MouseButtonEventArgs e)
    {
      // Inserts an item only when the mouse is directly over a TextBlock, that is, over an item's
      // text rather than the list's empty area.
      if (m_oCompletionWindow != null && e.MouseDevice.DirectlyOver is TextBlock)
        m_oCompletionWindow.CompletionList.RequestInsertion(e);
    }

    /// <summary>
    /// Creates the context menu for cut-paste-copy
    /// </summary>
    private void CreateContextMenu()
    {
      // The menu must be assigned first, because each CreateMenuItem call adds its item to
      // this.ContextMenu.
      this.ContextMenu = new ContextMenu();
      MenuItem cut = CreateMenuItem(StringTable.GView_ContextMenuItem_Cut);
      MenuItem copy = CreateMenuItem(StringTable.GView_ContextMenuItem_Copy);
      MenuItem paste = CreateMenuItem(StringTable.GView_ContextMenuItem_Paste);
    }

    /// <summary>
    /// Evaluates an action in the options of the context menu
    /// </summary>
    /// <param name="sender">object and Menuitem that contains the message</param>
    /// <param name="e">Event mouse argument</param>
    private void OnMenuItemCommand(object sender, RoutedEventArgs e)
    {
      // Chooses the action by comparing the clicked item's header with the same localized strings
      // used to create the items.
      MenuItem item = sender as MenuItem;
      if (item == null)
      {
        return;
      }
      if (item.Header.ToString().CompareTo(StringTable.GView_ContextMenuItem_Cut) == 0)
      {
        txbScript.Cut();
      }

      if (item.Header.ToString().CompareTo(StringTable.GView_ContextMenuItem_Copy) == 0)
      {
        txbScript.Copy();
        return;
      }

      if (item.Header.ToString().CompareTo(StringTable.GView_ContextMenuItem_Paste) == 0)
      {
        txbScript.Paste();
        return;
      }
    }

    /// <summary>
    /// Creates an item in the context menu
    /// </summary>
    /// <param name="header">text shown in the item</param>
    private MenuItem CreateMenuItem(string header)
    {
      MenuItem menuItem = new MenuItem();
      // The element Name is the header with its spaces removed.
      menuItem.Name = header.Replace(" ", "");
      menuItem.Header = header;
      menuItem.Click += new RoutedEventHandler(OnMenuItemCommand);
      this.ContextMenu.Items.Add(menuItem);
      return menuItem;
    }

    /// <summary>
    /// to know what key has been pressed down
    /// </summary>
    /// <param name="sender">object that indicates who invoked the key press down</param>
    /// <param name="e">event used to know what key has been pressed down</param>
    private void txbScript_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // On F12, looks up the tag that is selected or that surrounds the caret. For Delete, Enter
      // and Back, it also notifies KeyPressedEvent subscribers.
      ICSharpCode.AvalonEdit.TextEditor editor;
      int iCaretPosition;
      bool bEnd;
      Regex regRegex;
      int iTagStart = 0, iTagLength = 0;

      // F12 looks for the tag selected or written before the caret
      if (e.Key == Key.F12)
      {
        editor = sender as ICSharpCode.AvalonEdit.TextEditor;

        if (!string.IsNullOrEmpty(editor.Text.Trim()))
        {
          if (editor.SelectedText.Trim() != "")
          {
            string tag = editor.SelectedText.Trim();
            if (tag.StartsWith('@'.ToString()))
            {
              searchTag(editor.SelectedText, e);
            }
            else
            {
              if (editor.Text[editor.SelectionStart > 0 ? editor.SelectionStart - 1 : editor.SelectionStart] == '@')
                searchTag(editor.SelectedText, e);
            }
          }
          else
          {
            // With no selection, steps backward one character at a time through the editor
            // selection while characters match the tag pattern, and stops at the first one that
            // does not match.
            iCaretPosition = editor.SelectionStart;
            bEnd = false;

            regRegex = new Regex(@"[@_.,\[\]A-Za-z0-9]");

            // goes back until the '@' that starts the tag
            while (!bEnd && editor.SelectionStart > 0)
            {
              editor.SelectionStart--;
              editor.SelectionLength = 1;

              if (!regRegex.Match(editor.SelectedText).Success)
              {
                bEnd = true;
              }
              else
              {
                // When '@' is found, scans forward to measure the tag. For example, in "a=@T1.V+1"
                // with the caret at 7, the backward scan reaches '@' at 2, the forward scan counts
                // "@T1.V" and stops at '+', and searchTag gets Substring(2, 5).
                if (editor.SelectedText == '@'.ToString())
                {
                  iTagStart = editor.SelectionStart;
                  iTagLength = 1;

                  // goes forward until the end of the tag
                  while (!bEnd && editor.SelectionStart < editor.Text.Length - 1)
                  {
                    editor.SelectionStart++;
                    editor.SelectionLength = 1;
                    if (!regRegex.Match(editor.SelectedText).Success)
                      bEnd = true;
                    else
                      iTagLength++;
                  }

                  searchTag(editor.Text.Substring(iTagStart, iTagLength), e);
                  bEnd = true;
                }
                editor.Focus();
              }
            }

            // Restores the user's caret and clears the one-character selection that the scan moved
            // around.
            editor.SelectionLength = 0;
            editor.SelectionStart = iCaretPosition;
          }
        }
      }

      // With no subscribers, or for any other key, the timer flag becomes true.
      if (KeyPressedEvent != null &&
        (e.Key == Key.Delete || e.Key == Key.Enter || e.Key == Key.Back))
      {
        m_bCanStartTimer = false;
        KeyPressedEvent(e);
      }
      else
      {
        m_bCanStartTimer = true;
      }
    }

    /// <summary>
    /// Checks the tag and marks the event as handled when it is a runtime tag that is neither a UDT nor a dummy tag
    /// </summary>
    /// <param name="tagComposition">Text that contains the tag</param>
    /// <param name="e">event argument</param>
    public void searchTag(string tagComposition, System.EventArgs e)
    {
      Kernel.Tag.VectorGeneralTagEnumerator vectorGeneralTagEnumerator = null;
      Kernel.Tag.ITypeString tag;

      try
      {
        // Names without a leading '@' are first normalized by TagManager.FormatName.
        if (!tagComposition.StartsWith('@'.ToString()))
          tagComposition = Kernel.Tag.TagManager.FormatName(tagComposition);

        vectorGeneralTagEnumerator = new Kernel.Tag.VectorGeneralTagEnumerator(tagComposition, null);
        if (vectorGeneralTagEnumerator.MoveNext())
        {
          var error = vectorGeneralTagEnumerator.Current.ErrorCode;
          if (error.Key == Kernel.Tag.EnumTagStringErrors.NoError)
          {
            if (Kernel.Tag.TagManager.TagsMap.ContainsKey(vectorGeneralTagEnumerator.Current.MainTag.ToUpper()))
            {
              if (Kernel.Tag.TagManager.GetManagerFromTagName(vectorGeneralTagEnumerator.Current.MainTag) == null)
                return;

              tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(tagComposition);
              if (tag != null)
              {
                if (Kernel.Tag.TagManager.IsUDT(tag) || Kernel.Tag.TagManager.IsDummyTag(tag))
                  return;

                if (e is MouseButtonEventArgs)
                  ((MouseButtonEventArgs)e).Handled = true;
                else
                  ((KeyEventArgs)e).Handled = true;
              }
            }
          }
        }

      }
      catch (Exception)
      {
      }
      finally
      {
        try
        {
          if (vectorGeneralTagEnumerator != null)
            vectorGeneralTagEnumerator.Dispose();
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Indicates if the timer can be started
    /// </summary>
    public bool CanStartTimer
    {
      get
      {
        return this.m_bCanStartTimer;
      }
    }

    string strScriptTitle;
    /// <summary>
    /// Raises PropertyChanged only when the value actually changes.
    /// </summary>
    public string ScriptTitle
    {
      get { return strScriptTitle; }
      set
      {
        if (strScriptTitle != value)
        {
          strScriptTitle = value;
          if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs("ScriptTitle"));
        }
      }
    }

    string strScriptName;
    public string ScriptName
    {
      get
      {
        return strScriptName;
      }
      set
      {
        if (strScriptName != value)
        {
          strScriptName = value;
          if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs("ScriptName"));
        }
      }
    }

    /// <summary>
    /// Reads and writes the editor text directly. Unlike the other setters, it raises
    /// PropertyChanged on every assignment, even when the text is unchanged.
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

        if (PropertyChanged != null)
          PropertyChanged(this, new PropertyChangedEventArgs("SourceCode"));
      }
    }

    /// <summary>
    /// Validation message of the code in the script
    /// </summary>
    public string ValidationMessage()
    {
      // Builds the localized prefix plus either the OK text, the stored error text, or the generic
      // wrong text when no error text was stored.
      string message = "";

      message = ConfigSuite.Internationalization.StringTable.Script_ValidationResult + " ";

      if (this.resultVerify)
      {
        message += ConfigSuite.Internationalization.StringTable.Script_OK;
      }
      else
      {
        message += string.IsNullOrEmpty(resultVerifyError) ? ConfigSuite.Internationalization.StringTable.Script_Wrong : resultVerifyError;
      }
      return message;
    }

    /// <summary>
    /// Click on the ok button, validates the script and closes the dialog
    /// </summary>
    /// <param name="sender">object that fires the click event</param>
    /// <param name="e">event object</param>
    private void btOk_Click(object sender, RoutedEventArgs e)
    {
      // The dialog closes after validation whether or not the script passed.
      Validate();

      this.Close();
    }

    /// <summary>
    /// Validation of the code in the script
    /// </summary>
    private void Validate()
    {
      // Stops any earlier timer so that its tick cannot hide the message this call is about to
      // show.
      if (m_oTimer != null)
        m_oTimer.Stop();

      this.tbScriptValidation.Visibility = Visibility.Visible;

      // Clears the static ValidateScriptTag flag of TagsValidationRules before running the check.
      TagsValidationRules.ValidateScriptTag = false;

      VerifyCode();

      this.tbScriptValidation.Text = ValidationMessage();

      // Only a successful result is hidden automatically after 5 seconds; an error message stays
      // visible.
      if (resultVerify)
      {
        m_oTimer = new DispatcherTimer();
        m_oTimer.Interval = TimeSpan.FromMilliseconds(5000);
        m_oTimer.Start();
        m_oTimer.Tick += new EventHandler(timer_Tick);
      }
    }

    public void timer_Tick(object sender, EventArgs e)
    {
      // Clears and hides the message, then stops the timer that fired.
      this.tbScriptValidation.Text = string.Empty;
      this.tbScriptValidation.Visibility = Visibility.Hidden;

      (sender as DispatcherTimer).Stop();
    }

    private void btValidate_Click(object sender, RoutedEventArgs e)
    {
      Validate();
    }

    /// <summary>
    /// Verifies the code of the script and stores the result
    /// </summary>
    public void VerifyCode()
    {
      TagsValidationRules oTagsValidationRules = new TagsValidationRules();

      // resultVerify is assigned again on both exits below, so its final value depends only on the
      // event's result and the m_strAux comparison.
      resultVerify = oTagsValidationRules.ValidateScript(SourceCode);

      resultVerifyError = ValidateCodeEvent(SourceCode, ScriptName, PropertyName, m_bIsMTVItem, m_bIsExpression, m_bDynColor, null);

      // the code is also wrong when it is the same as the auxiliary text
      if (string.IsNullOrEmpty(resultVerifyError) &&
        !(!string.IsNullOrEmpty(m_strAux) && !string.IsNullOrEmpty(SourceCode.Trim()) &&
          SourceCode.Trim() == m_strAux.Trim()))
      {
        // Updates the border state to match the result before the result fields are stored.
        TagsValidationRules.ValidateBorderScript(bError, true);
        m_bDialogResult = true;
        resultVerify = true;
        return;
      }

      TagsValidationRules.ValidateBorderScript(bError, false);
      m_bDialogResult = true;
      resultVerify = false;
    }

    private void btCancel_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
      m_bDialogResult = false;
      return;
    }

    #endregion PRIVATE METHODS

    #region IMPLEMENTATION OF INotifyPropertyChanged

    /// <summary>
    /// Triggers when a property has changed
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion IMPLEMENTATION OF INotifyPropertyChanged

    /// <summary>
    /// Unregisters with a new delegate for the same method and instance, which compares equal to
    /// the one registered in ConfigureLogicDlg.
    /// </summary>
    private void LogicDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      MyCompletionData.UnregisterOnCompleteMyCompletionDataEvent(new MyCompletionData.CompleteMyCompletionDataHandler(OnCompleteMyCompletionData));
      if (Application.Current.MainWindow != null)
        Application.Current.MainWindow.IsHitTestVisible = true;
    }

    public void HideAutoComplete()
    {
      m_bHideAutoComplete = true;
    }

    /// <summary>
    /// Callback from MyCompletionData that replaces the current-text snapshot with the text it
    /// reports.
    /// </summary>
    private void OnCompleteMyCompletionData(string text)
    {
      this.m_strCurrentText = text;
    }

    /// <summary>
    /// Also called from TextArea_KeyUp with null event arguments, which this method never reads.
    /// </summary>
    private void OnPreviewTextComposition(object sender, TextCompositionEventArgs e)
    {
      TextArea editor;
      string strCompleteString;
      string strTag;
      string strLib;
      string strObject;
      string strGraphic;
      List<ICompletionData> oList;
      int iCaretOffset;

      if (Kernel.Helpers.Constants.CanUseAutocomplete == false)
        return;

      if (m_bHideAutoComplete == true)
        return;

      editor = sender as ICSharpCode.AvalonEdit.Editing.TextArea;
      // Shifts the snapshots: the previous current text becomes the old text before the document
      // is read again. On the first call, the old text is empty and is set equal to the current
      // text.
      m_strOldText = m_strCurrentText;
      m_iCurrentPosition = editor.Caret.Offset;
      m_strCurrentText = editor.Document.Text;
      if (m_strOldText == "")
        m_strOldText = m_strCurrentText;

      strTag = TextEditorAutoCompleteHelper.FindTag(editor, m_bIsHost);
      strLib = TextEditorAutoCompleteHelper.FindLib(editor);
      strObject = TextEditorAutoCompleteHelper.FindObject(editor);
      strGraphic = TextEditorAutoCompleteHelper.FindGraphic(editor);

      // When the text at the caret is none of a tag, lib, object or graphic, no completion is
      // offered.
      if (string.IsNullOrEmpty(strTag) && string.IsNullOrEmpty(strLib) &&
        string.IsNullOrEmpty(strObject) && string.IsNullOrEmpty(strGraphic))
      {
        m_bForceAutoComplete = false;
        return;
      }

      // m_iCurrentPosition is passed by reference and may be adjusted by the helper. The two flags
      // are enabled only when the dialog is not editing an expression.
      oList = TextEditorAutoCompleteHelper.GenerateCompletionList(editor, m_bIsHost,
        ref m_iCurrentPosition, !m_bIsExpression, !m_bIsExpression, false);

      // a single item equal to the text already written is not shown
      if (oList.Count == 1 &&
        ((strTag != null && oList[0].Text == strTag) || (strLib != null && oList[0].Text == strLib)))
        oList = null;

      iCaretOffset = editor.Caret.Offset;
      // Clears any selection, then restores the caret to the offset saved just before.
      txbScript.Select(0, 0);
      editor.Caret.Offset = iCaretOffset;

      // When the caret is at the end of the text, or the next character is a separator or ']', the
      // old snapshot is brought up to date. For example, with "a+b" and the caret at 1, the next
      // character is '+' and the snapshots become equal.
      if (iCaretOffset == m_strCurrentText.Length ||
        m_strCurrentText.Substring(iCaretOffset).IndexOfAny(m_aSeparators) == 0 ||
        m_strCurrentText.Substring(iCaretOffset).IndexOf(']') == 0)
        m_strOldText = m_strCurrentText;

      // A typed tag is used as is. Otherwise the string is computed from the text difference,
      // first with true and then, if that gives nothing, with false.
      if (!string.IsNullOrWhiteSpace(strTag))
        strCompleteString = strTag;
      else
        strCompleteString = TextEditorAutoCompleteHelper.FindCompleteString(m_iCurrentPosition, true, m_strOldText, m_strCurrentText, m_bForceAutoComplete);
      if (strCompleteString.Length == 0)
        strCompleteString = TextEditorAutoCompleteHelper.FindCompleteString(m_iCurrentPosition, false, m_strOldText, m_strCurrentText, m_bForceAutoComplete);

      // Stores the string, its offset and this dialog in MyCompletionData's static state for use
      // when an item is chosen.
      MyCompletionData.CurrentString = strCompleteString;
      MyCompletionData.CurrentStringOffset = m_iCurrentPosition;
      MyCompletionData.ObjectInstance = this;

      if (oList == null || oList.Count <= 0)
      {
        m_bForceAutoComplete = false;
        return;
      }

      m_oCompletionWindow = new CompletionWindow(editor);
      m_oCompletionWindow.Width = 250;
      m_oCompletionWindow.MaxWidth = 500;
      // Any move of the dialog closes the completion window, which would otherwise stay at its old
      // screen position.
      this.LocationChanged += new EventHandler(LogicDlg_LocationChanged);

      foreach (MyCompletionData current in oList)
      {
        m_oCompletionWindow.CompletionList.CompletionData.Add(current);
      }
      if (this.m_oCompletionWindow.CompletionList.ListBox != null)
      {
        if (this.m_oCompletionWindow.CompletionList.ListBox.Items.Count > 0)
        {
          // Preselects the first item so that Enter inserts it right away.
          this.m_oCompletionWindow.CompletionList.SelectedItem = (ICompletionData)this.m_oCompletionWindow.CompletionList.ListBox.Items[0];
        }
      }
      this.m_oCompletionWindow.CompletionList.ListBox.PreviewMouseUp += new MouseButtonEventHandler(txtEditor_PreviewMouseUp);
      m_oCompletionWindow.Show();
      m_oCompletionWindow.Closed += new EventHandler(CompletionWindow_Closed);
      m_iCompletionOffset = iCaretOffset;
      m_bForceAutoComplete = false;
    }

    private void txbScript_TextEntering(object sender, TextCompositionEventArgs e)
    {
    }

    /// <summary>
    /// Re-runs completion after Back or Delete on a non-empty document, forcing detection. It also
    /// resyncs the snapshot after Ctrl+V or Ctrl+X, and closes the window when the caret moves or
    /// for the listed keys.
    /// </summary>
    private void TextArea_KeyUp(object sender, KeyEventArgs e)
    {
      TextArea editor = sender as ICSharpCode.AvalonEdit.Editing.TextArea;

      if ((e.Key == Key.Back || e.Key == Key.Delete) && editor.Document.Text.Length > 0)
      {
        m_bForceAutoComplete = true;
        OnPreviewTextComposition(sender, null);
      }

      if ((e.Key == Key.V || e.Key == Key.X) && Keyboard.Modifiers == ModifierKeys.Control)
        this.m_strCurrentText = editor.Document.Text;

      if (m_oCompletionWindow != null && editor.Caret.Offset != m_iCompletionOffset)
        m_oCompletionWindow.Close();

      if (e.Key == Key.DeadCharProcessed || e.Key == Key.Oem7 || e.Key == Key.Oem4 ||
        (e.Key == Key.D6 && Keyboard.Modifiers == ModifierKeys.Shift))
      {
        if (m_oCompletionWindow != null)
          m_oCompletionWindow.Close();
      }
    }

    /// <summary>
    /// Resets the window and offset so that later key handling knows no completion is open.
    /// </summary>
    private void CompletionWindow_Closed(object sender, EventArgs e)
    {
      m_oCompletionWindow = null;
      m_iCompletionOffset = 0;
    }

    private void LogicDlg_LocationChanged(object sender, EventArgs e)
    {
      if (m_oCompletionWindow != null)
        m_oCompletionWindow.Close();
    }

    /// <summary>
    /// Returns the same 1-based caret line number as Line, but for any editor passed in.
    /// </summary>
    private int countLines(ICSharpCode.AvalonEdit.TextEditor editor)
    {
      return editor.Document.GetLineByOffset(editor.CaretOffset).LineNumber;
    }
  }
}
