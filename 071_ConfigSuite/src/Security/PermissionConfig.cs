/*
 * Holds a profile's permission for a group and location as a confirmed value and a pending value,
 * and raises change notifications for each. The Permission, NewPermission and DefaultPermission
 * setters and the IsPermissionTrue and IsPermissionFalse pair move the pending value.
 * ConfirmChanges copies pending into confirmed and runs on every UseDefault assignment, which
 * first pulls DefaultPermission into pending when true. Helper methods register each handler
 * method once, and Clone, CompareTo and SetValue copy, compare or merge instances through these
 * same setters, so their assignment order shapes the result.
 */
using System;
using System.ComponentModel;

namespace ConfigSuite.Security
{
    public class PermissionConfig : INotifyPropertyChanged, INotifyPropertyChanging, IDisposable, IComparable
    {
        private long _profileId;
        private string _profileName;
        private string _groupName;
        /// <summary>
        /// Confirmed value: it changes only through the Permission setter or ConfirmChanges.
        /// </summary>
        private bool _permission;
        private bool _useDefault;
        
        private EPermissionLocation _location;

        /// <summary>
        /// Pending value, read by IsPermissionTrue and IsPermissionFalse, and copied into
        /// _permission by ConfirmChanges.
        /// </summary>
        private bool _newPermission;

        private bool _defaultPermission;
        /// <summary>
        /// Starts false and becomes true after the first UseDefault assignment, whatever the value
        /// assigned. Until then the IsPermission setters change only the pending value and do not
        /// call UseDefault.
        /// </summary>
        private bool _isUsingDefault;

        /// <summary>
        /// One instance shared by all PermissionConfig objects, created when the type is first
        /// initialized.
        /// </summary>
        public static Crypt _crypt = new Crypt();

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;

        private bool _disposed;

        public PermissionConfig()
        {
            // Set on the field so that no events fire and ConfirmChanges does not run during
            // construction.
            _useDefault = true;
        }

        public long ProfileId
        {
            get { return _profileId; }
            set
            {
                if (_profileId == value)
                    return;

                _profileId = value;
                OnPropertyChanged("ProfileId");
            }
        }

        public string ProfileName
        {
            get { return _profileName; }
            set
            {
                if (_profileName == value)
                    return;

                _profileName = value;

                OnPropertyChanged("ProfileName");
            }
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName == value)
                    return;

