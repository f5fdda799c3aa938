/*
 * Supplies AvalonEdit completion items that insert only the part of their text the user has not
 * typed yet, then pass the whole document text to subscribers. Callers set the static
 * CurrentString before an item is committed, and Complete reads it to know how much is already
 * typed. The static handler is shared by every item, and registering first removes any earlier
 * handler with the same method.
 */
using System;
using System.Linq;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using WPFHelpers;


namespace WPFHelpers
{ 
    public class MyCompletionData : ICompletionData, IComparable
{
    private string _text;
    public string Text
    {
        get { return _text; }
        private set { _text = value; }
    }

    public static ITextEditor ObjectInstance { get; set; }
    public static string CurrentString { get; set; }
    public static int CurrentStringOffset { get; set; }

    public MyCompletionData(string text)
    {
        Text = text;
    }

    public ImageSource Image => null;
public object Content => Text;
    public object Description => Text;
    public double Priority => 0;

public delegate void CompleteMyCompletionDataHandler(string text);
    public static CompleteMyCompletionDataHandler onCompleteMyCompletionDataEvent;

    public static void RegisterOnCompleteMyCompletionDataEvent(CompleteMyCompletionDataHandler handler)
    {
        // Removing first keeps one handler from running twice when it is registered twice.
        UnregisterOnCompleteMyCompletionDataEvent(handler);
        onCompleteMyCompletionDataEvent += handler;
    }

    public static void UnregisterOnCompleteMyCompletionDataEvent(CompleteMyCompletionDataHandler handler)
    {
        if (onCompleteMyCompletionDataEvent != null)
        {
            var invocationList = onCompleteMyCompletionDataEvent.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++)
            {
                Delegate d = invocationList[i];
                // Matching is by method only, so the same method bound to a different target is
                // removed too.
                if (d.Method == handler.Method)
                {
                    onCompleteMyCompletionDataEvent -= (CompleteMyCompletionDataHandler)d;
                }
            }
        }
    }

public void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
    {
        // With no typed prefix, nothing is inserted and subscribers are not called.
        if (string.IsNullOrEmpty(CurrentString)) return;
        try
        {
            // Non-whitespace characters of the prefix give the cut point, e.g. CurrentString "ab
            // c" gives 3, so Text "abcdef" appends "def"; a count past Text's length throws and
            // only a trace line is written.
            var txtAppend = Text.Substring(CurrentString.Count(ch => !char.IsWhiteSpace(ch)));

            textArea.Document.Insert(completionSegment.Offset, txtAppend);

            if (onCompleteMyCompletionDataEvent == null) return;
            onCompleteMyCompletionDataEvent(textArea.Document.Text);
        }
        catch (Exception ex)
        {
            System.Diagnostics.Trace.WriteLine(ex);
        }
    }
    public int CompareTo(object obj)
    {
        if (Content == null) return 1;

        var item = obj as MyCompletionData;

        if (item?.Content == null) return 1;


        // Compares the other item's text to this one's, so sorting puts items in reverse
        // alphabetical order; a null content on either side gives 1.
        return item.Content.ToString().CompareTo(Content.ToString());
    }
}
}
