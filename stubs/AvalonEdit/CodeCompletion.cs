// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.CodeCompletion: an entry of a completion list, and the completion
// window of a text area: a list box of the entries; inserting puts the selected entry into the text area.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    public interface ICompletionData
    {
        ImageSource Image { get; }
        string Text { get; }
        object Content { get; }
        object Description { get; }
        double Priority { get; }

        /// <summary>Puts the entry into the text area in place of completionSegment.</summary>
        void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
    }

    /// <summary>The entries of a completion window, shown in a list box.</summary>
    public class CompletionList : Control
    {
        public CompletionList()
        {
            CompletionData = new ObservableCollection<ICompletionData>();
            ListBox = new ListBox { ItemsSource = CompletionData, DisplayMemberPath = "Text" };
        }

        internal TextArea TextArea { get; set; }

        public ObservableCollection<ICompletionData> CompletionData { get; private set; }

        public ListBox ListBox { get; private set; }

        public ICompletionData SelectedItem
        {
            get { return ListBox.SelectedItem as ICompletionData; }
            set { ListBox.SelectedItem = value; }
        }

        /// <summary>Puts the selected entry into the text area, at the caret.</summary>
        public void RequestInsertion(EventArgs e)
        {
            ICompletionData item = SelectedItem;
            if (item != null && TextArea != null)
                item.Complete(TextArea, new Segment(TextArea.Caret.Offset), e);
        }

        private class Segment : ISegment
        {
            public Segment(int offset)
            {
                Offset = offset;
            }

            public int Offset { get; private set; }
            public int Length { get { return 0; } }
            public int EndOffset { get { return Offset; } }
        }
    }

    /// <summary>The pop-up window of completion entries of a text area.</summary>
    public class CompletionWindow : Window
    {
        public CompletionWindow(TextArea textArea)
        {
            CompletionList = new CompletionList { TextArea = textArea };
            Content = CompletionList.ListBox;
            WindowStyle = WindowStyle.None;
            ShowActivated = false;
            SizeToContent = SizeToContent.Height;
        }

        public CompletionList CompletionList { get; private set; }
    }
}
