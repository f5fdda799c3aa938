using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Kernel.Helpers;
using ConfigSuite;
using ConfigSuite.Internationalization;

namespace Kernel.Tag
{
    /// <summary> 
    /// This class implements a vector of AbstractTypeString instances. The main difference 
    /// in relation to a static vector is that its size can be changed adding and removing 
    /// objects from the vector.
    /// </summary>
    [DataContract(Name = "DynamicVector", Namespace = "Kernel.Tag")]
    public class DynamicVector : Vector1Dim, INotifyPropertyChanged
    {
        /// <summary> Mutex</summary>
        public Mutex mutex;
        /// <summary> Indicates if a element is being unlinked.</summary>
        public bool isCleaning = false;

        /// <summary>
        /// Main constructor
        /// </summary>
        public DynamicVector() : base()
        {
            Size1.Tag = this;
        }

        /// <summary>
        /// Constructor used to build a vector based on a simple tag of the same type. This implementation 
        /// simplifies construction of a vector where single tags are needed to be aggregated with simplicity.
        /// </summary>
        /// <param name="sType">Type of the simple tags of the vector.</param>
        /// <param name="nSize1">Initial size of the vector.</param>
        /// <param name="oldTag">Simple typed tag parent.</param>
        public DynamicVector(string sType, int nSize1, Vector1Dim oldTag)
            : base(sType, nSize1)
        {
            SetName(oldTag.GetParent(), oldTag.AtomicName);
            for (int i = 0; i < nSize1; ++i)
                this[i] = getSample();
        }

        /// <summary>
        /// Constructor used to build a vector based on a simple tag of the same type. This implementation 
        /// simplifies construction of a vector where single tags are needed to be aggregated with simplicity.
        /// </summary>
        /// <param name="oldTag">DynamicVector parent.</param>
		public DynamicVector(Vector1Dim oldTag) : base()
        {
            if (oldTag == null)
                throw new ArgumentException();

            // The size object is taken over from oldTag and then reset to 0, so this vector starts
            // empty whatever size oldTag had.
            _type = oldTag.StringType;
            Size1 = oldTag.Size1;
            Size1.ValueInt = 0;
            Size1.Tag = this;

            // buildVector reads Size1, so it must come after the size is set.
            buildVector();

            SetName(oldTag.GetParent(), oldTag.AtomicName);
            // The sample is always named as index 0. For a vector named Pump, that name is
            // "Pump[0]".
            m_oSample = getSample();
            if (m_oSample != null)
                m_oSample.SetName(_parent, string.Format("{0}[0]", this.AtomicName));
        }

        /// <summary>
        /// Size property of the vector
        /// </summary>
        public override TagProperty Size1
        {
            get { return base.Size1; }
            protected set { base.Size1 = value; }
        }

        /// <summary>
        /// Creates a new instance of the vector, where all the AbstractTypeString elements are
        /// clones of the original ones.
        /// </summary>
        public override object Clone()
        {
            // The runtime type is created, so a subclass clones as its own type. It relies on that
            // type having a parameterless constructor.
            DynamicVector oTag = Activator.CreateInstance(GetType()) as DynamicVector;
            oTag._type = this.StringType;
            // Size1 is cloned with the new vector as its owner before buildVector, because
            // buildVector sizes the list from Size1.ValueInt.
            oTag.Size1 = Size1.Clone(oTag) as TagProperty;

            oTag.buildVector();

            // Each element is cloned, so the copy shares no element with this vector. A null slot
            // would throw here.
            for (int i = 0; i < oTag.Size1.ValueInt; ++i)
                oTag[i] = (AbstractTypeString)((ICloneable)this[i]).Clone();

            // Element names are derived from this name, so SetName has to run after the slots are
            // filled.
            oTag.SetName(_parent, this.AtomicName);
            oTag.m_oSample = oTag.getSample();
            if (oTag.m_oSample != null)
                oTag.m_oSample.SetName(_parent, string.Format("{0}[0]", this.AtomicName));

            oTag.Comm = Comm;
            oTag.CommUri = CommUri.Clone() as ICommURI;

            return oTag;
        }
		
        #region DataContract

        [DataMember(Name = "Comm", Order = 38)]
        private string m_oComm;

