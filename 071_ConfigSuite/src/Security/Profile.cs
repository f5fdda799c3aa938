  /*
   * Holds one security profile's name, domain data and permission flags as a data contract, and
   * raises PropertyChanged from every public setter so bindings stay current. Each instance gets
   * an Id from ProjectSettingsHandler when built, and Equals and GetHashCode use only that Id. The
   * GetDependent methods merge the profile's own flags with those of its DependentProfiles: each
   * Can flag is true if any of them grants it, and IsReadOnly is true only if all are read-only.
   * Dispose clears only the two name strings.
   */
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Runtime.Serialization;

namespace ConfigSuite.Security
{
	[DataContract(Name = "Profile", Namespace = "ConfigSuite.Security")]
	public class Profile : INotifyPropertyChanged, IGlobalSecurity, IDisposable
	{

		#region Members

		private string _Name = null;
		private string _DomainName = null;

		private bool _IsDomainProfile = false;
		private bool _CanOpenGraphics = false;
		private bool _CanCloseGraphics = false;
		private bool _CanStartApp = false;
		private bool _CanShutdownApp = false;
		private bool _CanSwitchTask = false;
		private bool _CanOpenTaskManager = false;
		private bool _CanEditDoAction = false;
		private bool _CanEsign = true;
		private bool _IsReadOnly = false;
		/// <summary>
		/// Nullable backing field, so a null read back from serialized data (for example when the
		/// member is absent) still reads as true through the property.
		/// </summary>
		private bool? _IsDataWatcherEditor = true;
		private long _Id;

		#endregion

		#region Properties

