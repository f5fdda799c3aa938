/*
 * Exposes localized text as static read-only string properties of the partial StringTable class,
 * one property per resource key. Every getter passes its own key, spelled exactly like the
 * property name, together with the shared resourceCulture to ResourceManager.GetString, and
 * returns the result unchanged and uncached. No property depends on another and no call order is
 * needed, but all of them read the same resourceCulture, so changing it changes what every later
 * read returns. Keys whose names end in Format are returned raw; any placeholder substitution
 * happens in the caller.
 */
namespace ConfigSuite.Internationalization {
    public partial class StringTable {
        
        /// <summary>
        /// Key lookup is case-sensitive under ResourceManager's default setting, so the key literal
        /// must match the resource name exactly. Renaming this property leaves the key untouched,
        /// and renaming the key without also renaming the resource makes the text go missing.
        /// </summary>
        public static string DataExchangeBroker_NamespaceUnlinkSelectedConsumePrompt {
            get {
                // GetString returns null when the key is found in no resource set along the
                // fallback chain, which runs from the culture given as resourceCulture through its
                // parent cultures to the neutral resources. A misspelled key therefore compiles
                // and only shows up at run time as missing text. When resourceCulture is null,
                // ResourceManager uses the current UI culture of the calling thread.
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkSelectedConsumePrompt", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is returned unformatted. If the stored text holds composite-format items such
        /// as {0}, the caller's string.Format call must pass at least as many arguments as the
        /// highest index plus one, or it throws FormatException at run time rather than at compile
        /// time.
        /// </summary>
        public static string DataExchangeBroker_NamespaceUnlinkSelectedConsumeSkippedRowsFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkSelectedConsumeSkippedRowsFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// A missing key makes this getter return null, and string.Format with a null format string
        /// throws ArgumentNullException. For any Format key, an absent translation therefore shows
        /// up as an exception in the caller, not as blank text.
        /// </summary>
        public static string DataExchangeBroker_NamespaceUnlinkSelectedConsumeSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnlinkSelectedConsumeSummaryFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every read does a new lookup, and nothing is cached in this class. A caller that keeps
        /// the returned string holds the text for whichever culture was in effect at that read, and
        /// it does not follow a later change of resourceCulture.
        /// </summary>
        public static string DataExchangeBroker_NamespaceUnpublishPendingMessage {
            get {
                return ResourceManager.GetString("DataExchangeBroker_NamespaceUnpublishPendingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager keeps each resource set once it has loaded it. After the first read for
        /// a culture, reads of this key and the others use that loaded set and do not load the
        /// resources again.
        /// </summary>
        public static string DataExchangeBroker_OK {
            get {
                return ResourceManager.GetString("DataExchangeBroker_OK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal and the property name match in every property here. A search that maps
        /// property names to resource names can rely on that in this class.
        /// </summary>
        public static string DataExchangeBroker_OpenTagPlaceholder {
            get {
                return ResourceManager.GetString("DataExchangeBroker_OpenTagPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property has no setter. The displayed text can only be changed by editing the
        /// resources for the relevant culture, not by assigning in code.
        /// </summary>
        public static string DataExchangeBroker_PublishTargetValidationWarning {
            get {
                return ResourceManager.GetString("DataExchangeBroker_PublishTargetValidationWarning", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the TagImpactFormat key below are separate resources, and each is resolved
        /// on its own. Both must exist in every culture that should show translated text, because a
        /// gap in one does not borrow from the other.
        /// </summary>
        public static string DataExchangeBroker_RemoveConnectionConfirmNoTagImpactFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_RemoveConnectionConfirmNoTagImpactFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_RemoveConnectionConfirmTagImpactFormat {
            // A translation may put its placeholders in any order, for example {1} before {0},
            // because string.Format maps them by index. Callers must keep passing arguments in the
            // same order whatever the language.
            get {
                return ResourceManager.GetString("DataExchangeBroker_RemoveConnectionConfirmTagImpactFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_RemoveConnectionConfirmTitle {
            get {
                return ResourceManager.GetString("DataExchangeBroker_RemoveConnectionConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the caller passes this text to string.Format, any literal braces in it must be
        /// written doubled, as {{ or }}. A single stray brace makes the call throw FormatException.
        /// </summary>
        public static string DataExchangeBroker_SaveConnectionLinkImpactExamplesFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionLinkImpactExamplesFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_SaveConnectionLinkImpactFooter {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionLinkImpactFooter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Intro, the Examples, Remove and Rename formats, and Footer are independent keys. If a
        /// caller joins several of them into one message, the join order lives in that caller and
        /// not in the resources, so translators cannot reorder those pieces.
        /// </summary>
        public static string DataExchangeBroker_SaveConnectionLinkImpactIntro {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionLinkImpactIntro", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException if the resource stored under this key is not
        /// a string, for example a binary entry. The key must therefore name a string entry in
        /// every resource set along the fallback chain.
        /// </summary>
        public static string DataExchangeBroker_SaveConnectionLinkImpactRemoveFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionLinkImpactRemoveFormat", resourceCulture);
            }
        }
        
        /// <summary>
        /// When a translation uses a higher placeholder index than the caller supplies arguments
        /// for, the error appears only when that culture's text is formatted. One language can fail
        /// while the others work.
        /// </summary>
        public static string DataExchangeBroker_SaveConnectionLinkImpactRenameFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionLinkImpactRenameFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_SaveConnectionLinkImpactTitle {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionLinkImpactTitle", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_SaveConnectionsButton {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionsButton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Fallback works key by key, not dialog by dialog. If a culture defines the prompt message
        /// but not the prompt title, the title comes from a parent or the neutral resources while
        /// the message is localized, so one prompt can mix languages.
        /// </summary>
        public static string DataExchangeBroker_SaveConnectionsPromptMessage {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionsPromptMessage", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_SaveConnectionsPromptTitle {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SaveConnectionsPromptTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no usable resources can be found even for the neutral culture, GetString throws
        /// MissingManifestResourceException instead of returning null. That failure hits every
        /// property here, not just this one.
        /// </summary>
        public static string DataExchangeBroker_SelectConnectionForSecurity {
            get {
                return ResourceManager.GetString("DataExchangeBroker_SelectConnectionForSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        /// StateHidden, StateOff, StateOn and StateShown are four independent keys. Each lookup
        /// succeeds or returns null on its own, so a partly translated culture can show some of
        /// them in its own language and the rest from the fallback.
        /// </summary>
        public static string DataExchangeBroker_StateHidden {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StateHidden", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StateOff {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StateOff", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StateOn {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StateOn", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StateShown {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StateShown", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusAccepted {
            // resourceCulture is read again at every call and is not captured when the class is
            // first used. Its value at the moment of each read decides the culture of the returned
            // text.
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusAccepted", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusAcl {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusAcl", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityAllConnections {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityAllConnections", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityAllLevels {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityAllLevels", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityAllTypes {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityAllTypes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Clear and ClearFilters keys differ only by a suffix. Swapping one for the other when
        /// copying a property still compiles and quietly shows the wrong text, so check the
        /// literal.
        /// </summary>
        public static string DataExchangeBroker_StatusActivityClear {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityClear", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityClearFilters {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityClearFilters", resourceCulture);
            }
        }
        
        /// <summary>
        /// This format and the PublishMarkerFormat key further down are separate entries. Nothing
        /// here makes their placeholder counts match, so a caller that formats both with the same
        /// arguments depends on each culture's text separately.
        /// </summary>
        public static string DataExchangeBroker_StatusActivityConsumeMarkerFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityConsumeMarkerFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityDebug {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityDebug", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityDetailsTitle {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityDetailsTitle", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityHint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityHint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityLevel {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityLevel", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityNoRows {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityNoRows", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityPause {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityPause", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pause, Paused and Resume are distinct keys with no shared base text. Translating one has
        /// no effect on the others, and each can fall back independently.
        /// </summary>
        public static string DataExchangeBroker_StatusActivityPaused {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityPaused", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityPublishMarkerFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityPublishMarkerFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityQuality {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityQuality", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityResume {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityResume", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityRuntimeStopped {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityRuntimeStopped", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityTime {
            // Only the label text is localized here. Any time or number shown beside it is
            // formatted by the code that produces it, with whatever culture that code picks, and
            // that culture need not be resourceCulture.
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityTime", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityType {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityType", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityValue {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityValue", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusActivityWrite {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusActivityWrite", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusApplied {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusApplied", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusAudit {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusAudit", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusBatchAverage {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusBatchAverage", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusConnectedSummaryTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusConnectedSummaryTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        /// Composite formatting also accepts alignment and format specifiers such as {0,-10} or
        /// {1:N0}. A translation may use them, and string.Format applies them to the caller's
        /// arguments; this getter does not.
        /// </summary>
        public static string DataExchangeBroker_StatusConnectionHeaderFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusConnectionHeaderFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusConnectionStatus {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusConnectionStatus", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusConsumePerSecond {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusConsumePerSecond", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusCycleMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusCycleMs", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusDiagnostics {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDiagnostics", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusDirection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDirection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusDirectionInbound {
            // The properties here take no arguments and there is no lookup by computed key.
            // Choosing among the Direction keys by some value has to be written as explicit
            // branches in the caller, one property per case.
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDirectionInbound", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusDirectionInboundCommand {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDirectionInboundCommand", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusDirectionLocal {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDirectionLocal", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusDirectionOutbound {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDirectionOutbound", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusDirectionOutboundCommand {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDirectionOutboundCommand", resourceCulture);
            }
        }
        
        /// <summary>
        /// A missing key yields null. Callers that concatenate it get an empty piece, because C#
        /// string concatenation treats null as empty, while callers that call a method on the
        /// result throw NullReferenceException.
        /// </summary>
        public static string DataExchangeBroker_StatusDisconnectedDefaultError {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusDisconnectedDefaultError", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFailed {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFailed", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFailures {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFailures", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFriendlyHintConnected {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintConnected", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFriendlyHintConnectionUnavailable {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintConnectionUnavailable", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFriendlyHintDegraded {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintDegraded", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFriendlyHintGenericFailure {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintGenericFailure", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFriendlyHintIdle {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintIdle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The eight FriendlyHint keys, from StatusFriendlyHintConnected to StatusFriendlyHintTls,
        /// are each resolved alone. No member here enumerates them, so adding a hint means adding
        /// both a resource entry and a property.
        /// </summary>
        public static string DataExchangeBroker_StatusFriendlyHintLocalGrpcUnavailable {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintLocalGrpcUnavailable", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFriendlyHintTimeout {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintTimeout", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusFriendlyHintTls {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusFriendlyHintTls", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusLastError {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusLastError", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusLatencyMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusLatencyMs", resourceCulture);
            }
        }
        
        /// <summary>
        /// If an argument passed for a placeholder is null, string.Format inserts empty text rather
        /// than throwing. A null value in that position leaves a gap in the message instead of
        /// failing.
        /// </summary>
        public static string DataExchangeBroker_StatusMissingConnectionFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMissingConnectionFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusMqttAckMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMqttAckMs", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusMqttCommandMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMqttCommandMs", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusMqttControlQueue {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMqttControlQueue", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusMqttDataMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMqttDataMs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value is returned exactly as stored, including any leading or trailing spaces and
        /// line breaks in the resource text. Trimming or layout is up to the control that displays
        /// it.
        /// </summary>
        public static string DataExchangeBroker_StatusMqttDataQueue {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMqttDataQueue", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusMqttIgnored {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMqttIgnored", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusMqttRxPerSecond {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusMqttRxPerSecond", resourceCulture);
            }
        }
        
        /// <summary>
        /// The no-data text is formatted, so the placeholder may sit anywhere in the translation.
        /// Numeric arguments are formatted with the culture used by string.Format, not with
        /// resourceCulture, unless the caller supplies a provider.
        /// </summary>
        public static string DataExchangeBroker_StatusNoDataFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusNoDataFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusNoRecentWrites {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusNoRecentWrites", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusNoSelectedError {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusNoSelectedError", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusNoTargets {
            // GetString receives resourceCulture explicitly on every call. A thread whose UI
            // culture differs still gets resourceCulture's text whenever that field is non-null.
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusNoTargets", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusOldestMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusOldestMs", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusPendingWrites {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusPendingWrites", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusPollMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusPollMs", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusPublishPerSecond {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusPublishPerSecond", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusQueued {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusQueued", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusRecentActivity {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusRecentActivity", resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument counts are checked only inside string.Format. A translation that references {1}
        /// when the caller passes one argument fails only in that language, so each culture's
        /// Format entries need to be checked against the caller's arguments.
        /// </summary>
        public static string DataExchangeBroker_StatusRecentWritesHeaderFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusRecentWritesHeaderFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusReconnects {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusReconnects", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusRefreshAll {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusRefreshAll", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusRefreshHint {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusRefreshHint", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusRejected {
            // Passing CultureInfo.InvariantCulture as resourceCulture makes ResourceManager return
            // the neutral resources for this key and for every other key.
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusRejected", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusRemoteTags {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusRemoteTags", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusRuntimeCpuPercent {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusRuntimeCpuPercent", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusScanMs {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusScanMs", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusSelectedConnectionError {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusSelectedConnectionError", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusSent {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusSent", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusSkipped {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusSkipped", resourceCulture);
            }
        }
        
        /// <summary>
        /// StatusSummary and the StatusSummaryFormat entry below are separate resources. If the
        /// plain one is ever passed to string.Format, it throws whenever its text happens to
        /// contain a brace.
        /// </summary>
        public static string DataExchangeBroker_StatusSummary {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusSummary", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusSummaryFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusSummaryFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_StatusTimedOut {
            get {
                return ResourceManager.GetString("DataExchangeBroker_StatusTimedOut", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TabConfiguration {
            get {
                return ResourceManager.GetString("DataExchangeBroker_TabConfiguration", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TabNamespace {
            // The Tab keys are read independently. Code that builds headers from them once keeps
            // those strings until it reads the properties again, so a culture change after that
            // point does not relabel them.
            get {
                return ResourceManager.GetString("DataExchangeBroker_TabNamespace", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TabStatus {
            get {
                return ResourceManager.GetString("DataExchangeBroker_TabStatus", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TagExamplesMoreFormat {
            // As with every key here, the text comes from the closest culture in the fallback
            // chain that defines it. A regional culture can override only this entry and inherit
            // the rest from its parent language's resources.
            get {
                return ResourceManager.GetString("DataExchangeBroker_TagExamplesMoreFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TagModeLabel {
            get {
                return ResourceManager.GetString("DataExchangeBroker_TagModeLabel", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TagModeTooltip {
            // Label and Tooltip keys are paired by name, but nothing in the code links them. A
            // culture can translate one and not the other, and each falls back on its own.
            get {
                return ResourceManager.GetString("DataExchangeBroker_TagModeTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TagRemoteAccessLabel {
            get {
                return ResourceManager.GetString("DataExchangeBroker_TagRemoteAccessLabel", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_TagRemoteAccessTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_TagRemoteAccessTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationApplyConsumeRequiresSelection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationApplyConsumeRequiresSelection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationApplyPublishRequiresSelection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationApplyPublishRequiresSelection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationCannotAddPublish {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationCannotAddPublish", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationConsumeFixRowsBeforeApply {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationConsumeFixRowsBeforeApply", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationConsumeSettingsMappingChangedFormat {
            // The two ConsumeSettings ChangedFormat keys differ only in Mapping versus Tag. A
            // caller that swaps them still compiles, and if both take the same number of
            // arguments, the mistake shows only as the wrong wording.
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationConsumeSettingsMappingChangedFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationConsumeSettingsTagChangedFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationConsumeSettingsTagChangedFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationLocalTagAlreadyExistsFormat {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationLocalTagAlreadyExistsFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationLocalTagNotFoundFormat {
            // string.Format parses only the format text, not its arguments. A tag name that
            // contains braces is inserted unchanged, so values passed in need no escaping; only
            // the resource text does.
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationLocalTagNotFoundFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationLocalTagRequired {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationLocalTagRequired", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationManualConsumeRequiresConnection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationManualConsumeRequiresConnection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationPendingConsumeImportExistsFormat {
            // When a key is missing, GetString neither logs nor throws. The only sign is a null
            // reaching the caller, which for this Format key then fails inside string.Format.
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationPendingConsumeImportExistsFormat", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationSelectRemoteTagToImport {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationSelectRemoteTagToImport", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationSelectRemoteTagToLink {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationSelectRemoteTagToLink", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationSelectTagDocumentForNewRemote {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationSelectTagDocumentForNewRemote", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationStructureExistingDataTypeRequired {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationStructureExistingDataTypeRequired", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationTagAlreadyConsume {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationTagAlreadyConsume", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationTagAlreadyPublish {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationTagAlreadyPublish", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationTagPendingManualConsume {
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationTagPendingManualConsume", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_ValidationUnsupportedTagType {
            // Lookup failures stay local to this property's text. Other keys read through the same
            // ResourceManager are unaffected when this one is absent from a culture.
            get {
                return ResourceManager.GetString("DataExchangeBroker_ValidationUnsupportedTagType", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WarningManualConsumeMissingSourceAddress {
            // The Validation, Warning and WriteAcl keys all share one ResourceManager and one
            // resourceCulture. No group has its own culture, so every group switches language
            // together.
            get {
                return ResourceManager.GetString("DataExchangeBroker_WarningManualConsumeMissingSourceAddress", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAddRule {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAddRule", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAddRuleTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAddRuleTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowAllWritesForTest {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowAllWritesForTest", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowAllWritesForTestConfirmMessage {
            // The confirm message and the confirm title are separate keys. If only one of them
            // lacks a translation, only that one falls back, and the confirmation can show a
            // localized title with neutral text, or the reverse.
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowAllWritesForTestConfirmMessage", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowAllWritesForTestConfirmTitle {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowAllWritesForTestConfirmTitle", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowAllWritesForTestTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowAllWritesForTestTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowConnection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowConnection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowConnectionTooltip {
            // Each Tooltip key is a full resource entry in its own right. An empty tooltip in some
            // culture needs an entry with empty text there, because removing the entry makes the
            // lookup fall back to the parent culture's text.
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowConnectionTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowNamespacePrefix {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowNamespacePrefix", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclAllowNamespacePrefixTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclAllowNamespacePrefixTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclDenyAllWrites {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclDenyAllWrites", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclDenyAllWritesTooltip {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclDenyAllWritesTooltip", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclDescriptionAllowAllForTest {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclDescriptionAllowAllForTest", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclDescriptionAllowNamespacePrefix {
            // All getters take no arguments. Any value a WriteAclDescription text is meant to show
            // must either already be written into the resource text or be added by the caller.
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclDescriptionAllowNamespacePrefix", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclDescriptionAllowSelectedConnection {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclDescriptionAllowSelectedConnection", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclDescriptionAllowWrites {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclDescriptionAllowWrites", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclDescriptionDenyAll {
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclDescriptionDenyAll", resourceCulture);
            }
        }
        
        public static string DataExchangeBroker_WriteAclGridAllowWrite {
            // Reading this property while resourceCulture names a culture with no satellite
            // resources is not an error. ResourceManager walks up to the neutral resources and
            // returns their text for this key.
            get {
                return ResourceManager.GetString("DataExchangeBroker_WriteAclGridAllowWrite", resourceCulture);
            }
        }
    }
}
