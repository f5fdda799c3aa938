using System.Windows;
using ICSharpCode.AvalonEdit.CodeCompletion;

namespace WPFHelpers
{
    public partial class MyCompletionData : ICompletionData
    {

        #region Constructors

        /// <summary>
        /// Intancia a partir duma string
        /// </summary>
        /// <param name="text"></param>
        public MyCompletionData(string text)
        {
            // The text is stored exactly as given, with any '@', '#' or index it carries.
            _text = text;
        }

        #endregion
    }
}
