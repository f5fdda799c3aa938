namespace WPFHelpers.Guide
{
    /// <summary>
    /// An object with a page of the help: getIndex gives the page (without ".htm" it is added).
    /// </summary>
    public interface IGuide
    {
        string getIndex();
    }
}
