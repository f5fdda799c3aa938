/*
 * Holds one security profile: a name, an optional domain name, a set of permission flags and a
 * numeric Id, all serialized as data members, with each setter raising PropertyChanged. Identity
 * is the Id alone, which both Equals and GetHashCode use, so two instances with the same Id
 * compare equal whatever their names. A profile can carry a list of dependent profiles, and the
 * GetDependent methods fold that list into effective values. A permission is granted when the
 * profile or any dependent grants it, while read-only needs every one of them. copyData copies the
 * fields but not the Id or the dependents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

using ConfigSuite.ProjectSettings;

namespace ConfigSuite.Security;

/// <summary>
/// DataContractSerializer builds instances without running a constructor. After deserialization,
/// _canEsign takes its stored value, and DependentProfiles stays null unless something assigns it
/// later.
/// </summary>
[DataContract(Name = "Profile", Namespace = "ConfigSuite.Security")]
public class Profile : INotifyPropertyChanged, IGlobalSecurity, IDisposable
{
    /// <summary>
    /// Chains to the parameterless constructor first, so the profile gets its Id and an empty
    /// dependent list before the name is set.
    /// </summary>
    public Profile(string sName) : this()
    {
        Name = sName;
    }

    /// <summary>
    /// Keeps the source's Id, so the copy equals the source under Equals and hashes the same. The
    /// dependent list starts empty and is not shared with the source.
    /// </summary>
    public Profile(Profile oProfile)
    {
        _canEsign = true;

        DependentProfiles = new List<Profile>();

        if (this != oProfile)
        {
            Id = oProfile.Id;
            copyData (oProfile);
        }
    }

    public Profile()
    {
        _canEsign = true;

        DependentProfiles = new List<Profile>();

        // The Id is drawn from ProjectSettingsHandler rather than left at zero; SetId can replace
        // it afterwards.
        Id = ProjectSettingsHandler.GetUniqueId();
    }

    /// <summary>
    /// Public route to the private Id setter. Because Equals and GetHashCode use Id, change it only
    /// while the profile is not a dictionary key or a hash set member.
    /// </summary>
    public void SetId(long id)
    {
        Id = id;
    }
    /// <summary>
    /// Copies the name, the domain fields and every flag through their setters, so each copy raises
    /// PropertyChanged. Id and DependentProfiles are left untouched, so copying onto an existing
    /// profile keeps its identity. A null argument throws.
    /// </summary>
    public void copyData (Profile oProfile)
    {
        Name            = oProfile.Name;
        DomainName      = oProfile.DomainName;
        IsDomainProfile = oProfile.IsDomainProfile;

        CanOpenGraphics     = oProfile.CanOpenGraphics;
        CanCloseGraphics    = oProfile.CanCloseGraphics;
        CanStartApp         = oProfile.CanStartApp;
        CanShutdownApp      = oProfile.CanShutdownApp;
        CanSwitchTask       = oProfile.CanSwitchTask;
        CanOpenTaskManager  = oProfile.CanOpenTaskManager;
        CanEditDoAction     = oProfile.CanEditDoAction;
        CanEsign            = oProfile.CanEsign;

        IsReadOnly          = oProfile.IsReadOnly;

    }

    /// <summary>
    /// The type pattern rejects null and non-Profile arguments, so those return false.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is Profile other && other.Id == Id)
            return true;

        return false;
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
    #region Field
    [DataMember(Name = "Name")]
    public string Name
    {
        get => _name;
        set
        {
            _name = value;
            OnPropertyChanged("Name");
        }
        
    }

    [DataMember(Name = "DomainName")]
    public string DomainName
    {
        get => _domainName;
        set
        {
            _domainName = value;
            OnPropertyChanged("DomainName");
        }
    }

    [DataMember(Name = "IsDomainProfile")]
    public bool IsDomainProfile
    {
        get => _isDomainProfile;

        set
        {
            _isDomainProfile = value;
            OnPropertyChanged("IsDomainProfile");
            // IsEnableName is derived from IsDomainProfile and has no setter of its own, so its
            // change notice must be raised here.
            OnPropertyChanged("IsEnableName");
        }
    }
    /// <summary>
    /// True exactly when the profile is not a domain profile.
    /// </summary>
    public bool IsEnableName              => !IsDomainProfile;

    [DataMember(Name = "CanOpenGraphics")]
    public bool CanOpenGraphics
    {
        get => _canOpenGraphics;
        set
        {
            _canOpenGraphics = value;
            OnPropertyChanged("CanOpenGraphics");
        }
    }

    [DataMember(Name = "CanCloseGraphics")]
    public bool CanCloseGraphics
    {
        get => _canCloseGraphics;
        set
        {
            _canCloseGraphics = value;
            OnPropertyChanged("CanCloseGraphics");
        }
    }

    [DataMember(Name = "CanStartApp")]
    public bool CanStartApp
    {
        get => _canStartApp;
        set
        {
            _canStartApp = value;
            OnPropertyChanged("CanStartApp");
        }
    }

    [DataMember(Name = "CanShutdownApp")]
    public bool CanShutdownApp
    {
        get => _canShutdownApp;
        set
        {
            _canShutdownApp = value;
            OnPropertyChanged("CanShutdownApp");
        }
    }

    [DataMember(Name = "CanSwitchTask")]
    public bool CanSwitchTask
    {
        get => _canSwitchTask;
        set
        {
            _canSwitchTask = value;
            OnPropertyChanged("CanSwitchTask");
        }
    }

    [DataMember(Name = "CanOpenTaskManager")]
    public bool CanOpenTaskManager
    {
        get => _canOpenTaskManager;
        set
        {
            _canOpenTaskManager = value;
            OnPropertyChanged("CanOpenTaskManager");
        }
    }

    [DataMember(Name = "CanEditDoAction")]
    public bool CanEditDoAction
    {
        get => _canEditDoAction;
        set
        {
            _canEditDoAction = value;
            OnPropertyChanged("CanEditDoAction");
        }
    }

    [DataMember(Name = "CanEsign")]
    public bool CanEsign
    {
        get => _canEsign;
        set
        {
            _canEsign = value;
            OnPropertyChanged("CanEsign");
        }
    }

    [DataMember(Name = "IsReadOnly")]
    public bool IsReadOnly
    {
        get => _isReadOnly;
        set
        {
            _isReadOnly = value;
            OnPropertyChanged("IsReadOnly");
        }
    }

    [DataMember(Name = "Id")]
    public long Id
    {
        get => _id;

        // Private so that identity changes go through the constructors or SetId.
        private set
        {
            _id = value;
            OnPropertyChanged("Id");
        }
    }

    /// <summary>
    /// This is not a data member, so it is neither serialized nor copied by copyData. The dependent
    /// methods below guard against it being null.
    /// </summary>
    public List<Profile> DependentProfiles
    {
        get => _dependentProfiles;
        set => _dependentProfiles = value;
    }
    /// <summary>
    /// Returns this profile's own Name when there are no dependents. Otherwise it returns only the
    /// dependents' names joined by ", "; for example, dependents A and B give "A, B" without the
    /// own name.
    /// </summary>
    public string GetDependentProfileName()
    {
        if (_dependentProfiles == null)
            return Name;

        if (_dependentProfiles.Count <= 0)
            return Name;

        string sStr = "";

       for (int i = 0; i < _dependentProfiles.Count; i++)
        {
            // The last name gets no trailing separator.
            if (i == _dependentProfiles.Count - 1)
                sStr += _dependentProfiles[i].Name;
            else
                sStr += _dependentProfiles[i].Name + ", ";
        }
        return sStr;
    }

    /// <summary>
    /// Starts from the profile's own flag, and any granting dependent turns the result true, after
    /// which it stays true. For example, own false with dependents false and true gives true. This
    /// loop visits every dependent, but the result matches the early-exit versions below.
    /// </summary>
    public bool GetDependentCanEditDoAction()
    {
        bool bCanEditScada = CanEditDoAction;
        if (_dependentProfiles != null)
        {
            foreach (var pro in _dependentProfiles)
            {
                bCanEditScada = pro.CanEditDoAction ? true : bCanEditScada;
            }
        }
        return bCanEditScada;
    }

    public bool GetDependentCanEsign()
    {
        bool bCanEditESign = CanEsign;

        if (_dependentProfiles != null)
        {
            foreach (var pro in _dependentProfiles)
            {
                bCanEditESign = pro.CanEsign ? true : bCanEditESign;
            }
        }
        return bCanEditESign;
    }


    /// <summary>
    /// Uses the same OR rule as GetDependentCanEditDoAction, but stops at the first granting
    /// dependent because the remaining dependents cannot change a true result.
    /// </summary>
    public bool GetDependentCanOpenGraphics()
    {
        bool bCanOpenGraphics = CanOpenGraphics;
        if (_dependentProfiles != null)
        {
            foreach (var oPro in _dependentProfiles)
            {
                if (oPro.CanOpenGraphics)
                {
                    // Here the assigned value is always true.
                    bCanOpenGraphics = oPro.CanOpenGraphics;
                    break;
                }

            }
        }
        return bCanOpenGraphics;
    }

    public bool GetDependentCanCloseGraphics()
    {
        bool bCanCloseGraphics = CanCloseGraphics;
        if (_dependentProfiles != null)
        {
            foreach (var oPro in _dependentProfiles)
            {
                if (oPro.CanCloseGraphics)
                {
                    bCanCloseGraphics = oPro.CanCloseGraphics;
                    break;
                }

            }
        }
        return bCanCloseGraphics;
    }

    public bool GetDependentCanStartApp ()
    {
        bool bCanStartApp = CanStartApp;
        if (_dependentProfiles != null)
        {
            foreach (var oPro in _dependentProfiles)
            {
                if (oPro.CanStartApp)
                {
                    bCanStartApp = oPro.CanStartApp;
                    break;
                }
            }
        }

        return bCanStartApp;
    }
    public bool GetDependentCanShutdownApp()
    {
        bool bCanShutdown = CanShutdownApp;

        if (_dependentProfiles != null)
        {
            foreach (var oPro in _dependentProfiles)
            {
                if (oPro.CanShutdownApp)
                {

                    bCanShutdown = oPro.CanShutdownApp;
                    break;
                }
            }
        }

        return bCanShutdown;
    }

    public bool GetDependentCanSwitchTask()
    {
        bool bCanSwitchTask = CanSwitchTask;
        if (_dependentProfiles != null)
        {
            foreach (var oPro in _dependentProfiles)
            {
                if (oPro.CanSwitchTask)
                {
                    bCanSwitchTask = oPro.CanSwitchTask;
                    break;
                }
            }
        }
        return bCanSwitchTask;
    }

    public bool GetDependentCanOpenTaskManager()
    {
        bool bCanOpenTaskManager = CanOpenTaskManager;
        if (_dependentProfiles != null)
        {
            foreach (var oPro in _dependentProfiles)
            {
                if (oPro.CanOpenTaskManager)
                {
                    bCanOpenTaskManager = oPro.CanOpenTaskManager;
                    break;
                }
            }
        }

        return bCanOpenTaskManager;
    }

    /// <summary>
    /// True only when this profile and all its dependents are read-only.
    /// </summary>
    public bool GetDependentIsReadOnly()
    {
        bool bIsReadOnly = IsReadOnly;

        if (_dependentProfiles != null)
        {
            foreach (var oPro in _dependentProfiles)
            {
                // A read-only dependent keeps the current value, and any other dependent forces
                // false, which no later step can undo. For example, own true with dependents true
                // and false gives true and then false; own false stays false throughout.
                bIsReadOnly &= oPro.IsReadOnly ? bIsReadOnly : false;

            }
        }
        return bIsReadOnly;
    }

    #endregion

    #region Backing Fields

    private string _name;
    private string _domainName;
    private bool _isDomainProfile;
    private bool _canOpenGraphics;
    private bool _canCloseGraphics;
    private bool _canStartApp;
    private bool _canShutdownApp;
    private bool _canSwitchTask;
    private bool _canOpenTaskManager;
    private bool _canEditDoAction;
    private bool _canEsign;
    private bool _isReadOnly;
    private long _id;
    private List<Profile> _dependentProfiles;
    /// <summary>
    /// Lets a repeated Dispose return without doing anything.
    /// </summary>
    private bool _disposed;
    #endregion

    #region PropertyChangedEventHandler

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region INotifyPropertyChanged Members

    /// <summary>
    /// The string must match a property name exactly for bindings to refresh. With no subscribers,
    /// nothing happens.
    /// </summary>
    private void OnPropertyChanged(string c)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged ( this, new PropertyChangedEventArgs ( c ) );
        }
    }
    #endregion

    #region IDisposable

    public void Dispose()
    {
        // Runs the cleanup and then suppresses finalization; repeated calls return early via
        // _disposed.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (_disposed)
            return;

        if (disposing)
        {
            // The fields are cleared directly, bypassing the setters, so no PropertyChanged is
            // raised. The flags, the Id and the dependent list are kept.
            _name = null;
            _domainName = null;
        }


        _disposed = true;
    }

    #endregion
}
