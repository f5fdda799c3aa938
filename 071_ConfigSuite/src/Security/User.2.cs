/*
 * Holds one user account as a data-contract object that raises change notifications for bound
 * views. Passwords are stored as an uppercase hex MD5 digest built by EncodePassword.
 * setNewPassword checks a candidate through SecurityHelper before storing its digest, and
 * UpdatePasswordSettings keeps a history of earlier values trimmed to the limit in the project
 * security settings. Password checks go to SecurityHelper for domain users and compare digests for
 * the rest. New ids, the profile lists and the history limit are read from the shared
 * ProjectSettings.ProjectSettingsHandler, and a static field holds the session user.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.ComponentModel;
using ConfigSuite;

namespace ConfigSuite.Security
{
    /// <summary>
    /// Only members marked DataMember are serialized, so OriginalName, the profile lists and the
    /// disposed flag are not stored; OnDeserializedMethod fills in values that are missing after a
    /// load.
    /// </summary>
    [DataContract(Name = "User", Namespace = "ConfigSuite.Security")]
    public class User : INotifyPropertyChanged, IDisposable
    {
        #region Variables
        private string mName;
        private string mLogin;
        private string mPassword;
        private bool mIsDomainUser;
        private Profile mUserProfile;
        private long mId;
        private DateTime mLastPasswordChanged;
        private bool mFirstLogin;
        /// <summary>
        /// History of earlier password values, oldest first: UpdatePasswordSettings appends at the
        /// end and trims from index 0.
        /// </summary>
        private List<string> mOldPasswords;

        private string mOriginalName;

        private ReadOnlyCollection<Profile> mListOfUserProfiles;
        private List<Profile> mListOfCopyUserProfiles;

        public event PropertyChangedEventHandler PropertyChanged;

        private bool disposed;
        #endregion Variables

        #region User Data Access

        [DataMember(Name = "Name")]
        public string Name
        {
            get { return this.mName; }
            set
            {
                this.mName = value;
                this.OnPropertyChanged("Name");
            }
        }

        [DataMember(Name = "Login")]
        public string Login
        {
            get { return this.mLogin; }
            set
            {
                this.mLogin = value;
                this.OnPropertyChanged("Login");
            }
        }

        [DataMember(Name = "Password")]
        public string Password
        {
            get { return this.mPassword; }
            set
            {
                this.mPassword = value;
                this.OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Unlike Name or Login, this setter and the FirstLogin setter raise no PropertyChanged, so
        /// bound views are not told about these changes.
        /// </summary>
        [DataMember(Name = "LastPasswordChanged")]
        public DateTime LastPasswordChanged
        {
            get { return this.mLastPasswordChanged; }
            set
            {
                this.mLastPasswordChanged = value;
            }
        }

        [DataMember(Name = "FirstLogin")]
        public bool FirstLogin
        {
            get { return this.mFirstLogin; }
            set
            {
                this.mFirstLogin = value;
            }
        }

        [DataMember(Name = "OldPasswords")]
        public List<string> OldPasswords { get => this.mOldPasswords; set => this.mOldPasswords = value; }

        public string OriginalName
        {
            get { return this.mOriginalName; }
            set { if (this.mOriginalName != value) this.mOriginalName = value; }
        }

        /// <summary>
        /// Actualiza la info de la contraseña
        /// </summary>
        /// <param name="newPassword">Cadena de texto con la nueva contraseña</param>
        public void UpdatePasswordSettings(string newPassword)
        {
            // This method never assigns Password itself. When newPassword differs from the stored
            // value, the stored value goes into the history, the change time is stamped and
            // FirstLogin is set to true.
            if (this.Password != newPassword)
            {
                this.OldPasswords.Add(Password);
                this.LastPasswordChanged = DateTime.Now;
                this.FirstLogin = true;
            }

            // The history is trimmed from the oldest end. For example, with a limit of 3 and 5
            // entries, two RemoveAt(0) calls leave the 3 newest. A limit of 0 empties it.
            if (ProjectSettings.ProjectSettingsHandler.SecuritySettings.RepeatPasswordLast == 0)
            {
                this.OldPasswords.Clear();
            }
            else
            {
                while (OldPasswords.Count > ProjectSettings.ProjectSettingsHandler.SecuritySettings.RepeatPasswordLast)
                    this.OldPasswords.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the localized error text. Strength is
        /// checked before repetition, and on success only Password changes; the history and change
        /// time are left to UpdatePasswordSettings.
        /// </summary>
        public string setNewPassword(string sPassword)
        {
            //Comprobamos si es una contraseña válida
            if (SecurityHelper.CheckStrongPassword(sPassword))
            {
                if (SecurityHelper.CheckRepeatedPassword(this, sPassword))
                {
                    this.Password = this.EncodePassword(sPassword);

                    return "";
                }
                else
                    return Internationalization.StringTable.ChangePassword_RepeatPasswordError;
            }
            else
                return Internationalization.StringTable.ChangePassword_StrongPasswordError;
        }


        [DataMember(Name = "IsDomainUser")]
        public bool IsDomainUser
        {
            get { return this.mIsDomainUser; }
            set
            {
                this.mIsDomainUser = value;
                this.OnPropertyChanged("IsDomainUser");
            }
        }

        [DataMember(Name = "UserProfile")]
        public Profile UserProfile
        {
            get { return this.mUserProfile; }
            set
            {
                // A null value or the same profile leaves the field unchanged, but the
                // notification is raised in every case.
                if (value != null && value != this.mUserProfile)
                {
                    this.mUserProfile = value;
                }
                this.OnPropertyChanged("UserProfile");
            }
        }

        [DataMember(Name = "Id")]
        public long Id
        {
            get { return this.mId; }
            // The setter is private; SetId is the public way to change the id, and it also raises
            // PropertyChanged.
            private set
            {
                mId = value;
                this.OnPropertyChanged("Id");
            }
        }

        public void SetId(long id)
        {
            this.Id = id;
        }

        public ReadOnlyCollection<Profile> ListOfUserProfiles
        {
            get
            {
                // Built on the first read and cached. ReadOnlyCollection wraps the handler's list
                // without copying it, so later changes to that list show through. A list later
                // replaced on the handler would not.
                if (this.mListOfUserProfiles == null)
                {
                    this.mListOfUserProfiles = new ReadOnlyCollection<Profile>(ProjectSettings.ProjectSettingsHandler.UserProfiles);

                }
                return this.mListOfUserProfiles;
            }
        }

        public List<Profile> ListOfCopyUserProfiles
        {
            get
            {
                // Rebuilt on every read from the non-domain copy profiles. When the current
                // profile's name matches a copy, mUserProfile is re-pointed to that copy instance
                // without a notification. For example, a user on "Admin" ends up holding the copy
                // named "Admin".
                this.mListOfCopyUserProfiles = new List<Profile>();
                foreach (Profile l_prof in ProjectSettings.ProjectSettingsHandler.CopyProfiles)
                    if (!l_prof.IsDomainProfile)
                    {
                        this.mListOfCopyUserProfiles.Add(l_prof);
                        if (this.mUserProfile?.Name == l_prof.Name) // Para que nos actualice el perfil en usuario y no en listado de perfiles.
                        {
                            this.mUserProfile = l_prof;
                        }
                    }

                return this.mListOfCopyUserProfiles;
            }
        }

        public void UpdateProfileList()
        {
            // Raising this notification makes bindings read ListOfCopyUserProfiles again, which
            // rebuilds the list and re-points UserProfile.
            this.OnPropertyChanged("ListOfCopyUserProfiles");
        }
        #endregion

        #region Constructors
        /// <summary>
        /// this() runs first and takes a new id. The password passed in is hashed here, so the
        /// two-argument form also stores a digest and never leaves Password null.
        /// </summary>
        public User(string sName, string sLogin, string sPassword)
            : this()
        {
            this.Name = sName;
            this.Login = sLogin;
            this.Password = this.EncodePassword(sPassword);
        }
        
        public User(string sName, string sLogin)
            : this(sName, sLogin, "")
            {
        }

        /// <summary>
        /// Does not chain to this(), so no new id is taken from the handler. The id comes from the
        /// source user, and copyData copies the rest.
        /// </summary>
        public User(User oUser)
        {
            this.FirstLogin = true;
            this.OldPasswords = new List<string>();
            this.mOriginalName = "";
            if (oUser != this)
            {
                this.Id = oUser.Id;
                copyData(oUser);
            }
        }

        public User()
        {
            this.FirstLogin = true;
            this.OldPasswords = new List<string>();
            // Each call takes a fresh id from the handler. DataContractSerializer does not run
            // constructors, which is why OnDeserializedMethod repeats the defaults below.
            this.Id = ProjectSettings.ProjectSettingsHandler.getNextUserId();
            this.LastPasswordChanged = DateTime.Now;
            this.OriginalName = "";
        }

        /// <summary>
        /// Copy the passed user variables.
        /// </summary>
        /// <param name="oUser">User to get the data.</param>
        public void copyData(User oUser)
        {
            this.Name = oUser.Name;
            this.Login = oUser.Login;
            // The field is assigned directly so the existing digest is copied without being hashed
            // again and without a notification.
            this.mPassword = oUser.mPassword;
            // The profile reference is shared with the source. A null source profile keeps this
            // user's current one because the setter ignores null.
            this.UserProfile = oUser.UserProfile;
            this.IsDomainUser = oUser.IsDomainUser;
            this.LastPasswordChanged = oUser.LastPasswordChanged;
            this.FirstLogin = oUser.FirstLogin;
            // A new list is made so the two users do not share one history.
            this.OldPasswords = new List<string>(oUser.OldPasswords);
        }
        #endregion Constructors

        #region Domain Users
        public bool IsPasswordCorrect(string sPassword)
        {
            bool bReturn;
            // es usuario de dominio
            if (this.IsDomainUser)
            {
                String l_error;
                try
                {
                    l_error = "";
                    // Domain users are checked by SecurityHelper against the login. Any exception
                    // counts as a failed check, and the error text is dropped in this overload.
                    bReturn = SecurityHelper.IsValidePassword(ref l_error, this.Login, sPassword);
                }
                catch (Exception)
                {
                    bReturn = false;
                }
            }
            else
            {
                // Both sides come from EncodePassword, so the same password gives the same
                // uppercase hex string and CompareTo returns 0.
                bReturn = this.Password.CompareTo(this.EncodePassword(sPassword)) == 0;
            }

            return bReturn;
        }

        public bool IsPasswordCorrect(string sPassword, ref String error)
        {
            bool bReturn;
            // es usuario de dominio
            if (this.IsDomainUser)
            {
                try
                {
                    // The error text reaches the caller through ref. If an exception is thrown,
                    // error keeps whatever value it held before the call.
                    bReturn = SecurityHelper.IsValidePassword(ref error, this.Login, sPassword);
                }
                catch (Exception)
                {
                    bReturn = false;
                }
            }
            else
            {
                // Local users return here directly; error is not touched.
                return this.Password.CompareTo(this.EncodePassword(sPassword)) == 0;
            }

            return bReturn;
        }
        #endregion

        #region User functions
        public string EncodePassword(string sPassword)
        {
            byte[] results;
            MD5 md5 = MD5.Create();
            // The bytes come from Encoding.Default, so the digest depends on the platform's
            // default encoding. MD5 gives 16 bytes.
            results = md5.ComputeHash(Encoding.Default.GetBytes(sPassword));
            StringBuilder largestringa = new StringBuilder();
            for (int index = 0; index < results.Length; index++)
            {
                // Each byte becomes two uppercase hex digits, so byte 10 gives "0A" and the result
                // is 32 characters long.
                largestringa.Append(results[index].ToString("X2"));
            }

            return largestringa.ToString();
        }

        #region Metodos para usar desde proto
        /// <summary>
        /// These two methods read and write the stored digest as it is, with no hashing and no
        /// notification.
        /// </summary>
        public string GetPasswordToProto()
        {
            return this.mPassword;
        }

        public void setPasswordFromProto(string password)
        {
            this.mPassword = password;
        }
        #endregion

        #endregion User functions

        #region Events
        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext c)
        {
            // A default DateTime means the value was absent in the loaded data, so the load time
            // is used instead.
            if ( this.LastPasswordChanged == default(DateTime))
            {
                this.LastPasswordChanged = DateTime.Now;
            }

            // Other methods call Add, Clear and the List copy constructor on this list, so an
            // absent history is replaced with an empty list.
            if (this.OldPasswords == null)
            {
                this.OldPasswords = new List<string>();
            }
        }

        /// <summary>
        /// NotifyPropertyChanged
        /// </summary>
        /// <param name="propertyName">PropertyName</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls do nothing. Only the string fields are cleared; the
            // profile and the password history stay as they are.
            if (!this.disposed)
            {
                // if not, if we are diposing of the object.
                if (disposing)
                {
                    this.mLogin = null;
                    this.mName = null;
                    this.mOriginalName = null;
                    this.mPassword = null;
                }

                //Mark that we got to the point where the object was fully disposed.
                this.disposed = true;
            }
        }
        #endregion

        // Variable estática de la instancia de usuario en sesión
        static internal User m_user = null;

        /// <summary>
        /// Returns true until something assigns m_user.
        /// </summary>
        internal static bool IsSessionUserEmpty()
        {
            return m_user == null;
        }

        internal static User GetSessionUser()
        {
            return m_user;
        }
    }
}
