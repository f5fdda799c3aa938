using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Kernel;

namespace Kernel
{
    namespace Tag
    {
        /// <summary>
        /// Abstract class for all Runtime tag types.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        [System.Runtime.Serialization.DataContract(Name = "Tag", Namespace = "Kernel.Tag")]
        [ProtoBuf.ProtoInclude(1003, typeof(TagBool))]
        [ProtoBuf.ProtoInclude(1004, typeof(TagDateTime))]
        [ProtoBuf.ProtoInclude(1005, typeof(TagNumeric))]
        [ProtoBuf.ProtoInclude(1006, typeof(TagString))]
        public abstract class AbstractTag : AbstractTypeString, ITag, ITagComm
        {        
            #region "Fields"

            /// <summary>
            /// List that associates a prop index to a list key in _propList.
            /// </summary>
            private List<byte> _propKeyList;

            /// <summary>
            /// List containing all properties.
            /// </summary>
            private List<ITagProperty> _propList;

            /// <summary>
            /// Tag description.
            /// </summary>
            [DataMember(Name = "Description", Order = 2)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _description;

            /// <summary>
            /// Whether the value is retentive or not.
            /// </summary>
            [DataMember(Name = "RetentiveValue", Order = 3)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _retentiveValue;

            /// <summary>
            /// Common communication description.
            /// </summary>
            [DataMember(Name = "CommURI", Order = 8)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _comm;

            /// <summary>
            /// Initial value.
            /// </summary>
            [DataMember(Name = "InitialValue", Order = 9)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _initialValue;

            /// <summary>
            /// OPC server access grade.
            /// </summary>
            [DataMember(Name = "OpcAccess", Order = 10)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _opcAccess;

            /// <summary>
            /// Stores if this tag can have alarms set.
            /// </summary>
            [DataMember(Name = "IsAlarmEnabled", Order = 31)]
            private bool _isAlarmEnabled;     

            /// <summary>
            /// Stores if this is a "viewer" tag. A viewer tag is just a place holder to a remote 
            /// value (remote tag).
            /// </summary>
            [DataMember(Name = "IsViewerTag", Order = 32)]
            private bool _isViewerTag;

            /// <summary>
            /// Tag name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagNameProperty _name;

            /// <summary>
            /// Current value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _value;

            /// <summary>
            /// Last update timestamp.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _timestamp;

            /// <summary>
            /// Tag quality.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _quality;

            /// <summary>
            /// Value to use in a BAD quality situation.
            /// </summary>
            [DataMember(Name = "ValueOnBadQuality", Order = 33)]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private TagProperty _valueOnBadQuality;

            /// <summary>
            /// Common communication description.
            /// </summary>
            /// <remarks>replaced by Comm</remarks>
            private Kernel.Helpers.CommURI _commUri;

            private bool _isPropInit = false;

            private bool _disposed = false;
            #endregion


            #region "Constructors/destructors"

            /// <summary>
            /// Abstract class constructor.
            /// </summary>
            /// <param name="name">The name of the tag.</param>
            public AbstractTag(string name)
                : this(true)
            {
                _name.ValueString = name; 
            }

            /// <summary>
            /// Abstract class constructor
            /// </summary>
            /// <param name="bInit">Indicates if the object should be initialized or not</param>
            public AbstractTag(bool bInit)
            {
                _propKeyList = new List<byte>();
                _propList = new List<ITagProperty>();

                if(bInit)
                {
                    Init(false);
                }
            }

            /// <summary>
            /// Releases the resources used by the tag.
            /// </summary>
            /// <param name="disposing"></param>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
            public override void Dispose(bool disposing)
            {
                if (_disposed)
                    return;

                if (disposing)
                {
                    if (_description != null)
                    {
                        _description.Dispose();
                        _description = null;
                    }

                    if (_retentiveValue != null) 
                    {
                        _retentiveValue.Dispose();
                        _retentiveValue = null;
                    }

                    if (_valueOnBadQuality != null)
                    {
                        _valueOnBadQuality.Dispose();
                        _valueOnBadQuality = null;
                    }

                    if (_comm != null)
                    {
                        _comm.Dispose();
                        _comm = null;
                    }

                    if (_initialValue != null)
                    {
                        _initialValue.Dispose();
                        _initialValue = null;
                    }

                    if (_opcAccess != null)
                    {
                        _opcAccess.Dispose();
                        _opcAccess = null;
                    }

                    if (_name != null)
                    {
                        _name.Dispose();
                        _name = null;
                    }

                    if (_value != null)
                    {
                        _value.Dispose();
                        _value = null;
                    }

                    if (_timestamp != null)
                    {
                        _timestamp.Dispose();
                        _timestamp = null;
                    }

                    if (_quality != null)
                    {
                        _quality.Dispose();
                        _quality = null;
                    }

                    if (_propList != null)
                    {
                        if (_propList.Count > 0)
                        {
                            for (int i = 0; i < _propList.Count; i++)
                            {
                                if (_propList[i] != null)
                                    _propList[i].Dispose();
                            }
                            _propList.Clear();
                        }
                        _propList = null;
                    }

                    if (_propKeyList != null)
                    {
                        _propKeyList.Clear();
                        _propKeyList = null;
                    }
                }
                base.Dispose(disposing);
                _disposed = true;
            }
            #endregion

            #region "Variables/Properties"

            /// <summary>
            /// Gets the type of the tag value.
            /// </summary>
            public abstract EnumTagType Type
            {
                get;
            }

            /// <summary>
            /// Gets the name.
            /// </summary>
            public string NameInternal
            {
                get { return base._name; }
            }


            /// <summary>
            /// Gets the parent object (TagManager) of this tag.
            /// </summary>
            /// <remarks>
            /// <para>Each tag in Factory has a parent. This property gets the parent of 
            /// this tag.</para>
            /// <note>
            /// Readonly property.
            /// </note>
            /// </remarks>
            public TagManager Parent
            {
                get { return base._parent; }
            }

            /// <summary>
            /// Determines if the alarm monitoring is enabled for this tag.
            /// </summary>
            public virtual bool IsAlarmEnabled
            {
                get { return _isAlarmEnabled; }
                set { _isAlarmEnabled = value; }
            }

            public bool IsViewerTag
            {
                get
                {
                    return _isViewerTag;
                }
                set
                {
                    _isViewerTag = value;
                }
            }

            /// <summary>
            /// Stores somethings important to serialize in the abstract tag class.
            /// </summary>
            /// <param name="context"></param>
            protected override void Serializing(System.Runtime.Serialization.StreamingContext context)
            {
                base.Serializing(context);
            }

            /// <summary>
            /// Restores somethings important to serialize in the abstract tag class.
            /// </summary>
            /// <param name="context"></param>
            protected override void Deserialized(System.Runtime.Serialization.StreamingContext context)
            {
                base.Deserialized(context);

                if (_commUri == null)
                {
                    _commUri = new Kernel.Helpers.CommURI("");

                    if (_comm != null)
                    {
                        _commUri.Uri = _comm.ValueString;
                    }
                }

                _propKeyList = new List<byte>();
                _propList = new List<ITagProperty>();

                //Restaura quaisquer outras coisas que nao foram serializadas
                Init();       
            }

            /// <summary>
            /// Initializes the class.
            /// </summary>
            /// <param name="forceInit">If true, forces the properties to be initialized.</param>
            protected void Init(bool forceInit = false)
            {
                // Unless forced, a tag that already has its value property is left as it is, so
                // calling Init twice does not replace properties that other code already holds.
                if (!forceInit && _value != null)
                    return;

                // Init requires the key lists to exist: both constructors and Deserialized create
                // them just before calling it. AddProperty returns the key it stored, and IndexOf
                // maps that key back to its slot in _propList. When the existing property is null
                // or of another type, a new TagProperty is created instead and the old one is
                // disposed.
                _value = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(0, _value, this.Type))];
                // Every change to the value runs through UpdateQuality before it is applied.
                // UpdateQuality always returns true, so no value change is refused here.
                _value.RegisterOnChanging(new PropertyChangingHandler(UpdateQuality));

                // Name is stored as Param
                _name = new TagNameProperty(this);

                AddProperty(1, _name);

                _description = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(2, _description, EnumTagType.String))];
                _timestamp = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(3, _timestamp, EnumTagType.DateTime))];
                // The timestamp is not serialized, so a deserialized tag starts with the time it
                // was restored rather than the stored time.
                _timestamp.ValueDateTime = System.DateTime.Now;

