/*
 * Preview filter flags: already-published items are included by default, and the other filters
 * start off.
 */
namespace Kernel.DataExchange
{
    public sealed class DataExchangePublishPreviewOptions
    {
        public bool PublishLocalSourceTagsOnly { get; set; }

        public bool IncludeAlreadyPublished { get; set; } = true;

        public bool ShowSkippedRemoteTags { get; set; }

        public bool IncludeRemoteTags { get; set; }
    }
}
