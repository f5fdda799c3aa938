using System;
using System.Linq;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;


namespace WPFHelpers {
    public class MyCompletionData : ICompletionData, IComparable {
        private string _Text = null;
        public string Text {
            get {
                return _Text;
            }
            private set {
                _Text = value;
            }
        }
        public ImageSource Image {
            get { return null; }
        }

        public static ITextEditor ObjectInstance {
            get;
            set;
        }

        //could be selected when user types partial string (i.e. des instead of description)
        public static string CurrentString {
            get;set;
        }

        //offset of current text (i.e. beginning of partial text)
        public static int CurrentStringOffset {
            get;set;
        }
        public MyCompletionData(string text) {
            Text = text;
        }

        public object Content {
            get { return Text; }
        }

        public object Description {
            get { return Text; }
        }

        public double Priority { get {
                return 0.0;
            } }
        public delegate void CompleteMyCompletionDataHandler (string modifiedText);
        public static CompleteMyCompletionDataHandler onCompleteMyCompletionDataEvent;
        /// <summary>
        /// Any registered handler with the same method is removed first, so one method is
        /// registered at most once.
        /// </summary>
        public static void RegisterOnCompleteMyCompletionDataEvent(CompleteMyCompletionDataHandler handler) {
            if (onCompleteMyCompletionDataEvent != null) {
                UnregisterOnCompleteMyCompletionDataEvent(handler);
            }
            onCompleteMyCompletionDataEvent += handler;
        }

        public static void UnregisterOnCompleteMyCompletionDataEvent(CompleteMyCompletionDataHandler handler) {
            if (onCompleteMyCompletionDataEvent != null) {
                Delegate[] dels = onCompleteMyCompletionDataEvent.GetInvocationList();

                for (int i = 0; i < dels.Length; i++) {
                    Delegate del = dels[i];
                    // Matches on the method alone, so handlers for the same method on different
                    // targets are all removed.
                    if (del.Method == handler.Method) {
                        onCompleteMyCompletionDataEvent -= (CompleteMyCompletionDataHandler)del;
                    }
                }
            }
        }

        /// <summary>
        /// Try to avoid showing duplicate text or same portion of text ( only complete remainder of text that getting entered)
        /// </summary>
        /// <param name="textArea"></param>
        /// <param name="completionSegment"></param>
        /// <param name="insertionRequestEventArgs"></param>
        public void Complete (TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs) {
            // With no partial text recorded, nothing is inserted and no listener is notified.
            if (string.IsNullOrEmpty(CurrentString)) {
                return;
            }

            try {
                // Skips as many leading characters of Text as CurrentString has non-whitespace
                // characters, e.g. "des" with "description" leaves "cription". A count longer than
                // Text throws, which the catch traces, so nothing is inserted.
                var completeTextPortion = Text.Substring(CurrentString.Count(ch => !char.IsWhiteSpace(ch)));
                // Inserts at the segment start instead of replacing it, so the typed prefix stays
                // in the document.
                textArea.Document.Insert(completionSegment.Offset, completeTextPortion);
                // Listeners receive the whole document text after the insertion.
                onCompleteMyCompletionDataEvent?.Invoke(textArea.Document.Text);
            } catch (Exception ex) {
                System.Diagnostics.Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Compares the other item to this one, so sorting puts items in descending order; a null
        /// or foreign object compares as greater.
        /// </summary>
        public int CompareTo (object obj) {
            MyCompletionData temp = obj as MyCompletionData;
            if (temp == null || temp.Content == null || Content == null) {
                return 1;
            } else {
                return temp.Content.ToString().CompareTo(Content.ToString());
            }
        }
    }
}