                _groupName = value;
                OnPropertyChanged("GroupName");
            }
        }

        public bool Permission
        {
            get { return _permission; }
            set
            {
                // When the value differs from the confirmed one, both values take it. When it
                // equals the confirmed value, only a differing pending value is reset. For
                // example, with confirmed true and pending false, assigning true sets pending to
                // true and raises only PermissionSource.
                if (_permission != value)
                {
                    OnPropertyChanging("Permission");

                    _permission = value;
                    _newPermission = value;

                    OnPropertyChanged("Permission");

                    OnPropertyChanged("IsPermissionFalse");
                    OnPropertyChanged("IsPermissionTrue");
                    OnPropertyChanged("PermissionSource");
                    return;
                }

                if (_newPermission == value)
                    return;

                _newPermission = value;
                OnPropertyChanged("PermissionSource");
            }
        }

        /// <summary>
        /// Gets or sets the boolean value for whether to use a default permssion value.
        /// If set to true, the NewPermission property takes the DefaultPermission value. 
        /// UseDefault is true by default and defaults to true if unspecified.
        /// </summary>
        public bool UseDefault
        {
            get { return _useDefault; }
            set
            {
                // There is no equality check, so assigning the current value still raises both
                // events and still confirms the pending value.
                OnPropertyChanging("UseDefault");
                _useDefault = value;
                OnPropertyChanged("UseDefault");

                // Cleared while the default is copied in, then set again, so that every later
                // IsPermission setter call turns UseDefault off.
                _isUsingDefault = false;
                if (value)
                    NewPermission = DefaultPermission;
                _isUsingDefault = true;

                ConfirmChanges();
            }
        }

        public EPermissionLocation Location
        {
            get { return _location; }
            set
            {
                if (_location == value)
                    return;

                _location = value;
                OnPropertyChanged("Location");
            }
        }

        public bool NewPermission
        {
            get { return _newPermission; }
            set
            {
                // Only the pending value changes. The Permission notification makes listeners
                // re-read it even though the confirmed value stays as it was.
                if (_newPermission == value)
                    return;

                _newPermission = value;

                OnPropertyChanged("Permission");

                OnPropertyChanged("IsPermissionFalse");
                OnPropertyChanged("IsPermissionTrue");
            }
        }

        public bool DefaultPermission
        {
            get { return _defaultPermission; }
            set
            {
                if (_defaultPermission == value)
                    return;

                _defaultPermission = value;
                // A new default also overwrites any pending choice, whether or not UseDefault is
                // on.
                _newPermission = value;

                OnPropertyChanged("Permission");

                OnPropertyChanged("IsPermissionFalse");
                OnPropertyChanged("IsPermissionTrue");
            }
        }

        public bool IsPermissionFalse
        {
            get
            {
                return !_newPermission;
            }
            set
            {
                // Once UseDefault has been assigned, this call sets UseDefault to false, which
                // also runs ConfirmChanges, so the chosen value is committed at once.
                NewPermission = !value;

                if (_isUsingDefault)
                    UseDefault = false;
            }
        }

        public bool IsPermissionTrue
        {
            get
            {
                return _newPermission;
            }
            set
            {
                // Same flow as IsPermissionFalse. For example, with pending false, assigning true
                // sets pending to true and, once UseDefault has been assigned, confirms Permission
                // as true.
                NewPermission = value;

                if (_isUsingDefault)
                    UseDefault = false;
            }
        }

        public void ConfirmChanges()
        {
            // Permission and PermissionSource are announced once the pending value is stored.
            _permission = _newPermission;
            OnPropertyChanged("Permission");
            OnPropertyChanged("PermissionSource");
        }

        private void OnPropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // When there are already subscribers, every delegate with the same method is removed
            // before adding, so repeated calls leave a single subscription for that method.
            if (PropertyChanged == null)
                PropertyChanged += handler;
            else
            {
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                var eventDelegates = PropertyChanged.GetInvocationList();
                foreach (var d in eventDelegates)
                {
                    // Matches on the method only, so a delegate for the same method bound to
                    // another target object is removed too.
                    if (d.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                    }
                }
            }
        }

        private void OnPropertyChanging(string property)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(property));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                PropertyChanging += handler;
            else
            {
                // Works the same way as RegisterOnPropertyChanged, for the changing event.
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                var eventDelegates = PropertyChanging.GetInvocationList();
                foreach (var d in eventDelegates)
                {
                    if (d.Method == handler.Method)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                    }
                }
            }
        }

        public object Clone()
        {
            // Derived types need a public parameterless constructor. Assignment order decides the
            // result. UseDefault, which copies the default in when true and confirms, is assigned
            // before Permission and NewPermission, so the clone keeps the stored and pending values.
            var clone = Activator.CreateInstance(GetType());

            ((PermissionConfig)clone).ProfileId = ProfileId;
            ((PermissionConfig)clone).ProfileName = ProfileName;
            ((PermissionConfig)clone).GroupName = GroupName;
            ((PermissionConfig)clone).Location = Location;
            ((PermissionConfig)clone).DefaultPermission = DefaultPermission;
            ((PermissionConfig)clone).IsPermissionFalse = IsPermissionFalse;
            ((PermissionConfig)clone).IsPermissionTrue = IsPermissionTrue;
            ((PermissionConfig)clone).UseDefault = UseDefault;
            ((PermissionConfig)clone).Permission = Permission;
            ((PermissionConfig)clone).NewPermission = NewPermission;
            return clone;
        }

        public int CompareTo(object obj)
        {
            // Returns 0 only when all ten properties match; otherwise, including for null or a
            // non-PermissionConfig, it returns 1. It never returns a negative value.
            var config = obj as PermissionConfig;
            if (config == null)
                return 1;
            if (config.ProfileId != ProfileId)
                return 1;
            if (config.ProfileName != ProfileName)
                return 1;
            if (config.GroupName != GroupName)
                return 1;
            if (config.Permission != Permission)
                return 1;
            if (config.Location != Location)
                return 1;
            if (config.UseDefault != UseDefault)
                return 1;
            if (config.NewPermission != NewPermission)
                return 1;
            if (config.DefaultPermission != DefaultPermission)
                return 1;
            if (config.IsPermissionFalse != IsPermissionFalse)
                return 1;
            if (config.IsPermissionTrue != IsPermissionTrue)
                return 1;
            return 0;
        }

        public void SetValue(PermissionConfig oConfig)
        {
            // Permission is applied before UseDefault. If the source has UseDefault true and this
            // instance has it false, the second assignment replaces the copied Permission with
            // this instance's DefaultPermission and confirms it. For example, with a local default
            // of false and a source Permission of true, the result is false. A null argument
            // throws NullReferenceException.
            if (Permission != oConfig.Permission)
                Permission = oConfig.Permission;
            if (UseDefault != oConfig.UseDefault)
                UseDefault = oConfig.UseDefault;
        }

        #region IDisposable Members

        /// <summary>
        /// Implementation of <see cref="IDisposable"/>, frees managed and unmanaged resources used by
        /// <see cref="PermissionConfig"/>.
        /// </summary>
        public void Dispose()
        {
            //Dispose managed resources
            Dispose(true);

            //Ensure that destructor is not called as managed resources are disposed just now
            GC.SuppressFinalize(this);
        }

        //Dispose managed resources.
        protected virtual void Dispose(bool disposing)
        {
            // A second call returns here, so the method can be called more than once.
            if (_disposed) return;

            if (disposing)
            {
                // Only the string references are released, and only on the explicit Dispose path,
                // not from a finalizer.
                _profileName = null;
                _groupName = null;
            }
            _disposed = true;
        }
        #endregion
    }
}
