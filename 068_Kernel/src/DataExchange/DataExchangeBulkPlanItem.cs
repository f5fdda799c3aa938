/*
 * Holds one row of a bulk data-exchange plan as a mutable record: a local tag, its namespace
 * paths, remote connection settings, array shape, publish options and review flags. Only the
 * selection property raises PropertyChanged, so a bound view learns of selection changes alone,
 * while every other setter stores its value silently. Two read-only properties derive text on each
 * read: AccessModeDisplay parses the stored access mode, and Message picks between the error and
 * skip texts. Nothing here computes the review flags or checks one field against another; callers
 * set them all.
 */
using System;
using System.ComponentModel;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Sealed, and implements INotifyPropertyChanged for just one property, so a view that binds to
    /// other properties will not refresh when those are reassigned.
    /// </summary>
    public sealed class DataExchangeBulkPlanItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts true, so every new item counts as selected until something clears it.
        /// </summary>
        private bool isSelectedForApply = true;

        /// <summary>
        /// Raised only from the IsSelectedForApply setter; no other setter in the class invokes it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelectedForApply
        {
            get { return isSelectedForApply; }
            set
            {
                // Returning early on an equal value keeps the event from firing when nothing
                // changed; for example, setting true on a new item raises nothing.
                if (isSelectedForApply == value)
                {
                    return;
                }

                // The field is updated before any handler runs, so a handler that reads
                // IsSelectedForApply already sees the new value.
                isSelectedForApply = value;
                // Copying the delegate to a local means the null check and the call use the same
                // handler list, even if a subscriber detaches in between.
                PropertyChangedEventHandler handler = PropertyChanged;

                if (handler == null)
                {
                    return;
                }

                // This literal must match the property name exactly, or bound views will not
                // recognise the notification after a rename.
                handler(this, new PropertyChangedEventArgs("IsSelectedForApply"));
            }
        }

        /// <summary>
        /// String fields start as empty strings rather than null, but the setters accept any value,
        /// including null, so that default only holds until the first assignment.
        /// </summary>
        private string action = "";

        public string Action
        {
            get { return action; }
            set { action = value; }
        }

        private string localTagName = "";

        public string LocalTagName
        {
            get { return localTagName; }
            set { localTagName = value; }
        }

        private string existingNamespacePath = "";

        public string ExistingNamespacePath
        {
            get { return existingNamespacePath; }
            set { existingNamespacePath = value; }
        }

        private string namespacePath = "";

        public string NamespacePath
        {
            get { return namespacePath; }
            set { namespacePath = value; }
        }

        private string remoteNamespacePath = "";

        public string RemoteNamespacePath
        {
            get { return remoteNamespacePath; }
            set { remoteNamespacePath = value; }
        }

        private string connectionName = "";

        public string ConnectionName
        {
            get { return connectionName; }
            set { connectionName = value; }
        }

        private string dataType = "";

        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        private string description = "";

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string engineeringUnit = "";

        public string EngineeringUnit
        {
            get { return engineeringUnit; }
            set { engineeringUnit = value; }
        }

        /// <summary>
        /// Defaults to "Custom" rather than empty.
        /// </summary>
        private string namespaceProfile = "Custom";

        public string NamespaceProfile
        {
            get { return namespaceProfile; }
            set { namespaceProfile = value; }
        }

        /// <summary>
        /// Defaults to a fixed protocol name rather than empty, so an item that is never assigned a
        /// protocol still carries one.
        /// </summary>
        private string protocol = "GrpcSmartView";

        public string Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        private string sourceAddress = "";

        public string SourceAddress
        {
            get { return sourceAddress; }
            set { sourceAddress = value; }
        }

        private string sourceTagName = "";

        public string SourceTagName
        {
            get { return sourceTagName; }
            set { sourceTagName = value; }
        }

        /// <summary>
        /// The access mode is kept as the text of an enum member name, with Subscribe as the
        /// default, so any string can be stored and AccessModeDisplay has to parse it back.
        /// </summary>
        private string accessMode = PublishAccess.Subscribe.ToString();

        public string AccessMode
        {
            get { return accessMode; }
            set { accessMode = value; }
        }

        public string AccessModeDisplay
        {
            get
            {
                string display;

                // The parse ignores case, so "subscribe" and "SUBSCRIBE" both succeed.
                // Enum.TryParse also accepts numeric text, such as "1", even when no member has
                // that value. The parsed value is then handed to the shared formatter.
                if (Enum.TryParse(AccessMode, true, out PublishAccess publishAccess))
                {
                    display = DataExchangeAccessDisplayHelper.Format(publishAccess);
                }

                else
                {
                    // Null, empty or unrecognised text yields an empty display string instead of
                    // an exception.
                    display = "";
                }

                return display;
            }
        }

        private string targetDocumentName = "";

        public string TargetDocumentName
        {
            get { return targetDocumentName; }
            set { targetDocumentName = value; }
        }

        private string reviewGroupKey = "";

        public string ReviewGroupKey
        {
            get { return reviewGroupKey; }
            set { reviewGroupKey = value; }
        }

        private string reviewGroupLabel = "";

        public string ReviewGroupLabel
        {
            get { return reviewGroupLabel; }
            set { reviewGroupLabel = value; }
        }

        private string structureRootPath = "";

        public string StructureRootPath
        {
            get { return structureRootPath; }
            set { structureRootPath = value; }
        }

        private string generatedLocalPath = "";

        public string GeneratedLocalPath
        {
            get { return generatedLocalPath; }
            set { generatedLocalPath = value; }
        }

        private string localMappingKey = "";

        public string LocalMappingKey
        {
            get { return localMappingKey; }
            set { localMappingKey = value; }
        }

        private string mappingRemotePath = "";

        public string MappingRemotePath
        {
            get { return mappingRemotePath; }
            set { mappingRemotePath = value; }
        }

        private string mappingLocalPath = "";

        public string MappingLocalPath
        {
            get { return mappingLocalPath; }
            set { mappingLocalPath = value; }
        }

        private string parentDataTypeName = "";

        public string ParentDataTypeName
        {
            get { return parentDataTypeName; }
            set { parentDataTypeName = value; }
        }

        private string fieldName = "";

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        private string fieldTypeName = "";

        public string FieldTypeName
        {
            get { return fieldTypeName; }
            set { fieldTypeName = value; }
        }

        /// <summary>
        /// ArrayDimension and the three size fields default to 0, and nothing here ties them
        /// together; for example, a dimension of 1 with a non-zero ArraySize3 is accepted as is.
        /// </summary>
        private int arrayDimension;

        public int ArrayDimension
        {
            get { return arrayDimension; }
            set { arrayDimension = value; }
        }

        private int arraySize1;

        public int ArraySize1
        {
            get { return arraySize1; }
            set { arraySize1 = value; }
        }

        private int arraySize2;

        public int ArraySize2
        {
            get { return arraySize2; }
            set { arraySize2 = value; }
        }

        private int arraySize3;

        public int ArraySize3
        {
            get { return arraySize3; }
            set { arraySize3 = value; }
        }

        /// <summary>
        /// Defaults to 0, so items that never have it assigned share the same sort position.
        /// </summary>
        private int sortOrder;

        public int SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }

        /// <summary>
        /// Each "Current" field is a separate value stored beside its unprefixed partner, and this
        /// class never compares the two or copies one into the other.
        /// </summary>
        private bool currentRemoteWriteEnabled;

        public bool CurrentRemoteWriteEnabled
        {
            get { return currentRemoteWriteEnabled; }
            set { currentRemoteWriteEnabled = value; }
        }

        /// <summary>
        /// An integer millisecond count that defaults to 0; no range is enforced.
        /// </summary>
        private int remoteTimeoutMs;

        public int RemoteTimeoutMs
        {
            get { return remoteTimeoutMs; }
            set { remoteTimeoutMs = value; }
        }

        private int currentRemoteTimeoutMs;

        public int CurrentRemoteTimeoutMs
        {
            get { return currentRemoteTimeoutMs; }
            set { currentRemoteTimeoutMs = value; }
        }

        /// <summary>
        /// Both this field and its "Current" partner default to InvalidOnDisconnect, so a fresh
        /// item starts with the two equal.
        /// </summary>
        private ServiceCommonTypes.DataExchange.RemoteQualityBehavior remoteQualityBehavior = ServiceCommonTypes.DataExchange.RemoteQualityBehavior.InvalidOnDisconnect;

        public ServiceCommonTypes.DataExchange.RemoteQualityBehavior RemoteQualityBehavior
        {
            get { return remoteQualityBehavior; }
            set { remoteQualityBehavior = value; }
        }

        private ServiceCommonTypes.DataExchange.RemoteQualityBehavior currentRemoteQualityBehavior = ServiceCommonTypes.DataExchange.RemoteQualityBehavior.InvalidOnDisconnect;

        public ServiceCommonTypes.DataExchange.RemoteQualityBehavior CurrentRemoteQualityBehavior
        {
            get { return currentRemoteQualityBehavior; }
            set { currentRemoteQualityBehavior = value; }
        }

        private string remoteFallbackValue = "";

        public string RemoteFallbackValue
        {
            get { return remoteFallbackValue; }
            set { remoteFallbackValue = value; }
        }

        private string currentRemoteFallbackValue = "";

        public string CurrentRemoteFallbackValue
        {
            get { return currentRemoteFallbackValue; }
            set { currentRemoteFallbackValue = value; }
        }

        /// <summary>
        /// Nullable, so an unassigned value (null) can be told apart from an explicit false.
        /// </summary>
        private bool? publishOnChange;

        public bool? PublishOnChange
        {
            get { return publishOnChange; }
            set { publishOnChange = value; }
        }

        /// <summary>
        /// Nullable like PublishOnChange, so null differs from an explicit 0 interval.
        /// </summary>
        private int? publishIntervalMs;

        public int? PublishIntervalMs
        {
            get { return publishIntervalMs; }
            set { publishIntervalMs = value; }
        }

        private bool isOnline;

        public bool IsOnline
        {
            get { return isOnline; }
            set { isOnline = value; }
        }

        private bool isWritable;

        public bool IsWritable
        {
            get { return isWritable; }
            set { isWritable = value; }
        }

        /// <summary>
        /// The review flags default to false and are plain stored values; setting one does not
        /// change CanApply or SkipReason.
        /// </summary>
        private bool isTypeMismatch;

        public bool IsTypeMismatch
        {
            get { return isTypeMismatch; }
            set { isTypeMismatch = value; }
        }

        private bool isDuplicate;

        public bool IsDuplicate
        {
            get { return isDuplicate; }
            set { isDuplicate = value; }
        }

        private bool isAmbiguous;

        public bool IsAmbiguous
        {
            get { return isAmbiguous; }
            set { isAmbiguous = value; }
        }

        private bool isBreakingRename;

        public bool IsBreakingRename
        {
            get { return isBreakingRename; }
            set { isBreakingRename = value; }
        }

        /// <summary>
        /// Starts true and is independent of IsSelectedForApply, so an item can be selected but not
        /// applicable, or the reverse.
        /// </summary>
        private bool canApply = true;

        public bool CanApply
        {
            get { return canApply; }
            set { canApply = value; }
        }

        private string skipReason = "";

        public string SkipReason
        {
            get { return skipReason; }
            set { skipReason = value; }
        }

        private string errorMessage = "";

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Computed on every read and not cached. Since no change notification is raised for it, a
        /// bound view will not refresh it when ErrorMessage or SkipReason changes.
        /// </summary>
        public string Message
        {
            get
            {
                // Whitespace-only error text counts as absent; for example, ErrorMessage "  " with
                // SkipReason "excluded" returns "excluded".
                if (!string.IsNullOrWhiteSpace(ErrorMessage))
                {
                    return ErrorMessage;
                }

                // Returns the skip text, which is empty by default, or null if SkipReason was
                // assigned null.
                return SkipReason;
            }
        }
    }
}
