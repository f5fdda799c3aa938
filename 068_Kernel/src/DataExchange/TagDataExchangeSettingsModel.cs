/*
 * Holds an editable copy of one tag's data exchange settings, with change notifications for a
 * bound editor, and can write those settings back to a tag. Constructing with a tag or calling
 * RefreshFromTag reads the tag's fields straight into the backing fields, then raises one full
 * round of change events. Edits go through the property setters, which raise events for the
 * changed property and the summaries that depend on it. Validate checks only the fields that
 * matter for the current Mode. ApplySuggestion can replace an invalid path with the validator's
 * normalized form. ApplyToTag validates first and then writes only the fields that belong to the
 * chosen mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Kernel.Tag;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Ordering and ToString both go by the Summary text, so sorting a list of these models groups
    /// them by mode label and then by path.
    /// </summary>
    public sealed class TagDataExchangeSettingsModel : INotifyPropertyChanged, ICloneable, IComparable, IComparable<TagDataExchangeSettingsModel>
    {
        private ITag? _tag;
        private TagDataExchangeMode _mode;
        private string _namespacePath = "";
        private PublishAccess _publishAccess;
        /// <summary>
        /// Stays at 1000 until a tag or a setter changes it, and the getter turns any stored value
        /// of 0 or below back into 1000.
        /// </summary>
        private int _publishIntervalMs = 1000;
        private bool _publishOnChange = true;
        private double? _publishDeadband;
        private bool _publishQuality = true;
        private bool _publishTimestamp = true;
        private string _remoteNamespacePath = "";
        private string _remoteSourceApplicationName = "";
        private string _remoteSourceAddress = "";
        /// <summary>
        /// A blank connection name is never exposed. The RemoteConnectionName getter and setter
        /// both fall back to this same literal.
        /// </summary>
        private string _remoteConnectionName = "Default";
        private bool _remoteWriteEnabled;
        private string _remoteFallbackValue = "";
        private int _remoteTimeoutMs = 5000;
        private RemoteQualityBehavior _remoteQualityBehavior = RemoteQualityBehavior.UseFallbackValue;
        /// <summary>
        /// Starts as true for a model built without a tag. LoadFrom and CopyFrom are the only
        /// places that change it, because the property has no setter.
        /// </summary>
        private bool _isFloatTag = true;
        private string _validationMessage = "";
        /// <summary>
        /// Empty until SetConnectionNames runs, so a picker bound to ConnectionNames shows nothing
        /// before then.
        /// </summary>
        private IReadOnlyList<string> _connectionNames = Array.Empty<string>();
        /// <summary>
        /// LegacyConflict is left out so an editor can show that state but cannot offer it as a
        /// choice. Validate then forces the user to pick one of these three before saving.
        /// </summary>
        private static readonly IReadOnlyList<TagDataExchangeModeOption> EditableModeOptionsStore = new[]
        {
            new TagDataExchangeModeOption { Mode = TagDataExchangeMode.None, DisplayName = "None" },
            new TagDataExchangeModeOption { Mode = TagDataExchangeMode.PublishLocal, DisplayName = "Publish" },
            new TagDataExchangeModeOption { Mode = TagDataExchangeMode.RemoteProxy, DisplayName = "Consume" }
        };
        private static readonly IReadOnlyList<TagDataExchangePublishAccessOption> PublishAccessValuesStore = new[]
        {
            new TagDataExchangePublishAccessOption { Access = PublishAccess.Read, DisplayName = DataExchangeAccessDisplayHelper.Format(PublishAccess.Read) },
            new TagDataExchangePublishAccessOption { Access = PublishAccess.ReadWrite, DisplayName = DataExchangeAccessDisplayHelper.Format(PublishAccess.ReadWrite) }
        };
        /// <summary>
        /// Lists the selectable behaviors. Two of the three use the fallback value, which is what
        /// UsesRemoteFallbackValue tests for.
        /// </summary>
        private static readonly IReadOnlyList<RemoteQualityBehavior> RemoteQualityBehaviorValuesStore = new[]
        {
            RemoteQualityBehavior.LastGoodWithUncertainQuality,
            RemoteQualityBehavior.UseFallbackValue,
            RemoteQualityBehavior.UseFallbackValueWithUncertainQuality
        };

        public event PropertyChangedEventHandler? PropertyChanged;

        public TagDataExchangeSettingsModel()
        {
        }

        public TagDataExchangeSettingsModel(ITag tag)
        {
            _tag = tag;
            RefreshFromTag();
        }

        [Browsable(false)]
        public ITag? Tag => _tag;

        [Browsable(false)]
        public bool IsFloatTag => _isFloatTag;

        [Browsable(false)]
        public IReadOnlyList<TagDataExchangeModeOption> EditableModeOptions => EditableModeOptionsStore;

        [Browsable(false)]
        public IReadOnlyList<TagDataExchangePublishAccessOption> PublishAccessValues => PublishAccessValuesStore;

        [Browsable(false)]
        public IReadOnlyList<RemoteQualityBehavior> RemoteQualityBehaviorValues => RemoteQualityBehaviorValuesStore;

        [Browsable(false)]
        public IReadOnlyList<string> ConnectionNames => _connectionNames;

        [Browsable(false)]
        public string ValidationMessage
        {
            // Null is normalized to "" on both read and write, so setting null and then "" counts
            // as no change and raises no event.
            get => _validationMessage ?? "";
            private set
            {
                if (string.Equals(_validationMessage, value ?? "", StringComparison.Ordinal))
                    return;

                _validationMessage = value ?? "";
                OnPropertyChanged(nameof(ValidationMessage));
                // HasValidationMessage is computed from ValidationMessage, so it has to be
                // announced alongside it.
                OnPropertyChanged(nameof(HasValidationMessage));
            }
        }

        [Browsable(false)]
        public bool HasValidationMessage => !string.IsNullOrWhiteSpace(ValidationMessage);

        [Browsable(false)]
        public bool HasLegacyConflict => Mode == TagDataExchangeMode.LegacyConflict;

        [Browsable(false)]
        public bool IsPublishLocal => Mode == TagDataExchangeMode.PublishLocal;

        [Browsable(false)]
        public bool IsRemoteProxy => Mode == TagDataExchangeMode.RemoteProxy;

        public TagDataExchangeMode Mode
        {
            get => _mode;
            set
            {
                // Mode is the only property that also refreshes IsPublishLocal, IsRemoteProxy and
                // HasLegacyConflict, through NotifyModeDependentProperties.
                if (_mode == value)
                    return;

                _mode = value;
                OnPropertyChanged(nameof(Mode));
                NotifyModeDependentProperties();
            }
        }

        public string NamespacePath
        {
            get => _namespacePath ?? "";
            set => SetProperty(ref _namespacePath, value ?? "", nameof(NamespacePath));
        }

        public PublishAccess PublishAccess
        {
            get => _publishAccess;
            set => SetProperty(ref _publishAccess, value, nameof(PublishAccess));
        }

        public int PublishIntervalMs
        {
            // A stored 0 or -5 reads as 1000, so CopyFrom and ApplyToTag pass on 1000 rather than
            // the stored value.
            get => _publishIntervalMs > 0 ? _publishIntervalMs : 1000;
            set => SetProperty(ref _publishIntervalMs, value, nameof(PublishIntervalMs));
        }

        public bool PublishOnChange
        {
            get => _publishOnChange;
            set => SetProperty(ref _publishOnChange, value, nameof(PublishOnChange));
        }

        public double? PublishDeadband
        {
            get => _publishDeadband;
            set => SetProperty(ref _publishDeadband, value, nameof(PublishDeadband));
        }

        [Browsable(false)]
        public bool PublishQuality
        {
            get => _publishQuality;
            set => SetProperty(ref _publishQuality, value, nameof(PublishQuality));
        }

        [Browsable(false)]
        public bool PublishTimestamp
        {
            get => _publishTimestamp;
            set => SetProperty(ref _publishTimestamp, value, nameof(PublishTimestamp));
        }

        public string RemoteNamespacePath
        {
            get => _remoteNamespacePath ?? "";
            set => SetProperty(ref _remoteNamespacePath, value ?? "", nameof(RemoteNamespacePath));
        }

        public string RemoteSourceApplicationName
        {
            get => _remoteSourceApplicationName ?? "";
            set => SetProperty(ref _remoteSourceApplicationName, value ?? "", nameof(RemoteSourceApplicationName));
        }

        [Browsable(false)]
        public string RemoteSourceAddress
        {
            get => _remoteSourceAddress ?? "";
            set => SetProperty(ref _remoteSourceAddress, value ?? "", nameof(RemoteSourceAddress));
        }

        public string RemoteConnectionName
        {
            get => string.IsNullOrWhiteSpace(_remoteConnectionName) ? "Default" : _remoteConnectionName;
            // Blank input becomes "Default" and other input is trimmed, so "  Line2 " is stored as
            // "Line2". This is also why setting "Line2 " again raises no event.
            set => SetProperty(ref _remoteConnectionName, string.IsNullOrWhiteSpace(value) ? "Default" : value.Trim(), nameof(RemoteConnectionName));
        }

        public bool RemoteWriteEnabled
        {
            get => _remoteWriteEnabled;
            set
            {
                // SetProperty returns true only on a real change, so RemoteReadOnly is announced
                // only when it actually flips.
                if (SetProperty(ref _remoteWriteEnabled, value, nameof(RemoteWriteEnabled)))
                    OnPropertyChanged(nameof(RemoteReadOnly));
            }
        }

        [Browsable(false)]
        public bool RemoteReadOnly => !RemoteWriteEnabled;

        public string RemoteFallbackValue
        {
            get => _remoteFallbackValue ?? "";
            set => SetProperty(ref _remoteFallbackValue, value ?? "", nameof(RemoteFallbackValue));
        }

        public int RemoteTimeoutMs
        {
            get => _remoteTimeoutMs > 0 ? _remoteTimeoutMs : 5000;
            set => SetProperty(ref _remoteTimeoutMs, value, nameof(RemoteTimeoutMs));
        }

        public RemoteQualityBehavior RemoteQualityBehavior
        {
            get => _remoteQualityBehavior;
            set
            {
                // The event for UsesRemoteFallbackValue is raised only when the behavior really
                // changed, so an editor can show or hide the fallback field.
                if (SetProperty(ref _remoteQualityBehavior, value, nameof(RemoteQualityBehavior)))
                    OnPropertyChanged(nameof(UsesRemoteFallbackValue));
            }
        }

        [Browsable(false)]
        public bool UsesRemoteFallbackValue => RemoteQualityBehavior == RemoteQualityBehavior.UseFallbackValue ||
            RemoteQualityBehavior == RemoteQualityBehavior.UseFallbackValueWithUncertainQuality;

        [Browsable(false)]
        public string Summary
        {
            get
            {
                // In RemoteProxy mode with a blank remote path, this gives "Consume: <not
                // configured> via Default", because FormatPath replaces blank paths and the
                // connection name is never blank.
                return Mode switch
                {
                    TagDataExchangeMode.RemoteProxy => "Consume: " + FormatPath(RemoteNamespacePath) + " via " + RemoteConnectionName,
                    TagDataExchangeMode.PublishLocal => "Publish: " + FormatPath(NamespacePath),
                    TagDataExchangeMode.LegacyConflict => "Conflict: publish and consume enabled",
                    _ => "None"
                };
            }
        }

        [Browsable(false)]
        public string ModeSummary
        {
            get
            {
                return Mode switch
                {
                    TagDataExchangeMode.RemoteProxy => "Consume",
                    TagDataExchangeMode.PublishLocal => "Publish",
                    TagDataExchangeMode.LegacyConflict => "Conflict: publish and consume enabled",
                    _ => "None"
                };
            }
        }

        public static TagDataExchangeSettingsModel FromTag(ITag tag)
        {
            return new TagDataExchangeSettingsModel(tag);
        }

        public void SetConnectionNames(IEnumerable<string>? connectionNames)
        {
            // "Default" is always offered, whatever the caller passes.
            var values = new List<string> { "Default" };
            // Blank entries are dropped and the rest are trimmed before the list is merged.
            if (connectionNames != null)
                values.AddRange(connectionNames.Where(item => !string.IsNullOrWhiteSpace(item)).Select(item => item.Trim()));
            // Adds the currently selected name, so the list always contains the value already
            // shown even if the caller's list lacks it.
            if (!string.IsNullOrWhiteSpace(RemoteConnectionName))
                values.Add(RemoteConnectionName.Trim());
            // Duplicates are removed ignoring case, and the first spelling seen is kept. For
            // example, input ["plc", " PLC ", ""] with connection "Line2" gives Default, plc, PLC,
            // Line2, which reduces to Default, plc, Line2 and sorts to Default, Line2, plc.
            _connectionNames = values.Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(item => item, StringComparer.OrdinalIgnoreCase).ToList();
            OnPropertyChanged(nameof(ConnectionNames));
        }

        public void SetValidationMessage(string? message)
        {
            ValidationMessage = message;
        }

        public void RefreshFromTag()
        {
            var tag = _tag;
            // A model built with the parameterless constructor has no tag, so this does nothing.
            if (tag == null)
                return;

            // LoadFrom bypasses the setters, so no events fire per field. The single
            // NotifyAllProperties call afterwards refreshes every binding at once.
            LoadFrom(tag);
            NotifyAllProperties();
        }

        public void CopyFrom(TagDataExchangeSettingsModel source)
        {
            if (source == null)
                return;

            // Each setter raises events only for values that differ. NotifyAllProperties then
            // raises everything anyway, so the whole editor refreshes even where nothing changed.
            Mode = source.Mode;
            NamespacePath = source.NamespacePath;
            PublishAccess = source.PublishAccess;
            // The getter's fallback means a source holding 0 copies in as 1000. RemoteTimeoutMs
            // behaves the same way with 5000.
            PublishIntervalMs = source.PublishIntervalMs;
            PublishOnChange = source.PublishOnChange;
            PublishDeadband = source.PublishDeadband;
            PublishQuality = source.PublishQuality;
            PublishTimestamp = source.PublishTimestamp;
            RemoteNamespacePath = source.RemoteNamespacePath;
            RemoteSourceApplicationName = source.RemoteSourceApplicationName;
            RemoteSourceAddress = source.RemoteSourceAddress;
            RemoteConnectionName = source.RemoteConnectionName;
            RemoteWriteEnabled = source.RemoteWriteEnabled;
            RemoteFallbackValue = source.RemoteFallbackValue;
            RemoteTimeoutMs = source.RemoteTimeoutMs;
            RemoteQualityBehavior = source.RemoteQualityBehavior;
            // IsFloatTag has no setter, so the field is assigned directly. The source's Tag is not
            // copied.
            _isFloatTag = source.IsFloatTag;
            NotifyAllProperties();
        }

        public bool ApplySuggestion(out string appliedPath)
        {
            var validation = Validate();
            // Only a failed path check can carry a suggestion. Errors from Error(), such as the
            // legacy conflict or interval checks, return false here and leave the model unchanged.
            if (!validation.HasSuggestion)
            {
                appliedPath = "";
                return false;
            }

            // The suggestion goes back into whichever path Validate checked, which is the remote
            // path in RemoteProxy mode and the publish path otherwise.
            if (validation.SuggestedTarget == TagDataExchangeNamespaceTarget.RemoteNamespacePath)
                RemoteNamespacePath = validation.SuggestedPath;
            else
                NamespacePath = validation.SuggestedPath;

            appliedPath = validation.SuggestedPath;
            return true;
        }

        /// <summary>
        /// The first failing check is returned, so a bad path hides any later interval or deadband
        /// error until the path is fixed. Modes None and any not listed pass without checks.
        /// </summary>
        public TagDataExchangeSettingsValidationResult Validate()
        {
            if (Mode == TagDataExchangeMode.LegacyConflict)
                return Error("This tag has legacy Data Exchange conflict: choose None, Publish, or Consume before saving.");

            if (Mode == TagDataExchangeMode.PublishLocal)
            {
                var publishResult = ValidatePath(NamespacePath, TagDataExchangeNamespaceTarget.PublishNamespacePath);
                if (!publishResult.IsValid)
                    return publishResult;

                if (PublishIntervalMs <= 0)
                    return Error("Publish interval must be greater than 0.");

                // A null deadband is allowed and means no deadband was given. Only a negative
                // value fails.
                if (PublishDeadband.HasValue && PublishDeadband.Value < 0)
                    return Error("Publish deadband must be greater than or equal to 0.");
            }
            else if (Mode == TagDataExchangeMode.RemoteProxy)
            {
                var remoteResult = ValidatePath(RemoteNamespacePath, TagDataExchangeNamespaceTarget.RemoteNamespacePath);
                if (!remoteResult.IsValid)
                    return remoteResult;

                // The RemoteConnectionName getter falls back to "Default" when blank.
                if (string.IsNullOrWhiteSpace(RemoteConnectionName))
                    return Error("Remote connection name cannot be empty.");

                if (RemoteTimeoutMs <= 0)
                    return Error("Remote timeout must be greater than 0.");
            }

            return new TagDataExchangeSettingsValidationResult { IsValid = true };
        }

        public bool TryApplyToTag(out string errorMessage)
        {
            // Uses the tag given at construction, so a model built without one, including any
            // clone, fails with "Tag is required."
            return ApplyToTag(Tag, out errorMessage);
        }

        public bool ApplyToTag(ITag? tag, out string errorMessage)
        {
            errorMessage = "";

            if (tag == null)
            {
                errorMessage = "Tag is required.";
                return false;
            }

            // Validation runs before any write, so a failing model leaves the target tag
            // completely unchanged.
            var validation = Validate();
            if (!validation.IsValid)
            {
                errorMessage = validation.ErrorMessage;
                return false;
            }

            var mode = Mode;

            // Each branch sets PublishEnabled and IsRemoteTag so that at most one is true. Fields
            // belonging to the other mode are left on the tag as they were.
            if (mode == TagDataExchangeMode.PublishLocal)
            {
                tag.PublishEnabled = true;
                tag.IsRemoteTag = false;
                tag.NamespacePath = ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(NamespacePath);
                tag.PublishAccess = PublishAccess;
                tag.PublishIntervalMs = PublishIntervalMs;
                tag.PublishOnChange = PublishOnChange;
                // The target tag's own type decides this, not IsFloatTag, so a deadband is stored
                // only when the tag receiving the settings is Float and is cleared to null
                // otherwise.
                tag.PublishDeadband = tag.Type == EnumTagType.Float ? PublishDeadband : null;
                tag.PublishQuality = PublishQuality;
                tag.PublishTimestamp = PublishTimestamp;
            }
            else if (mode == TagDataExchangeMode.RemoteProxy)
            {
                tag.PublishEnabled = false;
                tag.IsRemoteTag = true;
                tag.RemoteNamespacePath = ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(RemoteNamespacePath);
                tag.RemoteSourceApplicationName = RemoteSourceApplicationName;
                tag.RemoteSourceAddress = RemoteSourceAddress;
                tag.RemoteConnectionName = RemoteConnectionName;
                tag.RemoteWriteEnabled = RemoteWriteEnabled;
                // Both flags are written so the tag's read-only flag stays the inverse of
                // write-enabled, matching RemoteReadOnly here.
                tag.RemoteReadOnly = !RemoteWriteEnabled;
                tag.RemoteFallbackValue = RemoteFallbackValue;
                tag.RemoteTimeoutMs = RemoteTimeoutMs;
                tag.RemoteQualityBehavior = RemoteQualityBehavior;
            }
            else
            {
                // Mode None, and any other mode that got past Validate, turn both features off but
                // keep the tag's stored paths and options.
                tag.PublishEnabled = false;
                tag.IsRemoteTag = false;
            }

            return true;
        }

        public object Clone()
        {
            // Built with the parameterless constructor, so the clone has the same settings but no
            // Tag, and raises events on its own PropertyChanged.
            var clone = new TagDataExchangeSettingsModel();
            clone.CopyFrom(this);
            return clone;
        }

        public int CompareTo(TagDataExchangeSettingsModel? other)
        {
            // A null or non-matching other is compared against "", and Summary is never empty, so
            // this model always sorts after it.
            return string.Compare(Summary, other?.Summary ?? "", StringComparison.Ordinal);
        }

        public int CompareTo(object? obj)
        {
            return CompareTo(obj as TagDataExchangeSettingsModel);
        }

        public override string ToString()
        {
            return Summary;
        }

        /// <summary>
        /// Raw field writes with no notifications. Null strings from the tag are tolerated because
        /// the string getters map null to "".
        /// </summary>
        private void LoadFrom(ITag tag)
        {
            _mode = GetMode(tag);
            _namespacePath = tag.NamespacePath;
            _publishAccess = tag.PublishAccess;
            _publishIntervalMs = tag.PublishIntervalMs;
            _publishOnChange = tag.PublishOnChange;
            _publishDeadband = tag.PublishDeadband;
            _publishQuality = tag.PublishQuality;
            _publishTimestamp = tag.PublishTimestamp;
            _remoteNamespacePath = tag.RemoteNamespacePath;
            _remoteSourceApplicationName = tag.RemoteSourceApplicationName;
            _remoteSourceAddress = tag.RemoteSourceAddress;
            _remoteConnectionName = tag.RemoteConnectionName;
            _remoteWriteEnabled = tag.RemoteWriteEnabled;
            _remoteFallbackValue = tag.RemoteFallbackValue;
            _remoteTimeoutMs = tag.RemoteTimeoutMs;
            _remoteQualityBehavior = tag.RemoteQualityBehavior;
            _isFloatTag = tag.Type == EnumTagType.Float;
        }

        private static TagDataExchangeMode GetMode(ITag tag)
        {
            // Both flags set at once cannot be represented as a single mode, so this is reported
            // as LegacyConflict rather than choosing one of them.
            if (tag.PublishEnabled && tag.IsRemoteTag)
                return TagDataExchangeMode.LegacyConflict;

            if (tag.IsRemoteTag)
                return TagDataExchangeMode.RemoteProxy;

            if (tag.PublishEnabled)
                return TagDataExchangeMode.PublishLocal;

            return TagDataExchangeMode.None;
        }

        /// <summary>
        /// Turns the shared path validator's result into this model's result type, and attaches a
        /// suggestion only when one would actually change the input.
        /// </summary>
        private static TagDataExchangeSettingsValidationResult ValidatePath(string? suggestedPath, TagDataExchangeNamespaceTarget target)
        {
            var result = ServiceCommonTypes.DataExchange.NamespacePathValidator.Validate(suggestedPath, true);
            if (result.IsValid)
                return new TagDataExchangeSettingsValidationResult { IsValid = true };

            var trimmed = suggestedPath?.Trim() ?? "";
            // No suggestion is offered when the normalized path is blank, or when it equals the
            // trimmed input, since applying it would not change anything.
            var hasSuggestion = !string.IsNullOrWhiteSpace(result.NormalizedPath) &&
                !string.Equals(trimmed, result.NormalizedPath, StringComparison.Ordinal);

            return new TagDataExchangeSettingsValidationResult
            {
                IsValid = false,
                ErrorMessage = result.ErrorMessage,
                SuggestedPath = hasSuggestion ? result.NormalizedPath : "",
                SuggestedTarget = hasSuggestion ? target : TagDataExchangeNamespaceTarget.None
            };
        }

        private static TagDataExchangeSettingsValidationResult Error(string message)
        {
            return new TagDataExchangeSettingsValidationResult
            {
                IsValid = false,
                ErrorMessage = message
            };
        }

        /// <summary>
        /// Returns whether the value changed so callers can announce dependent properties. Summary
        /// and ModeSummary are raised on every change because Summary reads several fields.
        /// </summary>
        private bool SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            OnPropertyChanged(nameof(Summary));
            OnPropertyChanged(nameof(ModeSummary));
            return true;
        }

        /// <summary>
        /// Lists the computed properties that read Mode, so they refresh whenever Mode changes.
        /// </summary>
        private void NotifyModeDependentProperties()
        {
            OnPropertyChanged(nameof(ModeSummary));
            OnPropertyChanged(nameof(IsPublishLocal));
            OnPropertyChanged(nameof(IsRemoteProxy));
            OnPropertyChanged(nameof(HasLegacyConflict));
            OnPropertyChanged(nameof(Summary));
        }

        /// <summary>
        /// Raises every bindable property, including the computed ones, after the backing fields
        /// are replaced in bulk.
        /// </summary>
        private void NotifyAllProperties()
        {
            OnPropertyChanged(nameof(Mode));
            OnPropertyChanged(nameof(NamespacePath));
            OnPropertyChanged(nameof(PublishAccess));
            OnPropertyChanged(nameof(PublishIntervalMs));
            OnPropertyChanged(nameof(PublishOnChange));
            OnPropertyChanged(nameof(PublishDeadband));
            OnPropertyChanged(nameof(PublishQuality));
            OnPropertyChanged(nameof(PublishTimestamp));
            OnPropertyChanged(nameof(RemoteNamespacePath));
            OnPropertyChanged(nameof(RemoteSourceApplicationName));
            OnPropertyChanged(nameof(RemoteSourceAddress));
            OnPropertyChanged(nameof(RemoteConnectionName));
            OnPropertyChanged(nameof(RemoteWriteEnabled));
            OnPropertyChanged(nameof(RemoteReadOnly));
            OnPropertyChanged(nameof(RemoteFallbackValue));
            OnPropertyChanged(nameof(RemoteTimeoutMs));
            OnPropertyChanged(nameof(RemoteQualityBehavior));
            OnPropertyChanged(nameof(UsesRemoteFallbackValue));
            OnPropertyChanged(nameof(IsFloatTag));
            NotifyModeDependentProperties();
        }

        /// <summary>
        /// With no subscribers this does nothing. Each call creates a new PropertyChangedEventArgs.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private static string FormatPath(string? path)
        {
            // Blank paths show "<not configured>" and others are trimmed, so " a " is shown as
            // "a".
            return string.IsNullOrWhiteSpace(path) ? "<not configured>" : path.Trim();
        }

    }
}
