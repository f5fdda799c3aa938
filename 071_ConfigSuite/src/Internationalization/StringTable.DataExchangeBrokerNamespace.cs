/*
 * Supplies the localized texts of the data exchange broker namespace area as static, read-only
 * string properties on the shared StringTable partial class. Every getter passes its key, a string
 * literal equal to the property's own name, to the class-wide ResourceManager together with the
 * class-wide resourceCulture, and returns whatever that lookup yields. Nothing is cached here:
 * each read repeats the lookup, so if resourceCulture changes between two reads, the second read
 * gets text in the new culture. The only shared state is that manager and that culture field. No
 * property depends on another or on any order of calls.
 */
namespace ConfigSuite.Internationalization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class StringTable {

        /// <summary>
        /// Properties run in case-insensitive alphabetical order of their keys. For example,
        /// NamespaceMappingLeafSummaryFormat comes before NamespaceMappings, which comes before
        /// NamespaceMappingsCountFormat and then NamespaceMappingStructureDetailsSummaryFormat. A
        /// new entry belongs at its sorted position.
        /// </summary>
        public static string DataExchangeBroker_NamespaceConsumePendingSettingsMessage {
            // When resourceCulture is null, the lookup uses the calling thread's current UI culture.
            // Otherwise that culture applies to every property here. If that culture has no entry,
            // the lookup falls back to its parent culture and finally to the neutral resources.
            get {
                // The key is a literal, not nameof, so renaming the property leaves the lookup
                // working, while editing only the literal makes it look for a different resource
                // entry. The standard manager matches keys case-sensitively unless its IgnoreCase
                // flag is set.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceConsumePendingSettingsMessage", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceConsumePendingUnlinkMessage {
            get {
                // If no resource set along the fallback chain holds this key, the standard
                // GetString returns null rather than throwing. Callers that use members of the
                // result, such as Length, would then fail.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceConsumePendingUnlinkMessage", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceConsumeRemoteTags {
            get {
                // There is no setter, so the text can change only through the resource files or
                // through resourceCulture, never by assignment in code.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceConsumeRemoteTags", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceConsumeRemoteTagsHelp {
            get {
                // Every access runs a fresh lookup. Holding the value in a local inside a loop
                // saves repeated lookups, but it fixes the culture at the moment the local is
                // filled.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceConsumeRemoteTagsHelp", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceConsumeSummaryHint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceConsumeSummaryHint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCreateConsumeTagsFromSelected {
            get {
                // A string already copied into a field or control keeps the culture it was read
                // in. Only later reads of this property see a change to resourceCulture.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCreateConsumeTagsFromSelected", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCreateLocalConsumeTag {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCreateLocalConsumeTag", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCreateNewLocalTag {
            get {
                // An entry present in the resources but with empty text returns an empty string,
                // not null, so a blank entry and a missing entry reach callers differently.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCreateNewLocalTag", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCurrentMapping {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCurrentMapping", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCurrentMappingExists {
            get {
                // A culture-specific resource file may leave this key out. The lookup then returns
                // the text from a parent or neutral culture instead of null, so only a key absent
                // from the neutral resources yields null.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCurrentMappingExists", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCurrentMappingFullLinked {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCurrentMappingFullLinked", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCurrentMappingPendingReview {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCurrentMappingPendingReview", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCurrentMappingTagLinked {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCurrentMappingTagLinked", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceCurrentMappingWriteWarning {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceCurrentMappingWriteWarning", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDeleteSelectedPublish {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDeleteSelectedPublish", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDeleteSelectedPublishConfirmFormat {
            get {
                // The getter returns the raw text with any placeholders untouched. If a caller
                // hands it to string.Format, each index placeholder in every translation needs a
                // matching argument, or FormatException is thrown. For example, text holding {0}
                // and {1} given only one argument fails.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDeleteSelectedPublishConfirmFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDeleteSelectedPublishNoCandidates {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDeleteSelectedPublishNoCandidates", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDeleteSelectedPublishSkippedFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDeleteSelectedPublishSkippedFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDeleteSelectedPublishSkippedRowsFormat {
            get {
                // Like the other format entries, the text is returned unformatted. Translations
                // may reorder placeholders, for example putting {1} before {0}, without any change
                // to this getter.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDeleteSelectedPublishSkippedRowsFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDeleteSelectedPublishSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDeleteSelectedPublishSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDeleteSelectedPublishTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDeleteSelectedPublishTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceDiscardSelectedPending {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceDiscardSelectedPending", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsume {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsume", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeCanceledPendingFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeCanceledPendingFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeMultiHintFormat {
            get {
                // Whether one or several rows are involved is not decided here. This getter always
                // returns the same stored text for the current culture, and any count goes in only
                // where the caller fills placeholders.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeMultiHintFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeNoCandidates {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeNoCandidates", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeNoChanges {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeNoChanges", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumePendingUnlinkBlocked {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumePendingUnlinkBlocked", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeSingleHint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeSingleHint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeTimeoutConflictSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeTimeoutConflictSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeTimeoutValidationFormat {
            get {
                // Only text is held here, with no number ranges or checks. Any limit such a
                // message mentions must be enforced by the calling code, and the resource text
                // should match that code's limits.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeTimeoutValidationFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceEditSelectedConsumeTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceEditSelectedConsumeTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceExistingConsumeTags {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceExistingConsumeTags", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceFilterLabel {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceFilterLabel", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceImportSelectedTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceImportSelectedTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceIncludePublishedTags {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceIncludePublishedTags", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceIncludePublishedTagsTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceIncludePublishedTagsTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkRemotePointToLocalTag {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkRemotePointToLocalTag", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusFullyLinked {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusFullyLinked", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusFullyLinkedCountFormat {
            get {
                // Count entries carry no plural handling of their own. The single stored string is
                // returned whatever number a caller later places into it, so singular and plural
                // wording is up to the translation.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusFullyLinkedCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusLinked {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusLinked", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusLinkedCountFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusLinkedCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusMixedCountFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusMixedCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusNotLinked {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusNotLinked", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPartiallyLinkedCountFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPartiallyLinkedCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingChanges {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingChanges", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingCreate {
            get {
                // The stored text passes through unchanged, with no trimming or escaping. Line
                // breaks, leading spaces or markup in the resource entry reach the caller exactly
                // as stored.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingCreate", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingCreateCountFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingCreateCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingLink {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingLink", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingLinkCountFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingLinkCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingReview {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingReview", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingUnlink {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingUnlink", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusPendingUnlinkCountFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusPendingUnlinkCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusStructure {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusStructure", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusTagLinked {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusTagLinked", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusWriteIncomplete {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusWriteIncomplete", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusWriteIncompleteCountFormat {
            get {
                // Adding a new property like this one also needs an entry with the same key in the
                // neutral resources. Without it, every culture falls through to null.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusWriteIncompleteCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLinkStatusWriteWarning {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLinkStatusWriteWarning", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceLocalType {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceLocalType", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualConnection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualConnection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualConsumeSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualConsumeSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualFallbackValue {
            get {
                // The property is static, so it can be read without an instance. The culture it
                // uses is the one field shared by every property in the class, not a per-caller
                // setting.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualFallbackValue", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualLocalTag {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualLocalTag", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualQualityBehavior {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualQualityBehavior", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualRemoteNamespace {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualRemoteNamespace", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualRemoteSourceAddress {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualRemoteSourceAddress", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualTimeoutMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualTimeoutMs", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceManualWriteEnabled {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceManualWriteEnabled", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceMappingDetails {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceMappingDetails", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceMappingLeafSummaryFormat {
            get {
                // The literal key has to stay equal to the resource entry's name. If it is
                // misspelled, the code still compiles, and the mistake shows only as a null result
                // at run time.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceMappingLeafSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceMappings {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceMappings", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceMappingsCountFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceMappingsCountFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceMappingStructureDetailsSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceMappingStructureDetailsSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceMappingStructureSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceMappingStructureSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceNoConnection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceNoConnection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceNoCurrentMapping {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceNoCurrentMapping", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceOpenReviewApply {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceOpenReviewApply", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePendingMappingCancelledFormat {
            get {
                // Changing the text of this entry needs only a resource edit. The getter has no
                // text of its own and returns whatever the active culture's resource set holds for
                // the key.
                return ResourceManager.GetString("DataExchangeBroker_NamespacePendingMappingCancelledFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewBrokenConnectionLinks {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewBrokenConnectionLinks", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewBrokenLinksTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewBrokenLinksTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewConsumeMapping {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewConsumeMapping", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewLocalTagsPublish {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewLocalTagsPublish", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewPublishTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewPublishTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewRecommendedConsumeTimeouts {
            get {
                // Two keys may hold identical text. Each property still looks up its own key, so
                // editing one entry's text leaves the other's unchanged.
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewRecommendedConsumeTimeouts", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewRelinkExistingConsumeTags {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewRelinkExistingConsumeTags", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePreviewRelinkTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePreviewRelinkTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePublishLocalTags {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePublishLocalTags", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePublishLocalTagsHelp {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePublishLocalTagsHelp", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePublishOwnedTagsOnly {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePublishOwnedTagsOnly", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePublishOwnedTagsOnlyTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePublishOwnedTagsOnlyTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePublishSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePublishSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePublishSummaryHint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePublishSummaryHint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespacePublishTargetWarning {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespacePublishTargetWarning", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceRecommendedTimeoutSkippedByConsumeSettingsFormat {
            get {
                // This is the longest key in the file. Resource keys have no length rule that this
                // getter adds, so it works the same way as the short ones.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceRecommendedTimeoutSkippedByConsumeSettingsFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceRemoteBrowseResults {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceRemoteBrowseResults", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceRemotePointDetails {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceRemotePointDetails", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceRemoteSourceMissing {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceRemoteSourceMissing", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceRemoteSourceWriteWarning {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceRemoteSourceWriteWarning", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewApply {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewApply", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewApplyHelp {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewApplyHelp", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewFilterAdvanced {
            get {
                // Entries grouped under a shared prefix are not linked in code. Each is looked up
                // on its own, so removing one leaves its siblings working.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewFilterAdvanced", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewFilterAll {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewFilterAll", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewFilterConsume {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewFilterConsume", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewFilterLabel {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewFilterLabel", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewFilterPublish {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewFilterPublish", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceReviewHeaderFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceReviewHeaderFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceScopeLabel {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceScopeLabel", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceScopeTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceScopeTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectAdvanced {
            get {
                // Reading this property never changes resourceCulture or the manager. Lookups have
                // no side effects on the text returned by any other property.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectAdvanced", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectConsume {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectConsume", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectConsumeRowsPrompt {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectConsumeRowsPrompt", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectedMappingsSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectedMappingsSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectedRemotePoint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectedRemotePoint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectionSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectionSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectPublish {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectPublish", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectPublishRowsPrompt {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectPublishRowsPrompt", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectRemotePointPrompt {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectRemotePointPrompt", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSelectValid {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSelectValid", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRule {
            get {
                // With resourceCulture left null, two threads with different UI cultures can read
                // this same property at once and each get text in its own culture.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRule", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRuleIntervalValidationFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRuleIntervalValidationFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRuleMultiHintFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRuleMultiHintFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRuleNoCandidates {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRuleNoCandidates", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRulePendingMessage {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRulePendingMessage", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRuleSingleHint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRuleSingleHint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRuleSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRuleSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSetPublishRuleTooltip {
            get {
                // The returned value is a plain string with no source or culture attached, so a
                // caller cannot tell from the value which culture supplied it.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSetPublishRuleTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceShowSkippedConsumes {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceShowSkippedConsumes", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceShowSkippedConsumesTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceShowSkippedConsumesTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceStructureDataTypeModeExisting {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceStructureDataTypeModeExisting", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceStructureDataTypeModeNew {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceStructureDataTypeModeNew", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceStructureDataTypeSource {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceStructureDataTypeSource", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceStructureExistingDataType {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceStructureExistingDataType", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceSummaryHint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceSummaryHint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceUnlinkConsumeMapping {
            get {
                // Deleting a property also means removing its resource entry in every culture
                // file. An entry left behind stays in the resources but can no longer be reached
                // through this class.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkConsumeMapping", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceUnlinkSelectedConsume {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkSelectedConsume", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceUnlinkSelectedConsumeConfirmFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkSelectedConsumeConfirmFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceUnlinkSelectedConsumeConfirmMultipleFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkSelectedConsumeConfirmMultipleFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_NamespaceUnlinkSelectedConsumeNoCandidates {
            get {
                // As the last entry, this closes the alphabetical run. A key that sorts after it
                // in case-insensitive order goes below this property.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkSelectedConsumeNoCandidates", resourceCulture);
            }
        }
    }
}
