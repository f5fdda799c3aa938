namespace WPFHelpers.Compilers;


/// <summary>
/// Result of a code compilation.
/// </summary>
public class SkcResult
{
    /// <summary>
    /// Starts false, so a result that is never filled in reads as a failed compilation.
    /// </summary>
    private bool _success;
    /// <summary>
    /// The string members all start empty rather than null, so readers can use them without a null
    /// check until a caller assigns null.
    /// </summary>
    private string _output = string.Empty;
    private string _jsCode = string.Empty;
    private string _errorMessage = string.Empty;
    private string _jsCodeFormatted = string.Empty;
    private string _csCodeFormatted = string.Empty;

    public bool Success
    {
        get => _success;
        set => _success = value;
    }

    public string Output
    {
        get => _output;
        set => _output = value;
    }

    public string JsCode
    {
        get => _jsCode;
        set => _jsCode = value;
    }

    public string ErrorMessage
    {
        get => _errorMessage;
        set => _errorMessage = value;
    }

    /// <summary>
    /// Gets or sets the formatted JavaScript code.
    /// </summary>
    public string JsCodeFormatted
    {
        get => _jsCodeFormatted;
        set => _jsCodeFormatted = value;
    }

    /// <summary>
    /// Gets or sets the formatted C# code.
    /// </summary>
    public string CsCodeFormatted
    {
        get => _csCodeFormatted;
        set => _csCodeFormatted = value;
    }
}
