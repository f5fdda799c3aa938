/*
 * Pairs a TagDataExchangeMode value or a PublishAccess value with a display name string.
 */
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange;

public sealed class TagDataExchangeModeOption
{
    public TagDataExchangeMode Mode { get; set; }
    public string DisplayName { get; set; } = "";
}

public sealed class TagDataExchangePublishAccessOption
{
    public PublishAccess Access { get; set; }
    public string DisplayName { get; set; } = "";
}
