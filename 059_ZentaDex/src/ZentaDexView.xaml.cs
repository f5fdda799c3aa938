/*
 * Shows a document's source code read-only in an AvalonEdit editor, with brace-based folding and
 * syntax highlighting loaded from an embedded XSHD resource. When a numerics assembly is enabled
 * and present, the highlighting also colours that assembly's type names. Moving the caret onto a
 * line that equals an element signature raises Selected with that element. Highlight finds a
 * signature's line and selects it, waiting for the editor's Loaded event if needed. A mouse press
 * activates the enclosing dock, and Dispose detaches the handlers and disposes the document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using ConfigSuite.ProjectSettings;
using ZentaDex.DockableWindows;
using ZentaDex.Objects.Properties;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using AvalonDock;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ZentaDex;

public partial class ZentaDexView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
{
    public delegate void SelectDocPropertiesHandler();

    private ZentaDexDocument zentaDexDocument;

    private FoldingManager foldingManager;

    private AbstractFoldingStrategy foldingStrategy;

    /// <summary>
    /// Zero-based line index waiting to be selected when the editor loads; -1 means nothing is
    /// pending.
    /// </summary>
    private int highlightonloaded = -1;

    /// <summary>
    /// Created on the first getPropertyForDoc call and reused after that.
    /// </summary>
    private PHIFunctionLibDocProperty phIFunctionLibDocProperty;

    /// <summary>
    /// Makes Dispose run its cleanup at most once.
    /// </summary>
    private bool disposed;

    public event SelectDocPropertiesHandler SelectDocPropertiesEvent;

    public ZentaDexView(ZentaDexDocument document)
    {
        highlightonloaded = -1;
        InitializeComponent();
        Document = document;
        zentaDexDocument.PropertyChanged += OnDocumentPropertyChanged;
        PreviewMouseDown += OnPreviewMouseDown;
        textEditor.IsReadOnly = true;
        textEditor.Text = zentaDexDocument.SourceCode;
        textEditor.TextArea.Caret.PositionChanged += OnCaretPositionChanged;
        foldingStrategy = new PHIBraceFoldingStrategy();
        if (foldingStrategy != null)
        {
            if (foldingManager == null)
            {
                // The manager is installed once per text area. Foldings are computed here from the
                // initial text, and UpdateFoldings recomputes them when it is called.
                foldingManager = FoldingManager.Install(textEditor.TextArea);
            }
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
        // If the resource is missing, the constructor throws InvalidOperationException after the
        // finally block disposes the null-safe stream.
        Stream stream = typeof(ZentaDexView).Assembly.GetManifestResourceStream("ZentaDex.CustomHighlighting.xshd");
        try
        {
            if (stream == null)
            {
                throw new InvalidOperationException("Could not find embedded resource");
            }
            IHighlightingDefinition iHighlightingDefinition;
            XmlReader reader = new XmlTextReader(stream);
            try
            {
                iHighlightingDefinition = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(reader, HighlightingManager.Instance);
            }
            finally
            {
                reader?.Dispose();
            }
            // Registers the definition globally under a fixed name and extension, and each new
            // view registers it again.
            HighlightingManager.Instance.RegisterHighlighting("Custom Highlighting", new string[1] { ".cool" }, iHighlightingDefinition);
            // Every type name in the assembly becomes one alternation regex rule that uses the
            // definition's "class" colour, so those names look like classes.
            if (ProjectSettingsHandler.UseNumericDll && File.Exists(Paths.DotNumericsPath))
            {
                Assembly assembly = Assembly.LoadFile(Paths.DotNumericsPath);
                HighlightingRule highlightingRule = new HighlightingRule();
                highlightingRule.Color = iHighlightingDefinition.GetNamedColor("class");
                string text = "";
                List<string> list = new List<string>();
                Type[] types = assembly.GetTypes();
                foreach (Type type in types)
                {
                    if (!list.Contains(type.Namespace))
                    {
                        list.Add(type.Namespace);
                    }
                    // \b anchors each name to word boundaries, so a type named Vector does not
                    // colour the start of VectorX.
                    text = text + "\\b" + type.Name + "\\b|";
                }
                // Drops the trailing "|". Types A and B give "\bA\b|\bB\b|", which
                // becomes "\bA\b|\bB\b". The assembly must expose at least one type, or Substring
                // gets a length of -1 and throws.
                text = text.Substring(0, text.Length - 1);
                highlightingRule.Regex = new Regex(text);
                iHighlightingDefinition.MainRuleSet.Rules.Add(highlightingRule);
            }
            textEditor.SyntaxHighlighting = iHighlightingDefinition;
        }
        finally
        {
            stream?.Dispose();
        }
    }

    private void OnCaretPositionChanged(object sender, EventArgs e)
    {
        // Caret.Line is one-based while Lines is zero-based, hence the -1.
        ISegment val = textEditor.Document.Lines[textEditor.TextArea.Caret.Line - 1];
        if (val == null)
        {
            return;
        }
        string searchFuncName = textEditor.Document.GetText(val);
        // Both sides are trimmed and the first matching element wins. Selected receives the
        // element as its sender with null args.
        ZentaDexElement zentaDexElement = Enumerable.FirstOrDefault(zentaDexDocument.FunctionLibraryElements, (ZentaDexElement oElement) => oElement.Signature.Trim().Equals(searchFuncName.Trim()));
        if (zentaDexElement != null)
        {
            Selected?.Invoke(zentaDexElement, null);
        }
    }

    private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        ZentaDexDock zentaDexDock;
        // The view may sit directly in the dock or inside an intermediate Grid, so the code looks
        // up one or two levels.
        if (base.Parent is Grid)
        {
            zentaDexDock = ((Grid)base.Parent).Parent as ZentaDexDock;
        }
        else
        {
            zentaDexDock = base.Parent as ZentaDexDock;
        }
        if (zentaDexDock == null)
        {
            return;
        }
        ManagedContent val = zentaDexDock;
        val.Activate();
        // The content is activated and selected in its manager before listeners are told to show
        // document properties.
        val.Manager.SelectDocument(val);
        SelectDocPropertiesEvent?.Invoke();
    }

    private void UpdateFoldings(object sender, EventArgs e)
    {
        if (foldingStrategy != null)
        {
            foldingStrategy.UpdateFoldings(foldingManager, textEditor.Document);
        }
    }

    private void OnTextEditorLoaded(object source, RoutedEventArgs e)
    {
        // Applies the index Highlight deferred, then clears it so a later Loaded event does not
        // select the line again.
        FirstHighlightingMethod(highlightonloaded);
        highlightonloaded = -1;
    }

    [HideProperty]
    public bool IsSubscribed => zentaDexDocument.IsSubscribed;

    [HideProperty]
    public Visibility IsToolbarVisible
    {
        get
        {
            // The toolbar is shown only while the document is not subscribed.
            if (!IsSubscribed)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }
        // The setter ignores its value because the property is derived from IsSubscribed.
        set
        {
        }
    }

    private void OnDocumentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (!(e.PropertyName == "IsSubscribed"))
        {
            return;
        }
        // Re-raised under IsToolbarVisible so bindings on that property refresh.
        NotifyPropertyChanged("IsToolbarVisible");
    }

    public EditorReference LateHighlight { get; set; }

    public void Highlight(EditorReference reference)
    {
        try
        {
            TextDocument document = textEditor.Document;
            PHILibraryEditorReference reference2 = reference as PHILibraryEditorReference;
            if (reference2 == null || string.IsNullOrEmpty(reference2.m_sSignature))
            {
                return;
            }
            // A cheap substring check skips the split when the signature is absent.
            if (document.Text.IndexOf(reference2.m_sSignature) < 0)
            {
                return;
            }
            // Splits on any line ending and trims each line, so list indices line up with the
            // document's zero-based line indices. For example, "    public static int F(int a)"
            // trims to "public static int F(int a)" and matches signature "int F(int a)" on the
            // third attempt.
            List<string> list = Enumerable.ToList(Enumerable.Select(Regex.Split(document.Text, "\r\n|\r|\n"), (string item) => item.Trim()));
            int num = Array.IndexOf(list.ToArray(), reference2.m_sSignature);
            if (num < 0)
            {
                num = Array.IndexOf(list.ToArray(), "public " + reference2.m_sSignature);
            }
            if (num < 0)
            {
                num = Array.IndexOf(list.ToArray(), "public static " + reference2.m_sSignature);
            }
            if (num >= 0 && num < document.Lines.Count)
            {
                // Removing the handler before adding it keeps exactly one subscription when
                // Highlight is called repeatedly before load.
                if (((FrameworkElement)textEditor).IsLoaded)
                {
                    FirstHighlightingMethod(num);
                }
                else
                {
                    ((FrameworkElement)textEditor).Loaded -= OnTextEditorLoaded;
                    ((FrameworkElement)textEditor).Loaded += OnTextEditorLoaded;
                    highlightonloaded = num;
                }
            }
        }
        catch
        {
        }
    }

    private void FirstHighlightingMethod(int index)
    {
        if (index > -1)
        {
            // index is zero-based, while ScrollToLine below takes the line's one-based LineNumber.
            DocumentLine documentLine = textEditor.Document.Lines[index];
            if (documentLine != null)
            {
                // The caret goes to the line's start and the whole line, without its line ending,
                // is selected.
                textEditor.CaretOffset = documentLine.Offset;
                textEditor.Select(documentLine.Offset, documentLine.Length);
                textEditor.ScrollToLine(documentLine.LineNumber);
            }
        }
    }

    private void NotifyPropertyChanged(string propertyName)
    {
        if (this.PropertyChanged != null)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public event MouseButtonEventHandler Selected;

    /// <summary>
    /// Both accessors discard handlers, so a handler subscribed through this event is never called.
    /// Saved below behaves the same way.
    /// </summary>
    public new event EventHandler Loaded
    {
        add
        {
        }
        remove
        {
        }
    }

    public event EventHandler Saved
    {
        add
        {
        }
        remove
        {
        }
    }

    public IPropertyContainer getPropertyForDoc()
    {
        if (phIFunctionLibDocProperty == null)
        {
            phIFunctionLibDocProperty = new PHIFunctionLibDocProperty((ZentaDexDocument)Document);
        }
        return phIFunctionLibDocProperty;
    }

    public void OnSelected()
    {
        if (this.Selected == null)
        {
            return;
        }
        // Here Selected receives the property container as its sender, unlike the caret path,
        // which passes an element.
        this.Selected(getPropertyForDoc(), null);
    }

    public void OnSelected(BoolEventArgs e)
    {
    }

    [HideProperty]
    public IDocument Document
    {
        get
        {
            return zentaDexDocument;
        }
        set
        {
            zentaDexDocument = (ZentaDexDocument)value;
        }
    }

    public void UpdateData()
    {
        // UpdateData only gives this view keyboard focus.
        Keyboard.Focus(this);
    }

    public void MenuCommand(string cmd)
    {
    }

    public FrameworkElement Container => this;

    public void Undo()
    {
    }

    public void Redo()
    {
    }

    /// <summary>
    /// Both counts are -1, and Undo and Redo do nothing, because the editor is read-only.
    /// </summary>
    public int UndoCount => -1;

    public int RedoCount => -1;

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposed)
        {
            return;
        }
        if (disposing)
        {
            // The three handlers attached in the constructor are removed so the document and caret
            // no longer call back into this view.
            zentaDexDocument.PropertyChanged -= OnDocumentPropertyChanged;
            PreviewMouseDown -= OnPreviewMouseDown;
            textEditor.TextArea.Caret.PositionChanged -= OnCaretPositionChanged;
            // The view disposes the document it was given, so callers must not keep using it.
            // Afterwards zentaDexDocument is null, and Document returns null.
            zentaDexDocument.Dispose();
            foldingStrategy = null;
            zentaDexDocument = null;
        }
        disposed = true;
    }
}
