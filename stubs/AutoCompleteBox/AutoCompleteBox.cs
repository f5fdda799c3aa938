// Stand-in for the AutoCompleteBox control (assembly AutoCompleteBox, not served): a text box with a drop-down list
// of suggestions, and the start settings (focus, selection, limits, colours) its owners give before it is loaded.
// Typing raises Populating; the owner fills ItemsSource and calls PopulateComplete, which opens the list of the
// items TextFilter lets through. Choosing an item raises SelectionChanged.
using System.Collections;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public delegate bool AutoCompleteFilterPredicate<T>(string search, T item);

    public class PopulatingEventArgs : RoutedEventArgs
    {
        public PopulatingEventArgs(string parameter)
        {
            Parameter = parameter;
        }

        public string Parameter { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void PopulatingEventHandler(object sender, PopulatingEventArgs e);

    public class AutoCompleteBox : ContentControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
            typeof(AutoCompleteBox), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((AutoCompleteBox)d).OnTextChanged()));

        private readonly ListBox list = new ListBox();
        private bool settingText;

        public AutoCompleteBox()
        {
            TextBox = new TextBox();
            DropDownPopup = new PopupHelper { Child = list, PlacementTarget = TextBox, StaysOpen = false };
            var grid = new Grid();
            grid.Children.Add(TextBox);
            grid.Children.Add(DropDownPopup);
            Content = grid;
            TextBox.TextChanged += (s, e) => { if (!settingText) Text = TextBox.Text; };
            TextBox.SelectionChanged += (s, e) => TextSelectionChanged?.Invoke(this, new RoutedEventArgs());
            TextBox.FocusableChanged += (s, e) => tbFocusableChanged?.Invoke(s, e);
            list.SelectionChanged += OnListSelectionChanged;
            Loaded += (s, e) => ApplyStartSettings();
        }

        public TextBox TextBox { get; private set; }
        public PopupHelper DropDownPopup { get; private set; }

        /// <summary>True after the selection of the drop-down list changed; the owner clears it.</summary>
        public bool IsAdapterSelectionChange { get; set; }

        /// <summary>The item selected in the drop-down list.</summary>
        public object AdapterSelectedItem
        {
            get { return list.SelectedItem; }
            set { list.SelectedItem = value; }
        }
        public IEnumerable ItemsSource { get; set; }
        public object SelectedItem { get; private set; }
        public AutoCompleteFilterPredicate<string> TextFilter { get; set; }
        /// <summary>A space is added after the next chosen item, then the flag is cleared by the owner.</summary>
        public bool InsertSpaceOnComplete { get; set; }
        public DependencyPropertyChangedEventHandler tbFocusableChanged { get; set; }

        /// <summary>Flags the owner reads: library names and viewer tags among the suggestions, the drop-down at all.</summary>
        public bool AcceptsLib { get; set; } = true;
        public bool ShowViewerTags { get; set; } = true;
        public bool ShowPopup { get; set; }

        /// <summary>Hides the inner text box (the owner shows the typed text itself).</summary>
        public bool ShouldHideTextBox
        {
            get { return TextBox.Visibility != Visibility.Visible; }
            set { TextBox.Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }

        public bool IsTextCompletionEnabled { get; set; }

        /// <summary>Settings for the inner text box, applied when the control is loaded (null: leave as is).</summary>
        public bool? StartWithFocus { get; set; }
        public bool? StartWithSeletAll { get; set; }
        public int? StartsWithMaxLines { get; set; }
        public int? StartsWithMaxLength { get; set; }
        public Brush StartBorderBrush { get; set; }
        public Brush StartForeground { get; set; }
        public Brush StartBackground { get; set; }

        public bool IsReadOnly
        {
            get { return TextBox.IsReadOnly; }
            set { TextBox.IsReadOnly = value; }
        }

        public bool AcceptsReturn
        {
            get { return TextBox.AcceptsReturn; }
            set { TextBox.AcceptsReturn = value; }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return DropDownPopup.IsOpen; }
            set { DropDownPopup.IsOpen = value; }
        }

        public event PopulatingEventHandler Populating;
        public event SelectionChangedEventHandler SelectionChanged;
        public event RoutedEventHandler TextSelectionChanged;

        private void OnTextChanged()
        {
            if (TextBox.Text != Text)
            {
                settingText = true;
                TextBox.Text = Text ?? "";
                settingText = false;
            }
            var args = new PopulatingEventArgs(Text);
            Populating?.Invoke(this, args);
            if (!args.Cancel)
                PopulateComplete(true);
        }

        /// <summary>Shows the items of ItemsSource that TextFilter keeps (all of them without a filter).</summary>
        public void PopulateComplete(bool open)
        {
            var items = (ItemsSource ?? new object[0]).Cast<object>()
                .Where(i => TextFilter == null || TextFilter(Text, i?.ToString())).ToList();
            list.ItemsSource = items;
            IsDropDownOpen = open && items.Count > 0;
        }

        /// <summary>A key the owner passes on: Up and Down move through the list, Escape closes it.</summary>
        public void HandleKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Down && list.SelectedIndex < list.Items.Count - 1)
                list.SelectedIndex++;
            else if (e.Key == System.Windows.Input.Key.Up && list.SelectedIndex > 0)
                list.SelectedIndex--;
            else if (e.Key == System.Windows.Input.Key.Escape)
                IsDropDownOpen = false;
        }

        public void OpenDropDown(bool userInitiated)
        {
            IsDropDownOpen = true;
        }

        public void CloseDropDown(bool userInitiated)
        {
            IsDropDownOpen = false;
        }

        private void ApplyStartSettings()
        {
            if (StartsWithMaxLines.HasValue)
                TextBox.MaxLines = StartsWithMaxLines.Value;
            if (StartsWithMaxLength.HasValue)
                TextBox.MaxLength = StartsWithMaxLength.Value;
            if (StartBorderBrush != null)
                TextBox.BorderBrush = StartBorderBrush;
            if (StartForeground != null)
                TextBox.Foreground = StartForeground;
            if (StartBackground != null)
                TextBox.Background = StartBackground;
            if (StartWithFocus == true)
                TextBox.Focus();
            if (StartWithSeletAll == true)
                TextBox.SelectAll();
        }

        private void OnListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectedItem = list.SelectedItem;
            IsAdapterSelectionChange = true;
            if (SelectedItem == null)
                return;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(Selector.SelectionChangedEvent, e.RemovedItems, e.AddedItems));
            IsDropDownOpen = false;
        }
    }

    /// <summary>The drop-down of an AutoCompleteBox: a popup whose child is the list of suggestions.</summary>
    public class PopupHelper : Popup
    {
        public UIElement PopupChild
        {
            get { return Child; }
        }
    }
}
