/*
 * Edits a boolean expression as one of three combo box choices: TRUE, FALSE, or a custom
 * expression typed into an embedded ExpressionBox. The BCExpression dependency property holds the
 * value and binds two-way by default. IndexComboBox maps that value to combo index 0, 1 or 2 and
 * back, while Expression keeps the last custom text so that choosing index 2 again restores it.
 * The focus and drop-down handlers move keyboard focus into the expression text box, and a 200 ms
 * timer then repopulates its autocomplete list while keeping the adapter's selected item.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Threading;
using WPFHelpers;
using WPFHelpers.Controls;

namespace Editors.Controls
{
    /// <summary>
    /// Interaction logic for BoolControl.xaml
    /// </summary>
    public partial class BoolControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for Expression, holding the last custom expression text.
        /// </summary>
        private string _expression;

        public string BCExpression
        {
            get { return (string)GetValue(BCExpressionProperty); }
            // SetValue runs coercion and the change callback, and then both notifications let
            // bindings re-read the derived IndexComboBox and Expression.
            set { SetValue(BCExpressionProperty, value); NotifyPropertyChanged("IndexComboBox"); ; NotifyPropertyChanged("Expression"); }
        }

        /// <summary>
        /// The default value is null, but coercion turns it into "TRUE", so a new control starts at
        /// combo index 0.
        /// </summary>
        public static readonly DependencyProperty BCExpressionProperty =
            DependencyProperty.Register("BCExpression",
                typeof(string),
                typeof(BoolControl),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    new PropertyChangedCallback(OnBCExprChanged),
                    new CoerceValueCallback(OnCoerceBCExpression)));

        /// <summary>
        /// A value set by a binding or by SetValue does not pass through the CLR setter, so a real
        /// change is written back through BCExpression to raise the notifications. The second set
        /// stores an equal value and does not call back again.
        /// </summary>
        private static void OnBCExprChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string oldValue = (e.OldValue == null) ? "" : (string)e.OldValue;
            string newValue = (e.NewValue == null) ? "" : (string)e.NewValue;
            if (oldValue != newValue)
            {
                var bol = (BoolControl)d;
                bol.BCExpression = newValue;
            }
        }

        private static object OnCoerceBCExpression(DependencyObject d, object baseValue)
        {
            // A null base value becomes "TRUE", so BCExpression never reads back as null.
            return ((string)baseValue == null) ? "TRUE" : (string)baseValue;
        }

        public string Expression
        {
            get { return _expression; }
            // Setting Expression also replaces the current BCExpression value.
            set { _expression = value; BCExpression = _expression; }
        }

        /// <summary>
        /// Only the exact uppercase strings map to 0 and 1, so "true" yields 2. For any other value
        /// the getter also saves it into Expression: for example, BCExpression "a AND b" sets
        /// Expression to "a AND b" and returns 2.
        /// </summary>
        public int IndexComboBox
        {
            get
            {
                var current = BCExpression;
                if (current == "TRUE")
                {
                    return 0;
                }
                else if (current == "FALSE")
                {
                    return 1;
                }
                else if (Expression != BCExpression)
                {
                    Expression = BCExpression;
                } 
                return 2;
            }
            set
            {
                switch (value)
                {
                    case 0:
                        BCExpression = "TRUE";
                        break;
                    case 1:
                        BCExpression = "FALSE";
                        break;
                    case 2:
                        // Restores the saved custom text, or "" if there is none. Indexes other
                        // than 0, 1 and 2 change nothing.
                        BCExpression = Expression ?? "";
                        break;
                }
            }
        }

        /// <summary>
        /// Reads and writes the Name of the embedded expressionBox, not the Name of this control.
        /// </summary>
        public string Name
        {
            get { return expressionBox.Name; }
            set { expressionBox.Name = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public BoolControl()
        {
            InitializeComponent();
            expressionBox.TxtExpr.ACBox.SelectionChanged += new SelectionChangedEventHandler(expressionBox_SelectionChanged);
        }

        public bool FocusComboBox()
        {
            return expressionComboBox.Focus();
        }

        /// <summary>
        /// UpdateLayout realizes the selected item's content before the ExpressionBox inside it is
        /// focused and its text selected.
        /// </summary>
        public void FocusTagExpression()
        {
            expressionComboBox.IsDropDownOpen = true;
            expressionComboBox.SelectedIndex = 2;
            expressionComboBox.UpdateLayout();
            ((ExpressionBox)((ComboBoxItem)expressionComboBox.SelectedItem).Content).FocusTextbox();
            ((ExpressionBox)((ComboBoxItem)expressionComboBox.SelectedItem).Content).SelectAllText();
        }

        /// <summary>
        /// Switches the combo to the custom expression item before returning that item's TxtExpr.
        /// </summary>
        public object expContent()
        {
            expressionComboBox.SelectedIndex = 2;
            return ((ExpressionBox)((ComboBoxItem)expressionComboBox.SelectedItem).Content).TxtExpr;
        }

        void expressionBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        void BoolControl_GotFocus(object sender, EventArgs e)
        {
            // Acts only after the autocomplete box has flagged an adapter selection change.
            if (!expressionBox.TxtExpr.ACBox.IsAdapterSelectionChange)
                return;
            // The worker thread calls Dispatcher.Invoke, so the drop-down opens on the UI thread
            // after the current focus handling has finished.
            new Thread(() =>  {
                Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    expressionComboBox.IsDropDownOpen = true;
                }));
            }).Start();
        }

        void expressionComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Prevent another member shift.
            if (sender is ComboBox)
            {
                itemTrue.Focusable = true;
                itemFalse.Focusable = true;
                return;
            }
            if (!expressionBox.TxtExpr.ACBox.IsAdapterSelectionChange )
                return;
            // Clearing the flag makes the steps below run once for each adapter selection change.
            expressionBox.TxtExpr.ACBox.IsAdapterSelectionChange = false;
            expressionComboBox.SelectedIndex = 2;
            // One-shot handler: expressionComboBox_GotFocus removes itself when it runs.
            expressionComboBox.GotFocus += new RoutedEventHandler(expressionComboBox_GotFocus);
            expressionBox.FocusTextbox();

            // Workaround for popup stealing focus.
            if (expressionBox.TxtExpr.ACBox != null)
            {
                ListBox lstBx = default(ListBox);
                // Takes the first ListBox in the autocomplete popup and gives it focus when it
                // next becomes visible.
                lstBx = FindVisualChild<ListBox>(expressionBox.TxtExpr.ACBox.DropDownPopup.PopupChild) as ListBox;
                lstBx.IsVisibleChanged += new DependencyPropertyChangedEventHandler(listBox_IsVisibleChanged);
            }

            // This is a hack that's required because .Select() doesn't work otherwise for some reason.
            var selText = expressionBox.TxtExpr.TextBox.SelectedText;
            // Reselects text from the caret for the length of the current selection.
            expressionBox.TxtExpr.TextBox.Select(expressionBox.TxtExpr.TextBox.CaretIndex, selText.Length);
            // One-shot delay: timer_Tick stops the timer on its first tick.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(200);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// Saves the adapter's selected item, then detaches TxtExpr's selection handler so that
        /// Populate does not trigger it. After populating, it restores the item and reattaches the
        /// handler.
        /// </summary>
        public void timer_Tick(object sender, EventArgs e)
        {
            object obj = expressionBox.TxtExpr.ACBox.AdapterSelectedItem;
            (sender as DispatcherTimer).Stop();
            expressionBox.TxtExpr.ACBox.SelectionChanged -= new SelectionChangedEventHandler(expressionBox.TxtExpr.acTextBox_SelectionChanged);
            expressionBox.TxtExpr.Populate();
            expressionBox.TxtExpr.ACBox.AdapterSelectedItem = obj;
            expressionBox.TxtExpr.ACBox.SelectionChanged += new SelectionChangedEventHandler(expressionBox.TxtExpr.acTextBox_SelectionChanged);
        }

        // Could do this from the parent class, but I'd like to keep
        // TagAutoCompleteBox as generic as possible.
        public void listBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as ListBox).IsVisibleChanged -= new DependencyPropertyChangedEventHandler(listBox_IsVisibleChanged);
            (sender as ListBox).Focus();
        }

        /// <summary>
        /// Depth-first, pre-order search. Each child is tested and then searched before its next
        /// sibling, so the first match in visual-tree order wins, and null is returned when there
        /// is none.
        /// </summary>
        private Visual FindVisualChild<T>(Visual parent)
        {
            Visual visual = null;
            Visual[] visualChildren = VisualHelper.GetVisualChildren(parent);
            int childIndex = 0;
            while (childIndex < visualChildren.Length)
            {
                Visual current = visualChildren[childIndex];
                if (current is T)
                {
                    visual = current;
                    break;
                }
                visual = FindVisualChild<T>(current);
                if (visual != null)
                {
                    return visual;
                }
                childIndex++;
            }
            return visual;
        }

        private void expressionComboBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Unsubscribes first, so this focus forwarding happens only once per subscription.
            expressionComboBox.GotFocus -= new RoutedEventHandler(expressionComboBox_GotFocus);
            ComboBoxItem selectedItem = (ComboBoxItem)expressionComboBox.SelectedItem;
            if (selectedItem != null && selectedItem.Content is ExpressionBox)
            {
                ((ExpressionBox)selectedItem.Content).FocusTextbox();
            }
        }

        private void expressionBox_GotFocus(object sender, RoutedEventArgs e)
        {
            ExpressionBox exprBox = sender as ExpressionBox;
            if (exprBox != null)
            {
            	// Records the box as the focused element in this control's focus scope and makes
            	// TRUE and FALSE unfocusable, so keyboard focus stays in the box until the
            	// drop-down opens again.
            	System.Windows.Input.FocusManager.SetFocusedElement(this, exprBox);
                itemTrue.Focusable = false;
                itemFalse.Focusable = false;
            }
        }
    }
}
