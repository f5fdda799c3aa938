/*
 * Defines the abstract base for typed tags, whose numeric, date-time, bool and string subtypes are
 * registered for protobuf. Each tag stores its data as a set of ITagProperty objects keyed by a
 * byte, alongside plain settings for server publishing and remote sourcing. Init builds that set
 * in two parallel lists, reusing a deserialized property when its type matches and creating a
 * fresh TagProperty otherwise. Both constructors and Deserialized run Init on emptied lists.
 * Value, Quality and Timestamp are linked: UpdateQualityInComm and UpdateQualityTimestamp restore
 * quality 192 and restamp the time. Parameters round-trip as a delimited line through CSVParams,
 * and Clone, CopyEventsFrom and Dispose walk the same property fields.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using ProtoBuf;
using ServiceCommonTypes.DataExchange;

namespace Kernel.Tag;

/// <summary>
/// The ProtoInclude numbers are the protobuf field tags for the subtypes, so changing one breaks
/// data already stored with the old tag.
/// </summary>
[ProtoInclude(1005, typeof(TagNumeric))]
[ProtoInclude(1004, typeof(TagDateTime))]
[ProtoInclude(1003, typeof(TagBool))]
[ProtoInclude(1006, typeof(TagString))]
[DataContract(Name = "Tag", Namespace = "Kernel.Tag")]
public abstract class AbstractTag : AbstractTypeString, ITag, ICloneable
{
    /// <summary>
    /// Description text, stored under key 2. After deserialization Init keeps this instance only if
    /// its type is still String.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] [DataMember(Name = "Description", Order = 2)]
    private TagProperty _descriptionProperty;

    /// <summary>
    /// Boolean under key 5. feedRetentiveLists reads it to decide whether Value joins the retentive
    /// list.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] [DataMember(Name = "RetentiveValue", Order = 3)]
    private TagProperty _retentiveValueProperty;

    /// <summary>
    /// Stores the communication address as a single string under key 6. CommUri parses it into
    /// _commUri.
    /// </summary>
    [DataMember(Name = "CommURI", Order = 8)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TagProperty _commProperty;

    /// <summary>
    /// Under key 7, with the tag's own Type. Init copies its value into Value, so a new or reloaded
    /// tag starts at this value.
    /// </summary>
    [DataMember(Name = "InitialValue", Order = 9)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TagProperty _initialValueProperty;

    /// <summary>
    /// Integer under key 8. GetParams and SetParams carry it as the eighth CSV field.
    /// </summary>
    [DataMember(Name = "OpcAccess", Order = 10)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TagProperty _opcAccessProperty;

    /// <summary>
    /// Plain flag outside the property registry. CheckAlarm does not read it in the code shown.
    /// </summary>
    [DataMember(Name = "IsAlarmEnabled", Order = 31)] private bool _isAlarmEnabled;

    /// <summary>
    /// When set, feedRetentiveLists leaves Value out of the retentive list even if RetentiveValue
    /// is true.
    /// </summary>
    [DataMember(Name = "IsViewerTag", Order = 32)] private bool _isViewerTag;
    /// <summary>
    /// Holds no DataMember, so Init always creates a new TagNameProperty under key 1. The name
    /// constructor then writes into it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private TagNameProperty _nameProperty;

    /// <summary>
    /// Key 0, with no DataMember. It is null after deserialization, and that null is the signal
    /// Init uses to rebuild the registry.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TagProperty _valueProperty;

    /// <summary>
    /// Key 3, not serialized. Init sets it to DateTime.Now, and UpdateTimestamp refreshes it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TagProperty _timestampProperty;

    /// <summary>
    /// Key 4, not serialized. Init starts it at 192, the code that UpdateQualityInComm and
    /// UpdateQualityTimestamp restore.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TagProperty _qualityProperty;

    /// <summary>
    /// Boolean under key 116. It is the only key outside the range 0–8 that this class uses.
    /// </summary>
    [DataMember(Name = "ValueOnBadQuality", Order = 33)] [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TagProperty _valueOnBadQualityProperty;

    // --- Server publishing properties ---
    [DataMember(Name = "PublishEnabled", Order = 40)]
    private bool _publishEnabled;
    /// <summary>
    /// The getter and setter map null to the empty string, so readers never see null even if the
    /// stored field is null.
    /// </summary>
    [DataMember(Name = "NamespacePath", Order = 41)]
    private string _namespacePath = "";
    [DataMember(Name = "PublishAccess", Order = 42)]
    private PublishAccess _publishAccess;
    /// <summary>
    /// Default of 1000. The getter also reports 1000 for any stored value of zero or less, while
    /// the setter accepts any value.
    /// </summary>
    [DataMember(Name = "PublishIntervalMs", Order = 43)]
    private int _publishIntervalMs = 1000;
    [DataMember(Name = "PublishOnChange", Order = 44)]
    private bool _publishOnChange = true;
    /// <summary>
    /// Null means no deadband is configured. The value is stored and cloned as-is.
    /// </summary>
    [DataMember(Name = "PublishDeadband", Order = 45)]
    private double? _publishDeadband;
    [DataMember(Name = "PublishQuality", Order = 46)]
    private bool _publishQuality = true;
    [DataMember(Name = "PublishTimestamp", Order = 47)]
    private bool _publishTimestamp = true;

    // --- Remote tag properties ---
    [DataMember(Name = "IsRemoteTag", Order = 48)]
    private bool _isRemoteTag;
    /// <summary>
    /// Like the other remote string settings, the accessor turns null into the empty string.
    /// </summary>
    [DataMember(Name = "RemoteNamespacePath", Order = 49)]
    private string _remoteNamespacePath = "";
    [DataMember(Name = "RemoteSourceApplicationName", Order = 50)]
    private string _remoteSourceApplicationName = "";
    /// <summary>
    /// A null, empty or whitespace name is replaced by "Default" in both the getter and the setter.
    /// </summary>
    [DataMember(Name = "RemoteConnectionName", Order = 51)]
    private string _remoteConnectionName = "Default";
    [DataMember(Name = "RemoteReadOnly", Order = 52)]
    private bool _remoteReadOnly = true;
    [DataMember(Name = "RemoteWriteEnabled", Order = 53)]
    private bool _remoteWriteEnabled;
    [DataMember(Name = "RemoteFallbackValue", Order = 54)]
    private string _remoteFallbackValue = "";
    /// <summary>
    /// Default of 5000. The getter falls back to 5000 whenever the stored value is not positive.
    /// </summary>
    [DataMember(Name = "RemoteTimeoutMs", Order = 55)]
    private int _remoteTimeoutMs = 5000;
    [DataMember(Name = "RemoteQualityBehavior", Order = 56)]
    private RemoteQualityBehavior _remoteQualityBehavior = RemoteQualityBehavior.UseRemoteQuality;
    [DataMember(Name = "RemoteSourceAddress", Order = 57)]
    private string _remoteSourceAddress = "";

    /// <summary>
    /// Parallel to _properties: the key at position i belongs to the property at position i. Every
    /// add and remove must change both lists at the same index.
    /// </summary>
    private List<byte> _propertyKeys;

    /// <summary>
    /// Entries are looked up by finding the key's position in _propertyKeys, never by using the key
    /// directly as an index.
    /// </summary>
    private List<ITagProperty> _properties;

    /// <summary>
    /// Parsed view of _commProperty's string. It is created lazily by CommUri and rebuilt in
    /// Deserialized.
    /// </summary>
    private CommURI _commUri;
    /// <summary>
    /// Only read and written through IsPropertiesInitialized. Nothing in this class sets it.
    /// </summary>
    private bool _isPropertiesInitialized;

    /// <summary>
    /// Makes Dispose(bool) a no-op after its first run.
    /// </summary>
    private bool _disposed;

    /// <summary>
    /// Each subtype supplies its type. Init uses it for the Value and InitialValue properties, so
    /// those match the subclass.
    /// </summary>
    public abstract EnumTagType Type { get; }
    protected abstract void CheckValueAlarm();

    /// <summary>
    /// The name is written after this(true) has run Init, because _nameProperty only exists once
    /// Init has created it.
    /// </summary>
    public AbstractTag(string name)
        : this(true)
    {
        _nameProperty.ValueString = name;
    }

    /// <summary>
    /// Passing false leaves the registry empty and Value null, so a later Init call is needed
    /// before the property accessors work.
    /// </summary>
    public AbstractTag(bool bInit)
    {
        _propertyKeys = new List<byte>();
        _properties = new List<ITagProperty>();
        if (bInit) Init();
    }


    public string NameInternal => _name;

    public TagManager Parent => _parent;

    public virtual bool IsAlarmEnabled
    {
        get => _isAlarmEnabled;
        set => _isAlarmEnabled = value;
    }

    public bool IsViewerTag
    {
        get => _isViewerTag;
        set => _isViewerTag = value;
    }

    #region Server publishing properties

    /// <summary>
    /// Server publishing settings are plain fields, not registry properties, so GetProperty and
    /// CSVParams do not see them.
    /// </summary>
    public bool PublishEnabled
    {
        get => _publishEnabled;
        set => _publishEnabled = value;
    }

    public string NamespacePath
    {
        get => _namespacePath ?? "";
        set => _namespacePath = value ?? "";
    }

    public PublishAccess PublishAccess
    {
        get => _publishAccess;
        set => _publishAccess = value;
    }

    public int PublishIntervalMs
    {
        get => _publishIntervalMs <= 0 ? 1000 : _publishIntervalMs;
        set => _publishIntervalMs = value;
    }

    public bool PublishOnChange
    {
        get => _publishOnChange;
        set => _publishOnChange = value;
    }

    public double? PublishDeadband
    {
        get => _publishDeadband;
        set => _publishDeadband = value;
    }

    public bool PublishQuality
    {
        get => _publishQuality;
        set => _publishQuality = value;
    }

    public bool PublishTimestamp
    {
        get => _publishTimestamp;
        set => _publishTimestamp = value;
    }

    #endregion

    #region Remote tag properties

    /// <summary>
    /// Remote settings, like the publishing ones, are copied field by field in Clone.
    /// </summary>
    public bool IsRemoteTag
    {
        get => _isRemoteTag;
        set => _isRemoteTag = value;
    }

    public string RemoteNamespacePath
    {
        get => _remoteNamespacePath ?? "";
        set => _remoteNamespacePath = value ?? "";
    }

    public string RemoteSourceApplicationName
    {
        get => _remoteSourceApplicationName ?? "";
        set => _remoteSourceApplicationName = value ?? "";
    }

    public string RemoteSourceAddress
    {
        get => _remoteSourceAddress ?? "";
        set => _remoteSourceAddress = value ?? "";
    }

    public string RemoteConnectionName
    {
        get => string.IsNullOrWhiteSpace(_remoteConnectionName) ? "Default" : _remoteConnectionName;
        set => _remoteConnectionName = string.IsNullOrWhiteSpace(value) ? "Default" : value;
    }
    public bool RemoteReadOnly
    {
        get => _remoteReadOnly;
        set => _remoteReadOnly = value;
    }

    public bool RemoteWriteEnabled
    {
        get => _remoteWriteEnabled;
        set => _remoteWriteEnabled = value;
    }

    public string RemoteFallbackValue
    {
        get => _remoteFallbackValue ?? "";
        set => _remoteFallbackValue = value ?? "";
    }

    public int RemoteTimeoutMs
    {
        get => _remoteTimeoutMs > 0 ? _remoteTimeoutMs : 5000;
        set => _remoteTimeoutMs = value;
    }

    public RemoteQualityBehavior RemoteQualityBehavior
    {
        get => _remoteQualityBehavior;
        set => _remoteQualityBehavior = value;
    }

    #endregion

    protected override void Serializing(StreamingContext context)
    {
        base.Serializing(context);
    }

    /// <summary>
    /// The lists are recreated here and Init(false) fills them. Because Value is never serialized,
    /// Init runs in full, keeping deserialized Description, Comm and the other serialized
    /// properties whenever their types still match.
    /// </summary>
    protected override void Deserialized(StreamingContext context)
    {
        base.Deserialized(context);
        // Rebuilds the cached URI from the deserialized comm string, so CommUri reflects loaded
        // data even outside runtime.
        if (_commUri == null) _commUri = new CommURI("");
        if (_commProperty != null) _commUri.Uri = _commProperty.ValueString;
        _propertyKeys = new List<byte>();
        _properties = new List<ITagProperty>();
        Init(false);
    }

    protected void Init(bool forceInit = false)
    {
        // Without forceInit, a tag whose Value already exists keeps its registry. Calling
        // Init(true) rebuilds every entry and replaces or disposes existing ones at the same keys.
        if (!forceInit && _valueProperty != null) return;

        // AddProperty returns the key, and IndexOf turns it into a list slot. On empty lists the
        // add order 0,1,2,3,4,5,116,6,7,8 gives key 116 slot 6 and key 6 slot 7, so slot and key
        // differ from key 116 onward.
        _valueProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(0, _valueProperty, Type))];
        // UpdateQuality is registered as the changing callback. It always returns true and changes
        // nothing.
        _valueProperty.RegisterOnChanging(UpdateQuality);
        _nameProperty = new TagNameProperty(this);
        AddProperty(1, _nameProperty);
        _descriptionProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(2, _descriptionProperty, EnumTagType.String))];
        _timestampProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(3, _timestampProperty, EnumTagType.DateTime))];
        // A new or reloaded tag gets the current time, because Timestamp is not serialized.
        _timestampProperty.ValueDateTime = DateTime.Now;
        _qualityProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(4, _qualityProperty, EnumTagType.Integer))];
        _qualityProperty.ValueInt = 192;
        _retentiveValueProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(5, _retentiveValueProperty, EnumTagType.Boolean))];
        _valueOnBadQualityProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(116, _valueOnBadQualityProperty, EnumTagType.Boolean))];
        _commProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(6, _commProperty, EnumTagType.String))];
        _initialValueProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(7, _initialValueProperty, Type))];
        // This runs after Value and InitialValue both exist. The copy is a normal Value write, so
        // it goes through the OnChanging callback registered above.
        Value.Value = InitialValue.Value;
        _opcAccessProperty = (TagProperty)_properties[_propertyKeys.IndexOf((byte)AddProperty(8, _opcAccessProperty, EnumTagType.Integer))];
        // Registered last, so the initial copy above is made before this handler is attached.
        _valueProperty.RegisterUpdateQualityInComm(UpdateQualityInComm);
    }

    /// <summary>
    /// Restores quality 192 and stamps the time only when the sender reports UpdateQuality and
    /// quality is not already 192. Repeated good writes therefore do not move the timestamp.
    /// </summary>
    public void UpdateQualityInComm(ITagProperty sender)
    {
        if (sender == null) return;
        if (sender.UpdateQuality && Quality.ValueInt != 192)
        {
            Quality.ValueInt = 192;
            Timestamp.Value = DateTime.Now;
        }
    }

    /// <summary>
    /// Removes the entry from both lists at the key's position. An absent key leaves both lists as
    /// they were, and the removed property is not disposed.
    /// </summary>
    protected void RemoveProperty(byte propertyKey)
    {
        if (_propertyKeys.Contains(propertyKey)) _properties.RemoveAt(_propertyKeys.IndexOf(propertyKey));
        _propertyKeys.Remove(propertyKey);
    }

    /// <summary>
    /// Behaves exactly like the single-argument overload. The prop argument is not read.
    /// </summary>
    protected void RemoveProperty(byte propertyKey, ITagProperty prop)
    {
        if (_propertyKeys.Contains(propertyKey)) _properties.RemoveAt(_propertyKeys.IndexOf(propertyKey));
        _propertyKeys.Remove(propertyKey);
    }

    /// <summary>
    /// Reuses prop only when it is non-null and already has the requested type. It is then rebound
    /// to this tag. Otherwise a fresh TagProperty of that type is created, so a deserialized
    /// property whose type changed is replaced by a default one.
    /// </summary>
    protected int AddProperty(byte propertyKey, ITagProperty prop, EnumTagType type)
    {
        if ((prop == null) || (prop.Type != type))
        {
            return AddProperty(propertyKey, type);
        }

        prop.Tag = this;

        return AddProperty(propertyKey, prop);
    }

    /// <summary>
    /// An existing entry at the key is swapped for the new property before the old one is disposed.
    /// Init(type, key) runs only after the new property is in the list.
    /// </summary>
    protected int AddProperty(byte propertyKey, EnumTagType type)
    {
        var t = new TagProperty(this);

        ITagProperty? old = null;

        if (_propertyKeys.Contains(propertyKey))
        {
            old = _properties[_propertyKeys.IndexOf(propertyKey)];
            _properties[_propertyKeys.IndexOf(propertyKey)] = t;
            old?.Dispose();
        }
        else
        {
            _propertyKeys.Add(propertyKey);
            _properties.Add(t);
        }

        t.Init(type, propertyKey);

        return propertyKey;
    }

    /// <summary>
    /// A null prop deletes and disposes any entry at the key and returns -1. Otherwise prop is
    /// stored, appended or replacing a different old entry, and its Index is set to the key. Any
    /// exception inside is caught, and the key is still returned.
    /// </summary>
    protected int AddProperty(byte propertyKey, ITagProperty? prop)
    {
        if (prop == null)
        {
            if (_propertyKeys.Contains(propertyKey))
            {
                if (_properties[_propertyKeys.IndexOf(propertyKey)] != null)
                {
                    _properties[_propertyKeys.IndexOf(propertyKey)].Dispose();
                    _properties[_propertyKeys.IndexOf(propertyKey)] = null!;
                }

                _properties.RemoveAt(_propertyKeys.IndexOf(propertyKey));
                _propertyKeys.Remove(propertyKey);
            }

            return -1;
        }

        try
        {
            if (_propertyKeys.Contains(propertyKey))
            {
                ITagProperty? old = _properties[_propertyKeys.IndexOf(propertyKey)];
                // If the same instance is already stored, nothing changes, and its Index is left
                // as it was.
                if (old != prop)
                {
                    _properties[_propertyKeys.IndexOf(propertyKey)] = prop;
                    old?.Dispose();
                    prop.Index = propertyKey;
                }
            }
            else
            {
                _propertyKeys.Add(propertyKey);
                _properties.Add(prop);
                prop.Index = propertyKey;
            }
        }
        catch
        {
        }

        return propertyKey;
    }

    /// <summary>
    /// Unlike AddProperty, a key that is not yet present is never added and gives -1. An existing
    /// property at the key is disposed and replaced, unless it is prop itself, and Index on prop
    /// is not set here.
    /// </summary>
    protected int UpdateProperty(ITagProperty? prop, byte propertyKey)
    {
        // A null prop behaves as in AddProperty: the entry at the key is disposed, removed from
        // both lists, and -1 is returned.
        if (prop == null)
        {
            if (_propertyKeys.Contains(propertyKey))
            {
                if (_properties[_propertyKeys.IndexOf(propertyKey)] != null)
                {
                    _properties[_propertyKeys.IndexOf(propertyKey)].Dispose();
                    _properties[_propertyKeys.IndexOf(propertyKey)] = null!;
                }

                _properties.RemoveAt(_propertyKeys.IndexOf(propertyKey));
                _propertyKeys.Remove(propertyKey);
            }

            return -1;
        }

        if (!_propertyKeys.Contains(propertyKey))
        {
            return -1;
        }

        if (_properties[_propertyKeys.IndexOf(propertyKey)] != null && _properties[_propertyKeys.IndexOf(propertyKey)] != prop)
        {
            _properties[_propertyKeys.IndexOf(propertyKey)].Dispose();
            _properties[_propertyKeys.IndexOf(propertyKey)] = null!;
        }

        _properties[_propertyKeys.IndexOf(propertyKey)] = prop;

        return propertyKey;
    }

    protected int PropCount => _properties.Count;

    public ITagProperty Name => _nameProperty;

    public ITagProperty Description => _descriptionProperty;

    public ITagProperty Value => _valueProperty;

    public ITagProperty Timestamp => _timestampProperty;

    public ITagProperty Quality => _qualityProperty;

    public ITagProperty RetentiveValue => _retentiveValueProperty;

    public ITagProperty ValueOnBadQuality => _valueOnBadQualityProperty;

    public ITagProperty Comm => _commProperty;

    public ITagProperty InitialValue => _initialValueProperty;

    public ITagProperty OPCAccess => _opcAccessProperty;

    /// <summary>
    /// The URI is created on first access from the comm string. In runtime it is also resynced
    /// whenever the comm string has changed. Outside runtime, an existing URI keeps its old address
    /// until Deserialized rebuilds it.
    /// </summary>
    public ICommURI CommUri
    {
        get
        {
            if (_commUri == null)
            {
                _commUri = new CommURI(_commProperty.ValueString);
            }
            else if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && (_commProperty != null) &&
                     (_commUri.Uri != _commProperty.ValueString))
            {
                _commUri.Uri = _commProperty.ValueString;
            }

            return _commUri;
        }
    }

    /// <summary>
    /// Negative keys and keys above 255 are not guarded the same way. A negative key gives null,
    /// while a key like 256 is cast to byte 0 and returns Value.
    /// </summary>
    public ITagProperty? GetProperty(int propertyKey)
    {
        if (propertyKey < 0) return null;
        if (!_propertyKeys.Contains((byte)propertyKey)) return null;
        return _properties[_propertyKeys.IndexOf((byte)propertyKey)];
    }

    /// <summary>
    /// Uppercases the input, so "value" and "Value" both give 0. Unknown names give -1. Subclasses
    /// override this to add their own keys, and should keep it in step with GetPropertyName.
    /// </summary>
    public virtual int GetPropertyIndex(string prop)
    {
        int n;
        var s = prop.ToUpper();
        switch (s)
        {
            case "NAME":
                n = 1;
                break;

            case "VALUE":
                n = 0;
                break;

            case "COMM":
                n = 6;
                break;

            case "INITIALVALUE":
                n = 7;
                break;

            case "QUALITY":
                n = 4;
                break;

            case "TIMESTAMP":
                n = 3;
                break;

            case "RETENTIVEVALUE":
                n = 5;
                break;

            case "DESCRIPTION":
                n = 2;
                break;

            case "OPCACCESS":
                n = 8;
                break;

            case "VALUEONBADQUALITY":
                n = 116;
                break;

            default:
                n = -1;
                break;
        }

        return n;
    }

    /// <summary>
    /// The inverse of GetPropertyIndex for the same ten keys. Any other index gives the empty
    /// string.
    /// </summary>
    public virtual string GetPropertyName(int index)
    {
        string n;
        switch (index)
        {
            case 0:
                n = "VALUE";
                break;

            case 1:
                n = "NAME";
                break;

            case 2:
                n = "DESCRIPTION";
                break;

            case 3:
                n = "TIMESTAMP";
                break;

            case 4:
                n = "QUALITY";
                break;

            case 5:
                n = "RETENTIVEVALUE";
                break;

            case 6:
                n = "COMM";
                break;

            case 7:
                n = "INITIALVALUE";
                break;

            case 8:
                n = "OPCACCESS";
                break;

            case 116:
                n = "VALUEONBADQUALITY";
                break;

            default:
                n = "";
                break;
        }

        return n;
    }

    /// <summary>
    /// Acts only in runtime and once the registry lists exist. Key 0 (Value) restores quality 192
    /// and restamps, key 4 (Quality) only restamps, and every other key does nothing.
    /// </summary>
    public void UpdateQualityTimestamp(int propIndex)
    {
        if (_propertyKeys == null)
        {
            return;
        }

        if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
        {
            return;
        }

        if (propIndex == 0)
        {
            if (Quality.ValueInt != 192)
                Quality.ValueInt = 192;
            UpdateTimestamp();
        }
        else if (propIndex == 4)
        {
            UpdateTimestamp();
        }
    }

    public void UpdateTimestamp()
    {
        Timestamp.Value = DateTime.Now;
    }

    /// <summary>
    /// Registered in Init as Value's changing callback. It accepts every change.
    /// </summary>
    protected bool UpdateQuality(ITagProperty sender, int index, object newValue)
    {
        return true;
    }

    /// <summary>
    /// Matches the nine fields written by GetParams and GetHeader. Subclasses that append fields
    /// should raise it to match.
    /// </summary>
    protected virtual byte NumParams => 9;

    /// <summary>
    /// Field order here is the CSV layout that SetParams reads: type, description, retentive,
    /// server, group, item, initial value, OPC access, value on bad quality. Reading CommUri may
    /// resync it in runtime.
    /// </summary>
    protected virtual void GetParams(StringLine sl)
    {
        sl.Add(StringType);
        sl.Add(Description.ValueString);
        sl.Add(RetentiveValue.ValueString);
        ICommURI? uri;
        uri = CommUri;

        // CommUri is typed non-null, but the null fallbacks write empty fields rather than
        // failing.
        sl.Add(uri?.Server ?? "");
        sl.Add(uri?.Group ?? "");
        sl.Add(uri?.Item ?? "");
        sl.Add(InitialValue.ValueString);
        sl.Add(OPCAccess.ValueString);
        sl.Add(ValueOnBadQuality.ValueString);
    }

    protected virtual void GetHeader(StringLine sl)
    {
        sl.Add("Type");
        sl.Add("Description");
        sl.Add("Retentive Value");
        sl.Add("Server");
        sl.Add("Group");
        sl.Add("Item");
        sl.Add("Initial Value");
        sl.Add("OPC Access");
        sl.Add("Value On Bad Quality");
    }

    /// <summary>
    /// Element 0 must match this tag's type name, ignoring case. On a mismatch it logs an error and
    /// leaves every property unchanged.
    /// </summary>
    protected virtual void SetParams(StringLine sl)
    {
        var s = sl.GetElement(0);

        if (!IsTypeCompatible(s))
        {
            Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, StringTable.SetParams_ErrorMsg);
            return;
        }

        // Description and retentive value are set before the layout check. A line that matches
        // neither layout still updates these two.
        Description.ValueString = sl.GetElement(1);
        RetentiveValue.ValueString = sl.GetElement(2);

        CommURI uri = new CommURI("");
        // Picks the layout by testing whether the text of element 3 up to the first tab is a
        // ServerType member name. If it is, the nine-field layout from GetParams is used, and the
        // whole element 3, tabs included, becomes the server.
        var sie = sl.GetElement(3).Split('\t');
        if ((sie.Length != 0) && Enum.IsDefined(typeof(ServerType), sie[0]))
        {
            uri.Server = sl.GetElement(3);
            uri.Group = sl.GetElement(4);
            uri.Item = sl.GetElement(5);
            Comm.ValueString = uri.Uri;
            InitialValue.ValueString = sl.GetElement(6);
            OPCAccess.ValueString = sl.GetElement(7);
            ValueOnBadQuality.ValueString = sl.GetElement(8);
        }
        else if (Enum.IsDefined(typeof(ServerType), sl.GetElement(7)))
        {
            uri.Server = sl.GetElement(7);
            uri.Group = sl.GetElement(8);
            uri.Item = sl.GetElement(9);
            Comm.ValueString = uri.Uri;
            InitialValue.ValueString = sl.GetElement(10);
            OPCAccess.ValueString = sl.GetElement(11);
            ValueOnBadQuality.ValueString = sl.GetElement(12);
        }

        // The URI is only used to build the comm string, which is written to Comm before this
        // point.
        uri.Dispose();
    }

    /// <summary>
    /// Subclasses may override this to accept other type names in element 0 of a CSV line.
    /// </summary>
    protected virtual bool IsTypeCompatible(string s)
    {
        return string.Compare(StringType, s, true) == 0;
    }

    /// <summary>
    /// The getter and setter use the same character, 0x13, as separator, so a line read from a tag
    /// can be written back to a tag of the same type.
    /// </summary>
    public virtual string CSVParams
    {
        get
        {
            var sl = new StringLine('\x13');
            GetParams(sl);
            return sl.ToString();
        }
        set
        {
            var sl = new StringLine(value, '\x13');
            SetParams(sl);
        }
    }

    public virtual string CSVHeader
    {
        get
        {
            var sl = new StringLine('\x13');
            GetHeader(sl);
            return sl.ToString();
        }
    }

    public bool IsPropertiesInitialized
    {
        get => _isPropertiesInitialized;
        set => _isPropertiesInitialized = value;
    }

    /// <summary>
    /// Each property is cloned with the new tag as owner, so the copy does not share property
    /// objects with this tag. Value, timestamp and quality are then written again explicitly after
    /// all fields are set.
    /// </summary>
    public override object Clone()
    {
        var t = base.Clone() as AbstractTag;

        t!.SetName(_parent, AtomicName);
        t._descriptionProperty = _descriptionProperty.Clone(t) as TagProperty;
        t._commProperty = _commProperty.Clone(t) as TagProperty;
        t._nameProperty = _nameProperty.Clone(t) as TagNameProperty;
        t._valueProperty = _valueProperty.Clone(t) as TagProperty;
        t._timestampProperty = _timestampProperty.Clone(t) as TagProperty;
        t._qualityProperty = _qualityProperty.Clone(t) as TagProperty;
        t._initialValueProperty = _initialValueProperty.Clone(t) as TagProperty;
        t._opcAccessProperty = _opcAccessProperty.Clone(t) as TagProperty;
        t._retentiveValueProperty = _retentiveValueProperty.Clone(t) as TagProperty;
        t._isViewerTag = _isViewerTag;
        t._valueOnBadQualityProperty = _valueOnBadQualityProperty.Clone(t) as TagProperty;

        // Copy publishing properties
        t._publishEnabled = _publishEnabled;
        t._namespacePath = _namespacePath;
        t._publishAccess = _publishAccess;
        t._publishIntervalMs = _publishIntervalMs;
        t._publishOnChange = _publishOnChange;
        t._publishDeadband = _publishDeadband;
        t._publishQuality = _publishQuality;
        t._publishTimestamp = _publishTimestamp;

        // Copy remote tag properties
        t._isRemoteTag = _isRemoteTag;
        t._remoteNamespacePath = _remoteNamespacePath;
        t._remoteSourceApplicationName = _remoteSourceApplicationName;
        t._remoteSourceAddress = _remoteSourceAddress;
        t._remoteConnectionName = _remoteConnectionName;
        t._remoteReadOnly = _remoteReadOnly;
        t._remoteWriteEnabled = _remoteWriteEnabled;
        t._remoteFallbackValue = _remoteFallbackValue;
        t._remoteTimeoutMs = _remoteTimeoutMs;
        t._remoteQualityBehavior = _remoteQualityBehavior;

        t._valueProperty.Value = _valueProperty.Value;
        t._timestampProperty.Value = _timestampProperty.Value;
        t._qualityProperty.Value = _qualityProperty.Value;

        return t;
    }

    /// <summary>
    /// Copies event subscriptions from the matching properties of tag, then takes over its value,
    /// timestamp and quality. Every property field on both tags must be non-null.
    /// </summary>
    internal virtual void CopyEventsFrom(AbstractTag tag)
    {
        _descriptionProperty.CopyEvents(tag._descriptionProperty);
        _retentiveValueProperty.CopyEvents(tag._retentiveValueProperty);
        _valueOnBadQualityProperty.CopyEvents(tag._valueOnBadQualityProperty);
        _commProperty.CopyEvents(tag._commProperty);
        _nameProperty.CopyEvents(tag._nameProperty);
        _valueProperty.CopyEvents(tag._valueProperty);
        _timestampProperty.CopyEvents(tag._timestampProperty);
        _qualityProperty.CopyEvents(tag._qualityProperty);
        _initialValueProperty.CopyEvents(tag._initialValueProperty);
        _opcAccessProperty.CopyEvents(tag._opcAccessProperty);
        _valueProperty.Value = tag._valueProperty.Value;
        _timestampProperty.Value = tag._timestampProperty.Value;
        _qualityProperty.Value = tag._qualityProperty.Value;
    }

    /// <summary>
    /// A tag without a parent gets an empty parent name in the reference.
    /// </summary>
    public virtual EditorReference GetEditorReference()
    {
        return new TagEditorReference(GetParent() != null ? GetParent()!.Name : "", AtomicName, false);
    }

    /// <summary>
    /// Only changes to the Value property reach the subtype's alarm check. Other properties return
    /// at once.
    /// </summary>
    public virtual void CheckAlarm(ITagProperty prop)
    {
        if (prop != Value) return;
        CheckValueAlarm();
    }

    /// <summary>
    /// Walks up the Parent chain to the topmost TagManager and sets its RetentiveValueChanged flag
    /// when prop is Value. Once the flag is set, later calls return before the property check.
    /// </summary>
    public void CheckRetentive(ITagProperty prop)
    {
        if (Parent == null) return;
        var r = Parent;
        while (r.Parent != null)
        {
            r = r.Parent;
        }

        if (r.RetentiveValueChanged) return;
        if (IsValueProperty(prop)) r.RetentiveValueChanged = true;
    }

    private bool IsValueProperty(ITagProperty c) => c == Value;

    protected virtual bool IsPropParam(ITagProperty prop)
    {
        return false;
    }

    /// <summary>
    /// Only the Value property is added, and only for retentive, non-viewer tags.
    /// </summary>
    public override void feedRetentiveLists(List<ITagProperty> listValue, List<ITagProperty> listParam)
    {
        if (RetentiveValue.ValueBool && !IsViewerTag) listValue.Add(Value);
    }

    /// <summary>
    /// EngineInfo is attached only for this one write. The finally block clears it even if the
    /// write throws, so it never lingers on Value.
    /// </summary>
    public void SetValueWithEngineInfo(object newValue, EngineInfo engineInfo)
    {
        Value.EngineInfo = engineInfo;
        try
        {
            // Writes from a communication engine go through ValueComm. All other writes, including
            // those with null info or a null engine, go through Value.
            if (IsFromCommEngine(engineInfo))
                Value.ValueComm = newValue;
            else
                Value.Value = newValue;
        }
        finally
        {
            Value.EngineInfo = null;
        }
    }

    private bool IsFromCommEngine(EngineInfo? c)
    {
        return (c != null) && (c.Engine != null) && (c.Engine.IsCommEngine());
    }

    /// <summary>
    /// Disposes each named property field and nulls it, then disposes every non-null entry left in
    /// the registry list and drops both lists. base.Dispose runs even when disposing is false.
    /// </summary>
    public override void Dispose(bool disposing)
    {
        if (_disposed) return;

        if (disposing)
        {
            if (_descriptionProperty != null)
            {
                _descriptionProperty.Dispose();
                _descriptionProperty = null!;
            }

            if (_retentiveValueProperty != null)
            {
                _retentiveValueProperty.Dispose();
                _retentiveValueProperty = null!;
            }

            if (_valueOnBadQualityProperty != null)
            {
                _valueOnBadQualityProperty.Dispose();
                _valueOnBadQualityProperty = null!;
            }

            if (_commProperty != null)
            {
                _commProperty.Dispose();
                _commProperty = null!;
            }

            if (_initialValueProperty != null)
            {
                _initialValueProperty.Dispose();
                _initialValueProperty = null!;
            }

            if (_opcAccessProperty != null)
            {
                _opcAccessProperty.Dispose();
                _opcAccessProperty = null!;
            }

            if (_nameProperty != null)
            {
                _nameProperty.Dispose();
                _nameProperty = null!;
            }

            if (_valueProperty != null)
            {
                // The quality handler is unregistered before Value is disposed, so the disposed
                // property keeps no reference back to this tag's handler.
                _valueProperty.UnregisterCheckGoodQuality(UpdateQualityInComm);
                _valueProperty.Dispose();
                _valueProperty = null!;
            }

            if (_timestampProperty != null)
            {
                _timestampProperty.Dispose();
                _timestampProperty = null!;
            }

            if (_qualityProperty != null)
            {
                _qualityProperty.Dispose();
                _qualityProperty = null!;
            }

            if (_properties != null)
            {
                for (var i = 0; i < _properties.Count; i++)
                {
                    var p = _properties[i];
                    if (p != null) p.Dispose();
                }

                _properties.Clear();
                _properties = null!;
            }

            if (_propertyKeys != null)
            {
                _propertyKeys.Clear();
                _propertyKeys = null!;
            }
        }

        base.Dispose(disposing);
        // The flag is set only after base.Dispose returns, so an exception there leaves the tag
        // eligible for another Dispose call.
        _disposed = true;
    }
}