        public string Comm
        {
            get { return m_oComm; }
            set
            {
                if (m_oComm == value)
                    return;

                // Listeners hear of a change only when the helper reports a changed type name
                // other than IsRead or IsEnabled. The event fires before m_oComm holds the new
                // value.
                string sNewTypeName = HdaURI.ChangedTypeName(m_oComm, value);
                if (!string.IsNullOrEmpty(sNewTypeName) && !sNewTypeName.Equals("IsRead") && !sNewTypeName.Equals("IsEnabled"))
                    SetChanged("Communication");
                m_oComm = value;

                if (m_oComm == null)
                    return;
                // The address is tab separated as server, group and item. "a\tb\tc" gives three
                // tokens. With fewer than three tokens, the CommURI fields stay as they were.
                string[] tokens = m_oComm.Split('\t');
                
                if (tokens.Length > 2)
                {
                    if (m_oCommURI == null)
                        m_oCommURI = new CommURI("");
                    if (tokens.Length > 0)
                    {
                        // The server token must name a ServerType value, compared without regard
                        // to case, or Enum.Parse throws out of this setter after m_oComm has
                        // already changed.
                        m_oCommURI.Server = ((ServerType)Enum.Parse(typeof(ServerType), tokens[0], true)).ToString();
                        if (tokens.Length > 1)
                        {
                            m_oCommURI.Group = tokens[1];
                            if (tokens.Length > 2)
                                m_oCommURI.Item = tokens[2];
                        }
                    }
                }
            }
        }

        private ICommURI m_oCommURI;
        public ICommURI CommUri 
        { 
            get 
            {
                // The URI is created on first read. At runtime it is also resynchronised with
                // m_oComm on every read, so a changed Comm string wins over earlier edits to the
                // URI.
                if (m_oCommURI == null)
                    m_oCommURI = new CommURI(m_oComm);
                else if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime
                    && (m_oCommURI.Uri != m_oComm))
                    m_oCommURI.Uri = m_oComm;
                return m_oCommURI; 
            }
            set { m_oCommURI = value; } 
        }

        /// <summary>
        /// Used by the tag property framework.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = null;

