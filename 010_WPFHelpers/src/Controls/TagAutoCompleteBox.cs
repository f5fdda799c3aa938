/*
 * Wraps an inner AutoCompleteBox (acTextBox) so that, while an expression is typed, it can suggest
 * tag names, tag members, library functions, notification fields and tag groups, reading from
 * either the local tag maps or the viewer's tag managers depending on IsViewer. GetAcTagText and
 * GetTagUnderCaret scan the text around the caret to find where the word being completed starts,
 * and they record that position in OldCaretPos. The candidate builders turn that word into
 * AutoCompleteItem lists. acTextBox_SelectionChanged then splices the chosen item back into
 * OldDefinition at OldCaretPos and calls Populate again when the result ends with a dot, so member
 * suggestions follow at once. The Text dependency property is mirrored into acTextBox and
 * re-raised through tbTextChanged, and Ctrl+Space or Populate forces the list to refill.
 */
#region Imports

using Kernel.Tag;
using Kernel.Helpers;
using System.ComponentModel;
using System.Linq;                // To support List<>.Sort some-lambda-compare
using System;                     // StringSplitOptions
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ConfigSuite.AttributeHelper;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

#endregion

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Interaction logic for TagAutoCompleteBox.xaml
    /// </summary>
    public partial class TagAutoCompleteBox : UserControl, INotifyPropertyChanged
    {
        #region Declarations

        #region Variables

        #region Privates

        /// <summary>
        /// Fragment that the next accepted suggestion replaces: acTextBox_SelectionChanged escapes
        /// it into a regex pattern and afterwards stores the inserted word here.
        /// </summary>
        string OldText = "";
        /// <summary>
        /// Start index of the word being completed. GetAcTagText resets it to -1 and sets it to the
        /// position of the initiator or of the text start, and the selection handler starts its
        /// replacement search there and places the caret at this value plus the inserted length.
        /// </summary>
        int OldCaretPos;
        /// <summary>
        /// Full text that positions are measured against: GetTagUnderCaret cuts its result from it,
        /// and the selection handler rewrites it with the chosen word.
        /// </summary>
        string OldDefinition = "";
        /// <summary>
        /// Text after the latest edit; GetTagUnderCaret scans it when asked to, then shifts the end
        /// it finds by the length difference to OldDefinition.
        /// </summary>
        string NewText = "";

        /// <summary>
        /// True only while acTextBox_SelectionChanged rewrites Text, and cleared again before that
        /// handler calls Populate or UpdateValue.
        /// </summary>
        bool IsCompleting = false;

        /// <summary>
        /// True only for the duration of Populate's call to the populating handler.
        /// </summary>
        bool FindThisTag = false;

        private bool _AutoUpdate = false;
        private bool _UseTagInitiator = true;
        private bool _ShouldHighlightError = true;
        private bool _AcceptsOnlyTag = true;
        bool _IsTagGroup = false;

        /// <summary>
        /// Character classes matching any one character that cannot belong to a tag, so a match
        /// marks a boundary. Letters, digits, underscore, dot, brackets and comma never match. The
        /// first form also lets '@' through, and the second lets '#' through.
        /// </summary>
        string insideSquareBracketsExpression = "[^@A-Za-z0-9_\\.\\[,\\]]";
        /// <summary>
        /// Same class as the one above, but with '#' as the allowed initiator instead of '@';
        /// GetTagUnderCaret picks it when outsideBrackets is true.
        /// </summary>
        string outsideSquareBracketsExpression = "[^#A-Za-z0-9_\\.\\[,\\]]";

        char[] delimiters = { ' ', '+', '-', '*', '/', '(', ')', ';', '\r', '\n', '\t', '!', '[', ',' };

        /// <summary>
        /// Set by acTextBox_PreviewKeyDown on Delete or Backspace, except when a single character
        /// remains; GetTagUnderCaret then takes its deleting branch when mapping positions back to
        /// OldDefinition.
        /// </summary>
        bool IsDeleting = false;

        private bool _InsertBracketInVectors = true;

        /// <summary>
        /// Backing delegate of the SelectionChanged event; acTextBox_TextSelectionChanged invokes
        /// it directly.
        /// </summary>
        RoutedEventHandler _SelectionChanged;

        /// <summary>
        /// Backing delegate of tbTextChanged, invoked from the Text property callback with null
        /// event args.
        /// </summary>
        TextChangedEventHandler _TextboxTextChanged;

        /// <summary>
        /// Inner TextBox of acTextBox, captured in acTextBox_Loaded. It stays null until then, and
        /// the caret-based helpers return "" while it is null.
        /// </summary>
        TextBox _TextBox;

        bool _IsAlarmNotification = false;
        bool _HasRbsFacts = false;

        PropertyChangedEventHandler _PropertyChanged;

        #endregion

        #endregion

        #region Public

        /// <summary>
        /// Handles the event when autocomplete text is updated.
        /// </summary>
        public event RoutedEventHandler SelectionChanged
        {
            add
            {
                // Lock-free subscribe: combine the new handler with a snapshot and publish it with
                // CompareExchange only if the field still holds that snapshot; otherwise another
                // thread changed it, so retry from the value it holds now.
                RoutedEventHandler handler = _SelectionChanged;
                RoutedEventHandler check;
                do
                {
                    check = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref _SelectionChanged, (RoutedEventHandler)System.Delegate.Combine(check, value), check);
                } while (handler != check);
            }
            remove
            {
                // Same compare-exchange retry loop as subscribing, using Delegate.Remove; removing
                // a handler that was never added leaves the delegate unchanged.
                RoutedEventHandler handler = _SelectionChanged;
                RoutedEventHandler check;
                do
                {
                    check = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref _SelectionChanged, (RoutedEventHandler)System.Delegate.Remove(check, value), check);
                } while (handler != check);
            }
        }

        /// <summary>
        /// Event that is generated every time text box text has changed
        /// </summary>
        public event TextChangedEventHandler tbTextChanged
        {
            add
            {
                // Same compare-exchange retry loop as the SelectionChanged accessors, applied to
                // the tbTextChanged backing field.
                TextChangedEventHandler handler = _TextboxTextChanged;
                TextChangedEventHandler check;
                do
                {
                    check = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref _TextboxTextChanged, (TextChangedEventHandler)System.Delegate.Combine(check, value), check);
                } while (handler != check);
            }
            remove
            {
                TextChangedEventHandler handler = _TextboxTextChanged;
                TextChangedEventHandler check;
                do
                {
                    check = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref _TextboxTextChanged, (TextChangedEventHandler)System.Delegate.Remove(check, value), check);
                } while (handler != check);
            }
        }

        /// <summary>
        /// Main text box associated with this control
        /// </summary>
        public TextBox TextBox
        {
            get { 
                return _TextBox; 
            }
            set
            {
                _TextBox = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the AutoCompleteBox accepts library
        /// </summary>
        public bool AcceptsLib
        {
            get { 
                // Falls back to true while acTextBox does not exist yet; the setter is then
                // ignored, so values assigned before the markup loads are lost.
                return (ACBox != null) ? ACBox.AcceptsLib : true; 
            }
            set { 
                if (ACBox != null) ACBox.AcceptsLib = value; 
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the AutoCompleteBox has multi line text
        /// </summary>
        public bool AcceptsReturn
        {
            get {
                // Reports false and ignores assignments until acTextBox exists.
                if (ACBox != null) return ACBox.AcceptsReturn;
                return false;
            }
            set {
                if (ACBox != null) ACBox.AcceptsReturn = value;
            }
        }

        /// <summary>
        /// Defines if tags are started by the '@' or '#' initiator
        /// </summary>
        public bool UseTagInitiator  
        {
            get { return _UseTagInitiator; }
            set { _UseTagInitiator = value; }
        }

        /// <summary>
        /// Defines if the textbox will use the error sign if the tag is incorrect
        /// </summary>
        public bool ShouldHighlightError
        {
            get { return _ShouldHighlightError; }
            set { _ShouldHighlightError = value; }
        }

        /// <summary>
        /// Handler called when the focusable state of the inner text box changes
        /// </summary>
        public DependencyPropertyChangedEventHandler tbFocusableChanged
        {
            // Getter reads acTextBox while the setter goes through ACBox; both reach the same
            // field, because ACBox simply wraps acTextBox.
            get { return acTextBox.tbFocusableChanged; }
            set { ACBox.tbFocusableChanged = value; }
        }

        /// <summary>
        /// Defines if a selected suggestion is inserted with its full name
        /// </summary>
        public bool AcceptsOnlyITag
        {
            get { return _AcceptsOnlyTag; }
            set { _AcceptsOnlyTag = value; }
        }

        /// <summary>
        /// Defines if app is running on Viewer mode
        /// </summary>
        public bool IsViewer
        {
            get
            {
                // Read from the static ViewerTagManager on every access; it decides between
                // viewer-side and local tag sources in GetRootCandidates, GetMemberCandidates,
                // GetAllTags, GetTagUnderCaret and the selection handler.
                return Kernel.Tag.ViewerTagManager.IsRunning;
            }
        }

        /// <summary>
        /// Defines if the user is writing a tag group expression
        /// </summary>
        public bool IsTagGroup
        {
            get
            {
                return _IsTagGroup;
            }
            set
            {
                _IsTagGroup = value;
            }
        }

        /// <summary>
        /// Gets/Sets if the autocomplete subcontrol should be or not visible.
        /// </summary>
        /// <returns>true if the popup is visible; otherwise, false.</returns>
        public bool ShowPopup {
            get
            {
                return (ACBox != null) ? ACBox.ShowPopup : false;
            }
            set
            {
                // Hiding the popup also switches error highlighting off, even when acTextBox is
                // null; showing it again does not switch highlighting back on.
                if (!value)
                    ShouldHighlightError = false;

                if (ACBox == null)
                    return;

                ACBox.ShowPopup = value;

                if (value)
                    ACBox.OpenDropDown(true);
                else
                    ACBox.CloseDropDown(true);
            }
        }

        /// <summary>
        /// Defines if the components is being used for an Alarm notification expression
        /// </summary>

        public bool IsAlarmNotification
        {
            get { return _IsAlarmNotification; }
            set { _IsAlarmNotification = value; }
        }

        /// <summary>
        /// Defines if the expression may reference rule based system facts
        /// </summary>

        public bool HasRbsFacts
        {
            get { return _HasRbsFacts; }
            set { _HasRbsFacts = value; }
        }

        /// <summary>
        /// Defines if the text viewer is showing viewer' tags or not
        /// </summary>
        public bool ShowViewerTags
        {
            // Defaults to true while acTextBox is null.
            get { return (ACBox != null) ? ACBox.ShowViewerTags : true; }
            set { ACBox.ShowViewerTags = value; }
        }

        /// <summary>
        /// If true, square brackets will be shown at the suggestion list, when autocompleting a vector's index
        /// </summary>
        public bool InsertBracketInVectors
        {
            get { return _InsertBracketInVectors; }
            set { _InsertBracketInVectors = value; }
        }

        /// <summary>
        /// Subcomponents
        /// </summary>
        public AutoCompleteBox ACBox
        {
            get { return acTextBox; }
            set { acTextBox = value; }
        }

        /// <summary>
        /// The text to be inserted in textbox
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Set of TagType names to exclude. FilterRootCandidates and FilterMemberCandidates drop
        /// every candidate whose TagType is in the set they receive.
        /// </summary>
        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter",
                                        typeof(HashSet<string>),
                                        typeof(TagAutoCompleteBox),
                                        new FrameworkPropertyMetadata(new HashSet<string>(), TagAutoCompleteBox.FilterChanged)
            );

        public HashSet<string> Filter
        {
            get
            {
                return GetValue(FilterProperty) as HashSet<string>;
            }
            set
            {
                SetValue(FilterProperty, value);
            }
        }

        private static void FilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
        /// <summary>
        /// The text dependecy property which used to communicate with the Text property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
                                        typeof(string),
                                        typeof(TagAutoCompleteBox),
                                        new FrameworkPropertyMetadata(null,
                                            new PropertyChangedCallback((DependencyObject controle, DependencyPropertyChangedEventArgs e) =>
                                            {
                                                // On every change: raise PropertyChanged("Text"),
                                                // copy the value into the inner box, then raise
                                                // tbTextChanged with this control as sender and null
                                                // args, so subscribers must not dereference the
                                                // args.
                                                var control = (TagAutoCompleteBox)controle;
                                                control.NotifyChanged("Text");

                                                control.acTextBox.Text = control.Text;
                                                if (control._TextboxTextChanged != null)
                                                    control._TextboxTextChanged(controle, null);
                                            }))
                                        {
                                            // With an Explicit trigger, a two-way binding writes
                                            // back to its source only when code calls UpdateSource
                                            // on the binding expression, not on each keystroke.
                                            DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                                            BindsTwoWayByDefault = true
                                        }
            );

        /// <summary>
        /// Is the textbox readonly
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly",
                                        typeof(bool), 
                                        typeof(TagAutoCompleteBox),
                                        new FrameworkPropertyMetadata(false,
                                            new PropertyChangedCallback((DependencyObject controle, DependencyPropertyChangedEventArgs e) =>
                                            {
                                                // Only notifies listeners; the flag is not copied
                                                // into acTextBox here.
                                                var control = (TagAutoCompleteBox)controle;
                                                control.NotifyChanged("IsReadOnly");
                                            }
                                        ))
                                        {
                                            DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                                            BindsTwoWayByDefault = true
                                        }
            );

        #endregion

        #endregion

        #region Functions

        #region Overrides
        #endregion // Overrides

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TagAutoCompleteBox()
        {
            // Builds the markup-defined children, including acTextBox, that ACBox and most of the
            // properties read.
            InitializeComponent();
        }

        #endregion // Constructor

        #region Helpers

        /// <summary>
        /// Retrieves the tag word that's getting wrote
        /// </summary>
        /// <returns></returns>
        private string GetAcTagText()
        {
            // Returns the fragment from the start of the current tag up to the caret, or null when
            // the caret is not inside a tag, and leaves the start in OldCaretPos. Regex matches
            // run right to left, so the boundary nearest the caret is examined first. Example:
            // with initiators on and "x @Tank.Lev", the last word starts with '@', the first match
            // is '@' at 2, it follows the space delimiter, so OldCaretPos becomes 2 and
            // "@Tank.Lev" is returned.
            int nestedBracket, index;

            string s, word, newExpression, result;

            MatchCollection matches;

            OldCaretPos = -1;
            nestedBracket = 0;

            if (TextBox == null)
                return "";

            // Only the text before the caret is considered, so characters after the caret never
            // affect which word is completed.
            s = Text.Substring(0, TextBox.CaretIndex);

            if (UseTagInitiator)
            {
                word = s;
                // The word after the last space decides which initiator the pattern looks for.
                // Only that initiator and the brackets are matched; the other initiator counts as
                // a plain boundary.
                if (word.Contains(" "))
                    word = word.Substring(word.LastIndexOf(" ") + 1);

                if (word.StartsWith('@'.ToString()))
                    newExpression = "[@\\[\\]]|" + insideSquareBracketsExpression;
                else
                    newExpression = "[#\\[\\]]|" + insideSquareBracketsExpression;
            }
            else
                newExpression = "[\\[\\]]|" + insideSquareBracketsExpression;

            // Starting from the right, each match is a bracket, the chosen initiator or a boundary
            // character.
            matches = new Regex(newExpression, RegexOptions.RightToLeft).Matches(s);
            result = null;

            for (int i = 0; i < matches.Count; i++)
            {
                string value = matches[i].Value;

                if (value == "@" || value == "#")
                {
                    if (UseTagInitiator)
                    {
                        index = matches[i].Index;
                        // An initiator glued to a preceding word character, such as the '@' in
                        // "a@b", does not start a tag, so the whole lookup fails.
                        if (index != 0 && s.Substring(0, index).LastIndexOfAny(delimiters) != index - 1 && s[index - 1] != '[')
                            return null;

                        OldCaretPos = index;
                        result = s.Substring(OldCaretPos, s.Length - OldCaretPos);
                    }
                }
                else if (value == "[")
                {
                    if (UseTagInitiator)
                    {
                        // With initiators on, the caret sits inside an index. This loop balances
                        // brackets from the right and records in OldCaretPos the '@' of the vector
                        // that owns the open '['. The branch returns null in every case, so no
                        // word is completed there.
                        foreach (Match m in matches)
                        {
                            if (m.Value == "]")
                                nestedBracket++;
                            else if (m.Value == "[")
                                nestedBracket--;
                            else if (m.Value != "@")
                            {
                                if (nestedBracket == 0)
                                    return null;
                            }
                            else if (nestedBracket == -1 && (m.Index == 0 || s.Substring(0, m.Index).LastIndexOfAny(delimiters) == m.Index - 1 || s[m.Index - 1] == '['))
                            {
                                OldCaretPos = m.Index;
                                break;
                            }
                        }
                        return null;
                    }

                    // Without initiators, the open bracket is not treated as a boundary: the whole
                    // prefix is returned, starting at 0.
                    OldCaretPos = 0;
                    result = s;
                }
                else if (value == "]")
                {
                    // A closing bracket matters only when it is the last character before the
                    // caret or is followed by a dot, as in "@V[1]." where members of the indexed
                    // element are wanted.
                    if (matches[i].Index >= s.Length - 1 || s[matches[i].Index + 1] == '.')
                    {
                        if (UseTagInitiator)
                        {
                            // Counts brackets from the right. An '@' outside all brackets that
                            // starts a word ends the search. An '@' inside brackets that starts a
                            // word is kept as a tentative start, and a later outer one overrides
                            // it. A boundary character outside brackets means no tag. Example:
                            // "@V[1]." gives ']' (depth 1), '[' (depth 0), then '@' at 0, so
                            // OldCaretPos becomes 0 and the result is "@V[1].".
                            foreach (Match m in matches)
                            {
                                if (m.Value == "]")
                                {
                                    nestedBracket++;
                                    continue;
                                }

                                if (m.Value == "[")
                                {
                                    nestedBracket--;
                                    continue;
                                }

                                if (m.Value != "@")
                                {
                                    if (nestedBracket == 0)
                                        return null;
                                    continue;
                                }

                                bool validStart = m.Index == 0 || s.Substring(0, m.Index).LastIndexOfAny(delimiters) == m.Index - 1;

                                if (nestedBracket == 0)
                                {
                                    if (validStart || s[m.Index - 1] == '[')
                                    {
                                        OldCaretPos = m.Index;
                                        break;
                                    }
                                }
                                else if (nestedBracket > 0 && validStart)
                                    OldCaretPos = m.Index;
                            }

                            if (OldCaretPos < 0)
                                return null;

                            result = s.Substring(OldCaretPos, s.Length - OldCaretPos);
                        }
                        else
                        {
                            OldCaretPos = 0;
                            result = s;
                        }
                    }
                }
                else if (!UseTagInitiator)
                {
                    // Without initiators, the word begins just after the rightmost boundary match:
                    // "a+Tank" gives OldCaretPos 2 and "Tank".
                    OldCaretPos = matches[0].Index + 1;
                    result = s.Substring(OldCaretPos, s.Length - OldCaretPos);
                }

                // A candidate containing ".." or an inner space is rejected, and the loop moves on
                // to the next match further left.
                if (result != null && !result.Contains("..") && !result.Trim().Contains(" "))
                    return result;
            }

            // Without initiators and with no usable boundary, the whole text before the caret is
            // the word.
            if (!UseTagInitiator)
            {
                OldCaretPos = 0;
                return s;
            }

            return null;
        }

        /// <summary>
        /// Walks left from the caret while characters are letters, digits, '_', '.' or '#', then
        /// returns that run if a library or user-function name starts with it, or if it already
        /// contains such a name followed by a dot; otherwise returns "". Example: "x+Math.Ab"
        /// yields "Math.Ab" when "Math" is a library key. An empty run matches any key through
        /// StartsWith, so the result is "" either way.
        /// </summary>
        public string FindLib()
        {
            string text,
                finalText = "";

            int last;

            if (TextBox == null)
                return "";

            text = Text.Substring(0, TextBox.CaretIndex);

            for (last = text.Length - 1; last >= 0; last--)
            {
                Regex validate;
                validate = new Regex(@"^([A-Za-z0-9_.#])$");
                if (validate.IsMatch(text[last].ToString()))
                    finalText = finalText.Insert(0, text[last].ToString());
                else
                    break;
            }

            foreach (string lib in ZentaDexHelper.ZentaDexDictionary.Keys)
                if (lib.StartsWith(finalText) || finalText.Contains(lib + "."))
                    return finalText;

            // User functions are checked only when no entry of the library dictionary matched.
            foreach (string lib in ConfigHelper.AutoCompleteUserFunctions.Keys)
                if (lib.StartsWith(finalText) || finalText.Contains(lib + "."))
                    return finalText;

            return "";
        }

        private bool getTag(string text, int start, int end, ref Kernel.Tag.TagManager tagManager)
        {
            string item;
            object result;
            Kernel.Tag.ITypeString resultValue;

            item = text.Substring(start, end - start);

            if (item.StartsWith('@'.ToString()))
                item = item.Substring(1);

            if (item.Contains('['))
                item = item.Substring(0, item.IndexOf('['));

            resultValue = null;

            if (tagManager == null)
            {
                if (((Dictionary<string, object>)Kernel.Tag.TagManager.TagsMap).ContainsKey(item.ToUpper()))
                {
                    resultValue = ((Dictionary<string, object>)Kernel.Tag.TagManager.TagsMap)[item.ToUpper()] as Kernel.Tag.ITypeString;

                    if (resultValue is TagManager)
                    {
                        tagManager = resultValue as Kernel.Tag.TagManager;
                        return true;
                    }
                }

                // When the name is missing from the map, resultValue is still null and this test
                // fails, giving false.
                if (resultValue is AbstractVector && (resultValue as AbstractVector).Current is TagManager)
                {
                    tagManager = (resultValue as AbstractVector).Current as TagManager;
                    return true;
                }

                return false;
            }

            result = tagManager.Get(item);

            if (result is TagManager)
            {
                tagManager = result as Kernel.Tag.TagManager;
                return true;
            }

            if (result is AbstractVector && (result as AbstractVector).Current is TagManager)
            {
                tagManager = (result as AbstractVector).Current as TagManager;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Retrieves the tag written from the given position, adjusted to the last known text
        /// </summary>
        private string GetTagUnderCaret(int start, bool useNewText, bool outsideBrackets)
        {
            // Finds where the tag starting at start ends in NewText or OldDefinition, then returns
            // the matching span of OldDefinition; an empty span falls back to FindLib. The end is
            // where a boundary character appears, or, for vectors, where the index group closes
            // and no member path follows.
            string text, result, tag;
            int last = -1, nestedBracket, tagStart;
            bool closedVector;
            Match match;
            TagManager manager;

            if (useNewText)
                text = NewText;
            else
                text = OldDefinition;

            if (outsideBrackets)
                match = new Regex("[\\[\\]]|" + outsideSquareBracketsExpression).Match(text.Substring(start));
            else
                match = new Regex("[\\[\\]]|" + insideSquareBracketsExpression).Match(text.Substring(start));

            // No boundary after start means the tag runs to the end of the text.
            if (!match.Success)
                last = text.Substring(start).Length - 1;
            else if (match.Groups[0].Value == '['.ToString())
            {
                nestedBracket = 0;
                closedVector = false;
                tagStart = 0;
                manager = null;

                // The first boundary is '['. This loop walks segments: brackets are balanced,
                // anything inside an index is skipped, and a dot at depth 0 tries to descend into
                // a manager with getTag. If that fails, the prefix is checked as an existing tag
                // after SimplifyIndexes, and the loop stops when it is unknown. A new bracket
                // after a closed index, or any other boundary at depth 0, ends the tag.
                foreach (Match m in new Regex("[\\[\\]\\.]|" + insideSquareBracketsExpression).Matches(text.Substring(start)))
                {
                    if (m.Value == '['.ToString())
                    {
                        if (closedVector)
                        {
                            last = m.Index;
                            break;
                        }
                        nestedBracket++;
                    }
                    else if (m.Value == ']'.ToString())
                    {
                        if (closedVector)
                        {
                            last = m.Index - 1;
                            break;
                        }
                        nestedBracket--;
                        if (nestedBracket == 0)
                            closedVector = true;
                    }
                    else if (nestedBracket != 0)
                        continue;
                    else if (m.Value == '.'.ToString())
                    {
                        if (getTag(text, start + tagStart, start + m.Index, ref manager))
                        {
                            closedVector = false;
                            tagStart = m.Index + 1;
                            continue;
                        }

                        tag = SimplifyIndexes(text.Substring(start, m.Index));

                        if (IsViewer)
                        {
                            if (ViewerTagManager.GetTagProperty(tag, false) == null)
                                break;
                        }
                        else if (TagManager.GetITag(tag) == null)
                            break;
                    }
                    else
                    {
                        // A boundary character at depth 0 ends the tag just before it, but only
                        // for texts longer than two characters.
                        if (text.Length > 2)
                            last = m.Index - 1;
                        break;
                    }
                }

                // No end was found inside the loop, so the tag is taken to run to the end of the
                // text.
                if (last == -1)
                    last = text.Substring(start).Length - 1;
            }
            else if (match.Groups[0].Value == ']'.ToString())
                last = match.Groups[0].Index - 1;
            else if (text.Length > 1)
                last = match.Index - 1;

            // Both branches below shift the end by OldDefinition.Length - text.Length. Example:
            // OldDefinition "@Tank.Lev" (9) and NewText "@Tank.Leve" (10) with no boundary give
            // last 9, so the length is 9 + (9 - 10) + 1 = 9 and the result is "@Tank.Lev".
            if (text == OldDefinition)
                result = OldDefinition.Substring(start, last + 1);
            else if (IsDeleting)
                result = OldDefinition.Substring(start, last - (text.Length - OldDefinition.Length) + 1);
            else
                result = OldDefinition.Substring(start, last + (OldDefinition.Length - text.Length) + 1);

            if (string.IsNullOrEmpty(result))
                result = FindLib();

            return result;
        }

        /// <summary>
        /// Paints textbox's foreground red if tag is wrong.
        /// </summary>
        private void FindThisError(int pos, bool checkBrackets, string message, int selectionStart)
        {
            // Decides the text colour for the tag in message. Black is used when the tag exists
            // after index simplification, when pos is positive, or when bracket checking finds an
            // unclosed index or a message ending in ']'. Otherwise, if highlighting is enabled,
            // the text turns red, an exception-level entry is logged and the text box takes focus.
            // An empty message or a selectionStart of -1 leaves the colour untouched.
            int nestedBracket;
            bool found;

            if (message == "")
                return;

            if (selectionStart == -1)
                return;

            nestedBracket = 0;

            if (checkBrackets)
            {
                // Bracket depth of the whole message. Example: "Tank[1" ends at depth 1, which
                // counts as still being typed and stays black.
                foreach (Match m in new Regex("[\\[\\]]").Matches(message))
                {
                    if (m.Value == '['.ToString())
                        nestedBracket++;
                    else if (m.Value == ']'.ToString())
                        nestedBracket--;
                }
            }

            found = false;
            message = SimplifyIndexes(message);

            if (TagManager.GetITag(message) != null)
                found = true;

            if (found || pos > 0 || (checkBrackets && (nestedBracket > 0 || (nestedBracket == 0 && message.EndsWith(']'.ToString())))))
            {
                TextBox.Foreground = new SolidColorBrush(Colors.Black);
                return;
            }

            if (!ShouldHighlightError)
                return;

            TextBox.Foreground = new SolidColorBrush(Colors.Red);

            // The log entry is skipped for the one control whose Name is compared here.
            if (Name != "pacGExpr")
                Logger.Log(LogLevel.MessageSeverity.EXCEPTION, String.Format(StringTable.TagAutoCompleteBoxInvalidTag, message));

            TextBox.Focus();
        }

        /// <summary>
        /// Walks the path tag from segment 1 onward, starting at tempManager, using FindMember for
        /// each step. It stops at the first item that is neither a manager nor a vector of
        /// managers, when FindMember hands back the same object, or when it returns the vector's
        /// sample element. lastSearchIndex tells how many segments were consumed. Example: tag
        /// ["Tank","Level"] with the Tank manager makes one step, returns Level and sets
        /// lastSearchIndex to 1. A null start returns null with 0.
        /// </summary>
        private Kernel.Tag.ITypeString GetTag(Kernel.Tag.ITypeString tempManager, string[] tag, out int lastSearchIndex)
        {
            Kernel.Tag.ITypeString previous;

            lastSearchIndex = 0;

            while (lastSearchIndex < tag.Length - 1)
            {
                if (!(tempManager is TagManager) && !(tempManager is AbstractVector && (tempManager as AbstractVector).Current is TagManager))
                    return tempManager;

                previous = tempManager;
                tempManager = TagManager.FindMember(tempManager, tag[lastSearchIndex + 1], lastSearchIndex + 1);

                if (tempManager == previous)
                    return tempManager;

                if (previous is AbstractVector && tempManager == (previous as AbstractVector).getSample())
                    return tempManager;

                lastSearchIndex++;
            }

            return tempManager;
        }

        /// <summary>
        /// Rewrites every vector index of the expression keeping only its numeric positions
        /// </summary>
        private string SimplifyIndexes(string text)
        {
            // Rewrites each top-level bracket group, from left to right, so that it holds only the
            // parts that parse as integers, comma-separated. Example: "Tank[1, x][2].L" becomes
            // "Tank[1][2].L". A non-numeric index leaves empty brackets, so "V[i]" becomes "V[]".
            // An unclosed group cuts the text just after its '['.
            string result = text, indexes;
            int searchStart = 0, open, close, nestedBracket, value;
            string[] parts;

            while (searchStart < result.Length)
            {
                if (!result.Substring(searchStart).Contains('['))
                    return result;

                open = searchStart + result.Substring(searchStart).IndexOf('[');
                nestedBracket = 0;
                close = -1;

                // Finds the bracket that closes the first '[' at or after searchStart by counting
                // depth, so nested indexes stay inside the group.
                foreach (Match m in new Regex("[\\[\\]]").Matches(result.Substring(searchStart)))
                {
                    if (m.Value == '['.ToString())
                        nestedBracket++;
                    else if (m.Value == ']'.ToString())
                    {
                        nestedBracket--;
                        if (nestedBracket == 0)
                        {
                            close = searchStart + m.Index;
                            break;
                        }
                    }
                }

                if (close == -1)
                    return result.Substring(0, open + 1);

                indexes = result.Substring(open, close - open + 1);
                parts = indexes.Split(',');
                indexes = "[";

                for (int i = 0; i < parts.Length; i++)
                {
                    if (parts[i].Contains("["))
                        parts[i] = parts[i].Replace("[", "");

                    if (parts[i].Contains("]"))
                        parts[i] = parts[i].Replace("]", "");

                    if (int.TryParse(parts[i], out value))
                        indexes += (indexes == "[" ? "" : ",") + value.ToString();
                }

                indexes += "]";

                // Replaces one occurrence of the original group text with the rebuilt one, then
                // resumes scanning just after the rebuilt group.
                result = new Regex(Regex.Escape(result.Substring(open, close - open + 1))).Replace(result, indexes, 1);
                searchStart = open + indexes.Length;
            }

            return result;
        }

        /// <summary>
        /// Forces the suggestion list to be populated
        /// </summary>
        public void Populate()
        {
            // The flag is raised only around the populating call, which receives this control as
            // sender and null args.
            FindThisTag = true;
            acTextBox_Populating(this, null);
            FindThisTag = false;
        }

        /// <summary>
        /// Gets the root candidates and, when a non-empty filter is given, keeps only those whose
        /// TagType is not in it; a null or empty filter returns the list unchanged.
        /// </summary>
        private List<AutoCompleteItem> FilterRootCandidates(string myWord, string word, bool insideBracket, HashSet<string> filter = null)
        {
            List<AutoCompleteItem> result = GetRootCandidates(myWord, word, insideBracket);

            List<AutoCompleteItem> filtered = new List<AutoCompleteItem>();
            if (filter != null && filter.Count > 0)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    if (!filter.Contains(result[i].TagType))
                    {
                        filtered.Add(result[i]);
                    }
                }
            }
            else return result;            

            return filtered;
        }

        /// <summary>
        /// Case-insensitive prefix match of the typed word against four fixed notification fields,
        /// so "#va" gives "#value" and "#" gives all four; a null or empty word gives an empty
        /// list.
        /// </summary>
        private List<AutoCompleteItem> GetNotificationFieldCandidates(string myWord)
        {
            List<AutoCompleteItem> result = new List<AutoCompleteItem>();

            if (!string.IsNullOrEmpty(myWord))
            {
                if ("#message".ToUpper().StartsWith(myWord.ToUpper()))
                {
                    result.Add(new AutoCompleteItem("#message"));
                }

                if ("#name".ToUpper().StartsWith(myWord.ToUpper()))
                {
                    result.Add(new AutoCompleteItem("#name"));
                }

                if ("#type".ToUpper().StartsWith(myWord.ToUpper()))
                {
                    result.Add(new AutoCompleteItem("#type"));
                }

                if ("#value".ToUpper().StartsWith(myWord.ToUpper()))
                {
                    result.Add(new AutoCompleteItem("#value"));
                }
            }

            return result;
        }

        private List<AutoCompleteItem> GetRootCandidates(string myWord, string word, bool insideBracket)
        {
            // Viewer mode reads names from the viewer's managers, and local mode reads the global
            // TagsMap.
            if (IsViewer)
                return GetViewerTagCandidates(myWord, word, insideBracket);
            else
                return GetTagCandidates(myWord, word, insideBracket);

        }

        private List<AutoCompleteItem> GetTagGroupCandidates(string myWord)
        {
            List<AutoCompleteItem> list = new List<AutoCompleteItem>();

            // Each name that TagManager.GetTagsGroup returns for the word becomes one suggestion,
            // in the order it is returned.
            foreach (string array in TagManager.GetTagsGroup(myWord))
            {
                AutoCompleteItem a = new AutoCompleteItem(array);
                list.Add(a); 
            }

            return list;
        }

        /// <summary>
        /// Unlike FilterRootCandidates, any non-null filter, even an empty one, goes through the
        /// copy loop; an empty set simply keeps every item.
        /// </summary>
        private List<AutoCompleteItem> FilterMemberCandidates(string myWord, string currentTag, string newText, string[] tag, string[] tagName, HashSet<string> filter = null, bool isViewer = false)
        {
            List<AutoCompleteItem> result = GetMemberCandidates(myWord, currentTag, newText, tag, tagName, isViewer);

            List<AutoCompleteItem> filtered = new List<AutoCompleteItem>();
            if (filter != null)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    if (!filter.Contains(result[i].TagType))
                    {
                        filtered.Add(result[i]);
                    }
                }
            }
            else return result;

            return filtered;
        }

        private List<AutoCompleteItem> GetMemberCandidates(string myWord, string currentTag, string newText, string[] tag, string[] tagName, bool isViewer)
        {
            // The IsViewer property, meaning the viewer is running, wins first. Otherwise the
            // isViewer argument together with HasRbsFacts selects fact columns. In every other
            // case tag members are used, and isViewer is passed on to pick the '#' prefix. Each
            // list is sorted.
            if (IsViewer)
            {
                return Sort(GetViewerTagMemberCandidates(myWord, currentTag, newText, tag, tagName));
            }
            else if (isViewer && HasRbsFacts)
            {
                return Sort(GetFactCandidates(myWord, currentTag, newText, tag, tagName));
            }
            else
            {
                return Sort(GetTagMemberCandidates(myWord, currentTag, newText, tag, tagName, isViewer: isViewer));
            }
        }

        private List<AutoCompleteItem> GetTagCandidates(string myWord, string word, bool insideBracket)
        {
            // An empty myWord lists every tag; otherwise AtomicName must start with word, ignoring
            // case. Inside an index the '@' initiator is prepended, because a nested tag there
            // needs it.
            List<AutoCompleteItem> candidates = new List<AutoCompleteItem>();
            List<object> values = ((Dictionary<string, object>)TagManager.TagsMap).Values.ToList();

            for (int i = 0; i < values.Count; i++)
            {
                ITypeString var = values[i] as ITypeString;
                if (myWord.Length == 0 || var.AtomicName.ToUpper().StartsWith(word.ToUpper()))
                {
                    if (insideBracket)
                        candidates.Add(new AutoCompleteItem("@" + var.AtomicName, var.GetType(), var.StringType));
                    else
                        candidates.Add(new AutoCompleteItem(var.AtomicName, var.GetType(), var.StringType));
                }
            }

            return candidates;
        }
        private List<AutoCompleteItem> GetTagMemberCandidates(string myWord, string currentTag, string newText, string[] tag, string[] tagName, bool isViewer = false)
        {
            List<AutoCompleteItem> candidates = new List<AutoCompleteItem>();
            bool lastVector = false;

            ITypeString tempManager = null;
            // Screen tags are keyed without their '#', so the initiator is stripped before the
            // lookup.
            string currentTag2 = myWord;
            if (myWord.StartsWith('#'.ToString()))
            {
                currentTag2 = currentTag2.Substring(1);
            }

            if (!isViewer && ((Dictionary<string, object>)TagManager.TagsMap).ContainsKey(myWord.ToUpper()))
                tempManager = ((Dictionary<string, object>)TagManager.TagsMap)[myWord.ToUpper()] as ITypeString;
            else if (ConfigHelper.AutoCompleteScreenTags.ContainsKey(currentTag2))
            {
                string auxTant = ConfigHelper.AutoCompleteScreenTags[currentTag2].ToUpper();
                if (auxTant.Contains('\\'))
                {
                    // Type names with backslashes are normalised to slashes before the UDT lookup.
                    auxTant = auxTant.Replace('\\', '/');
                }
                if (TagManager.UDTs.ContainsKey(auxTant))
                {
                    tempManager = TagManager.UDTs[auxTant];
                }
                else
                {
                    // A screen tag typed as a primitive gets a fresh tag of that kind, so its
                    // properties can be listed; any other unknown type leaves tempManager null.
                    switch (auxTant)
                    {
                        case "STRING":
                            tempManager = TagFactory.CreateTag(EnumTagType.STRING) as ITypeString;
                            break;
                        case "INTEGER":
                            tempManager = TagFactory.CreateTag(EnumTagType.INTEGER) as ITypeString;
                            break;
                        case "BOOLEAN":
                            tempManager = TagFactory.CreateTag(EnumTagType.BOOLEAN) as ITypeString;
                            break;
                        case "FLOAT":
                            tempManager = TagFactory.CreateTag(EnumTagType.FLOAT) as ITypeString;
                            break;
                        case "DATETIME":
                            tempManager = TagFactory.CreateTag(EnumTagType.DATETIME) as ITypeString;
                            break;
                    }
                }
            }

            int lastSearchIndex;
            ITypeString switchList = GetTag(tempManager, tagName, out lastSearchIndex);

            if (switchList == null || tag.Length == 0)
            {
                // When the path cannot be resolved, a screen tag falls back to its root type, and
                // anything else gets no suggestions.
                if (ConfigHelper.AutoCompleteScreenTags.ContainsKey(currentTag2))
                {
                    switchList = tempManager;
                }
                else
                {
                    return candidates;
                }
            }
            string lastComponent = tag[tag.Length - 1];

            if (switchList is AbstractVector || (switchList is TagManager && (switchList as TagManager).AtomicName.Contains('[')))
            {
                lastVector = true;
            }

            // The segment where the walk stopped is the last one written, so the path resolved to
            // its end and the word is already complete: nothing is suggested.
            if (!string.IsNullOrEmpty(lastComponent) && tag[lastSearchIndex].ToUpper() == lastComponent.ToUpper())
            {
                return candidates;
            }

            // A vector offers members only once its index has been written, with both brackets
            // present, in the segment where the walk stopped; a bare vector name gets no
            // suggestions.
            if (lastVector && tag[lastSearchIndex].Contains('[') && tag[lastSearchIndex].Contains(']'))
            {
                lastVector = false;
            }
            else if (lastVector)
            {
                return candidates;
            }

            if (switchList is TagManager || (switchList is AbstractVector && ((switchList as AbstractVector).Current is TagManager)))
            {
                List<ITypeString> temp = null;

                if (switchList is TagManager)
                {
                    temp = new List<ITypeString>();
                    foreach (var item in (switchList as TagManager).Tags)
                    {
                        temp.Add(item as ITypeString);
                    }
                }
                else
                {
                    temp = new List<ITypeString>();

                    foreach (var item in (switchList as AbstractVector))
                        temp.Add(item as ITypeString);
                }

                if (temp != null)
                {
                    foreach (ITypeString val in temp)
                    {
                        // The candidate's full dotted name is compared with the typed text
                        // ignoring case; '#' is used in viewer or screen mode and '@' otherwise.
                        if ((currentTag + '.' + val.AtomicName).ToUpper().StartsWith(newText.ToUpper()))
                        {
                            string toAdd = "";

                            if (isViewer)
                            {
                                toAdd = '#' + currentTag + '.' + val.AtomicName;
                            }
                            else
                            {
                                toAdd = '@' + currentTag + '.' + val.AtomicName;
                            }

                            candidates.Add(new AutoCompleteItem(toAdd, val.GetType(), val.StringType));
                        }
                    }
                }
            }
            else
            {
                // More than two segments beyond where the walk stopped means the text goes deeper
                // than a leaf's own properties, so nothing is offered.
                if (tag.Length - lastSearchIndex > 2)
                {
                    lastVector = false;
                    return candidates;
                }


                if (switchList != null)
                {
                    Type type = switchList.GetType();
                    if (switchList is AbstractVector)
                    {
                        // For a vector leaf, the properties listed are those of its current
                        // element's type.
                        type = (switchList as AbstractVector).Current.GetType();
                    }
                    candidates = getCandidatesByType(type, currentTag, lastComponent, isViewer);
                }
            }

            return candidates;
        }
        private List<AutoCompleteItem> GetViewerTagCandidates(string myWord, string word, bool insideBracket)
        {
            List<AutoCompleteItem> candidates = new List<AutoCompleteItem>();
            foreach (var item in ViewerTagManager.RetrieveAllManagersNames().ToList())
            {
                // When this control is a PhiTextBox, managers in its blocked list are skipped. The
                // check uses the name upper-cased, with slashes turned into backslashes.
                if (!(this is PhiTextBox) || !((PhiTextBox)this).BlockedTagDocuments.Contains(item.Replace("/", "\\").ToUpper()))
                {
                    Dictionary<string, string> valuesName = ViewerTagManager.RetrieveTagsNameTypeByManager(item, false);
                    foreach (var valueName in valuesName)
                    {
                        var name = valueName.Key;
                        if (myWord.Length == 0 || name.ToUpper().StartsWith(word.ToUpper()))
                        {
                            string type = valueName.Value;
                            if (insideBracket)
                            {
                                candidates.Add(new AutoCompleteItem("@" + name, type));
                            }
                            else
                            {
                                candidates.Add(new AutoCompleteItem(name, type));
                            }
                        }
                    }
                }
            }
            return candidates;
        }
        private List<AutoCompleteItem> GetFactCandidates(string myWord, string currentTag, string newText, string[] tag, string[] tagName)
        {
            List<AutoCompleteItem> result = new List<AutoCompleteItem>();

            IFact fact;

            // The fact is found by the exact root word. Each column becomes "word.column", and it
            // is kept when it starts with newText, with case mattering.
            if (Kernel.Helpers.AutoCompleteHelper.AutoCompleteFacts.TryGetValue(myWord, out fact))
            {
                foreach (var m in fact.ColumnInfos)
                {
                    string tagName1;

                    tagName1 = myWord + '.' + m.Name;

                    if (tagName1.StartsWith(newText))
                    {
                        int nextDot;

                        // Only the next path level is offered. Example: word "F", newText "F.A"
                        // and column "Alpha.X" give "F.Alpha.X", which is cut at the dot after
                        // index 3 to give "#F.Alpha". Duplicate cut names are added once.
                        nextDot = tagName1.IndexOf('.', newText.Length);

                        if (nextDot >= 0)
                            tagName1 = tagName1.Substring(0, nextDot);

                        if (result.FirstOrDefault(c => c.Name == '#' + tagName1) == null)
                            result.Add(new AutoCompleteItem("#" + tagName1, m.Type));
                    }
                }
            }


            return result;
        }
        private List<AutoCompleteItem> GetViewerTagMemberCandidates(string myWord, string currentTag, string newText, string[] tag, string[] tagName)
        {
            List<AutoCompleteItem> candidates = new List<AutoCompleteItem>();

            if (tag.Length == 0)
                return candidates;

            // No suggestions when the tag's document is blocked for this PhiTextBox.
            string managerName = ViewerTagManager.GetManagerNameFromTagName(currentTag);

            if (managerName != null && this is PhiTextBox && ((PhiTextBox)this).BlockedTagDocuments.Contains(managerName.Replace("/", "\\").ToUpper()))
                return candidates;

            string type = "";
            string[] members = ViewerTagManager.GetTagMembers(currentTag);
            string lastComponent = tag[tag.Length - 1];

            // Without members, currentTag's own shown properties are listed. That happens when its
            // type differs from the root's and newText has at most three dot-separated parts, or
            // when the types match and the text is not exactly currentTag followed by a dot, with
            // currentTag a direct child of myWord. A type string that WPFHelper cannot map gives
            // no suggestions.
            if (members.Length == 0)
            {
                bool valid = ViewerTagManager.GetTagType(myWord) != ViewerTagManager.GetTagType(currentTag);
                if (valid && (newText.Split('.').Count() <= 3) || !valid && (newText != currentTag + '.' || currentTag != myWord + '.' + currentTag.Split('.').Last()))
                {
                    type = ViewerTagManager.GetTagType(currentTag);

                    Type t = WPFHelper.GetTypeFromTagType(type);
                    if (t != null)
                        candidates = getCandidatesByType(t, currentTag, lastComponent);
                }
            }
            else
            {
                // Spaces are removed from both sides before a case-insensitive prefix test; an
                // empty member name always passes.
                foreach (string member in members)
                {
                    string member2 = member.Replace(" ", "");
                    newText = newText.Replace(" ", "");
                    if (member2.Length == 0 || member2.ToUpper().StartsWith(newText.ToUpper()))
                    {
                        type = ViewerTagManager.GetTagType(member);
                        candidates.Add(new AutoCompleteItem(member, type));
                    }
                }
            }

            return candidates;
        }
        private List<object> GetAllTags()
        {

            // Local mode returns the objects of the global TagsMap directly.
            if (!IsViewer)
                return ((Dictionary<string, object>)TagManager.TagsMap).Values.ToList();

            List<object> list = new List<object>();
            foreach (string dic in ViewerTagManager.RetrieveAllManagersNames().ToList())
            {
                // Viewer mode collects, for every manager not blocked for a PhiTextBox, the Tag
                // object of each of its tags that has a property record.
                if (!(this is PhiTextBox) || !((PhiTextBox)this).BlockedTagDocuments.Contains(dic.Replace("/", "\\").ToUpper()))
                { 
                    string[] values = ViewerTagManager.RetrieveTagsNameByManager(dic, false);

                    foreach (var value in values)
                    {
                        var name = value;
                        if (name.Contains('/'))
                        {
                            name = name.Split('/')[1];
                        }

                        ViewerTagManager.GetTagType(value);

                        string[] members = ViewerTagManager.GetTagMembers(value);

                        if (members.Length > 0)
                        {
                            _ = ViewerTagManager.GetTagProperty(members[0], false).Tag;
                        }

                        ViewerTagManager.RetrieveAllTagsName(true);
                        ViewerTagManager.RetrieveTagsNameByManager(dic, true);
                        ViewerTagManager.RetrieveTagsNameByManager(dic, false);

                        ITagProperty tagProperty = ViewerTagManager.GetTagProperty(value, false);

                        if (tagProperty != null)
                            list.Add(tagProperty.Tag);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Lists the properties of a type that are shown on the tag viewer as suggestions.
        /// </summary>
        /// <param name="type">the type whose properties are listed</param>
        /// <param name="currentTag">the tag that owns the properties</param>
        /// <param name="lastComponent">the start of the property name already written</param>
        /// <param name="isScreenTag">a flag to use the '#' initiator rather than '@'</param>
        public List<AutoCompleteItem> getCandidatesByType(Type type, string currentTag, string lastComponent, bool isScreenTag = false)
        {
            // Lists public instance properties marked to be shown on the tag viewer whose names
            // start with lastComponent, ignoring case; an empty lastComponent matches all. Only
            // properties of type bool become suggestions. Example: a bool property Enabled,
            // currentTag "Pump" and lastComponent "en" give "@Pump.Enabled", or "#Pump.Enabled"
            // for screen tags.
            List<AutoCompleteItem> candidates = new List<AutoCompleteItem>(); ;
            //Iterate through all properties of that type
            foreach (var field in type.GetProperties(System.Reflection.BindingFlags.Public |
                                                        System.Reflection.BindingFlags.Instance))
            {
                ShowOnTagViewerAttribute caAttribute = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(type, field, true);
                if (caAttribute != null && caAttribute.Show)
                {
                    // If the component name matches what has been searched, output Tag and Type
                    if (lastComponent.Length == 0 || field.Name.ToUpper().StartsWith(lastComponent.ToUpper()))
                    {
                        if (field.PropertyType == typeof(bool))
                            if (isScreenTag)
                                candidates.Add(new AutoCompleteItem("#" + currentTag + "." + field.Name, field.PropertyType));
                            else
                                candidates.Add(new AutoCompleteItem("@" + currentTag + "." + field.Name, field.PropertyType));
                    }
                }
            }
            return candidates;
        }

        /// <summary>
        /// Case-sensitive matching over three sources. Library and user-function names that extend
        /// myWord are suggested. Once myWord contains "name.", that name's functions whose full
        /// "name.func" extends myWord are listed, and scanning of that dictionary stops. Screen
        /// tags are matched by name only. Example: "Ma" with a library "Math" gives "Math", and
        /// "Math.S" with a function "Sqrt" gives "Math.Sqrt".
        /// </summary>
        private List<AutoCompleteItem> GetLibraryCandidates(string myWord)
        {
            List<AutoCompleteItem> candidates = new List<AutoCompleteItem>();

            foreach (string lib in ZentaDexHelper.ZentaDexDictionary.Keys)
            {
                if (lib.StartsWith(myWord) && lib != myWord)
                {
                    candidates.Add(new AutoCompleteItem(lib));
                }
                else if (myWord.Contains(lib + '.'))
                {
                    List<string> funcs = new List<string>();
                    ZentaDexHelper.ZentaDexDictionary.TryGetValue(lib, out funcs);
                    foreach (string func in funcs)
                    {
                        if ((lib + '.' + func).StartsWith(myWord))
                        {
                            candidates.Add(new AutoCompleteItem(lib + '.' + func));
                        }
                    }
                    // The break leaves only the current dictionary's loop; user functions and
                    // screen tags are still scanned afterwards.
                    break;
                }
            }

            foreach (string lib in ConfigHelper.AutoCompleteUserFunctions.Keys)
            {
                if (lib.StartsWith(myWord) && lib != myWord)
                {
                    candidates.Add(new AutoCompleteItem(lib));
                }
                else if (myWord.Contains(lib + '.'))
                {
                    List<string> funcs = new List<string>();
                    ConfigHelper.AutoCompleteUserFunctions.TryGetValue(lib, out funcs);
                    foreach (string func in funcs)
                    {
                        if ((lib + '.' + func).StartsWith(myWord))
                        {
                            candidates.Add(new AutoCompleteItem(lib + '.' + func));
                        }
                    }
                    break;
                }
            }

            foreach (string var in ConfigHelper.AutoCompleteScreenTags.Keys)
            {
                if (var.StartsWith(myWord) && var != myWord)
                {
                    candidates.Add(new AutoCompleteItem(var));
                }

            }

            return Sort(candidates);

        }

        /// <summary>
        /// Orders items descending by AutoCompleteItem's own comparison; the query is enumerated
        /// inside the try, so if ordering throws, the input list is returned as it was.
        /// </summary>
        public List<AutoCompleteItem> Sort(List<AutoCompleteItem> collection)
        {
            try
            {
                return new List<AutoCompleteItem>(from i in collection orderby i descending select i);
            }
            catch (Exception)
            {
                return collection;
            }
        }

        #endregion //Helpers

        #region Events

        /// <summary>
        /// Called when [selection changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs" /> instance containing the event data.</param>
        public void acTextBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Splices the chosen suggestion into the text. Only the first added item is used, and
            // null items or items with an empty Name are ignored.
            AutoCompleteItem selected;
            Regex replace;
            string word;

            if (e.AddedItems.Count > 0)
            {
                selected = e.AddedItems[0] as AutoCompleteItem;

                if (selected == null)
                    return;

                if (selected.Name == "")
                    return;

                // The pattern is the escaped old fragment. Replace below changes only its first
                // occurrence at or after OldCaretPos. Example: OldDefinition "x+@Ta", OldText
                // "@Ta", OldCaretPos 2 and word "@Tank" give "x+@Tank" with the caret at 7.
                replace = new Regex(Regex.Escape(OldText));
                IsCompleting = true;

                if (AcceptsOnlyITag)
                    word = selected.GetFullName(InsertBracketInVectors);
                else
                    word = selected.Name;

                //Remove SpaceinsertOnComplete, if necessary
                try
                {
                    // The inner box's one-shot request for a trailing space is consumed here and
                    // reset, and any exception while reading or clearing it is ignored.
                    if (acTextBox.InsertSpaceOnComplete)
                    {
                        word += " ";
                        acTextBox.InsertSpaceOnComplete = false;
                    }
                }
                catch { }

                // In viewer mode the suggestion replaces the whole text rather than just the
                // fragment.
                if (IsViewer)
                    Text = word;
                else
                    Text = replace.Replace(OldDefinition, word, 1, OldCaretPos);

                // Setting Text has already run the Text callback, which copies into acTextBox and
                // raises tbTextChanged while IsCompleting is true. Here the bookkeeping is updated
                // so the next completion starts from the new text.
                OldDefinition = Text;
                OldText = word;
                acTextBox.Text = Text;

                if (acTextBox.TextBox != null)
                {
                    acTextBox.TextBox.SelectionStart = acTextBox.Text.Length;
                    acTextBox.TextBox.CaretIndex = OldCaretPos + word.Length;
                }

                IsCompleting = false;

                // A trailing dot means a manager was just chosen, so its members are listed at
                // once, and the value update is skipped this time.
                if (acTextBox.Text.EndsWith("."))
                {
                    Populate();
                    return;
                }

                PhiTextBox me = this as PhiTextBox;

                if (me != null)
                {
                    // Any other completed value is pushed on at once when the control is a
                    // PhiTextBox.
                    me.UpdateValue();
                }
            }
        }

        private void acTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Captures the inner TextBox once the template exists; before this, caret-based
            // helpers see null.
            _TextBox = acTextBox.TextBox;

            if (acTextBox.TextBox == null)
                return;

            // The tooltip mirrors the text present at load time and is cleared when the text is
            // empty.
            if (!string.IsNullOrEmpty(acTextBox.TextBox.Text))
                TextBox.ToolTip = acTextBox.TextBox.Text;
            else
                acTextBox.TextBox.ToolTip = null;
        }

        private void acTextBox_TextSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Re-raises the inner box's text-selection change as this control's SelectionChanged,
            // with this control as sender.
            if (_SelectionChanged != null)
                _SelectionChanged(this, e);
        }

        /// <summary>
        /// Handles text deletion and the Ctrl+Space shortcut that shows the suggestions
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        private void acTextBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Delete always counts, while Backspace counts only when the inner box has text. The
            // key is not marked handled, so the edit itself still happens.
            if (e.Key == Key.Delete || (e.Key == Key.Back && acTextBox.TextBox != null && acTextBox.TextBox.Text.Length > 0))
            {
                // With one character left the deletion empties the box, so any red error colour is
                // reset to black instead of marking a deletion.
                if (TextBox != null && TextBox.Text.Length == 1)
                    TextBox.Foreground = new SolidColorBrush(Colors.Black);
                else
                    IsDeleting = true;

                return;
            }

            // Only Ctrl alone counts as a modifier, so Ctrl+Shift+Space does not open the list.
            if (ModifierKeys.Control != e.KeyboardDevice.Modifiers)
                return;

            if (e.Key != Key.Space)
                return;

            Populate();
            // Marking the event handled keeps the space from being inserted into the text.
            e.Handled = true;
        }

        #region INotify Implementation

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same compare-exchange retry loop as the other events, on the PropertyChanged
                // backing field.
                PropertyChangedEventHandler handler = _PropertyChanged;
                PropertyChangedEventHandler check;
                do
                {
                    check = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, (PropertyChangedEventHandler)System.Delegate.Combine(check, value), check);
                } while (handler != check);
            }
            remove
            {
                PropertyChangedEventHandler handler = _PropertyChanged;
                PropertyChangedEventHandler check;
                do
                {
                    check = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, (PropertyChangedEventHandler)System.Delegate.Remove(check, value), check);
                } while (handler != check);
            }
        }

        private void NotifyChanged(string propname)
        {
            // Raised only when someone subscribes; the event is used for the Text and IsReadOnly
            // dependency properties.
            if (_PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propname);
                _PropertyChanged(this, e);
            }
        }

        #endregion
        #endregion //Events        

        #endregion
    }
}
