/*
 * Wraps an AutoCompleteBox (acTextBox) in a user control that suggests tag names, tag members,
 * screen tags, rule facts, notification keywords and library functions as the user types. Each
 * populate pass runs acTextBox_Populating. It reads the text before the caret, finds the tag being
 * typed and builds a sorted candidate list from TagManager or ViewerTagManager, depending on
 * IsViewer. It then inline-completes the first candidate and selects the added remainder.
 * acTextBox_SelectionChanged writes a chosen item back into Text at tagStartIndex. The fields
 * currentText, previousText, currentTag and tagStartIndex carry state between these handlers, and
 * ignorePopulating makes populate events raised by the control's own text writes return at once.
 */
namespace WPFHelpers.Controls
{
	using ConfigSuite.AttributeHelper;
	using ConfigSuite.Configuration;
	using ConfigSuite.Internationalization;
	using Kernel.Helpers;
	using Kernel.RuleBasedSystem;
	using Kernel.Tag;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Media;

	public partial class TagAutoCompleteBox : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds tag type strings to leave out of suggestions; GetFilteredTags and
		/// GetFilteredMembers drop items whose TagType is in the set. The HashSet given as the
		/// metadata default is one instance shared by every control that has not set its own.
		/// </summary>
		public static readonly DependencyProperty FilterProperty = DependencyProperty.Register(
			"Filter",
			typeof(HashSet<string>),
			typeof(TagAutoCompleteBox),
			new FrameworkPropertyMetadata(new HashSet<string>(), new PropertyChangedCallback(OnFilterChanged)));

