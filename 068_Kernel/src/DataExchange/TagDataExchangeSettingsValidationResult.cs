/*
 * Reports whether tag data-exchange settings are valid, with an error message and an optional
 * suggested namespace target and path.
 */
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange;

public sealed class TagDataExchangeSettingsValidationResult
{
    public bool IsValid { get; set; }
    public string ErrorMessage { get; set; } = "";
    public string SuggestedPath { get; set; } = "";
    public TagDataExchangeNamespaceTarget SuggestedTarget { get; set; } = TagDataExchangeNamespaceTarget.None;
    /// <summary>
    /// A suggestion counts only when the target is not None and the path is not blank.
    /// </summary>
    public bool HasSuggestion => SuggestedTarget != TagDataExchangeNamespaceTarget.None
        && !string.IsNullOrWhiteSpace(SuggestedPath);
}
