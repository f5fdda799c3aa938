/*
 * A growable one-dimensional tag vector whose length lives in the Size1 property and is set to the
 * backing list's count after each add or remove. After each change, elements are renamed "name[i]"
 * so their indices stay contiguous, and a separate sample element named "[0]" is kept beside the
 * list. The single-argument Add and Remove edit the list directly, while the other Add,
 * AddFromRecipe and Remove overloads hand the work to TagManager. The vector also carries a
 * tab-separated communication string, parsed into a CommURI, and raises
 * PropertyChanged("Communication") when that string is accepted.
 */
namespace Kernel.Tag
{
   [System.Runtime.Serialization.DataContract(Name = "DynamicVector", Namespace = "Kernel.Tag")]
   public class DynamicVector : Vector1Dim, System.ComponentModel.INotifyPropertyChanged
   {
      public System.Threading.Mutex mutex;

      /// <summary>
      /// Set during Clear and Remove(AbstractTypeString); Remove restores the previous value
      /// afterwards, so a flag raised by an outer caller stays raised.
      /// </summary>
      public bool isCleaning;

      public DynamicVector()
      {
         // Points the size property back at its owning vector; the copy constructor does the same
         // after taking oldTag's Size1.
         Size1.Tag = this;
      }

      public DynamicVector(string sType, int nSize1, Vector1Dim oldTag) : base(sType, nSize1)
      {
         SetName(oldTag.GetParent(), oldTag.AtomicName);
         for (int i = 0; i < nSize1; ++i)
            this[i] = getSample();
      }

      public DynamicVector(Vector1Dim oldTag)
      {
         if (oldTag == null)
            throw new System.ArgumentException();
         _type = oldTag.StringType;
         Size1 = oldTag.Size1;
         // The new vector starts empty: the size is zeroed before buildVector, so no placeholder
         // slots are created.
         Size1.ValueInt = 0;
         Size1.Tag = this;
         buildVector();
         SetName(oldTag.GetParent(), oldTag.AtomicName);
         m_oSample = getSample();
         if (m_oSample != null)
            m_oSample.SetName(_parent, string.Format("{0}[0]", AtomicName));
      }

      /// <summary>
      /// Tab-separated server, group and item fields, as split by the Comm setter.
      /// </summary>
      [System.Runtime.Serialization.DataMember(Name = "Comm", Order = 38)]
      private string _comm;
      public override TagProperty Size1
      {
         get
         {
            return base.Size1;
         }
         protected set
         {
            base.Size1 = value;
         }
      }

      public override object Clone()
      {
         // Creating GetType() makes a subclass clone as its own type, which needs a parameterless
         // constructor.
         DynamicVector dynamicVector = System.Activator.CreateInstance(GetType()) as DynamicVector;
         dynamicVector._type = StringType;
         // The size property is cloned with the new vector as owner, so buildVector then makes one
         // null slot per source element.
         dynamicVector.Size1 = EnsureSize1Property(true).Clone(dynamicVector) as TagProperty;
         dynamicVector.EnsureSize1Property(true);
         dynamicVector.buildVector();
         {
            System.Collections.Generic.List<AbstractTypeString> tags = GetTags();
            // Slots with no source tag stay null: with Size1 3 and only 2 tags in the source, slot
            // 2 is left empty.
            for (int i = 0; i < dynamicVector.Size1.ValueInt; i++)
            {
               if (tags == null || i >= tags.Count)
                  continue;
               AbstractTypeString tag = tags[i];
               if (tag == null)
                  continue;
               dynamicVector[i] = tag.Clone() as AbstractTypeString;
            }
         }

         dynamicVector.SetName(_parent, AtomicName);
         dynamicVector.m_oSample = dynamicVector.getSample();
         if (dynamicVector.m_oSample != null)
            dynamicVector.m_oSample.SetName(_parent, string.Format("{0}[0]", AtomicName));

         dynamicVector.Comm = Comm;
         // Reading CommUri may first create it from _comm, so the clone never receives a null URI
         // from this line.
         dynamicVector.CommUri = CommUri.Clone() as Kernel.Helpers.ICommURI;
         return dynamicVector;
      }

