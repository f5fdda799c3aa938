/*
 * Shows a document's source code read-only in an AvalonEdit editor, with brace folding and syntax
 * highlighting loaded from an embedded definition, optionally extended with every type name from
 * an external assembly. Highlight finds the line that matches a reference's signature and selects
 * it; if the editor is not loaded yet, the line index waits in _ToHighlight until the editor's
 * Loaded event. When the caret moves, the current line is matched back to a library element and
 * Selected is raised. Mouse clicks activate the enclosing dock. Toolbar visibility follows the
 * document's IsSubscribed property, and Dispose unhooks the handlers wired in the constructor.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using AvalonDock;
using ConfigSuite.ProjectSettings;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using Editors;
using Kernel.Messages;
using Kernel.Helpers;
using ZentaDex.DockableWindows;
using System.Linq;

namespace ZentaDex
{
  /// <summary>
  /// Interaction logic for ZentaDexView.xaml
  /// </summary>
  public partial class ZentaDexView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
  {
    private ZentaDexDocument doc;
    private FoldingManager foldingManager;
    private AbstractFoldingStrategy foldingStrategy;
    public event SelectDocPropertiesHandler SelectDocPropertiesEvent;
    private EditorReference m_oLateHighlightEditorReference;
    /// <summary>
    /// Zero-based line index waiting for the editor to load; -1 means nothing is pending, and
    /// WaitForEditorLoad resets it to that.
    /// </summary>
    private int _ToHighlight = -1;
    private Objects.Properties.PHIFunctionLibDocProperty m_oPropertyClass;
    private bool disposedValue;
    /// <summary>
    /// PropertyChangedEventHandler is necessary for dynamic properties.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// An event to notify the environment of the user clicking on this object in the view.
    /// </summary>
    public event MouseButtonEventHandler Selected;

    [HideProperty]
    public bool IsSubscribed
    {
      get { return this.doc.IsSubscribed; }
    }

    /// <summary>
    /// Visible while the document is not subscribed and Collapsed once it is; the setter ignores
    /// assigned values, so only the document's state decides.
    /// </summary>
    [HideProperty]
    public Visibility IsToolbarVisible
    {
      get
      {
        if (!IsSubscribed)
        {
          return Visibility.Visible;
        }
        return Visibility.Collapsed;
      }
      set { }
    }

    /// <summary>
    /// Bindings cannot see a change in a computed property, so a document change to IsSubscribed is
    /// passed on as a change to IsToolbarVisible.
    /// </summary>
    private void ShowToolbarOnPropertyChange(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "IsSubscribed")
      {
        this.NotifyPropertyChanged("IsToolbarVisible");
      }
    }

    public EditorReference LateHighlight
    {
      get { return m_oLateHighlightEditorReference; }
      set { m_oLateHighlightEditorReference = value; }
    }

    public void Highlight(EditorReference reference)
    {
      if (reference == null)
        return;
      // Any exception is swallowed, so a reference that cannot be matched leaves the editor as it
      // was.
      try
      {
        PHILibraryEditorReference oReference = reference as PHILibraryEditorReference;

        var textEditor = this.textEditor.Document;

        int nIndex, nSignatureLength;

        nSignatureLength = oReference.m_sSignature.Length;

        if (!string.IsNullOrEmpty(oReference.m_sSignature))
        {
          // A cheap substring test runs before the text is split into lines.
          if (textEditor.Text.IndexOf(oReference.m_sSignature) >= 0)
          {
            // Splitting on every line-ending style keeps list positions equal to zero-based
            // document lines, and trimming ignores indentation. For example, a signature "int
            // F(int a)" matches the line "    public static int F(int a)" only on the third
            // lookup.
            var lines = Regex.Split(textEditor.Text, "\r\n|\r|\n").Select(item => item.Trim()).ToList();
            nIndex = Array.IndexOf(lines.ToArray(), oReference.m_sSignature);

            if (nIndex < 0)
            {
              nIndex = Array.IndexOf(lines.ToArray(), "public " + oReference.m_sSignature);
            }

            if (nIndex < 0)
            {
              nIndex = Array.IndexOf(lines.ToArray(), "public static " + oReference.m_sSignature);
            }

            if (nIndex >= 0)
            {
              // The index is checked against the editor's own line count before it is used.
              if (nIndex < textEditor.Lines.Count)
              {
                if (this.textEditor.IsLoaded)
                {
                  GoToLine(nIndex);
                }
                else
                {
                  // Wire up
                  this.textEditor.Loaded -= new RoutedEventHandler(this.WaitForEditorLoad);
                  // Removing the handler before adding it means repeated calls before load attach
                  // it only once; the last stored index wins.
                  this.textEditor.Loaded += new RoutedEventHandler(this.WaitForEditorLoad);
                  _ToHighlight = nIndex;
                }
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Runs on the editor's Loaded event. The handler stays attached, so later Loaded events call
    /// GoToLine with -1, which does nothing.
    /// </summary>
    private void WaitForEditorLoad(Object sender, RoutedEventArgs e)
    {
      GoToLine(_ToHighlight);

      _ToHighlight = -1;
    }

    private void GoToLine(int iLineNumber)
    {
      if (iLineNumber > -1)
      {
        DocumentLine oDocLine;
        oDocLine = textEditor.Document.Lines[iLineNumber];

        if (oDocLine != null)
        {
          textEditor.CaretOffset = oDocLine.Offset;

          textEditor.ScrollToLine(oDocLine.LineNumber);

          // DocumentLine.Length excludes the line delimiter, so only the visible text of the line
          // is selected.
          textEditor.Select(oDocLine.Offset, oDocLine.Length);

        }
      }
    }

    private void NotifyPropertyChanged(string name)
    {
      if (PropertyChanged == null) return;

      PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    public ZentaDexView(ZentaDexDocument document)
    {
      InitializeComponent();
      // The Document setter fills doc, which the following lines depend on.
      Document = document;

      doc.PropertyChanged += new PropertyChangedEventHandler(ShowToolbarOnPropertyChange);
      this.PreviewMouseDown += MouseClick_Handler;

      textEditor.IsReadOnly = true;

      textEditor.Text = doc.SourceCode;

      this.textEditor.TextArea.Caret.PositionChanged += CaretPositionChangedHandeler;

      // Installs the folding manager on the text area and computes folds once from the loaded
      // text; UpdateFoldings_Handler recomputes them.
      foldingStrategy = new PHIBraceFoldingStrategy();
      if (foldingStrategy != null)
      {
        if (foldingManager == null)
          foldingManager = FoldingManager.Install(textEditor.TextArea);
        foldingStrategy.UpdateFoldings(foldingManager, textEditor.Document);
      }
      else
      {
        if (foldingManager != null)
        {
          FoldingManager.Uninstall(foldingManager);
          foldingManager = null;
        }
      }

      // resource stream from the embedded xshd file
      using (Stream xshdStream = typeof(ZentaDexView).Assembly.GetManifestResourceStream("ZentaDex.CustomHighlighting.xshd"))
      {
        // Without the embedded definition the constructor fails, and no view is created.
        if (xshdStream == null)
          throw new InvalidOperationException("Could not find embedded resource");

        // load highlighting definition
        IHighlightingDefinition customHighlighting;
        using (XmlReader reader = new XmlTextReader(xshdStream))
        {
          customHighlighting = HighlightingLoader.Load(reader, HighlightingManager.Instance);

        }

        // register highlighting under a certain name; for example for use in the .axaml files
        HighlightingManager.Instance.RegisterHighlighting("Custom Highlighting", new string[] { ".cool" }, customHighlighting);

        // Runs only when the project setting is on and the file exists. It loads the assembly and
        // adds one rule that colours each of its type names with the definition's named colour
        // "class".
        if (ProjectSettingsHandler.UseNumericDll && File.Exists(Paths.DotNumericsPath))
        {
          Assembly bb = Assembly.LoadFile(Paths.DotNumericsPath);

          HighlightingRule rule = new HighlightingRule();
          rule.Color = customHighlighting.GetNamedColor("class");
          string reg = "";
          System.Collections.Generic.List<string> namespaces = new System.Collections.Generic.List<string>();
          Type[] types = bb.GetTypes();

          for (int k = 0; k < types.Length; k++)
          {
            Type temp = types[k];

            if (!namespaces.Contains(temp.Namespace))
              namespaces.Add(temp.Namespace);

            // Each type name becomes a whole-word alternative; for types A and B the pattern ends
            // up as "\bA\b|\bB\b".
            reg += "\\b" + temp.Name + "\\b|";
          }
          // Drops the trailing "|" left by the loop.
          reg = reg.Substring(0, reg.Length - 1);

          rule.Regex = new Regex(reg);

          customHighlighting.MainRuleSet.Rules.Add(rule);
        }

        InitializeComponent();

        // and assign the highlighting to the editor
        textEditor.SyntaxHighlighting = customHighlighting;
      }
    }

    /// <summary>
    /// Caret.Line is one-based, hence the -1. The trimmed line text is compared with each element's
    /// trimmed signature, and the first match is raised through Selected as the sender, with null
    /// arguments.
    /// </summary>
    private void CaretPositionChangedHandeler(object sender, EventArgs e)
    {
      var lineSegment = this.textEditor.Document.Lines[this.textEditor.TextArea.Caret.Line - 1];
      if (lineSegment != null)
      {
        string sSignature = this.textEditor.Document.GetText(lineSegment);
        ZentaDexElement oElement = doc.FunctionLibraryElements.FirstOrDefault(o => o.Signature.Trim().Equals(sSignature.Trim()));
        if (oElement != null)
        {
          if (this.Selected != null)
            this.Selected(oElement, null);
        }
      }
    }

    /// <summary>
    /// The view may sit directly in the dock or inside a Grid inside it, so the search goes up one
    /// or two parents.
    /// </summary>
    private void MouseClick_Handler(object sender, MouseButtonEventArgs e)
    {
      ZentaDexDock oDock;

      if (this.Parent is Grid)
      {
        oDock = (this.Parent as Grid).Parent as ZentaDexDock;
      }
      else
      {
        oDock = this.Parent as ZentaDexDock;
      }

      if (oDock != null)
      {
        // properties get shown
        oDock.Activate();
        // and DocumentLibrary gets focus
        oDock.Manager.SelectDocument(oDock);

        // Raised only when an enclosing dock was found.
        if (SelectDocPropertiesEvent != null)
          SelectDocPropertiesEvent();
      }
    }

    /// <summary>
    /// Recomputes the folds for the current text when an event it is attached to fires.
    /// </summary>
    private void UpdateFoldings_Handler(object sender, EventArgs e)
    {
      if (foldingStrategy != null)
        foldingStrategy.UpdateFoldings(foldingManager, textEditor.Document);
    }

    public void Dispose()
    {
      Dispose(true);

      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// disposedValue makes repeated calls do nothing. Only the managed path unhooks events and
    /// disposes the document, so the view owns doc and must not be used after disposal.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposedValue)
      {
        if (disposing)
        {
          doc.PropertyChanged -= new PropertyChangedEventHandler(ShowToolbarOnPropertyChange);
          this.PreviewMouseDown -= MouseClick_Handler;
          this.textEditor.TextArea.Caret.PositionChanged -= CaretPositionChangedHandeler;

          doc.Dispose();
          doc = null;
          if (foldingStrategy != null)
            foldingStrategy = null;
        }
        this.disposedValue = true;
      }
    }

    #region IView Members

    /// <summary>
    /// Subscriptions to Loaded and Saved are discarded, so their handlers never run.
    /// </summary>
    public event EventHandler Loaded
    {
      add { }
      remove { }
    }

    public event EventHandler Saved
    {
      add { }
      remove { }
    }

    /// <summary>
    /// Created on first request and cached, so every caller gets the same container.
    /// </summary>
    public IPropertyContainer getPropertyForDoc()
    {
      if (m_oPropertyClass == null)
        m_oPropertyClass = new Objects.Properties.PHIFunctionLibDocProperty((ZentaDexDocument)doc);

      return m_oPropertyClass;
    }

    /// <summary>
    /// Raises Selected with the property container as the sender.
    /// </summary>
    public void OnSelected()
    {
      if (this.Selected != null)
        this.Selected(this.getPropertyForDoc(), null);
    }

    public void OnSelected(BoolEventArgs e)
    {
      //DONT USE THIS
    }

    [HideProperty]
    public IDocument Document
    {
      get { return this.doc; }
      // A value of any other document type throws on the cast.
      set { doc = (ZentaDexDocument)value; }
    }

    /// <summary>
    /// Moves keyboard focus to the view; no data is refreshed here.
    /// </summary>
    public void UpdateData()
    {
      Keyboard.Focus(this);
    }

    public void MenuCommand(string cmd)
    {
    }

    public FrameworkElement Container
    {
      get { return this; }
    }

    /// <summary>
    /// Undo and Redo do nothing, because the editor is read-only.
    /// </summary>
    public void Undo()
    {
    }

    public void Redo()
    {
    }

    /// <summary>
    /// Returns the number of possible undo's.
    /// </summary>
    public int UndoCount
    {
      // Both counts are the constant -1.
      get { return -1; }
    }

    /// <summary>
    /// Returns the number of possible redo's.
    /// </summary>
    public int RedoCount
    {
      get { return -1; }
    }

    #endregion
  }
}
