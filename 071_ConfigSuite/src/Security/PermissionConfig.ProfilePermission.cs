/*
 * Holds one profile's permission as two booleans, a pending value (NewPermission, also read
 * through IsPermissionTrue and IsPermissionFalse) and a stored value (Permission), plus a default
 * and a flag saying the default is in use. Writes to IsPermissionTrue or IsPermissionFalse change
 * the pending value, switch UseDefault off and, through the UseDefault setter's ConfirmChanges
 * call, copy pending into stored within the same call. Setters report changes through
 * PropertyChanged, and a few through PropertyChanging; both handler lists are updated with a
 * compare-and-swap loop. Clone, CompareTo and SetValue work through these same setters, so the
 * order of their assignments decides the result.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Threading;

namespace ConfigSuite.Security {
	public class PermissionConfig : INotifyPropertyChanged, INotifyPropertyChanging, IDisposable, System.IComparable {
		private long m_ProfileId;

		private string m_ProfileName;

		private string m_GroupName;

		/// <summary>
		/// Stored value returned by Permission; only the Permission setter and ConfirmChanges write
		/// it.
		/// </summary>
		private bool m_IsPermissionTrue;

		/// <summary>
		/// Pending value; written by Permission, NewPermission and DefaultPermission, and read by
		/// IsPermissionTrue and IsPermissionFalse.
		/// </summary>
		private bool m_IsPermission;

		private EPermissionLocation m_Location;

		private bool m_DefaultPermission;

		private bool m_UseDefaultSettings;

        /// <summary>
        /// When true, writes to IsPermissionTrue or IsPermissionFalse also set UseDefault to false.
        /// </summary>
        private bool m_TrackUserChanges;

        public static Crypt _crypt = new Crypt(); //Make sure we have a Crypt object in the Configurations to share

		private PropertyChangedEventHandler m_PropertyChanged;

		private PropertyChangingEventHandler m_PropertyChanging;

        /// <summary>
        /// These identity setters raise PropertyChanged only on a real change and never raise
        /// PropertyChanging.
        /// </summary>
        public long ProfileId {
			get {
				 return m_ProfileId;
			}
			set {
				if (m_ProfileId != value) {
					m_ProfileId = value;
					OnPropertyChanged("ProfileId");
				}
			}
		}

		public string ProfileName {
			get {
				 return m_ProfileName;
			}
			set {
				if (m_ProfileName != value) {
					m_ProfileName = value;
					OnPropertyChanged("ProfileName");
				}
			}
		}

		public string GroupName {
			get {
				 return m_GroupName;
			}
			set {
				if (m_GroupName != value) {
					m_GroupName = value;
					OnPropertyChanged("GroupName");
				}
			}
		}

		/// <summary>
		/// When the stored value changes, pending is overwritten too, so both agree. When only
		/// pending differs (stored false, pending true, value false), the write just resets pending
		/// and raises PermissionSource, without IsPermissionTrue or IsPermissionFalse
		/// notifications.
		/// </summary>
		public bool Permission {
			get {
				 return m_IsPermissionTrue;
			}
			set {
				if (m_IsPermissionTrue != value) {
					OnPropertyChanging("Permission");
					m_IsPermissionTrue = value;
					m_IsPermission = value;
					OnPropertyChanged("Permission");
					OnPropertyChanged("IsPermissionFalse");
					OnPropertyChanged("IsPermissionTrue");
					OnPropertyChanged("PermissionSource");
					return;
				}
				if (m_IsPermission == value) {
					return;
				}
				m_IsPermission = value;
				OnPropertyChanged("PermissionSource");
			}
		}

		/// <summary>
		/// Raises both events on every write, even when the flag keeps its value, and always ends
		/// with ConfirmChanges. Pending is therefore committed whether or not the default is
		/// applied. For example, with DefaultPermission true and pending false, writing true makes
		/// pending and then stored true.
		/// </summary>
		public bool UseDefault {
			get {
				 return m_UseDefaultSettings;
			}
			set {
				OnPropertyChanging("UseDefault");
				m_UseDefaultSettings = value;
				OnPropertyChanged("UseDefault");
				// Tracking is off while the default is written, so an IsPermissionTrue or
				// IsPermissionFalse write made by a handler of the events raised here does not set
				// UseDefault back to false.
				m_TrackUserChanges = false;
				if (value) {
					NewPermission = DefaultPermission;
				}
				m_TrackUserChanges = true;
				ConfirmChanges();
			}
		}

		public EPermissionLocation Location {
			get {
				 return m_Location;
			}
			set {
				if (m_Location != value) {
					m_Location = value;
					OnPropertyChanged("Location");
				}
			}
		}

		/// <summary>
		/// Changes only the pending value. The event raised is named Permission, but Permission's
		/// getter keeps returning the stored value until ConfirmChanges.
		/// </summary>
		public bool NewPermission {
			get {
				 return m_IsPermission;
			}
			set {
				if (m_IsPermission != value) {
					m_IsPermission = value;
					OnPropertyChanged("Permission");
				} else {
					return;
				}
				OnPropertyChanged("IsPermissionFalse");
				OnPropertyChanged("IsPermissionTrue");
			}
		}
		/// <summary>
		/// A changed default overwrites pending whether UseDefault is set or not; the stored value
		/// waits for ConfirmChanges.
		/// </summary>
		public bool DefaultPermission {
			get {

                return m_DefaultPermission;
            }
			set {
                if (m_DefaultPermission == value)
                    return;
                m_DefaultPermission = value;
                m_IsPermission = value;


                OnPropertyChanged("Permission");
				OnPropertyChanged("IsPermissionFalse");
				OnPropertyChanged("IsPermissionTrue");
			}
		}

		/// <summary>
		/// False here means pending true. With tracking on, the following UseDefault write commits
		/// it, so on return the stored value matches as well.
		/// </summary>
		public bool IsPermissionFalse {
			get {
				 return !NewPermission;
			}
			set {
                NewPermission = (!value);

                if (m_TrackUserChanges)
                {
                    UseDefault = false;
                }
			}
		}
		public bool IsPermissionTrue {
			get {
				 return NewPermission;
			}
			set {
                NewPermission = value;

                if (m_TrackUserChanges)
                {
                    UseDefault = false;
                }
			}
		}

		public void ConfirmChanges() {
			m_IsPermissionTrue = m_IsPermission;
			OnPropertyChanged("Permission");
			OnPropertyChanged("PermissionSource");
		}

		/// <summary>
		/// Combines with a snapshot, and CompareExchange stores the result only if the field still
		/// holds that snapshot. If another thread changed it meanwhile, the loop retries with the
		/// newer list, so no subscription is lost.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			add {
				var propertyChangedEventHandler = this.m_PropertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do {
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					var value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref this.m_PropertyChanged, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			// Same retry loop with Delegate.Remove; removing a handler that is not subscribed
			// leaves the list as it was.
			remove {
				var propertyChangedEventHandler = this.m_PropertyChanged;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do {
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					var value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref m_PropertyChanged, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}
		
		private void OnPropertyChanged(string c) {
			if (this.m_PropertyChanged != null) {
				this.m_PropertyChanged(this, new PropertyChangedEventArgs(c));
			}
		}

		/// <summary>
		/// Registering a method again replaces its earlier subscriptions. Every delegate with the
		/// same Method is removed first, even one bound to another object, and then the handler is
		/// added once.
		/// </summary>
		public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler) {
			if (this.m_PropertyChanged == null) {
				PropertyChanged += handler;
			} else {
				UnregisterOnPropertyChanged(handler);
				PropertyChanged += handler;
			}
		}

		/// <summary>
		/// Matches on Method alone, not Target. Walking a snapshot of the invocation list means
		/// removals during the loop do not change which delegates are visited.
		/// </summary>
		public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler) {
			if (m_PropertyChanged != null) {
				Delegate[] invocationList = m_PropertyChanged.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++) {
					Delegate @delegate = invocationList[i];
					if (@delegate.Method == handler.Method) {
						PropertyChanged -= (PropertyChangedEventHandler)@delegate;
					}
				}
			}
		}
		/// <summary>
		/// Set once by Dispose(bool); later calls skip the cleanup.
		/// </summary>
		private bool m_Disposed;
		/// <summary>
		/// Same compare-and-swap subscription scheme as PropertyChanged, on its own field.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging {
			add {
				var propertyChangingEventHandler = this.m_PropertyChanging;
				PropertyChangingEventHandler propertyChangingEventHandler2;
				do {
					propertyChangingEventHandler2 = propertyChangingEventHandler;
					var value2 = (PropertyChangingEventHandler)Delegate.Combine(propertyChangingEventHandler2, value);
					propertyChangingEventHandler = Interlocked.CompareExchange(ref this.m_PropertyChanging, value2, propertyChangingEventHandler2);
				}
				while (propertyChangingEventHandler != propertyChangingEventHandler2);
			}
			remove {
				var propertyChangingEventHandler = this.m_PropertyChanging;
				PropertyChangingEventHandler propertyChangingEventHandler2;
				do {
					propertyChangingEventHandler2 = propertyChangingEventHandler;
					var value2 = (PropertyChangingEventHandler)Delegate.Remove(propertyChangingEventHandler2, value);
					propertyChangingEventHandler = Interlocked.CompareExchange(ref m_PropertyChanging, value2, propertyChangingEventHandler2);
				}
				while (propertyChangingEventHandler != propertyChangingEventHandler2);
			}
		}
		
		private void OnPropertyChanging(string c) {
			if (this.m_PropertyChanging != null) {
				this.m_PropertyChanging(this, new PropertyChangingEventArgs(c));
			}
		}

		/// <summary>
		/// Same replace-by-method rule as RegisterOnPropertyChanged, applied to the changing event.
		/// </summary>
		public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler) {
			if (m_PropertyChanging == null) {
				PropertyChanging += handler;
			} else {
				UnregisterOnPropertyChanging(handler);
				PropertyChanging += handler;
			}
		}
		public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler) {
			if (m_PropertyChanging != null) {
				Delegate[] invocationList = m_PropertyChanging.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++) {
					Delegate @delegate = invocationList[i];
					if (@delegate.Method == handler.Method) {
						PropertyChanging -= (PropertyChangingEventHandler)@delegate;
					}
				}
			}
		}

		/// <summary>
		/// The copy's setters raise events on the new instance, which has no subscribers yet, so
		/// nobody is notified; the static _crypt is shared and needs no copying.
		/// </summary>
		public object Clone()
		{
			// Requires a public parameterless constructor on the runtime type. The order of the
			// assignments below matters. With tracking on, the IsPermissionFalse and
			// IsPermissionTrue writes switch UseDefault off and confirm. The UseDefault write
			// then restores the source flag and confirms again; Permission and NewPermission,
			// assigned after it, keep the source's stored and pending values.
			var configBase = Activator.CreateInstance(this.GetType());

			((PermissionConfig)configBase).ProfileId = m_ProfileId;
			((PermissionConfig)configBase).ProfileName = m_ProfileName;
			((PermissionConfig)configBase).GroupName = m_GroupName;
			((PermissionConfig)configBase).Location = m_Location;
			((PermissionConfig)configBase).DefaultPermission = m_DefaultPermission;
			((PermissionConfig)configBase).IsPermissionFalse = !m_IsPermission;
			((PermissionConfig)configBase).IsPermissionTrue = m_IsPermission;
			((PermissionConfig)configBase).UseDefault = m_UseDefaultSettings;
			((PermissionConfig)configBase).Permission = m_IsPermissionTrue;
			((PermissionConfig)configBase).NewPermission = m_IsPermission;

			return (((PermissionConfig)configBase));
		}

		/// <summary>
		/// Compare two Security settings together to see if they are the same permissions
		/// </summary>
		public int CompareTo(object obj) {
			// The as cast yields null both for null and for any other type, and returning 1 sorts
			// this instance after all of them.
			PermissionConfig oPerm = obj as PermissionConfig;

			if (oPerm == null) {
				//We can'y compare a non Security Permissions setting.
				return 1;
			}

			// Strings compare ordinally, with null before any text, and bools compare false before
			// true. IsPermissionTrue, IsPermissionFalse and NewPermission all read pending, so
			// once IsPermissionTrue is equal the next two cannot decide. For example, ids 3 and 5
			// give a negative result at the first check.
			if (oPerm.ProfileId != this.ProfileId) return this.ProfileId.CompareTo(oPerm.ProfileId);
			if (oPerm.ProfileName != this.ProfileName) return string.CompareOrdinal(this.ProfileName, oPerm.ProfileName);
			if (oPerm.GroupName != this.GroupName) return string.CompareOrdinal(this.GroupName, oPerm.GroupName);
			if (oPerm.Location != this.Location) return this.Location.CompareTo(oPerm.Location);
			if (oPerm.Permission != this.Permission) return this.Permission.CompareTo(oPerm.Permission);
			if (oPerm.UseDefault != this.UseDefault) return this.UseDefault.CompareTo(oPerm.UseDefault);
			if (oPerm.IsPermissionTrue != this.IsPermissionTrue) return this.IsPermissionTrue.CompareTo(oPerm.IsPermissionTrue);
			if (oPerm.IsPermissionFalse != this.IsPermissionFalse) return this.IsPermissionFalse.CompareTo(oPerm.IsPermissionFalse);
			if (oPerm.NewPermission != this.NewPermission) return this.NewPermission.CompareTo(oPerm.NewPermission);
			if (oPerm.DefaultPermission != this.DefaultPermission) return this.DefaultPermission.CompareTo(oPerm.DefaultPermission);

			return 0;

		}

		/// <summary>
		/// Set the values from one Permissions configuration into this Permission Configuration
		/// </summary>
		public void SetValue(PermissionConfig oConfig) {
			// Copies only Permission and UseDefault, Permission first. If UseDefault then switches
			// to true, this object's own DefaultPermission replaces pending and is confirmed. With
			// oConfig Permission true and UseDefault true, and this UseDefault false and
			// DefaultPermission false, the result is Permission false. A null oConfig throws here.
			if (Permission != oConfig.Permission) {
				Permission = oConfig.Permission;
			}
			if (UseDefault != oConfig.UseDefault) {
				UseDefault = oConfig.UseDefault;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing false only the flag is set.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!m_Disposed) {
				if (disposing) {
					m_ProfileName = null;
					m_GroupName = null;
				}
				m_Disposed = true;
			}
		}


		/// <summary>
		/// Tracking starts on, so the first IsPermissionTrue or IsPermissionFalse write switches
		/// UseDefault off. Other fields keep their defaults: false, null, or the enum's zero value.
		/// </summary>
		public PermissionConfig()
		{
			m_TrackUserChanges = true;
		}
	}
}