		/// <summary>
		/// Binds two-way by default, but with an Explicit trigger the bound source only receives
		/// the value when UpdateSource is called on the binding expression; new values reach
		/// acTextBox through OnTextPropertyChanged.
		/// </summary>
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
			"Text",
			typeof(string),
			typeof(TagAutoCompleteBox),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnTextPropertyChanged))
			{
				DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
				BindsTwoWayByDefault = true
			});

		/// <summary>
		/// Its change callback only raises PropertyChanged for bindings on this control.
		/// </summary>
		public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
			"IsReadOnly",
			typeof(bool),
			typeof(TagAutoCompleteBox),
			new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsReadOnlyChanged))
			{
				DefaultUpdateSourceTrigger = UpdateSourceTrigger.Explicit,
				BindsTwoWayByDefault = true
			});

		/// <summary>
		/// Tag text found at tagStartIndex by the last populate pass or set by the last chosen
		/// completion; the selection handler replaces this text in the box.
		/// </summary>
		private string currentTag;

		/// <summary>
		/// Index in Text where the tag being completed begins, or -1 when no tag was found before
		/// the caret; populate skips inline completion while it is negative.
		/// </summary>
		private int tagStartIndex;

		/// <summary>
		/// Text as read at the start of the current populate pass, refreshed after each write back.
		/// </summary>
		private string currentText;

		/// <summary>
		/// Text of the previous pass; ExtractTag can measure the tag in it and widen the result by
		/// how much currentText has grown since.
		/// </summary>
		private string previousText;

		/// <summary>
		/// Set while this control writes Text itself, so a Populating event raised during that
		/// write returns at once instead of running another pass.
		/// </summary>
		private bool ignorePopulating;

		/// <summary>
		/// Passed to the helper that finds the tag before the caret; for the control named
		/// DataWatcherTag it is overridden for a single lookup.
		/// </summary>
		private bool useTagInitiator;

		private bool shouldHighlightError;

		/// <summary>
		/// When set, a chosen item is inserted by its full name rather than its bare name.
		/// </summary>
		private bool acceptsOnlyITag;

		private bool isTagGroup;

		/// <summary>
		/// Matches any character that cannot be part of an '@' tag; ExtractTag ends the tag at the
		/// first match.
		/// </summary>
		private string tagSeparatorPattern;

		/// <summary>
		/// Same as the tag pattern, but with '#' as the marker for screen tags.
		/// </summary>
		private string screenTagSeparatorPattern;

		/// <summary>
		/// Characters that count as a boundary right after the caret; if one follows the caret,
		/// populate treats the typed tag as finished and brings previousText up to date.
		/// </summary>
		private char[] separators;

		/// <summary>
		/// Set by PreviewKeyDown on Delete or Backspace so the next populate pass offers
		/// suggestions without inline completion; that pass clears it in its finally block.
		/// </summary>
		private bool isDeleting;

		/// <summary>
		/// True only while Populate runs the handler directly, which lets the handler tell
		/// requested passes from event-driven ones.
		/// </summary>
		private bool isPopulateRequested;

		/// <summary>
		/// Records that a requested populate came while deleting, so the next requested pass skips
		/// appending the first candidate's remainder once.
		/// </summary>
		private bool completePending;

		/// <summary>
		/// Passed to GetFullName when items are inserted or compared.
		/// </summary>
		private bool insertBracketInVectors;

		/// <summary>
		/// Per-control screen tags; when null, the configuration-wide dictionary is used instead.
		/// </summary>
		private IDictionary<string, string> screenTagContext;

		private TextBox textBox;

		/// <summary>
		/// Switches populate to the fixed notification keywords that follow the last '#'.
		/// </summary>
		private bool isAlarmNotification;

		/// <summary>
		/// Switches '#' completion to rule facts in place of screen tags.
		/// </summary>
		private bool hasRbsFacts;

		private static void OnFilterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
		}

		public event RoutedEventHandler SelectionChanged;

		/// <summary>
		/// Raised from OnTextPropertyChanged with null event arguments, so handlers must not read
		/// them.
		/// </summary>
		public event TextChangedEventHandler tbTextChanged;

		public event PropertyChangedEventHandler PropertyChanged;

		public IDictionary<string, string> ScreenTagContext
		{
			get { return screenTagContext; }
			set { screenTagContext = value; }
		}

		private IDictionary<string, string> GetScreenTags() { return ScreenTagContext ?? ConfigHelper.AutoCompleteScreenTags; }

		public TextBox TextBox
		{
			get { return textBox; }
			set
			{
				textBox = value;
			}
		}

		/// <summary>
		/// Forwards to the inner box; before acTextBox is set, reads return true and writes are
		/// dropped.
		/// </summary>
		public bool AcceptsLib
		{
			get { return this.ACBox?.AcceptsLib ?? true; }
			set
			{
				if (this.ACBox != null)
				{
					this.ACBox.AcceptsLib = value;
				}
			}
		}

		// Sinalizador que determina se a caixa de texto aceita multiplas linhas de texto
		public bool AcceptsReturn
		{
			get { return this.ACBox?.AcceptsReturn ?? false; }
			set
			{
				if (this.ACBox != null)
				{
					this.ACBox.AcceptsReturn = value;
				}
			}
		}

		/// <summary>
		/// Indicador se deve usar o "#" como agrupador de tags
		/// </summary>
		public bool UseTagInitiator
		{
			get { return this.useTagInitiator; }
			set
			{
				useTagInitiator = value;
			}
		}

		/// <summary>
		/// Indicador que determina se um erro na tag deve ser destacado
		/// </summary>
		public bool ShouldHighlightError
		{
			get { return this.shouldHighlightError; }
			set { shouldHighlightError = value; }
		}

		public DependencyPropertyChangedEventHandler tbFocusableChanged
		{
			get
			{
				return this.acTextBox.tbFocusableChanged;
			}
			set
			{
				ACBox.tbFocusableChanged = value;
			}
		}

		/// <summary>
		/// Indica se se a propriedade AcceptsOnlyITag está acitvado
		/// </summary>
		public bool AcceptsOnlyITag
		{
			get { return this.acceptsOnlyITag; }
			set { acceptsOnlyITag = value; }
		}

		/// <summary>
		/// Chooses the tag source for most lookups: ViewerTagManager while the viewer runs,
		/// TagManager otherwise.
		/// </summary>
		public bool IsViewer { get { return ViewerTagManager.IsRunning; } }

		/// <summary>
		/// Indica se uma nota faz uso de agrupamento de tags
		/// </summary>
		public bool IsTagGroup
		{
			get { return this.isTagGroup; }
			set { isTagGroup = value; }
		}

		/// <summary>
		/// Mostra o balão amarelo com a lista de tags de todas as tags.
		/// Retorna falso se auto complete não esta habilitado.
		/// </summary>
		public bool ShowPopup
		{
			get { return this.ACBox?.ShowPopup ?? false; }
			set
			{
				if (!value)
				{
					this.ShouldHighlightError = false;
				}

				if (this.ACBox != null)
				{
					this.ACBox.ShowPopup = value;

					if (!value)
					{
						this.ACBox.CloseDropDown(true);
					}
					else if (value)
					{
						this.ACBox.OpenDropDown(true);
					}
				}
			}
		}

		public bool IsAlarmNotification
		{
			get { return this.isAlarmNotification; }
			set { isAlarmNotification = value; }
		}

		public bool HasRbsFacts
		{
			get { return this.hasRbsFacts; }
			set { hasRbsFacts = value; }
		}

		/// <summary>
		/// When false, populate removes items whose full name, without '@' and ignoring case,
		/// equals a TagManager.ViewerSystemTags entry.
		/// </summary>
		public bool ShowViewerTags { get { return this.ACBox?.ShowViewerTags ?? true; } set { this.ACBox.ShowViewerTags = value; } }

		public bool InsertBracketInVectors { get { return insertBracketInVectors; } set { insertBracketInVectors = value; } }

		public AutoCompleteBox ACBox { get { return acTextBox; } set { acTextBox = value; } }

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

		public HashSet<string> Filter
		{
			get { return (HashSet<string>)GetValue(FilterProperty); }
			set { SetValue(FilterProperty, value); }
		}

		/// <summary>
		/// Raises PropertyChanged first, then pushes the new Text into the inner box, then raises
		/// tbTextChanged.
		/// </summary>
		private static void OnTextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			TagAutoCompleteBox box = (TagAutoCompleteBox)sender;
			box.OnPropertyChanged("Text");
			box.acTextBox.Text = box.Text;

			if (box.tbTextChanged != null)
			{
				box.tbTextChanged(sender, null);
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return (bool)GetValue(IsReadOnlyProperty);
			}
			set
			{
				SetValue(IsReadOnlyProperty, value);
			}
		}

		private static void OnIsReadOnlyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) { ((TagAutoCompleteBox)sender).OnPropertyChanged("IsReadOnly"); }

		/// <summary>
		/// Defaults: '@' marks tags, errors are highlighted, chosen items use full names and vector
		/// items get brackets.
		/// </summary>
		public TagAutoCompleteBox()
		{
			this.currentTag = "";
			this.currentText = "";
			this.previousText = "";
			this.useTagInitiator = true;
			this.shouldHighlightError = true;
			this.acceptsOnlyITag = true;
			this.tagSeparatorPattern = @"[^@A-Za-z0-9_\.\[,\]]";
			this.screenTagSeparatorPattern = "[^#A-Za-z0-9_\\.\\[,\\]]";
			this.separators = new[] { ' ', '+', '-', '*', '/', '(', ')', ';', '\r', '\n', '\t', '!', '[', ',' };
			this.insertBracketInVectors = true;

			this.InitializeComponent();
		}

		/// <summary>
		/// Looks only at the text before the caret and asks the helper for the tag ending there.
		/// tagStartIndex is reset to -1 first, so every early return leaves it marking no tag.
		/// LastIndexOf takes the last occurrence: in 'a+a' with the caret at the end, the tag 'a'
		/// starts at 2.
		/// </summary>
		private string FindCurrentTag()
		{
			this.tagStartIndex = -1;

			if (TextBox == null)
			{
				return string.Empty;
			}

			string text = Text.Substring(0, TextBox.CaretIndex);

			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}

			string tag = TextEditorAutoCompleteHelper.FindTag(text, this.useTagInitiator, -1);

			if (string.IsNullOrEmpty(tag))
			{
				return string.Empty;
			}

			this.tagStartIndex = text.LastIndexOf(tag);
			return tag;
		}

		/// <summary>
		/// Walks left from the caret collecting letters, digits, '_', '.' and '#', and stops at the
		/// first other character; for 'x = Lib.Fo' with the caret at the end the word is 'Lib.Fo'.
		/// The word is returned when a library or user function name starts with it or it contains
		/// such a name followed by a dot; otherwise the result is empty.
		/// </summary>
		public string FindLib()
		{
			if (TextBox == null)
			{
				return "";
			}

			string text = Text.Substring(0, TextBox.CaretIndex);
			string word = "";
			Regex regex = new Regex(@"^([A-Za-z0-9_.#])$");
			for (int index = text.Length - 1; index >= 0; --index)
			{
				if (regex.IsMatch(text[index].ToString()))
				{
					word = word.Insert(0, text[index].ToString());
				}
				else
				{
					break;
				}
			}

			foreach (string library in ZentaDexHelper.ZentaDexDictionary.Keys)
			{
				if (library.StartsWith(word) || word.Contains(library + "."))
				{
					return word;
				}
			}

			foreach (string function in ConfigHelper.AutoCompleteUserFunctions.Keys)
			{
				if (function.StartsWith(word) || word.Contains(function + "."))
				{
					return word;
				}
			}

			return "";
		}

		/// <summary>
		/// Resolves the path segment between start and end to a TagManager, dropping a leading '@'
		/// and any index part. With a manager from an earlier segment it searches that manager's
		/// children; otherwise it searches the global TagsMap by upper-cased name. A vector counts
		/// when its Current element is a manager. On success the ref argument is replaced, so the
		/// next segment is searched inside it; on failure it is left as it was.
		/// </summary>
		private bool TryGetManager(string text, int start, int end, ref TagManager manager)
		{
			string name = text.Substring(start, end - start);

			if (name.StartsWith("@"))
			{
				name = name.Substring(1);
			}

			if (name.Contains('['))
			{
				name = name.Substring(0, name.IndexOf('['));
			}

			if (manager != null)
			{
				object tag = manager.Get(name);

				if (tag is TagManager)
				{
					manager = tag as TagManager;
					return true;
				}

				if (tag is AbstractVector && (tag as AbstractVector).Current is TagManager)
				{
					manager = (tag as AbstractVector).Current as TagManager;
					return true;
				}

				return false;
			}

			// Carrega a tag do mapeamento geral caso a tag não esteja no mapeador atual.
			if (!TagManager.TagsMap.ContainsKey(name.ToUpper()))
			{
				return false;
			}

			ITypeString mapped = TagManager.TagsMap[name.ToUpper()] as ITypeString;

			if (mapped is TagManager)
			{
				manager = mapped as TagManager;
				return true;
			}

			if (mapped is AbstractVector && (mapped as AbstractVector).Current is TagManager)
			{
				manager = (mapped as AbstractVector).Current as TagManager;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Measures the tag starting at start in previousText or currentText, but always cuts the
		/// result from currentText. With no separator the tag runs to the end, and at ']' it stops
		/// just before the bracket. When measured in previousText, the length is widened by the
		/// growth of currentText, so a 3-character tag grows to 5 characters if the text has gained
		/// two since.
		/// </summary>
		private string ExtractTag(int start, bool usePreviousText, bool isScreenTag)
		{
			string tag = "";
			string text = usePreviousText ? this.previousText : this.currentText;
			int end = -1;

			string pattern = @"[\[\]]|" + this.tagSeparatorPattern;
			if (isScreenTag == true)
			{
				pattern = @"[\[\]]|" + this.screenTagSeparatorPattern;
			}
			Match match = new Regex(pattern).Match(text.Substring(start));

			if (!match.Success)
			{
				end = text.Substring(start).Length - 1;
			}
			else if (match.Groups[0].Value == '['.ToString())
			{
				// depth counts open brackets and closed marks that a top-level index has just
				// ended. A bracket seen after a closed index ends the tag, and so does a top-level
				// separator. A top-level '.' continues the walk while the prefix resolves to a
				// manager or an existing tag, so '@m.v[1].x' is walked through 'm' and 'v[1]'.
				int depth = 0;
				bool closed = false;
				int partStart = 0;
				TagManager manager = null;
				Regex partPattern = new Regex(@"[\[\]\.]|" + this.tagSeparatorPattern);

				foreach (Group group in partPattern.Matches(text.Substring(start)))
				{
					if (group.Value == '['.ToString())
					{
						if (closed)
						{
							end = group.Index;
							break;
						}

						depth++;
					}
					else if (group.Value == ']'.ToString())
					{
						if (closed)
						{
							end = group.Index - 1;
							break;
						}

						depth--;

						if (depth == 0)
						{
							closed = true;
						}
					}
					else if (group.Value == '.'.ToString())
					{
						if (depth != 0)
						{
							continue;
						}

						if (this.TryGetManager(text, start + partStart, start + group.Index, ref manager))
						{
							closed = false;
							partStart = group.Index + 1;
							continue;
						}

						// When the prefix is not a manager, it is normalised and looked up as a
						// tag; an unknown prefix stops the walk with end unset, so the tag runs to
						// the end of the text.
						string prefix = this.NormalizeVectorIndexes(text.Substring(start, group.Index));
						bool exists = this.IsViewer
							? ViewerTagManager.GetTagProperty(prefix, false) != null
							: TagManager.GetITag(prefix) != null;

						if (!exists)
						{
							break;
						}
					}
					else if (depth == 0)
					{
						if (text.Length > 2)
						{
							end = group.Index - 1;
						}

						break;
					}
				}

				if (end == -1)
				{
					end = text.Substring(start).Length - 1;
				}
			}
			else if (match.Groups[0].Value == ']'.ToString())
			{
				end = match.Groups[0].Index - 1;
			}
			else if (text.Length > 1)
			{
				end = match.Index - 1;
			}

			if (text == this.currentText)
			{
				tag = this.currentText.Substring(start, end + 1);
			}
			else
			{
				tag = this.currentText.Substring(start, end + (this.currentText.Length - text.Length) + 1);
			}

			// An empty result falls back to the library word before the caret.
			if (string.IsNullOrEmpty(tag))
			{
				tag = this.FindLib();
			}

			return tag ?? "";
		}

		/// <summary>
		/// Paints the box black when the tag exists or there were suggestions. With checkBrackets
		/// it is also black while a bracket is still open or the tag ends in a closed index.
		/// Otherwise, unless highlighting is off, it paints red, logs the invalid tag (except for
		/// the control named pacGExpr) and refocuses the box. Bracket depth is counted on the raw
		/// tag before normalisation.
		/// </summary>
		private void HighlightTag(int count, bool checkBrackets, string tag, int start)
		{
			if (tag == "")
			{
				return;
			}

			if (start == -1)
			{
				return;
			}

			int depth = 0;

			if (checkBrackets)
			{
				Regex brackets = new Regex(@"[\[\]]");
				foreach (Group group in brackets.Matches(tag))
				{
					if (group.Value == '['.ToString())
					{
						depth++;
					}
					else if (group.Value == ']'.ToString())
					{
						depth--;
					}
				}
			}

			// Normalisation reduces index expressions to plain integers, so the lookup sees a name
			// such as 'v[1]'.
			tag = this.NormalizeVectorIndexes(tag);
			bool exists = TagManager.GetITag(tag) != null;

			if (exists || count > 0)
			{
				this.TextBox.Foreground = new SolidColorBrush(Colors.Black);
				return;
			}

			if (checkBrackets)
			{
				if (depth > 0 || (depth == 0 && tag.EndsWith(']'.ToString())))
				{
					this.TextBox.Foreground = new SolidColorBrush(Colors.Black);
					return;
				}
			}

			if (this.shouldHighlightError == false)
			{
				return;
			}

			this.TextBox.Foreground = new SolidColorBrush(Colors.Red);

			if (this.Name != "pacGExpr")
			{
				Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(StringTable.TagAutoCompleteBoxInvalidTag, tag));
			}

			TextBox.Focus();
		}

		/// <summary>
		/// Rewrites each top-level bracket group to keep only the comma-separated parts that parse
		/// as integers (surrounding spaces allowed): 'v[ 1 , 2].x' becomes 'v[1,2].x' and 'v[i,3]'
		/// becomes 'v[3]'. Nested brackets are stripped before parsing, so 'v[a[2]]' gives 'v[]'.
		/// An unclosed group cuts the result just after its '[', so 'v[1' gives 'v['.
		/// </summary>
		private string NormalizeVectorIndexes(string tag)
		{
			string result = tag;
			int position = 0;

			while (position < result.Length && result.Substring(position).Contains('['))
			{
				int open = position + result.Substring(position).IndexOf('[');
				int depth = 0;
				int close = -1;

				Regex brackets = new Regex(@"[\[\]]");
				foreach (Group group in brackets.Matches(result.Substring(position)))
				{
					if (group.Value == '['.ToString())
					{
						depth++;
					}
					else if (group.Value == ']'.ToString())
					{
						depth--;

						if (depth == 0)
						{
							close = position + group.Index;
							break;
						}
					}
				}

				if (close == -1)
				{
					return result.Substring(0, open + 1);
				}

				string original = result.Substring(open, close - open + 1);
				string[] indexes = original.Split(',');
				string normalized = "[";

				for (int index = 0; index < indexes.Length; index++)
				{
					if (indexes[index].Contains("["))
					{
						indexes[index] = indexes[index].Replace("[", "");
					}

					if (indexes[index].Contains("]"))
					{
						indexes[index] = indexes[index].Replace("]", "");
					}

					int value;
					if (int.TryParse(indexes[index], out value))
					{
						normalized = normalized + (normalized == "[" ? "" : ",") + value.ToString();
					}
				}

				normalized += "]";
				// Replaces the first occurrence of the group in the string; scanning then resumes
				// right after the rewritten group.
				Regex replacement = new Regex(Regex.Escape(original));
				result = replacement.Replace(result, normalized, 1);
				position = open + normalized.Length;
			}

			return result;
		}

		/// <summary>
		/// Runs the populate handler directly, as Ctrl+Space and a completion ending in '.' do,
		/// with isPopulateRequested set for the duration.
		/// </summary>
		public void Populate()
		{
			this.isPopulateRequested = true;
			this.acTextBox_Populating(this, null);
			this.isPopulateRequested = false;
		}

		/// <summary>
		/// Builds candidates in one of four ways. In alarm mode it offers notification keywords
		/// after the last '#'. With no tag it offers group names when IsTagGroup, or library items
		/// when AcceptsLib. Otherwise it offers tag or member suggestions. It then sets the
		/// drop-down source and, outside viewer mode and deletion, replaces the typed tag with the
		/// first candidate and selects the added tail. Exceptions end the pass without reaching the
		/// caller, and the finally block highlights '@' tags and clears ignorePopulating and
		/// isDeleting.
		/// </summary>
		public void acTextBox_Populating(object sender, PopulatingEventArgs e)
		{
			if (this.ignorePopulating)
			{
				return;
			}

			// previousText keeps the text from before this pass for ExtractTag.
			this.previousText = this.currentText;
			List<AutoCompleteItem> items = new List<AutoCompleteItem>();
			string tag = "";
			string cleanTag = "";
			bool isVector = false;
			bool isScreenTag = false;

			try
			{
				if (this.acTextBox.TextBox != null)
				{
					// Setting Text also writes the same string back to the inner box through
					// OnTextPropertyChanged.
					Text = this.acTextBox.TextBox.Text;
				}

				this.currentText = this.Text;

				// Empty text gives no suggestions; the finally block still runs.
				if (this.Text.Length == 0)
				{
					return;
				}

				if (this.IsAlarmNotification)
				{
					if (this.TextBox != null)
					{
						string beforeCaret = this.Text.Substring(0, TextBox.CaretIndex);
						int hashIndex = beforeCaret.LastIndexOf('#');

						if (hashIndex >= 0)
						{
							this.tagStartIndex = hashIndex;
							isScreenTag = true;
							items = this.GetNotificationItems(beforeCaret.Substring(hashIndex));
						}
					}
				}
				else
				{
					bool savedTagInitiator = this.useTagInitiator;
					int tagCaretIndex = this.TextBox != null ? this.TextBox.CaretIndex : 0;

					// For the control named DataWatcherTag, text that begins with '@' before the
					// caret forces marker mode for this one lookup; the saved flag is restored
					// right after.
					if (this.Name == "DataWatcherTag" && this.Text.Substring(0, tagCaretIndex).StartsWith("@"))
					{
						this.useTagInitiator = true;
					}

					// Extrai exatamente a tag digitada pelo usuário.
					tag = this.FindCurrentTag();
					this.useTagInitiator = savedTagInitiator;

					if (string.IsNullOrEmpty(tag))
					{
						if (this.IsTagGroup)
						{
							this.tagStartIndex = 0;
							this.currentTag = this.currentText;
							items = this.GetGroupItems(this.currentText);
						}
						else if (this.AcceptsLib)
						{
							tag = this.FindLib();

							if (string.IsNullOrEmpty(tag))
							{
								// No library word before the caret: the drop-down is emptied and
								// closed.
								this.acTextBox.ItemsSource = null;
								this.acTextBox.IsDropDownOpen = false;
								tag = this.currentText;
								return;
							}

							// From here the pass may write Text, so re-entrant populate events are
							// ignored until the finally block.
							this.ignorePopulating = true;
							this.tagStartIndex = TextBox.CaretIndex - tag.Length;
							items = this.GetLibraryItems(this.currentText);
						}
					}
					else
					{
						this.ignorePopulating = true;
						// The tag is normalised and stripped of its '@' or '#' marker; which
						// marker it had picks tag or screen-tag handling below.
						cleanTag = this.NormalizeVectorIndexes(tag);
						bool hasTagInitiator = false;

						if (cleanTag.StartsWith("@"))
						{
							cleanTag = cleanTag.Substring(1);
							hasTagInitiator = true;
						}
						else if (cleanTag.StartsWith("#"))
						{
							cleanTag = cleanTag.Substring(1);
							isScreenTag = true;
						}

						// A dotted tag completes members. parentTag is everything before the last
						// dot, without the marker; parts are the segments with their indexes and
						// names the same segments without them. For '@m.v[2].x', parentTag is
						// 'm.v[2]', parts are 'm', 'v[2]', 'x' and names are 'm', 'v', 'x'.
						if (cleanTag.Contains('.'))
						{
							string parentTag;

							if (hasTagInitiator | isScreenTag)
							{
								parentTag = tag.Substring(1, tag.LastIndexOf('.') - 1);
							}
							else
							{
								parentTag = tag.Substring(0, tag.LastIndexOf('.'));
							}

							string[] parts = cleanTag.Split('.');
							string[] names = new string[parts.Length];

							for (int index = 0; index < parts.Length; index++)
							{
								names[index] = parts[index].Contains('[') ? parts[index].Split('[')[0] : parts[index];
							}

							string rootName = parts[0];

							if (rootName.Contains('['))
							{
								rootName = rootName.Split('[')[0];
							}

							items = this.GetFilteredMembers(rootName, parentTag, cleanTag, parts, names, this.Filter, isScreenTag);
						}
						else
						{
							// Viewer mode searches on the whole text instead of the cleaned tag;
							// any index part is cut off before searching.
							string search = this.IsViewer ? this.currentText : cleanTag;

							if (search.Contains('['))
							{
								search = search.Split('[')[0];
							}

							// '#' tags list rule facts when HasRbsFacts, otherwise screen tags for
							// a PhiTextBox with CompleteScreenTags; in any other case there are no
							// candidates.
							if (tag.StartsWith("#"))
							{
								if (this.hasRbsFacts)
								{
									foreach (string fact in AutoCompleteHelper.AutoCompleteFacts.Keys)
									{
										if (fact.StartsWith(search))
										{
											items.Add(new AutoCompleteItem("#" + fact));
										}
									}
								}
								else if (this is PhiTextBox && ((PhiTextBox)this).CompleteScreenTags)
								{
									foreach (string screenTag in this.GetScreenTags().Keys)
									{
										if (screenTag.StartsWith(search) || screenTag.StartsWith(search.Substring(1)))
										{
											items.Add(new AutoCompleteItem("#" + screenTag));
										}
									}
								}
							}
							else
							{
								// The enumerator is used to tell whether the typed name refers to
								// a vector; a bracket typed after a non-vector ends the pass with
								// no suggestions, though the finally block still runs.
								GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + search, null);

								if (enumerator.MoveNext())
								{
									TagManager manager = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
									object found = null;

									if (manager != null)
									{
										found = manager.Get(enumerator.Current.MainTag);
									}

									isVector = this.IsViewer
										? ViewerTagManager.GetTagSize(search, 0) >= 0
										: found is AbstractVector;

									if (cleanTag.Contains('[') && !isVector)
									{
										return;
									}
								}

								items = this.GetFilteredTags(search, cleanTag, hasTagInitiator, this.Filter);
								enumerator.Dispose();
							}
						}

						items = this.Sort(items);
					}

					// index-- keeps the loop on the element that moved into the removed slot.
					if (items.Count > 0 && !this.ShowViewerTags)
					{
						foreach (string systemTag in TagManager.ViewerSystemTags)
						{
							for (int index = 0; index < items.Count; index++)
							{
								if (items[index].GetFullName(this.InsertBracketInVectors).Replace("@", "").ToLower().Equals(systemTag.ToLower()))
								{
									items.RemoveAt(index);
									index--;
								}
							}
						}
					}
				}

				// A single candidate equal to the typed tag is not offered while the drop-down is
				// closed, so a finished name does not reopen the list.
				if (items.Count == 1 && items[0].Name == tag && this.acTextBox.DropDownPopup != null && !this.acTextBox.DropDownPopup.IsOpen)
				{
					this.acTextBox.ItemsSource = null;
				}
				else
				{
					this.acTextBox.ItemsSource = items;
				}

				this.acTextBox.TextFilter = null;
				this.acTextBox.PopulateComplete(true);

				if (this.TextBox == null)
				{
					return;
				}

				int caretIndex = this.TextBox.CaretIndex;
				// Collapses any selection while keeping the caret where it was.
				this.TextBox.Select(0, 0);
				this.TextBox.CaretIndex = caretIndex;

				if (this.IsViewer)
				{
					return;
				}

				// When the caret is at the end, or just before a separator or ']', the tag counts
				// as finished, so previousText is updated and ExtractTag measures against the
				// current text.
				if (caretIndex == this.currentText.Length
					|| this.currentText.Substring(caretIndex).IndexOfAny(this.separators) == 0
					|| this.currentText.Substring(caretIndex).IndexOf(']') == 0)
				{
					this.previousText = this.currentText;
				}

				if (this.tagStartIndex < 0)
				{
					return;
				}

				// The tag is measured first in previousText, then in currentText if that yields
				// nothing.
				this.currentTag = this.ExtractTag(this.tagStartIndex, true, isScreenTag);

				if (this.currentTag.Length == 0)
				{
					this.currentTag = this.ExtractTag(this.tagStartIndex, false, isScreenTag);
				}

				// While deleting, suggestions stay but nothing is inline-completed; a requested
				// pass also sets completePending.
				if (this.isDeleting)
				{
					if (this.isPopulateRequested)
					{
						this.completePending = true;
					}

					return;
				}

				// Inline completion runs only when the extracted tag equals the typed one. The
				// first candidate's name past the typed length is appended, skipping one more
				// character for dotted tags without a marker, whose item names start with '@'. The
				// first match of the typed tag at or after tagStartIndex is replaced and the added
				// tail is selected. Example: typed '@Mot' with first item '@Motor' gives '@Motor'
				// with 'or' selected.
				if (this.currentTag == tag && items.Count > 0)
				{
					if (this.isPopulateRequested && this.completePending)
					{
						this.completePending = false;
					}
					else if (!cleanTag.Contains('.') || this.currentTag.StartsWith("@") || this.currentTag.StartsWith("#"))
					{
						this.currentTag += items[0].Name.Substring(this.currentTag.Length);
					}
					else
					{
						this.currentTag += items[0].Name.Substring(this.currentTag.Length + 1);
					}

					Regex regex = new Regex(Regex.Escape(tag));
					Text = regex.Replace(this.acTextBox.Text, this.currentTag, 1, this.tagStartIndex);
					this.currentText = this.Text;
					TextBox.CaretIndex = this.tagStartIndex + tag.Length;
					TextBox.Select(TextBox.CaretIndex, items[0].Name.Length - tag.Length);
					return;
				}

				// With suggestions but no inline completion, the part of currentTag beyond the
				// typed tag is selected.
				if (items.Count > 0)
				{
					TextBox.Select(TextBox.CaretIndex, this.currentTag.Length - tag.Length);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				// Only '@' tags are highlighted, and isVector turns on the bracket check.
				if (tag.Contains("@"))
				{
					this.HighlightTag(items.Count, isVector, tag, this.tagStartIndex);
				}

				this.ignorePopulating = false;
				this.isDeleting = false;
			}
		}

		/// <summary>
		/// Returns the unfiltered list when the filter is null or empty; otherwise drops items
		/// whose TagType is listed.
		/// </summary>
		private List<AutoCompleteItem> GetFilteredTags(string search, string typedTag, bool withInitiator, HashSet<string> filter = null)
		{
			var tags = this.GetTags(search, typedTag, withInitiator);
			var filtered = new List<AutoCompleteItem>();

			if (filter != null && filter.Count > 0)
			{
				for (int index = 0; index < tags.Count; index++)
				{
					if ((filter.Contains(tags[index].TagType)) == false)
					{
						filtered.Add(tags[index]);
					}
				}
			}
			else
			{
				return tags;
			}

			return filtered;
		}

		/// <summary>
		/// Matches the typed text, '#' included, as a case-insensitive prefix of four fixed
		/// keywords: '#' alone offers all four and '#va' offers '#value'.
		/// </summary>
		private List<AutoCompleteItem> GetNotificationItems(string typedText)
		{
			List<AutoCompleteItem> items = new List<AutoCompleteItem>();
			if (string.IsNullOrEmpty(typedText) == false)
			{
				if ("#message".ToUpper().StartsWith(typedText.ToUpper()))
				{
					items.Add(new AutoCompleteItem("#message"));
				}

				if ("#name".ToUpper().StartsWith(typedText.ToUpper()))
				{
					items.Add(new AutoCompleteItem("#name"));
				}

				if ("#type".ToUpper().StartsWith(typedText.ToUpper()))
				{
					items.Add(new AutoCompleteItem("#type"));
				}

				if ("#value".ToUpper().StartsWith(typedText.ToUpper()))
				{
					items.Add(new AutoCompleteItem("#value"));
				}
			}

			return items;
		}

		private List<AutoCompleteItem> GetTags(string search, string typedTag, bool withInitiator)
		{
			// Recupera todas as tags a serem populadas e filtra-as utilizando como critério a tag sendo digitada.
			return this.IsViewer ? this.GetViewerTags(search, typedTag, withInitiator) : this.GetManagerTags(search, typedTag, withInitiator);
		}

		private List<AutoCompleteItem> GetGroupItems(string text)
		{
			List<AutoCompleteItem> items = new List<AutoCompleteItem>();
			foreach (string group in TagManager.GetTagsGroup(text))
			{
				AutoCompleteItem item = new AutoCompleteItem(group);
				items.Add(item);
			}

			return items;
		}

		/// <summary>
		/// Unlike GetFilteredTags, an empty non-null filter still copies the list item by item,
		/// with the same result.
		/// </summary>
		private List<AutoCompleteItem> GetFilteredMembers(string rootName, string parentTag, string typedTag, string[] parts, string[] names, HashSet<string> filter = null, bool isScreenTag = false)
		{
			var members = this.GetMembers(rootName, parentTag, typedTag, parts, names, isScreenTag);
			var filtered = new List<AutoCompleteItem>();
			if (filter != null)
			{
				for (int index = 0; index < members.Count; index++)
				{
					if ((filter.Contains(members[index].TagType)) == false)
					{
						filtered.Add(members[index]);
					}
				}
			}
			else
			{
				return members;
			}

			return filtered;
		}

		/// <summary>
		/// Viewer members come first, then rule facts for screen tags, then manager members; each
		/// result is sorted.
		/// </summary>
		private List<AutoCompleteItem> GetMembers(string rootName, string parentTag, string typedTag, string[] parts, string[] names, bool isScreenTag)
		{
			if (this.IsViewer)
			{
				return this.Sort(this.GetViewerMembers(rootName, parentTag, typedTag, parts, names));
			}

			if (isScreenTag && this.HasRbsFacts)
			{
				return this.Sort(this.GetFactMembers(rootName, parentTag, typedTag, parts, names));
			}

			return this.Sort(this.GetManagerMembers(rootName, parentTag, typedTag, parts, names, isScreenTag));
		}

		/// <summary>
		/// Works on a snapshot of the TagsMap values. A tag is kept when search is empty, or when
		/// its atomic name starts with typedTag ignoring case; an empty search lists every tag
		/// whatever typedTag holds.
		/// </summary>
		private List<AutoCompleteItem> GetManagerTags(string search, string typedTag, bool withInitiator)
		{
			var items = new List<AutoCompleteItem>();
			var tags = TagManager.TagsMap.Values.ToList();

			for (int index = 0; index < tags.Count; index++)
			{
				ITypeString tag = tags[index] as ITypeString;
				if (search.Length == 0 || tag.AtomicName.ToUpper().StartsWith(typedTag.ToUpper()))
				{
					if (withInitiator)
					{
						items.Add(new AutoCompleteItem("@" + tag.AtomicName, tag.GetType(), tag.StringType));
					}
					else
					{
						items.Add(new AutoCompleteItem(tag.AtomicName, tag.GetType(), tag.StringType));
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Finds the root tag in TagsMap unless it is a screen tag; otherwise it comes from a
		/// screen tag whose type name resolves to a UDT or one of five basic types. The helper then
		/// walks names down to the last member. When that member is a vector, the segment before
		/// the last one must hold a closed index, and a non-vector must not be indexed; otherwise
		/// nothing is returned.
		/// </summary>
		private List<AutoCompleteItem> GetManagerMembers(string rootName, string parentTag, string typedTag, string[] parts, string[] names, bool isScreenTag)
		{
			var candidates = new List<AutoCompleteItem>();
			ITypeString root = null;
			string screenTagName = rootName;

			if (rootName.StartsWith('#'.ToString()))
			{
				screenTagName = screenTagName.Substring(1);
			}

			// Verifica se é uma tag de memória local criada no roteiro
			if (!isScreenTag && TagManager.TagsMap.ContainsKey(rootName.ToUpper()))
			{
				root = TagManager.TagsMap[rootName.ToUpper()] as ITypeString;
			}
			// Verifica se é uma tag de tela 
			else if (this.GetScreenTags().ContainsKey(screenTagName))
			{
				string type = this.GetScreenTags()[screenTagName].ToUpper();

				// UDT keys are looked up in upper case with '/' separators.
				if (type.Contains('\\'))
				{
					type = type.Replace('\\', '/');
				}
				// Verifica se é um tipo definido pelo usuário (Uma UDT).
				if (TagManager.UDTs.ContainsKey(type))
				{
					root = TagManager.UDTs[type];
				}
				else
				{
					// Any other type name leaves root null.
					switch (type)
					{
						case "STRING":
							root = TagFactory.CreateTag(EnumTagType.String) as ITypeString;
							break;
						case "INTEGER":
							root = TagFactory.CreateTag(EnumTagType.Integer) as ITypeString;
							break;
						case "BOOLEAN":
							root = TagFactory.CreateTag(EnumTagType.Boolean) as ITypeString;
							break;
						case "FLOAT":
							root = TagFactory.CreateTag(EnumTagType.Float) as ITypeString;
							break;
						case "DATETIME":
							root = TagFactory.CreateTag(EnumTagType.DateTime) as ITypeString;
							break;
					}
				}
			}

			int partIndex = parts.Length > 2 ? parts.Length - 2 : 0;
			string part = parts[partIndex];
			ITypeString member = TextEditorAutoCompleteHelper.FindLastMember(root, names);
			if (member == null)
			{
				return candidates;
			}
			// Verifica se tag de vetor
			bool isVector = member is AbstractVector || (member is TagManager && (member as TagManager).AtomicName.Contains('['));
			// Verifica se contem '[' na tag digitada
			bool hasOpenBracket = part.Contains('[');
			// Verifica se tag contem ']' na tag digitada
			bool hasCloseBracket = part.Contains(']');

			if (!isVector && hasOpenBracket || isVector && !hasOpenBracket || isVector && !hasCloseBracket)
			{
				return candidates;
			}

			if (member is TagManager || (member is AbstractVector && (member as AbstractVector).Current is TagManager))
			{
				List<ITypeString> children = null;
				var manager = member as TagManager;

				if (manager != null)
				{
					children = manager.Tags.Select(tag => tag as ITypeString).ToList();
				}
				else
				{
					var vector = member as AbstractVector;
					if (vector != null)
					{
						children = new List<ITypeString>();

						foreach (object element in vector.GetTags())
						{
							var elementManager = element as TagManager;
							if (elementManager != null)
							{
								children = elementManager.Tags.Select(tag => tag as ITypeString).ToList();
							}
							else
							{
								children.Add(element as ITypeString);
							}
						}
					}
				}

				if (children != null)
				{
					// The typed tag and the parent pass through the same helper before comparing,
					// so the prefix test sees both in one form.
					string typed = TextEditorAutoCompleteHelper.ProcessAutocompleteTag(typedTag);

					string parentPrefix = TextEditorAutoCompleteHelper.ProcessAutocompleteTag(parentTag) + ".";

					foreach (var child in children)
					{
						if ((parentPrefix + child.AtomicName).StartsWith(typed, StringComparison.OrdinalIgnoreCase))
						{
							string name = "";

							if (isScreenTag)
							{
								name = "#" + parentTag + "." + child.AtomicName;
							}
							else
							{
								name = "@" + parentTag + "." + child.AtomicName;
							}

							candidates.Add(new AutoCompleteItem(name, child.GetType(), child.StringType));
						}
					}
				}
			}
			// Rotina que trata AutoComplete de uma propriedade da tag. Ex: @tag.propriedade
			else if (member != null)
			{
				Type memberType = member.GetType();
				if (member is AbstractVector && (member as AbstractVector).Current != null)
				{
					memberType = (member as AbstractVector).Current.GetType();
				}

				candidates = this.GetCandidatesByType(memberType, parentTag, parts.Last(), isScreenTag);
			}

			return candidates;
		}

		/// <summary>
		/// Skips managers listed in a PhiTextBox's BlockedTagDocuments, compared in upper case with
		/// '\' separators.
		/// </summary>
		private List<AutoCompleteItem> GetViewerTags(string search, string typedTag, bool withInitiator)
		{
			var items = new List<AutoCompleteItem>();
			var managers = ViewerTagManager.RetrieveAllManagersNames().ToList();
			foreach (var managerName in managers)
			{
				// Verifica se o manager que será efetuado o processamento está bloqueado para uso, caso esteja segue o loop sem efetuar processamento.
				if (this is PhiTextBox && ((PhiTextBox)this).BlockedTagDocuments.Contains(managerName.Replace("/", "\\").ToUpper()))
				{
					continue;
				}

				var tags = ViewerTagManager.RetrieveTagsNameTypeByManager(managerName, false);
				foreach (var tag in tags)
				{
					string name = tag.Key;
					if (search.Length == 0 || name.ToUpper().StartsWith(typedTag.ToUpper()))
					{
						string type = tag.Value;
						if (withInitiator)
						{
							items.Add(new AutoCompleteItem("@" + name, type));
						}
						else
						{
							items.Add(new AutoCompleteItem(name, type));
						}
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Offers columns of the fact named rootName as '#fact.column'. A column name with more
		/// dots is cut at the first dot after the typed text, and duplicates are skipped. So with
		/// columns 'a.b' and 'a.c' under fact 'f' and typed 'f.', the result is the single item
		/// '#f.a'.
		/// </summary>
		private List<AutoCompleteItem> GetFactMembers(string rootName, string parentTag, string typedTag, string[] parts, string[] names)
		{
			var items = new List<AutoCompleteItem>();
			IFact fact;
			if (AutoCompleteHelper.AutoCompleteFacts.TryGetValue(rootName, out fact))
			{
				foreach (ColumnInfo column in fact.ColumnInfos)
				{
					var name = rootName + "." + column.Name;
					if (name.StartsWith(typedTag))
					{
						int dotIndex = name.IndexOf(".", typedTag.Length);
						if (dotIndex >= 0)
						{
							name = name.Substring(0, dotIndex);
						}

						if (items.FirstOrDefault(item => item.Name == "#" + name) == null)
						{
							items.Add(new AutoCompleteItem("#" + name, column.Type));
						}
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Asks the viewer for members of parentTag and keeps those that start with the typed text,
		/// spaces removed, ignoring case. When there are none, the parent's type is mapped to a CLR
		/// type and its properties are offered instead, if the condition below allows it.
		/// </summary>
		private List<AutoCompleteItem> GetViewerMembers(string rootName, string parentTag, string typedTag, string[] parts, string[] names)
		{
			var items = new List<AutoCompleteItem>();
			if (parts.Length == 0)
			{
				return items;
			}

			// Verifica se o manager que será efetuado o processamento está bloqueado para uso, caso esteja segue o loop sem efetuar processamento.
			string managerName = ViewerTagManager.GetManagerNameFromTagName(parentTag);
			if (managerName != null && this is PhiTextBox && ((PhiTextBox)this).BlockedTagDocuments.Contains(managerName.Replace("/", "\\").ToUpper()))
			{
				return items;
			}

			string type = "";
			var members = ViewerTagManager.GetTagMembers(parentTag);
			var lastPart = parts[parts.Length - 1];
			if (members.Length == 0)
			{
				// Faz a verificação caso a tag esteja se referenciando, por exemplo @tag.@tag, em que a tag diferencia-se da anterior em apenas um nivel.
				bool differentType = (ViewerTagManager.GetTagType(rootName) != ViewerTagManager.GetTagType(parentTag));
				// With differing root and parent types, up to three dotted segments are allowed.
				// With equal types, only one case is rejected: typedTag is parentTag plus a
				// trailing dot and parentTag is the root followed by one more segment.
				if ((differentType && typedTag.Split('.').Length <= 3) || (!differentType && (typedTag != parentTag + "." || parentTag != rootName + "." + parentTag.Split('.').Last())))
				{
					type = ViewerTagManager.GetTagType(parentTag);
					System.Type tagType = WPFHelper.GetTypeFromTagType(type);
					if (tagType != null)
					{
						items = this.GetCandidatesByType(tagType, parentTag, lastPart);
					}
				}
			}
			else
			{
				foreach (var member in members)
				{
					string compactMember = member.Replace(" ", "");
					typedTag = typedTag.Replace(" ", "");
					if (compactMember.Length == 0 || compactMember.ToUpper().StartsWith(typedTag.ToUpper()))
					{
						type = ViewerTagManager.GetTagType(member);
						items.Add(new AutoCompleteItem(member, type));
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Offers public instance properties of the type that carry ShowOnTagViewerAttribute with
		/// Show true and are typed ITagProperty. Their name must start with lastComponent ignoring
		/// case, and an empty lastComponent matches all. Each is offered as the marker, currentTag,
		/// a dot and the property name.
		/// </summary>
		public List<AutoCompleteItem> GetCandidatesByType(System.Type type, string currentTag, string lastComponent, bool isScreenTag = false)
		{
			var candidates = new List<AutoCompleteItem>();
			// Get public members only
			foreach (var member in type.GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
			{
				var attribute = AttibuteHelpers.GetCustomAttribute<ShowOnTagViewerAttribute>(type, member, true);
				if (attribute != null && attribute.Show)
				{
					if (lastComponent.Length == 0 || member.Name.ToUpper().StartsWith(lastComponent.ToUpper()))
					{
						if (member.PropertyType == typeof(Kernel.Tag.ITagProperty))
						{
							if (isScreenTag)
							{
								candidates.Add(new AutoCompleteItem("#" + currentTag + "." + member.Name, member.PropertyType));
							}
							else
							{
								candidates.Add(new AutoCompleteItem("@" + currentTag + "." + member.Name, member.PropertyType));
							}
						}
					}
				}
			}

			return candidates;
		}

		/// <summary>
		/// Offers library names that extend the text. Once the text contains a library name
		/// followed by a dot, that library's functions starting with the text are offered and the
		/// library scan stops. User function groups are handled the same way, then screen tags that
		/// extend the text. Exact matches are not offered, and the whole list is sorted.
		/// </summary>
		private List<AutoCompleteItem> GetLibraryItems(string text)
		{
			List<AutoCompleteItem> items = new List<AutoCompleteItem>();

			// Bliblioteca
			foreach (string library in ZentaDexHelper.ZentaDexDictionary.Keys)
			{
				if (library.StartsWith(text) && library != text)
				{
					items.Add(new AutoCompleteItem(library));
				}
				else if (text.Contains(library + "."))
				{
					List<string> functions = new List<string>();
					ZentaDexHelper.ZentaDexDictionary.TryGetValue(library, out functions);
					foreach (string function in functions)
					{
						if ((library + "." + function).StartsWith(text))
						{

							// These two functions of this library are never offered.
							if (library == "SVGraphics" && (function == "SaveTemplateAsHTML" || function == "SaveAllTemplatesAsHTML"))
							{
								continue;
							}

							items.Add(new AutoCompleteItem(library + "." + function));
						}
					}
					break;
				}
			}

			// Funções Definidas pelo Usuário
			foreach (string library in ConfigHelper.AutoCompleteUserFunctions.Keys)
			{

				if (library.StartsWith(text) && library != text)
				{
					items.Add(new AutoCompleteItem(library));
				}
				else if (text.Contains(library + "."))
				{
					List<string> functions = new List<string>();
					ConfigHelper.AutoCompleteUserFunctions.TryGetValue(library, out functions);
					foreach (string function in functions)
					{
						if ((library + "." + function).StartsWith(text))
						{

							items.Add(new AutoCompleteItem(library + "." + function));
						}
					}
					break;
				}
			}

			foreach (string screenTag in GetScreenTags().Keys)
			{
				if (screenTag.StartsWith(text) && screenTag != text)
				{
					items.Add(new AutoCompleteItem(screenTag));
				}
			}

			return Sort(items);
		}

		/// <summary>
		/// Orders items descending by their own comparison; if ordering throws, the list comes back
		/// in its original order.
		/// </summary>
		public List<AutoCompleteItem> Sort(System.Collections.Generic.List<AutoCompleteItem> collection)
		{
			try
			{
				return new List<AutoCompleteItem>(
					from i in collection
					orderby i descending
					select i);
			}
			catch (Exception)
			{
				return collection;
			}
		}

		public void acTextBox_SelectionChanged(System.Object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			if (e.AddedItems.Count <= 0)
			{
				return;
			}

			AutoCompleteItem item = e.AddedItems[0] as AutoCompleteItem;
			if (item == null)
			{
				return;
			}

			if (item.Name == "")
			{
				// dummy select to prevent further exceptions
				return;
			}

			string tag = this.currentTag;
			char prefix = '\0';

			if (!string.IsNullOrEmpty(this.currentText) && this.tagStartIndex >= 0 && this.tagStartIndex < this.currentText.Length)
			{
				char first = this.currentText[this.tagStartIndex];
				if (first == '@' || first == '#')
				{
					prefix = first;
				}
			}

			// The writes below must not start a populate pass until the text, tag and caret are
			// consistent again.
			this.ignorePopulating = true;

			string completion = this.acceptsOnlyITag ? item.GetFullName(InsertBracketInVectors) : item.Name;

			if (prefix != '\0')
			{
				string prefixText = prefix.ToString();

				if (!tag.StartsWith(prefixText))
				{
					tag = prefixText + tag;
				}

				if (!completion.StartsWith(prefixText))
				{
					completion = prefixText + completion;
				}
			}

			Regex regex = new Regex(Regex.Escape(tag));

			try
			{
				// A one-shot request from the inner box appends a space to the completion and is
				// then cleared.
				if (acTextBox.InsertSpaceOnComplete)
				{
					completion += " ";
					acTextBox.InsertSpaceOnComplete = false;
				}
			}
			catch
			{
			}

			if (this.IsViewer)
			{
				Text = completion;
			}
			else
			{
				Text = regex.Replace(this.currentText, completion, 1, this.tagStartIndex);
			}

			this.currentText = Text;
			this.currentTag = completion;
			acTextBox.Text = Text;

			if (acTextBox.TextBox != null)
			{
				acTextBox.TextBox.SelectionStart = acTextBox.Text.Length;
				// The caret ends up right after the inserted completion.
				acTextBox.TextBox.CaretIndex = this.tagStartIndex + completion.Length;
			}

			this.ignorePopulating = false;

			if (acTextBox.Text.EndsWith("."))
			{
				Populate();
				return;
			}

			if (this is PhiTextBox phiTextBox)
			{
				phiTextBox.UpdateValue();
			}
		}

		/// <summary>
		/// Captures the inner TextBox when the inner box loads; while it is null, FindCurrentTag
		/// and FindLib return empty results. The tooltip shows the text present at load, or is
		/// cleared when there is none.
		/// </summary>
		private void acTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			this.textBox = this.acTextBox.TextBox;

			if (this.acTextBox.TextBox != null)
			{
				if (string.IsNullOrEmpty(this.acTextBox.TextBox.Text))
				{
					this.acTextBox.TextBox.ToolTip = null;
					return;
				}

				this.TextBox.ToolTip = this.acTextBox.TextBox.Text;
			}
		}

		private void acTextBox_TextSelectionChanged(object sender, RoutedEventArgs e) 
		{ 
			this.SelectionChanged?.Invoke(this, e); 
		}

		/// <summary>
		/// Delete, or Backspace on non-empty text, marks the next populate as deleting so it does
		/// not inline-complete what is being removed; with one character left only the colour is
		/// reset to black. Ctrl+Space forces a populate and is marked handled.
		/// </summary>
		private void acTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Delete || (e.Key == Key.Back && this.acTextBox.TextBox != null && this.acTextBox.TextBox.Text.Length > 0))
			{
				if (this.TextBox != null && this.TextBox.Text.Length == 1)
				{
					this.TextBox.Foreground = new SolidColorBrush(Colors.Black);
				}
				else
				{
					this.isDeleting = true;
				}

				return;
			}

			if (e.KeyboardDevice.Modifiers == ModifierKeys.Control && e.Key == Key.Space)
			{
				this.Populate();
				e.Handled = true;
			}
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