                _quality = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(4, _quality, EnumTagType.Integer))];
                // Quality starts at 192. UpdateQualityTimestamp sets the same value whenever the
                // value property is written at runtime.
                _quality.ValueInt = 192;

                _retentiveValue = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(5, _retentiveValue, EnumTagType.Boolean))];

                // Key 116 lies outside the 0..8 block used by the other base properties.
                // GetPropertyIndex and GetPropertyName use the same number, so all three places
                // must stay in step.
                _valueOnBadQuality = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(116, _valueOnBadQuality, EnumTagType.Boolean))];

                _comm = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(6, _comm, EnumTagType.String))];
                _initialValue = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(7, _initialValue, this.Type))];

                // This step must come after _initialValue is set on the line above, so that a
                // fresh or deserialized tag starts with its configured initial value.
                Value.Value = InitialValue.Value;

                // The OPC access property is added last. Code that counts on PropCount or on the
                // order of _propList sees it after the initial value.
                _opcAccess = (TagProperty)_propList[_propKeyList.IndexOf((byte)AddProperty(8, _opcAccess, EnumTagType.Integer))];
            }

            /// <summary>
            /// Remove a property from the lists.
            /// </summary>
            /// <param name="propertyKey">Key of the property to remove.</param>
            /// <remarks>
            /// <para>This method removes the property from both lists; including its stored index.</para>
            /// <note>
            /// This shouldn't be used, probably. Remove an item from the list invalidates all indexes after the removed index.
            /// </note>
            /// </remarks>
            protected void RemoveProperty(byte propertyKey)
            {
                // Removing a slot shifts every later entry in _propList down by one. This is safe
                // only because lookups always go through _propKeyList.IndexOf and never use stored
                // positions.
                if (_propKeyList.Contains(propertyKey))
                {
                    _propList.RemoveAt(_propKeyList.IndexOf(propertyKey));
                    _propKeyList.Remove(propertyKey);
                }
            }

            /// <summary>
            /// Remove a property from the lists.
            /// </summary>
            /// <param name="propertyKey">Key of the property to remove.</param>
            /// <param name="prop">Property to remove; <c>as is</c>.</param>
            /// <remarks>
            /// <para>This method removes the property from both lists; including its stored index.</para>
            /// <note>
            /// This shouldn't be used, probably. Remove an item from the list invalidates all indexes after the removed index.
            /// </note>
            /// </remarks>
            protected void RemoveProperty(byte propertyKey, ITagProperty prop)
            {
                // The prop argument is not used; removal is by key alone, exactly as in the other
                // overload.
                if (_propKeyList.Contains(propertyKey))
                {
                    _propList.RemoveAt(_propKeyList.IndexOf(propertyKey));
                    _propKeyList.Remove(propertyKey);
                }
            }

            /// <summary>
            /// Adds a property to the lists.
            /// </summary>
            /// <param name="propertyKey">Key of the property.</param>
            /// <param name="prop">Property to add.</param>
            /// <param name="type">Desired type for the new property, if the provided property is not of this type.</param>
            /// <returns>The stored property key, or -1 in case of a error.</returns>
            protected int AddProperty(byte propertyKey, ITagProperty prop,
                EnumTagType type)
            {
                // A null property, or one whose type differs from the requested type, is replaced
                // by a new property of that type, so the caller always gets a slot of the type it
                // asked for.
                if (prop == null || prop.Type != type)
                    return AddProperty(propertyKey, type);

                // A property that is reused must point back to this tag, for example one restored
                // by deserialization.
                prop.Tag = this;

                return AddProperty(propertyKey, prop);
            }

            /// <summary>
            /// Adds a property to the lists.
            /// </summary>
            /// <param name="propertyKey">Key to the property.</param>
            /// <param name="type">Property type.</param>
            /// <returns>The stored property key.</returns>
            /// <remarks>
            /// <para>Use this method to add a new property to the lists, where you need to 
            /// specify only the type of the new property.</para>
            /// <note>
            /// If a property with the same  key already exists, it is rewrite by the new 
            /// one.
            /// </note>
            /// </remarks>
            protected int AddProperty(byte propertyKey, EnumTagType type)
            {
                TagProperty prop;
                ITagProperty oldProp;

                prop = new TagProperty(this);

                // When the key is new, it is appended to both lists at the same position, which
                // keeps the two lists parallel.
                if (!_propKeyList.Contains(propertyKey))
                {
                    _propKeyList.Add(propertyKey);
                    _propList.Add(prop);
                }
                else
                {
                    oldProp = _propList[_propKeyList.IndexOf(propertyKey)];

                    // prop was just created, so it can never equal oldProp here. The old property
                    // in this slot is always disposed and replaced.
                    if (oldProp != prop)
                    {
                        _propList[_propKeyList.IndexOf(propertyKey)] = prop;

                        if (oldProp != null)
                            oldProp.Dispose();
                    }
                }

                // The property is initialized only after it is in the list, so it receives both
                // its type and its key at that point.
                prop.Init(type, propertyKey);

                return propertyKey;
            }

            /// <summary>
            /// Adds a property to the lists.
            /// </summary>
            /// <param name="propertyKey">Key to the property.</param>
            /// <param name="prop">Property to add.</param>
            /// <returns>The stored property key, or -1 if <c>prop</c> is <c>null</c>.</returns>
            /// <remarks>
            /// <note>
            /// If a property with the same  key already exists, it is rewrite by the new 
            /// one, without checking whether their types are compatible. If <c>prop</c> is 
            /// <c>null</c>, the existing property with this key is removed.
            /// </note>
            /// </remarks>
            protected int AddProperty(byte propertyKey, ITagProperty prop)
            {
                ITagProperty oldProp;

                // Passing null removes the key and returns -1. The disposed property is taken out
                // of both lists, so later lookups by this key return null.
                if (prop == null)
                {
                    if (!_propKeyList.Contains(propertyKey))
                        return -1;

                    if (_propList[_propKeyList.IndexOf(propertyKey)] != null)
                    {
                        _propList[_propKeyList.IndexOf(propertyKey)].Dispose();
                        _propList[_propKeyList.IndexOf(propertyKey)] = null;
                    }

                    // Both lists are shrunk together. Leaving the key in _propKeyList would break
                    // the match between keys and list positions.
                    _propList.RemoveAt(_propKeyList.IndexOf(propertyKey));
                    _propKeyList.Remove(propertyKey);

                    return -1;
                }

                try
                {
                    if (!_propKeyList.Contains(propertyKey))
                    {
                        _propKeyList.Add(propertyKey);
                        _propList.Add(prop);
                        prop.Index = propertyKey;
                    }
                    else
                    {
                        oldProp = _propList[_propKeyList.IndexOf(propertyKey)];

                        // Re-adding the same instance under its own key leaves it in place and
                        // does not dispose it.
                        if (oldProp != prop)
                        {
                            _propList[_propKeyList.IndexOf(propertyKey)] = prop;

                            if (oldProp != null)
                                oldProp.Dispose();

                            prop.Index = propertyKey;
                        }
                    }
                }
                catch
                {
                }

                // The key is returned even if an exception was swallowed above, so a return value
                // other than -1 does not prove the property was stored.
                return propertyKey;
            }

            /// <summary>
            /// Updates a given property.
            /// </summary>
            /// <param name="prop">Property to update.</param>
            /// <param name="propertyKey">Index of the property to be updated.</param>
            /// <returns>The key of the updated property, or -1 if the property was removed or not found.</returns>
            /// <remarks>
            /// <note>
            /// If <c>prop</c> is <c>null</c>, the property is completely removed from KernelLibrary 
            /// lists.
            /// </note>
            /// </remarks>
            protected int UpdateProperty(ITagProperty prop, byte propertyKey)
            {
                if (prop == null)
                {
                    if (!_propKeyList.Contains(propertyKey))
                        return -1;


                    if (_propList[_propKeyList.IndexOf(propertyKey)] != null)
                    {
                        _propList[_propKeyList.IndexOf(propertyKey)].Dispose();
                        _propList[_propKeyList.IndexOf(propertyKey)] = null;
                    }

                    _propList.RemoveAt(_propKeyList.IndexOf(propertyKey));
                    _propKeyList.Remove(propertyKey);

                    return -1;
                }

                // Unlike AddProperty, a key that is not present is not added here; -1 is returned
                // and the lists stay unchanged.
                if (!_propKeyList.Contains(propertyKey))
                    return -1;


                // The old property is disposed before it is replaced. If the caller passes the
                // same instance that is already stored, it is left in place and not disposed.
                if (_propList[_propKeyList.IndexOf(propertyKey)] != null &&
                    _propList[_propKeyList.IndexOf(propertyKey)] != prop)
                {
                    _propList[_propKeyList.IndexOf(propertyKey)].Dispose();
                    _propList[_propKeyList.IndexOf(propertyKey)] = null;
                }

                _propList[_propKeyList.IndexOf(propertyKey)] = prop;

                return propertyKey;

            }

            /// <summary>
            /// Gets the properties count.
            /// </summary>
            protected int PropCount
            {
                get
                {
                    return _propList.Count;
                }
            }

            /// <summary>
            /// Gets the name property.
            /// </summary>
            public ITagProperty Name
            {
                get
                {
                    return _name;
                }
            }

            /// <summary>
            /// Gets the description property.
            /// </summary>
            public ITagProperty Description
            {
                get
                {
                    return _description;
                }
            }

            /// <summary>
            /// Gets the value property.
            /// </summary>
            public ITagProperty Value
            {
                get
                {
                    return _value;
                }
            }

            /// <summary>
            /// Gets the timestamp property.
            /// </summary>
            public ITagProperty Timestamp
            {
                get
                {
                    return _timestamp;
                }
            }

            /// <summary>
            /// Gets the quality property.
            /// </summary>
            public ITagProperty Quality
            {
                get
                {
                    return _quality;
                }
            }

            /// <summary>
            /// Gets the retentive value property.
            /// </summary>
            public ITagProperty RetentiveValue
            {
                get
                {
                    return _retentiveValue;
                }
            }

            /// <summary>
            /// Gets the value on bad quality property.
            /// </summary>
            public ITagProperty ValueOnBadQuality
            {
                get
                {
                    return _valueOnBadQuality;
                }
            }

            /// <summary>
            /// Gets the communication properties.
            /// </summary>
            public ITagProperty Comm
            {
                get
                {
                    return _comm;
                }
            }

            /// <summary>
            /// Gets the initial value property.
            /// </summary>
            public ITagProperty InitialValue
            {
                get
                {
                    return _initialValue;
                }
            }

            /// <summary>
            /// Gets the OPC access property.
            /// </summary>
            public ITagProperty OPCAccess
            {
                get
                {
                    return _opcAccess;
                }
            }

            /// <summary>
            /// Gets the communication configurations for this tag.
            /// </summary>
            public Kernel.Helpers.ICommURI CommUri
            {
                get
                {
                    if (_commUri == null)
                    {
                        // The lazily built URI reads _comm without a null check, so it needs Init
                        // to have run first.
                        _commUri = new Kernel.Helpers.CommURI(_comm.ValueString);
                    }
                    else if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime && _comm != null &&
                        _commUri.Uri != _comm.ValueString)
                    {
                        _commUri.Uri = _comm.ValueString;
                    }

                    return _commUri;

                }
            }

            /// <summary>
            /// This method replaces GetField method
            /// </summary>
            /// <param name="propertyKey"></param>
            /// <returns></returns>
            public ITagProperty GetProperty(int propertyKey)
            {
                // Negative keys are rejected before the cast. Without this check, -1 cast to byte
                // becomes 255 and could match a real key.
                if (propertyKey < 0)
                {
                    return null;
                }
                else if (_propKeyList.Contains((byte)propertyKey))
                {
                    return _propList[_propKeyList.IndexOf((byte)propertyKey)];
                }
                else
                {
                    return null;
                }
            }

            /// <summary>
            /// Gets the index of a given property.
            /// </summary>
            /// <param name="prop">The property which will have its index retrieved.</param>
            /// <returns>The index value or -1 if the property is invalid.</returns>
            public virtual int GetPropertyIndex(string prop)
            {
                // Matching ignores case: "comm" and "Comm" both give 6. A null argument throws
                // here.
                string p = prop.ToUpper();
                if (p.Length == 0)
                    return -1;

                // The switch on the first letter only narrows the search; the full string must
                // still match.
                switch (p[0])
                {
                    case 'C':
                        if (p == "COMM")
                            return 6;
                        break;
                    case 'D':
                        if (p == "DESCRIPTION")
                            return 2;
                        break;
                    case 'I':
                        if (p == "INITIALVALUE")
                            return 7;
                        break;
                    case 'N':
                        if (p == "NAME")
                            return 1;
                        break;
                    case 'O':
                        if (p == "OPCACCESS")
                            return 8;
                        break;
                    case 'Q':
                        if (p == "QUALITY")
                            return 4;
                        break;
                    case 'R':
                        if (p == "RETENTIVEVALUE")
                            return 5;
                        break;
                    case 'T':
                        if (p == "TIMESTAMP")
                            return 3;
                        break;
                    case 'V':
                        // The longer name is tested first, though both tests need an exact match
                        // anyway.
                        if (p == "VALUEONBADQUALITY")
                            return 116;
                        if (p == "VALUE")
                            return 0;
                        break;
                }

                return -1;
            }

            /// <summary>
            /// Gets the index of a given property name.
            /// </summary>
            /// <param name="index">The index of the property name.</param>
            /// <returns>The name of a given property, based on its index.</returns>
            public virtual string GetPropertyName(int index)
            {
                string s;

                switch (index)
                {
                    case 0:
                        s = "VALUE";
                        break;
                    case 1:
                        s = "NAME";
                        break;
                    case 2:
                        s = "DESCRIPTION";
                        break;
                    case 3:
                        s = "TIMESTAMP";
                        break;
                    case 4:
                        s = "QUALITY";
                        break;
                    case 5:
                        s = "RETENTIVEVALUE";
                        break;
                    case 6:
                        s = "COMM";
                        break;
                    case 7:
                        s = "INITIALVALUE";
                        break;
                    case 8:
                        s = "OPCACCESS";
                        break;
                    case 116:
                        s = "VALUEONBADQUALITY";
                        break;
                    // Unknown keys give an empty string, not null, so callers must test the length
                    // of the result.
                    default:
                        s = "";
                        break;
                }

                return s;
            }

            /// <summary>
            /// Updates quality and timestamp for a given property.
            /// </summary>
            /// <param name="propIndex">Index of the property to update.</param>
            public void UpdateQualityTimestamp(int propIndex)
            {
                // This returns early for a tag that is disposed or not yet initialized, because
                // the quality and timestamp properties may not exist then.
                if ((_propKeyList == null) || (_propKeyList.Count == 0))
                    return;

                if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                    return;
                
                // At runtime, a write to the value (key 0) restores quality to 192 and stamps the
                // time. A write to the quality (key 4) only stamps the time. All other keys change
                // nothing.
                if (propIndex == 0)
                {
                    if (this.Quality.ValueInt != 192)
                        this.Quality.ValueInt = 192;
                }
                else if (propIndex != 4)
                {
                    return;
                }

                this.UpdateTimestamp();
            }

            /// <summary>
            /// Updates the tag timestamp.
            /// </summary>
            /// <remarks>
            /// <para>Use this method after a tag attribution to update the timestamp. This method uses 
            /// <c>DateTime.Now</c> as the datetime value.</para>
            /// </remarks>
            public void UpdateTimestamp()
            {
                Timestamp.Value = System.DateTime.Now;
            }

            /// <summary>
            /// Implements the PropertyChangingHandler delegate writing some tag specific methods.
            /// </summary>
            /// <param name="sender">Property that raised the changing event.</param>
            /// <param name="index">Index of the property.</param>
            /// <param name="newValue">New value to be assigned to the property.</param>
            /// <returns>True if the property changed successfuly; otherwise false.</returns>
            protected bool UpdateQuality(ITagProperty sender, int index, object newValue)
            {
                return true;
            }



            /// <summary>
            /// Returns the number of parameters exposed by the tag for import/export.
            /// </summary>
            protected virtual byte NumParams
            {
                // This is the number of columns written by GetParams and GetHeader. Subclasses
                // that add columns must raise it to match.
                get
                {
                    return 9;
                }
            }

            /// <summary>
            /// Gets the tag parameters to export.
            /// </summary>
            /// <param name="sl">StringLine of parameters</param>
            protected virtual void GetParams(Kernel.Helpers.StringLine sl)
            {
                // The order of the columns here must match GetHeader and the element positions
                // read by SetParams.
                sl.Add(this.StringType);
                sl.Add(Description.ValueString);
                sl.Add(RetentiveValue.ValueString);

                Kernel.Helpers.ICommURI commUri = this.CommUri;
                // Null URI parts are written as empty strings so that the column count stays
                // fixed.
                sl.Add(commUri.Server == null ? "" : commUri.Server);
                sl.Add(commUri.Group == null ? "" : commUri.Group);
                sl.Add(commUri.Item == null ? "" : commUri.Item);
                sl.Add(InitialValue.ValueString);
                sl.Add(OPCAccess.ValueString);
                sl.Add(ValueOnBadQuality.ValueString);
            }

            /// <summary>
            /// Gets the tag parameters header
            /// </summary>
            /// <param name="sl">StringLine of headers</param>
            protected virtual void GetHeader(Kernel.Helpers.StringLine sl)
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
            /// Sets tag parameters for export
            /// </summary>
            /// <param name="sl">StringLine of parameters</param>
            protected virtual void SetParams(Kernel.Helpers.StringLine sl)
            {
                string s = sl.GetElement(0);
                // A line whose type column names another tag type is logged and skipped, and none
                // of its fields are applied.
                if (!IsTypeCompatible(s))
                {
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
                        ConfigSuite.Internationalization.StringTable.SetParams_ErrorMsg);
                    return;
                }

                Description.ValueString = sl.GetElement(1);
                RetentiveValue.ValueString = sl.GetElement(2);

                Kernel.Helpers.ICommURI commUri = new Kernel.Helpers.CommURI("");

                // Column 3 is checked to see whether its first tab-separated part names a
                // ServerType. If it does, the line uses the nine-column layout written by
                // GetParams.
                string[] serverParts = sl.GetElement(3).Split('\t', StringSplitOptions.None);

                if (serverParts.Length != 0 &&
                    Enum.IsDefined(typeof(Kernel.Helpers.ServerType), serverParts[0]))
                {
                    commUri.Server = sl.GetElement(3);
                    commUri.Group = sl.GetElement(4);
                    commUri.Item = sl.GetElement(5);

                    Comm.ValueString = commUri.Uri;

                    InitialValue.ValueString = sl.GetElement(6);
                    OPCAccess.ValueString = sl.GetElement(7);
                    ValueOnBadQuality.ValueString = sl.GetElement(8);
                }
                else if (Enum.IsDefined(typeof(Kernel.Helpers.ServerType), sl.GetElement(7)))
                {
                    commUri.Server = sl.GetElement(7);
                    commUri.Group = sl.GetElement(8);
                    commUri.Item = sl.GetElement(9);

                    Comm.ValueString = commUri.Uri;

                    InitialValue.ValueString = sl.GetElement(10);
                    OPCAccess.ValueString = sl.GetElement(11);
                    ValueOnBadQuality.ValueString = sl.GetElement(12);
                }

                // commUri is only a temporary builder; only its Uri string is kept in Comm.
                commUri.Dispose();
            }

            /// <summary>
            /// Returns if a given comma delimited type is compatible with the current object.
            /// </summary>
            /// <param name="s">Type of an object.</param>
            /// <returns>True if the current object is of a compatible type; otherwise false.</returns>
            protected virtual bool IsTypeCompatible(string s)
            {
                // The comparison ignores case: "bool" matches "Bool".
                return (string.Compare(this.StringType, s, true) == 0);
            }

            /// <summary>
            /// Gets and sets the tag parameters for export.
            /// </summary>
            public virtual string CSVParams
            {
                get
                {
                    // Fields are separated by the control character U+0013, not a comma, so that
                    // ordinary text in a description cannot split a field.
                    Kernel.Helpers.StringLine sl = new Kernel.Helpers.StringLine('\u0013');
                    GetParams(sl);
                    return sl.ToString();
                }
                set
                {
                    // Parsing must use the same separator as the getter, or reading back an
                    // exported line would misplace every column.
                    Kernel.Helpers.StringLine sl = new Kernel.Helpers.StringLine(value, '\u0013');
                    SetParams(sl);
                }
            }

            /// <summary>
            /// Gets the tag parameter header
            /// </summary>
            public virtual string CSVHeader
            {
                get
                {
                    Kernel.Helpers.StringLine sl = new Kernel.Helpers.StringLine('\u0013');
                    GetHeader(sl);
                    return sl.ToString();
                }
            }

            /// <summary>
            /// Gets or sets if the properties have been initialized yet.
            /// </summary>
            public bool IsPropertiesInitialized
            {
                get
                {
                    return this._isPropInit;
                }
                set
                {
                    if (value == _isPropInit)
                        return;

                    this._isPropInit = value;
                }
            }

            /// <summary>
            /// Creates a copy of this object.
            /// </summary>
            /// <returns>A newly created object which is a copy of the current object.</returns>
            public override object Clone()
            {
                AbstractTag tag = base.Clone() as AbstractTag;

                // The copy gets the same parent and atomic name as this tag.
                tag.SetName(_parent, AtomicName);

                // Each property is cloned with the new tag as its owner, so changes to the copy
                // never reach this tag's properties. The copy's _propList is not rebuilt here.
                tag._description = this._description.Clone(tag) as TagProperty;
                tag._comm = this._comm.Clone(tag) as TagProperty;

                tag._name = this._name.Clone(tag) as TagNameProperty;

                tag._value = this._value.Clone(tag) as TagProperty;
                tag._timestamp = this._timestamp.Clone(tag) as TagProperty;
                tag._quality = this._quality.Clone(tag) as TagProperty;
                tag._initialValue = this._initialValue.Clone(tag) as TagProperty;
                tag._opcAccess = this._opcAccess.Clone(tag) as TagProperty;
                tag._retentiveValue = this._retentiveValue.Clone(tag) as TagProperty;
                tag.IsViewerTag = this.IsViewerTag;
                tag._valueOnBadQuality = this._valueOnBadQuality.Clone(tag) as TagProperty;

                // Value, timestamp and quality are copied after cloning so that the copy shows the
                // current state and not the clone defaults.
                tag._value.Value = this._value.Value;
                tag._timestamp.Value = this._timestamp.Value;
                tag._quality.Value = this._quality.Value;

                return tag;
            }

            /// <summary>
            /// Copies the property events and the current value, timestamp and quality of another tag.
            /// </summary>
            /// <param name="tag">Tag to copy from.</param>
            internal virtual void CopyEventsFrom(AbstractTag tag)
            {
                _description.CopyEvents(tag._description);
                _retentiveValue.CopyEvents(tag._retentiveValue);
                _valueOnBadQuality.CopyEvents(tag._valueOnBadQuality);
                _comm.CopyEvents(tag._comm);
                _name.CopyEvents(tag._name);
                _value.CopyEvents(tag._value);
                _timestamp.CopyEvents(tag._timestamp); 
                _quality.CopyEvents(tag._quality);
                _initialValue.CopyEvents(tag._initialValue);
                _opcAccess.CopyEvents(tag._opcAccess);

                // The value is copied before the timestamp and quality. A change handler on the
                // value that stamps the time is then overwritten by the source's own timestamp.
                this._value.Value = tag._value.Value;
                this._timestamp.Value = tag._timestamp.Value;
                this._quality.Value = tag._quality.Value;
            }

            /// <summary>
            /// Gets a reference to the editors which manager a specific tag type.
            /// </summary>
            /// <returns>A reference for a editor.</returns>
            public virtual Kernel.Messages.EditorReference GetEditorReference()
            {
                // A tag without a parent gets an editor reference with an empty manager name.
                if (GetParent() != null)
                    return new Kernel.Messages.TagEditorReference(GetParent().Name, AtomicName, false);

                return new Kernel.Messages.TagEditorReference("", AtomicName, false);            
            }

            /// <summary>
            /// This method check the value alarm of this tag
            /// </summary>
            public virtual void CheckAlarm(ITagProperty prop)
            {
                if (prop == Value)
                {
                    CheckValueAlarm();
                }
            }

            /// <summary>
            /// Checks the value alarm of this tag.
            /// </summary>
            protected abstract void CheckValueAlarm();

            /// <summary>
            /// Marks the retentive values of the root tag manager as changed when the value 
            /// property changes.
            /// </summary>
            public void CheckRetentive(ITagProperty prop)
            {
                TagManager workingPointer;

                if (Parent == null)
                    return;

                workingPointer = Parent;

                // The flag is kept only on the root manager, so the walk goes up to the top of the
                // parent chain.
                while (workingPointer.Parent != null)
                {
                    workingPointer = workingPointer.Parent;
                }
                
                // Once the root is marked, there is nothing more to do; later value changes return
                // early.
                if (workingPointer.RetentiveValueChanged)
                    return;

                if (!IsValueProperty(prop))
                    return;

                workingPointer.RetentiveValueChanged = true;
            }

            private bool IsValueProperty(ITagProperty c)
            {
                return c == this._value;
            }

            protected virtual bool IsPropParam(ITagProperty prop)
            {
                return false;
            }

            /// <summary>
            /// Adds the retentive properties of this tag to the given lists.
            /// </summary>
            public override void feedRetentiveLists(List<ITagProperty> listValue, List<ITagProperty> listParam)
            {
                // Viewer tags are never persisted, even when they are marked retentive. No
                // properties are added to listParam here.
                if (RetentiveValue.ValueBool && !IsViewerTag)
                {
                    listValue.Add(Value);
                }
            }

            public void SetValueWithEngineInfo(object newValue, Kernel.Engine.EngineInfo engineInfo)
            {
                // EngineInfo is set only for the length of this single write, so handlers can tell
                // which engine caused the change.
                Value.EngineInfo = engineInfo;

                try
                {
                    // Writes from a communication engine go through ValueComm; all other writes go
                    // through Value.
                    if (IsWithCommAttribute(engineInfo))
                    {
                        Value.ValueComm = newValue;
                    }
                    else
                    {
                        Value.Value = newValue;
                    }
                }
                finally
                {
                    // The engine info is cleared after the write so that later writes are not credited
                    // to this engine. It is cleared even if the write throws.
                    Value.EngineInfo = null;
                }
            }

            private bool IsWithCommAttribute(Kernel.Engine.EngineInfo engineInfo)
            {
                // A null engine info or engine counts as a non-communication write.
                if (engineInfo != null && engineInfo.Engine != null)
                {
                    return engineInfo.Engine.IsCommEngine();
                }
                return false;
            }



        }
        #endregion
     
    }
}