      protected override void Deserialized(System.Runtime.Serialization.StreamingContext context)
      {
         // Older data may hold only the Comm string; a null one becomes "" and a missing URI is
         // rebuilt from it before the base class runs.
         if (_comm == null)
            _comm = "";
         if (_commUri == null)
         {
            _commUri = new Kernel.Helpers.CommURI("");
            _commUri.Uri = _comm;
         }
         base.Deserialized(context);
         // Guarantees a list exists after loading, so Add and Remove can use m_oTagVector
         // directly.
         if (m_oTagVector == null)
         {
            m_oTagVector = new System.Collections.Generic.List<AbstractTypeString>();
         }
      }

      protected override void Serializing(System.Runtime.Serialization.StreamingContext context)
      {
         base.Serializing(context);
      }

      protected override void SetElementsName()
      {
         AbstractTypeString tag = null;
         // Null slots are skipped; every other element takes its current position, so removing
         // element 1 of 3 renames the old [2] to [1].
         for (int i = 0; i < Count; i++)
         {
            tag = this[i];
            if (tag != null)
               tag.SetName(_parent, string.Format("{0}[{1}]", _name, i));
         }

         if (m_oSample != null)
            m_oSample.SetName(_parent, string.Format("{0}[0]", AtomicName));
      }

      protected override void buildVector()
      {
         // Creates Size1.ValueInt null placeholders, e.g. a size of 4 gives four null entries; a
         // negative size throws.
         m_oTagVector = new System.Collections.Generic.List<AbstractTypeString>(Size1.ValueInt);
         if (Size1.ValueInt < 0)
            throw new System.ArgumentOutOfRangeException("Size1");
         for (int i = 0; i < Size1.ValueInt; i++)
         {
            m_oTagVector.Add(null);
         }
      }

      public void Add(AbstractTypeString tag)
      {
         // A null tag is ignored; the size is synced only after the new element has been named.
         if (tag != null)
         {
            m_oTagVector.Add(tag);
            SetElementsName();
            Size1.ValueInt = m_oTagVector.Count;
         }
      }

      public void Remove(AbstractTypeString tag)
      {
         if (tag == null)
            return;
         // Polls every 10 ms until no viewers are connected, so this call blocks for as long as
         // any viewer stays connected.
         bool wasCleaning = isCleaning;
         isCleaning = true;
         while (Kernel.ProjectInfo.LicenseInfo.NumberOfViewersConnected() > 0)
         {
            System.Threading.Thread.Sleep(10);
         }

         // List.Remove drops the first matching entry; if the tag is absent, the names and size
         // are still refreshed.
         m_oTagVector.Remove(tag);
         SetElementsName();
         Size1.ValueInt = m_oTagVector.Count;
         isCleaning = wasCleaning;
      }

      public void Remove(ITypeString tag, bool isRemovingTun, bool canPauseUnpause = true, bool canSaveManager = true)
      {
         if (tag == null)
            return;
         {
            // The cast throws if the tag is not an AbstractTypeString; a tag that is not found is
            // logged as an error, not thrown.
            int index = m_oTagVector.IndexOf((AbstractTypeString)tag);
            if (index >= 0)
               TagManager.RemoveTagFromDynamicVector(TagManager.GetVectorFullName(this), index, isRemovingTun, canPauseUnpause, canSaveManager, true);
            else
               Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ConfigSuite.Internationalization.StringTable.DynamicVectorRemoveError);
         }
      }

      public ITypeString Add(bool isImport = false, bool canPauseUnpause = true)
      {
         // Shorthand for adding a non-UDT element.
         return Add(false, isImport, canPauseUnpause);
      }

      public ITypeString Add(bool isUDT, bool isImport, bool canPauseUnpause = true)
      {
         return TagManager.AddTagToDynamicVector(this, isUDT, isImport, canPauseUnpause);
      }

      public ITypeString AddFromRecipe()
      {
         return TagManager.AddTagToDynamicVectorFromRecipe(this);
      }

