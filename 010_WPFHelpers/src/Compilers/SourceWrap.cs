namespace WPFHelpers.Compilers;

using System.Collections.Generic;

/// <summary>
/// A block of source lines together with the line it belongs to.
/// </summary>
internal class SourceWrap
{
    /// <summary>
    /// Gets or sets the line number.
    /// </summary>
    public int Line { get; set; }

    /// <summary>
    /// Gets or sets the lines of code.
    /// </summary>
    public List<string> Lines { get; set; } = new List<string>();

    /// <summary>
    /// Gets or sets the reference lines.
    /// </summary>
    public List<string> ReferenceLines { get; set; } = new List<string>();
}
