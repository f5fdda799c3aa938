namespace WPFHelpers
{
    /// <summary>
    /// A dialog editing a text with tag completion (MyCompletionData.ObjectInstance): the text as typed and the text
    /// before the last completion.
    /// </summary>
    public interface ITextEditor
    {
        string CurrentText { get; set; }
        string OldText { get; set; }
    }
}