        /// <summary>
        /// Used by the tag property framework to notify the listeners.
        /// </summary>
        /// <param name="prop">Property name.</param>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Used by the tag property framework.
        /// </summary>
        /// <param name="handler">Used by the tag property framework.</param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // A handler is removed before it is added, so at most one subscription exists per
            // handler method.
            if (PropertyChanged == null)
                PropertyChanged += handler;
            else 
            {
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        /// <summary>
        /// Used by the tag property framework.
        /// </summary>
        /// <param name="handler">Used by the tag property framework.</param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;
            Delegate[] delegates = PropertyChanged.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate curHandler = delegates[i];
                //desregistra, se for o mesmo evento
                if (curHandler.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)curHandler;
                }
            }
        }

        /// <summary> Is dispose initialized? </summary>
        private bool m_bDisposed = false;
        /// <summary>
        /// Releases the resources
        /// </summary>
        /// <param name="disposing">true if the method was called by another object</param>
        public override void Dispose(bool disposing)
        {
            // The flag is set only after base.Dispose returns, so an exception there leaves the
            // object disposable again.
            if (m_bDisposed)
                return;
            if (disposing)
            {
                if (m_oCommURI != null)
                {
                    m_oCommURI.Dispose();
                    m_oCommURI = null;
                }
                m_oComm = null;
            }
            base.Dispose(disposing);
            m_bDisposed = true;
        }
        #endregion

        /// <summary>
        /// Used internally by the framework.
        /// </summary>
        /// <param name="context"></param>
        protected override void Deserialized(StreamingContext context)
        {
            // After deserialization Comm is never null, and the URI is created from it. This must
            // happen before base.Deserialized, which may use them.
            if (m_oComm == null)
                m_oComm = "";
            if (m_oCommURI == null)
            {
                m_oCommURI = new CommURI("");
                m_oCommURI.Uri = m_oComm;
            }

            base.Deserialized(context);
            // An empty list is created so that a vector serialized without elements can still be
            // added to.
            if (m_oTagVector == null)
                m_oTagVector = new List<AbstractTypeString>();
        }

        /// <summary>
        /// Used internally by the framework.
        /// </summary>
        /// <param name="context"></param>
        protected override void Serializing(StreamingContext context)
        {
            base.Serializing(context);
        }

        /// <summary>
        /// Used with in "read document" operations. It only sets the name of the elements accordint to the index.
        /// </summary>
        protected override void SetElementsName()
        {
            // Each element is named from its current index, e.g. "Pump[0]", "Pump[1]". This has to
            // run again after every insert or removal to keep names in step with positions. Null
            // slots are skipped.
            AbstractTypeString tag = null;
            for (int i = 0; i < this.Count; i++)
            {
                tag = this[i];
                if (tag != null)
                    tag.SetName(_parent, string.Format("{0}[{1}]", _name, i));
            }
            if (m_oSample != null)
                m_oSample.SetName(_parent, string.Format("{0}[0]", this.AtomicName));
        }

        /// <summary>
        /// It builds the tag vector reserving space in the internal structure.
        /// </summary>
        protected override void buildVector()
        {
            m_oTagVector = new List<AbstractTypeString>(Size1.ValueInt);
            if (Size1.ValueInt < 0)
                throw new ArgumentOutOfRangeException("Size1");

            // The slots are filled with null so that the indexer can assign positions 0 to Size1 -
            // 1 directly.
            for (int i = 0; i < Size1.ValueInt; ++i)
            {
                m_oTagVector.Add(null);
            }
        }

        /// <summary>
        /// It adds a tag if does not exists or if it is from the same type as the other tags in vector.
        /// </summary>
        /// <param name="tag">Tag being added.</param>
        public void Add(AbstractTypeString tag)
        {
            // A null tag is ignored. Otherwise the names are refreshed before Size1 is updated to
            // the new count.
            if (tag == null)
                return;
            m_oTagVector.Add(tag);
            SetElementsName();
            Size1.ValueInt = m_oTagVector.Count;
        }

        public void Remove(AbstractTypeString tag)
        {
            if (tag != null)
            {
                // isCleaning is raised during the removal and always lowered on exit, even when
                // tag is null.
                isCleaning = true; // For performance reason, do not set Size1 till last element
                m_oTagVector.Remove(tag);
                SetElementsName();
                Size1.ValueInt = m_oTagVector.Count;
                // Waits till the last viewer disconnect from UDC, after disconnecting last viewer it will clean size to 0 and tags will be removed from latest
                while (ProjectInfo.LicenseInfo.NumberOfViewersConnected() > 0)
                {
                    Thread.Sleep(10);
                }
            }
            isCleaning = false;
        }

        /// <summary>
        ///  Implemented just to keep compatibility with IVector but the right method is <see cref="DynamicVector.Remove(AbstractTypeString)"/>.
        /// </summary>
        /// <param name="tag">Tag being removed.</param>
        public void Remove(ITypeString tag, bool isRemovingTun, bool canPauseUnpause = true, bool canSaveManager = true)
        {
            if (tag != null)
            {
                // Only a tag that is an element of this vector is removed, through the tag manager
                // by index. Otherwise only an error is logged.
                int i = m_oTagVector.IndexOf((AbstractTypeString)tag);
                if (i >= 0)
                    TagManager.RemoveTagFromDynamicVector(TagManager.GetVectorFullName(this), i, isRemovingTun, canPauseUnpause, canSaveManager, applyinNextPlcCycle: true);
                else
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.cmError, StringTable.DynamicVectorRemoveError);
            }
        }

        /// <summary>
        ///  Creates (adds) a new tag to the server.
        /// </summary>
        /// <param name="isImport">Is importing a new UDC or UDT project?</param>
        /// <param name="canPauseUnpause">Should notify UDCTag engine to pausa and unpause tags scanning?</param>
        /// <returns>The added tag.</returns>
        public ITypeString Add(bool isImport = false, bool canPauseUnpause = true)
        {
            // A plain add is never a UDT add.
            return Add(isUDT: false, isImport, canPauseUnpause);
        }

        /// <summary>
        ///  Creates (adds) a new tag to the server.
        /// </summary>
        /// <param name="isImport">Is importing a new UDC or UDT project?</param>
        /// <param name="canPauseUnpause">Should notify UDCTag engine to pausa and unpause tags scanning?</param>
        /// <returns>The added tag.</returns>
        public ITypeString Add(bool isUDT, bool isImport, bool canPauseUnpause = true)
        {
            return TagManager.AddTagToDynamicVector(this, isUDT, isImport, canPauseUnpause);
        }

        /// <summary>
        ///  Creates (adds) a new tag to the server with the info in the recipe.
        /// </summary>
        /// <returns>The added tag.</returns>
        public ITypeString AddFromRecipe()
        {
            return TagManager.AddTagToDynamicVectorFromRecipe(this);
        }

        /// <summary>
        /// Clears the vector.
        /// </summary>
        public void Clear()
        {
            bool firstTime = true;
            ITypeString tag = null;
            try
            {
                // The enumerator is reset on each pass because every removal changes the list. The
                // first remaining element is taken each time.
                while (Count > 0)
                {
                    Reset();
                    if (MoveNext())
                    {
                        tag = Current;
                        // Only the first removal is flagged as cleaning. If a viewer is connected,
                        // the flag is dropped for it too.
                        isCleaning = firstTime; // For performance reason, do not set Size1 till last element
                        firstTime = false;
                        // The manager is saved only when the last element goes, and tag scanning
                        // is not paused for each removal.
                        Remove(tag, isRemovingTun: false, canPauseUnpause: false, canSaveManager: Count == 1);
                        if (isCleaning && ProjectInfo.LicenseInfo.NumberOfViewersConnected() > 0)
                            isCleaning = false;
                        // Each tag is disposed after it leaves the vector.
                        tag.Dispose();
                        tag = null;
                    }
                }
                // Size1 is brought in line with the actual count once the loop ends.
                Size1.ValueInt = m_oTagVector.Count;
            }
            catch
            {
                // Any failure stops the clear and is only logged, so the vector may be left partly
                // cleared.
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.cmError, string.Format(StringTable.RemoveDynamicTagInvalidIndex, this.AtomicName, "Clear"));
            }
        }
    }
}
