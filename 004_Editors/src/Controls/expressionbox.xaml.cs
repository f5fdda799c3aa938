/*
 * Provides an expression-editing user control that reports validation errors to WPF bindings
 * through IDataErrorInfo. Text and Source are kept in step: a new Text is copied into Source, and
 * once the control is loaded a change to Source marks it as changed, so the next error query runs
 * Validate. Validate clears a shared error buffer, runs the application-wide tag validators and
 * then this instance's additional validators, and writes Source back to Text only when no error
 * was added. The result is kept in SourceError, and changes to SourceError or ForceValidation
 * raise PropertyChanged for Source so bindings ask for the errors again.
 */
namespace Editors.Controls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls;
using System.Threading;

/// <summary>
/// Interaction logic for ExpressionBox.xaml
/// </summary>
//AditionalValidateExpressionHandler
public delegate void AditionalValidateExpressionHandler(object sender, string source, ref StringBuilder errors);
/// <summary>Validates the tag expression code of a box; the errors found are appended to errors.</summary>
public delegate void ValidateTagExpressionHandler(object dataContext, string code, bool isMTVItem, ref StringBuilder errors, bool extra);
public partial class ExpressionBox : UserControl, IDataErrorInfo, INotifyPropertyChanged
{
    #region StaticWholeApplication
    /// <summary>
    /// Static multicast delegate shared by every ExpressionBox, so a tag validator registered once
    /// runs for all boxes in the application.
    /// </summary>
    private static ValidateTagExpressionHandler ValidateTagExpressionStatic;
    /// <summary>
    /// Despite the region and name, this field is per instance: additional validators run only for
    /// the box they were added to.
    /// </summary>
    private AditionalValidateExpressionHandler AditionalValidateExpressionStatic;
    #endregion
    /// <summary>
    /// Error buffer that Validate clears and refills; both Error and the indexer return its
    /// content, so it always holds the most recent validation result.
    /// </summary>
    StringBuilder errors = new StringBuilder();
    /// <summary>
    /// A null Text is coerced to an empty string, and each change copies Text into Source when the
    /// two differ.
    /// </summary>
    public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ExpressionBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(DependencyPropertyChanged), new CoerceValueCallback(CoerceValue)));
    /// <summary>
    /// Source holds the expression being edited; a null value is coerced to an empty string, so
    /// Source.Length is safe to read in SelectText.
    /// </summary>
    public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(ExpressionBox), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(SourceChanged), new CoerceValueCallback(SourceCoerceValue)));

    public string Source
    {
        get
        {
            return (string)GetValue(SourceProperty);
        }
        set
        {
            SetValue(SourceProperty, value);
        }
    }
    public string Text
    {
        get
        {
            return (string)GetValue(TextProperty);
        }
        set
        {
            SetValue(TextProperty, value);
        }
    }

    /// <summary>
    /// Passed to the tag validators as their isMTVItem argument; a null value is coerced to false.
    /// </summary>
    public static readonly DependencyProperty IsMTVItemProperty = DependencyProperty.Register("IsMTVItem", typeof(bool), typeof(ExpressionBox), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(IsMTVItemChanged), new CoerceValueCallback(IsMTVItemCoerceValue)));
    public bool IsMTVItem
    {
        get
        {
            return (bool)GetValue(IsMTVItemProperty);
        }
        set
        {
            SetValue(IsMTVItemProperty, value);
        }
    }

    /// <summary>
    /// Last error text returned by the indexer; setting it raises PropertyChanged for Source, so
    /// bound controls query the errors again.
    /// </summary>
    public static readonly DependencyProperty SourceErrorProperty = DependencyProperty.Register("SourceError", typeof(string), typeof(ExpressionBox), new FrameworkPropertyMetadata("", new PropertyChangedCallback(SourceErrorChanged)));
    public string SourceError
    {
        get
        {
            return (string)GetValue(SourceErrorProperty);
        }
        set
        {
            SetValue(SourceErrorProperty, value);
        }
    }
    /// <summary>
    /// When true, the indexer validates even if Source has not changed since the control loaded,
    /// then resets this flag to false.
    /// </summary>
    public static readonly DependencyProperty ForceValidationProperty = DependencyProperty.Register("ForceValidation", typeof(bool), typeof(ExpressionBox), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(ForceValidationChanged)));
    public bool ForceValidation
    {
        get
        {
            return (bool)GetValue(ForceValidationProperty);
        }
        set
        {
            SetValue(ForceValidationProperty, value);
        }
    }

    /// <summary>
    /// When false, the indexer skips validation and returns the stored SourceError.
    /// </summary>
    public static readonly DependencyProperty CanValidateProperty = DependencyProperty.Register("CanValidate", typeof(bool), typeof(ExpressionBox), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(CanValidateChanged)));
    public bool CanValidate
    {
        get
        {
            return (bool)GetValue(CanValidateProperty);
        }
        set
        {
            SetValue(CanValidateProperty, value);
        }
    }

    public ExpressionBox()
    {
        InitializeComponent();
    }

    #region Events

    /// <summary>
    /// Set when Source changes after loading or when the button is clicked; while true, every Error
    /// or indexer query runs Validate again, because nothing shown resets it.
    /// </summary>
    bool isChanged = false;
    /// <summary>
    /// Guard against re-entrant validation: while true, the indexer returns SourceError instead of
    /// running Validate.
    /// </summary>
    public bool alreadyValidated = false;
    public event EventHandler OnExprChanged;

    /// <summary>
    /// Accessors add and remove handlers in a compare-and-swap loop: the combined delegate is
    /// stored only if the field still holds the value it was built from; otherwise the loop
    /// rebuilds it from the newer value, so concurrent subscriptions do not overwrite each other.
    /// </summary>
    public static event ValidateTagExpressionHandler ValidateTagExpressionEvent
    {
        add
        {
            ValidateTagExpressionHandler expression, prev;
            expression = ValidateTagExpressionStatic;
            do
            {
                prev = expression;
                expression = Interlocked.CompareExchange<ValidateTagExpressionHandler>(ref ValidateTagExpressionStatic, (ValidateTagExpressionHandler)Delegate.Combine(prev, value), prev);
            } while (expression != prev);
        }
        remove
        {
            ValidateTagExpressionHandler expression, prev;
            expression = ValidateTagExpressionStatic;
            do
            {
                prev = expression;
                expression = Interlocked.CompareExchange<ValidateTagExpressionHandler>(ref ValidateTagExpressionStatic, (ValidateTagExpressionHandler)Delegate.Remove(prev, value), prev);
            } while (expression != prev);
        }
    }

    #region StaticValiade
    /// <summary>
    /// Removes any subscribed handler with the same method before adding, so calling this twice
    /// with the same handler leaves a single copy in the list.
    /// </summary>
    public static void RegisterOnValidateTagExpression(ValidateTagExpressionHandler handler)
    {
        if (ValidateTagExpressionStatic != null)
        {
            UnregisterOnValidateTagExpression(handler);
        }
        ValidateTagExpressionEvent += handler;
    }
    /// <summary>
    /// Scans the invocation list for entries whose Method matches the handler's Method and calls
    /// remove once per match; each removal takes out the handler delegate itself, matched on both
    /// target and method.
    /// </summary>
    public static void UnregisterOnValidateTagExpression(ValidateTagExpressionHandler handler)
    {
        if (ValidateTagExpressionStatic != null)
        {
            Delegate[] invocationList = ValidateTagExpressionStatic.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    ValidateTagExpressionEvent -= handler;
                }
            }

        }
    }

    /// <summary>
    /// Each handler in the multicast list receives the same ref parameter in turn, so errors
    /// appended by one validator are still present for the next; the extra argument is always
    /// passed as false here.
    /// </summary>
    public static void OnValidateTagExpression(object dataContext, string code, bool isMTVItem, ref StringBuilder _errors)
    {
        if (ValidateTagExpressionStatic != null)
        {
            ValidateTagExpressionStatic(dataContext, code, isMTVItem, ref _errors, false);
        }
    }
    #endregion
    /// <summary>
    /// Same compare-and-swap subscription scheme as the static event, but on this instance's field.
    /// </summary>
    public event AditionalValidateExpressionHandler AditionalValidateExpressionEvent
    {
        add
        {
            AditionalValidateExpressionHandler expression, prev;
            expression = AditionalValidateExpressionStatic;
            do
            {
                prev = expression;
                expression = Interlocked.CompareExchange<AditionalValidateExpressionHandler>(ref AditionalValidateExpressionStatic, (AditionalValidateExpressionHandler)Delegate.Combine(prev, value), prev);
            } while (expression != prev);
        }
        remove
        {
            AditionalValidateExpressionHandler expression, prev;
            expression = AditionalValidateExpressionStatic;
            do
            {
                prev = expression;
                expression = Interlocked.CompareExchange<AditionalValidateExpressionHandler>(ref AditionalValidateExpressionStatic, (AditionalValidateExpressionHandler)Delegate.Remove(prev, value), prev);
            } while (expression != prev);
        }
    }
    /// <summary>
    /// Like the static registration: an earlier subscription with the same method is removed first,
    /// so repeated registration does not run the validator twice.
    /// </summary>
    public void RegisterOnAditionalValidateExpression(AditionalValidateExpressionHandler handler)
    {
        if (AditionalValidateExpressionStatic != null)
        {
            UnregisterOnAditionalValidateExpression(handler);
        }
        AditionalValidateExpressionEvent += handler;
    }
    public void UnregisterOnAditionalValidateExpression(AditionalValidateExpressionHandler handler)
    {
        if (AditionalValidateExpressionStatic != null)
        {
            Delegate[] invocationList = AditionalValidateExpressionStatic.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (invocationList[i].Method == handler.Method)
                {
                    AditionalValidateExpressionEvent -= handler;
                }
            }

        }
    }
    /// <summary>
    /// Passes this box, the current Source and the shared error buffer by ref, so additional
    /// validators append to the errors left by the tag validators.
    /// </summary>
    public void OnAditionalValidateExpression()
    {
        if (AditionalValidateExpressionStatic != null)
        {
            AditionalValidateExpressionStatic(this, Source, ref errors);
        }
    }

    /// <summary>
    /// Matches on method name only, so a handler counts as registered when any subscribed handler
    /// has a method of the same name, even one declared in another class.
    /// </summary>
    public bool IsAditionalValidateExpressionRegistered(AditionalValidateExpressionHandler prospectiveHandler)
    {
        if (AditionalValidateExpressionStatic != null)
        {
            Delegate[] invocationList = AditionalValidateExpressionStatic.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                if (((AditionalValidateExpressionHandler)invocationList[i]).Method.Name == prospectiveHandler.Method.Name)
                {
                    return true;
                }
            }

            return false;
        }
        return false;
    }
    #endregion

    #region Coercions
    /// <summary>
    /// Turns null into an empty string and any other value into its string form, so Text never
    /// holds null.
    /// </summary>
    private static object CoerceValue(object sender, object value)
    {
        if (value == null)
        {
            return "";
        }
        return value.ToString();
    }

    /// <summary>
    /// Copies Text into Source only when they differ; without that check, the write-back of Text
    /// from Validate would raise another Source notification each time.
    /// </summary>
    private static void DependencyPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ExpressionBox txb = (ExpressionBox)sender;
        if (txb.Source != txb.Text)
        {
            txb.Source = txb.Text;
            txb.NotifyPropertyChanged("Source");
        }
    }


    private static object SourceCoerceValue(object sender, object value)
    {
        if (value == null)
        {
            return "";
        }
        return value.ToString();
    }

    /// <summary>
    /// A null value becomes false so the bool cast cannot fail on null.
    /// </summary>
    private static object IsMTVItemCoerceValue(object sender, object value)
    {
        if (value == null)
        {
            return false;
        }
        return (bool)value;
    }

    /// <summary>
    /// Changes made before the control is loaded, such as initial binding values, do not mark the
    /// box as changed, so they are not validated until an edit, a forced validation or a button
    /// click.
    /// </summary>
    private static void SourceChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ExpressionBox txb = (ExpressionBox)sender;
        if (txb.IsLoaded)
        {
            txb.isChanged = true;
        }
    }

    /// <summary>
    /// Raising PropertyChanged for Source makes bindings on Source query the indexer again and show
    /// the new error text.
    /// </summary>
    private static void SourceErrorChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ExpressionBox txb = (ExpressionBox)sender;
        txb.NotifyPropertyChanged("Source");
    }

    private static void IsMTVItemChanged(object sender, DependencyPropertyChangedEventArgs e)
    {

    }

    /// <summary>
    /// Raising PropertyChanged for Source makes bindings query the indexer, which then validates
    /// because ForceValidation is true.
    /// </summary>
    private static void ForceValidationChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ExpressionBox eb = (ExpressionBox)sender;
        eb.NotifyPropertyChanged("Source");
    }

    /// <summary>
    /// Lets bindings on CanValidate see changes made through the dependency property.
    /// </summary>
    private static void CanValidateChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        ExpressionBox eb = (ExpressionBox)sender;
        eb.NotifyPropertyChanged("CanValidate");
    }
    #endregion

    #region Public

    /// <summary>
    /// Pushes the inner text box's current Text to its binding source without waiting for the
    /// binding's normal update trigger.
    /// </summary>
    public void UpdateSource()
    {
        TxtExpr.GetBindingExpression(TextBox.TextProperty).UpdateSource();
    }

    public void FocusTextbox()
    {
        TxtExpr.Focus();
    }

    public void SelectAllText()
    {
        TxtExpr.SelectAll();
    }

    /// <summary>
    /// Selects only when the range fits inside Source; for Source "abc", start 1 and length 2 give
    /// 3, which is within length 3 and is selected, while start 2 and length 2 give 4, so nothing
    /// happens.
    /// </summary>
    public void SelectText(int start, int length)
    {
        if (start >= 0 && start + length <= this.Source.Length)
        {
            TxtExpr.Focus();
            TxtExpr.Select(start, length);
        }
    }
    #endregion

    #region IDataErrorInfo Members

    /// <summary>
    /// Runs a fresh validation when the box has changed; otherwise returns whatever the last
    /// validation left in the buffer.
    /// </summary>
    public string Error
    {
        get
        {
            if (isChanged)
            {
                Validate();
            }
            return errors.ToString();
        }
    }

    /// <summary>
    /// The column name is ignored: every property queried gets the same result for the whole
    /// expression.
    /// </summary>
    public string this[string columnName]
    {
        get
        {
            if (isChanged || ForceValidation)
            {
                if (!alreadyValidated)
                {
                    // With validation disabled, the last stored error is returned unchanged even
                    // though the box has changed.
                    if (!CanValidate)
                        return SourceError;

                    // Resetting the flag first makes a forced validation run only once; the reset
                    // raises a Source notification, which can query the indexer again.
                    if (ForceValidation)
                    {
                        ForceValidation = false;
                    }
                    Validate();
                    // Kept true while SourceError is assigned: that assignment raises a Source
                    // notification, and any indexer call it causes returns the new SourceError
                    // instead of validating again.
                    alreadyValidated = true;

                    SourceError = errors.ToString();
                    alreadyValidated = false;
                    return errors.ToString();
                }
            }
            return SourceError; //retorna o último erro
        }
    }

    /// <summary>
    /// Clears the buffer, runs the tag validators and then the additional validators on the current
    /// Source, and copies Source into Text only when no validator added an error, so Text keeps the
    /// last valid expression.
    /// </summary>
    public void Validate()
    {
        alreadyValidated = true;
        errors.Clear();
        OnValidateTagExpression(this.DataContext, Source, IsMTVItem, ref errors);
        OnAditionalValidateExpression();
        if (errors.Length == 0)
        {
            // Text now equals Source, so the Text changed callback finds nothing to copy back.
            Text = Source;
            alreadyValidated = false;
            return;
        }
        // Reset on both paths so later queries on this instance can validate again.
        alreadyValidated = false;
    }

    #endregion

    #region INotifyPropertyChanged Members

    PropertyChangedEventHandler propertyChangedHandler;

    /// <summary>
    /// Uses the same compare-and-swap loop as the validator events to combine or remove
    /// PropertyChanged subscribers.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            PropertyChangedEventHandler prev, combined, current;
            current = propertyChangedHandler;
            do
            {
                prev = current;
                combined = (PropertyChangedEventHandler)Delegate.Combine(prev, value);
                current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChangedHandler, combined, prev);
            } while (prev != current);
        }
        remove
        {
            PropertyChangedEventHandler prev, combined, current;
            current = propertyChangedHandler;
            do
            {
                prev = current;
                combined = (PropertyChangedEventHandler)Delegate.Remove(prev, value);
                current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChangedHandler, combined, prev);
            } while (prev != current);
        }
    }
    private void NotifyPropertyChanged(string propertyName)
    {
        if (this.propertyChangedHandler != null)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            propertyChangedHandler.Invoke(this, e);
        }
    }
    #endregion

    #region Controls
    /// <summary>
    /// Marks the box as changed so the next error query validates, then pushes the inner control's
    /// Valor binding to its source when that binding exists.
    /// </summary>
    private void Button_Click(object sender, RoutedEventArgs e)
    {
        isChanged = true;
        var bindExpression = TxtExpr.GetBindingExpression(PhiTextBox.ValorProperty);
        if (bindExpression != null)
        {
            bindExpression.UpdateSource();
        }
    }
    #endregion
}