      public void Clear()
      {
         ITypeString item = null;

         try
         {
            isCleaning = true;
            // Each pass takes the current first element through Reset and MoveNext and asks the
            // manager to remove it; canSaveManager is true only for the final element, and pausing
            // is never allowed.
            while (Count > 0)
            {
               Reset();
               if (!MoveNext())
                  continue;
               item = Current;
               Remove(item, false, false, Count == 1);
               // Once a viewer is connected, the flag is cleared partway through the loop.
               if (isCleaning && Kernel.ProjectInfo.LicenseInfo.NumberOfViewersConnected() > 0)
                  isCleaning = false;
               // Each element is disposed only after its removal request has returned.
               item.Dispose();
               item = null;
            }

            // After a successful clear, the size is resynced with whatever remains in the list.
            Size1.ValueInt = m_oTagVector.Count;
            isCleaning = false;
         }
         catch
         {
            // Any exception stops the loop, and the only other effect is this log entry.
            Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(ConfigSuite.Internationalization.StringTable.RemoveDynamicTagInvalidIndex, AtomicName, "Clear"));
         }
      }

      public string Comm
      {
         get
         {
            return _comm;
         }
         set
         {
            if (_comm != value)
            {
               // Only a change that ChangedTypeName reports as "IsEnabled" or "IsRead" is
               // accepted; any other new value leaves _comm unchanged and raises no event.
               string changedTypeName = Kernel.Helpers.HdaURI.ChangedTypeName(_comm, value);
               if (!string.IsNullOrEmpty(changedTypeName))
               {
                  if (changedTypeName.Equals("IsEnabled") || changedTypeName.Equals("IsRead"))
                  {
                     if (value != null)
                        System.Enum.Parse(typeof(Kernel.Helpers.ServerType), value.Split('\t')[0], true);
                     _comm = value;
                     if (_comm == null)
                        return;
                     // A value with three tab-separated fields sets Server, Group and Item, and a
                     // value with one field sets only Server.
                     string[] array = _comm.Split('\t');
                     if (_commUri == null)
                     {
                        _commUri = new Kernel.Helpers.CommURI("");
                     }
                     if (array.Length != 0)
                     {
                        // Parsing ignores case and stores the enum's own spelling; an unknown
                        // server name has already thrown above, before _comm was set.
                        _commUri.Server = ((Kernel.Helpers.ServerType)System.Enum.Parse(typeof(Kernel.Helpers.ServerType), array[0], true)).ToString();
                        if (array.Length > 1)
                        {
                           _commUri.Group = array[1];
                           if (array.Length > 2)
                           {
                              _commUri.Item = array[2];
                           }
                        }
                     }

                     SetChanged("Communication");
                  }
               }
            }
         }
      }

      private Kernel.Helpers.ICommURI _commUri;
      public Kernel.Helpers.ICommURI CommUri
      {
         get
         {
            // Built lazily from _comm; in runtime mode each later read copies _comm into Uri if
            // the two differ, and outside runtime the URI is returned unchanged.
            if (_commUri == null)
            {
               _commUri = new Kernel.Helpers.CommURI(_comm);
               return _commUri;
            }
            if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
               return _commUri;
            if (_commUri.Uri == _comm)
               return _commUri;
            else
               _commUri.Uri = _comm;
            return _commUri;
         }
         set
         {
            _commUri = value;
         }
      }

      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

      protected void SetChanged(string prop)
      {
         if (PropertyChanged != null)
         {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(prop));
         }
      }

      public void RegisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
      {
         // Removing first lets a method be registered only once; matching uses Method only, so a
         // handler with the same method on another instance is also removed.
         UnregisterOnPropertyChanged(handler);
         PropertyChanged += handler;
      }

      public void UnregisterOnPropertyChanged(System.ComponentModel.PropertyChangedEventHandler handler)
      {
         if (PropertyChanged != null)
         {
            foreach (System.Delegate del in PropertyChanged.GetInvocationList())
            {
               if (del.Method == handler.Method)
               {
                  PropertyChanged -= (System.ComponentModel.PropertyChangedEventHandler)del;
               }
            }
         }
      }

      private bool _disposed;

      /// <summary>
      /// _disposed makes repeat calls no-ops; the base class is disposed whether or not managed
      /// cleanup ran.
      /// </summary>
      public override void Dispose(bool disposing)
      {
         if (!_disposed)
         {
            if (disposing)
            {
               if (_commUri != null)
                  _commUri.Dispose();

               _commUri = null;
               _comm = null;
            }

            base.Dispose(disposing);
            _disposed = true;
         }
      }
   }
}