		[DataMember(Name = "Name")]
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
				OnPropertyChanged("Name");
			}
		}

		[DataMember(Name = "DomainName")]
		public string DomainName
		{
			get
			{
				return _DomainName;
			}
			set
			{
				_DomainName = value;
				OnPropertyChanged("DomainName");
			}
		}

		[DataMember(Name = "IsDomainProfile")]
		public bool IsDomainProfile
		{
			get
			{
				return this._IsDomainProfile;
			}
			set
			{
				this._IsDomainProfile = value;
				// IsEnableName is derived from this value, so its listeners are notified as well.
				OnPropertyChanged("IsEnableName");
				OnPropertyChanged("IsDomainProfile");
			}
		}

		[DataMember(Name = "CanOpenGraphics")]
		public bool CanOpenGraphics
		{
			get
			{
				return _CanOpenGraphics;
			}
			set
			{
				_CanOpenGraphics = value;
				OnPropertyChanged("CanOpenGraphics");
			}
		}
		[DataMember(Name = "CanCloseGraphics")]
		public bool CanCloseGraphics
		{
			get
			{
				return _CanCloseGraphics;
			}
			set
			{
				_CanCloseGraphics = value;
				OnPropertyChanged("CanCloseGraphics");
			}
		}

		[DataMember(Name = "CanStartApp")]
		public bool CanStartApp
		{
			get
			{
				return _CanStartApp;
			}
			set
			{
				_CanStartApp = value;
				OnPropertyChanged("CanStartApp");
			}
		}
		[DataMember(Name = "CanShutdownApp")]
		public bool CanShutdownApp
		{
			get
			{
				return _CanShutdownApp;
			}
			set
			{
				_CanShutdownApp = value;
				OnPropertyChanged("CanShutdownApp");
			}
		}

		[DataMember(Name = "CanSwitchTask")]
		public bool CanSwitchTask
		{
			get
			{
				return _CanSwitchTask;
			}
			set
			{
				_CanSwitchTask = value;
				OnPropertyChanged("CanSwitchTask");
			}
		}

		[DataMember(Name = "CanOpenTaskManager")]
		public bool CanOpenTaskManager
		{
			get
			{
				return _CanOpenTaskManager;
			}
			set
			{
				_CanOpenTaskManager = value;
				OnPropertyChanged("CanOpenTaskManager");
			}
		}

		[DataMember(Name = "CanEditDoAction")]
		public bool CanEditDoAction
		{
			get
			{
				return _CanEditDoAction;
			}
			set
			{
				_CanEditDoAction = value;
				OnPropertyChanged("CanEditDoAction");
			}
		}

		[DataMember(Name = "CanEsign")]
		public bool CanEsign
		{
			get
			{
				return _CanEsign;
			}
			set
			{
				_CanEsign = value;
				OnPropertyChanged("CanEsign");
			}
		}

		[DataMember(Name = "IsReadOnly")]
		public bool IsReadOnly
		{
			get
			{
				return _IsReadOnly;
			}
			set
			{
				_IsReadOnly = value;
				OnPropertyChanged("IsReadOnly");
			}
		}

		[DataMember(Name = "IsDataWatcherEditor")]
		public bool IsDataWatcherEditor
		{
			get
			{
				// A null backing value reads as true, which matches the field's initial default.
				if(!_IsDataWatcherEditor.HasValue)
					return true;

				return _IsDataWatcherEditor.Value;
			}
			set
			{
				_IsDataWatcherEditor = value;
				OnPropertyChanged("IsDataWatcherEditor");
			}
		}

		[DataMember(Name = "Id")]
		public long Id
		{
			get
			{
				return _Id;
			}
			// Only SetId can change the Id from outside, so an identity does not shift through
			// ordinary property binding.
			private set
			{
				_Id = value;
				OnPropertyChanged("Id");
			}
		}

		public Profile(string sName) : this()
		{
			// Chains to the parameterless constructor first, so the profile gets a fresh Id before
			// its name is set.
			Name = sName;
		}

		public Profile(Profile oProfile)
		{
			DependentProfiles = new List<Profile>();
			if (ReferenceEquals(this, oProfile))
			{
				return;
			}
			else
			{
				// Takes the source's Id rather than a new one, so the copy counts as equal to the
				// source under Equals and shares its hash code.
				Id = oProfile.Id;
			}
			copyData(oProfile);
		}
		
		public Profile()
		{
			DependentProfiles = new List<Profile>();
			// An instance whose runtime type is exactly GlobalSecurity gets no Id and keeps 0;
			// derived types of it still draw one.
			if (this.GetType() == typeof(GlobalSecurity))
			{
				return;
			}
			Id = ConfigSuite.ProjectSettings.ProjectSettingsHandler.GetNextProfileId();
		}

		public void SetId(long id)
		{
			Id = id;
		}

		public void copyData(Profile oProfile)
		{
			// Copies names and flags through the setters, so each raises PropertyChanged; Id and
			// DependentProfiles are left unchanged.
			Name = oProfile.Name;
			DomainName = oProfile.DomainName;
			IsDomainProfile = oProfile.IsDomainProfile;
			// Copied through the getter, so a null on the source arrives here as true.
			IsDataWatcherEditor = oProfile.IsDataWatcherEditor;
			CanSwitchTask = oProfile.CanSwitchTask;
			CanEsign = oProfile.CanEsign;
			CanOpenTaskManager = oProfile.CanOpenTaskManager;
			CanEditDoAction = oProfile.CanEditDoAction;
			CanOpenGraphics = oProfile.CanOpenGraphics;
			CanCloseGraphics = oProfile.CanCloseGraphics;
			CanStartApp = oProfile.CanStartApp;
			CanShutdownApp = oProfile.CanShutdownApp;
			IsReadOnly = oProfile.IsReadOnly;
		}

		public override bool Equals(object obj)
		{
			Profile c;

			if (obj == null)
			{
				return false;
			}

			c = obj as Profile;

			if (c == null)
			{
				return false;
			}

			// Identity is the Id alone: two profiles with the same Id are equal even when their
			// names or flags differ.
			if (c.Id != Id)
			{
				return false;
			}

			return true;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		#endregion

		public bool IsEnableName
		{
			get
			{
				return !IsDomainProfile;
			}
		}

		/// <summary>
		/// Deserialization with DataContractSerializer skips constructors and this list is not a
		/// data member, so it can be null; the GetDependent methods check for that.
		/// </summary>
		public List<Profile> DependentProfiles { get; set; }

		public string GetDependentProfileName()
		{
			string _sName;
			// With dependents named A and B the loop builds "A, B", without this profile's own
			// name; with a null or empty list the method falls back to Name.
			if (DependentProfiles != null && DependentProfiles.Count > 0)
			{
				_sName = "";
				for (int p = 0; p < DependentProfiles.Count; p++)
				{
					if(p == DependentProfiles.Count - 1)
					{
						_sName += DependentProfiles[p].Name;
					}
					else
					{
						_sName += DependentProfiles[p].Name + ", ";
					}
				}
				return _sName;
			}
			return Name;
		}

		public bool GetDependentCanEditDoAction()
		{
			// The ternary only ever moves result to true, so this is a logical OR. Example: own
			// false, dependents false and true gives true. An empty or null list gives the own
			// flag. The next seven methods follow the same pattern.
			bool result = CanEditDoAction;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanEditDoAction ? item.CanEditDoAction : result;
				}
			}
			return result;
		}

		public bool GetDependentCanEsign()
		{
			bool result = CanEsign;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanEsign ? item.CanEsign : result;
				}
			}
			return result;
		}

		public bool GetDependentCanOpenGraphics()
		{
			bool result = CanOpenGraphics;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanOpenGraphics ? item.CanOpenGraphics : result;
				}
			}
			return result;
		}

		public bool GetDependentCanCloseGraphics()
		{
			bool result = CanCloseGraphics;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanCloseGraphics ? item.CanCloseGraphics : result;
				}
			}
			return result;
		}

		public bool GetDependentCanStartApp()
		{
			bool result = CanStartApp;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanStartApp ? item.CanStartApp : result;
				}
			}
			return result;
		}
		public bool GetDependentCanShutdownApp()
		{
			bool result = CanShutdownApp;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanShutdownApp ? item.CanShutdownApp : result;
				}
			}
			return result;
		}

		public bool GetDependentCanSwitchTask()
		{
			bool result = CanSwitchTask;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanSwitchTask ? item.CanSwitchTask : result;
				}
			}
			return result;
		}

		public bool GetDependentCanOpenTaskManager()
		{
			bool result = CanOpenTaskManager;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = item.CanOpenTaskManager ? item.CanOpenTaskManager : result;
				}
			}
			return result;
		}

		public bool GetDependentIsReadOnly()
		{
			// Unlike the Can methods, this is a logical AND: own true with dependents true and
			// false gives false. An empty or null list returns the own flag.
			bool result = IsReadOnly;
			if (DependentProfiles != null)
			{
				foreach (var item in DependentProfiles)
				{
					result = result && item.IsReadOnly;
				}
			}
			return result;
		}

		#region RegionOfINotifyPropertyChanged

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Property names are passed as literal strings, so renaming a property means updating its
		/// string here. Nothing is raised when there are no subscribers.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private bool disposed = false;

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing.
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				// Only the name strings are released; flags, Id and DependentProfiles keep their
				// values after disposal.
				_Name = null;
				_DomainName = null;
			}
			disposed = true;
		}
	}
}
