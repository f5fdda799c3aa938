/*
 * Models one account: display name, login, stored password hash with a bounded history of earlier
 * hashes, profile, a domain-account flag and an optional time-based one-time-code second factor.
 * It is serialized as a data contract, so after deserialization a hook fills the fields that a
 * constructor would otherwise set. Plain passwords go through EncodePassword and are compared as
 * hex MD5 strings, while domain accounts are checked through SecurityHelper. Profile choices and
 * user ids come from the shared ProjectSettingsHandler state, and property changes are raised so
 * bound views can refresh.
 */
using ConfigSuite.ProjectSettings;
using OtpNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Collections.ObjectModel;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
using System.Runtime.Serialization;
using System.IO;
using ConfigSuite.Internationalization;

namespace ConfigSuite.Security
{
    [DataContract(Name = "User", Namespace = "ConfigSuite.Security")]
    public class User : INotifyPropertyChanged, IDisposable
    {
        private string mName;
        private string mLogin;
        private string mPassword;
        private bool mIsDomainUser;
        private Profile mUserProfile;
        private Int64 mId;
        private DateTime mLastPasswordChanged;
        private bool mFirstLogin;
        /// <summary>
        /// Stored oldest first; UpdatePasswordSettings appends at the end and trims from the front.
        /// </summary>
        private List<string> mOldPasswords;
        /// <summary>
        /// Second-factor mode; ValidateTOTP only accepts codes when this equals TotpChoices.TOTP.
        /// </summary>
        private int mTwoFactor;
        private string mEmail;
        /// <summary>
        /// Base32 text of the one-time-code key; it is serialized and copied between users.
        /// </summary>
        private string mSecretKey;
        private string mOriginalName;
        private bool mDisposed;

        [DataMember(Name = "Name")]
        public string Name
        {
            get { return mName; }
            set
            {
                mName = value;
                OnPropertyChanged("Name");
            }
        }

        [DataMember(Name = "Login")]
        public string Login
        {
            get { return mLogin; }
            set
            {
                mLogin = value;
                OnPropertyChanged("Login");
            }
        }


        [DataMember(Name = "Password")]
        public string Password
        {
            get { return mPassword; }
            set
            {
                mPassword = value;
                OnPropertyChanged("Password");
            }
        }


        [DataMember(Name = "LastPasswordChanged")]
        public DateTime LastPasswordChanged
        {
            get { return mLastPasswordChanged; }
            set
            {
                mLastPasswordChanged = value;
            }
        }

        [DataMember(Name = "FirstLogin")]
        public bool FirstLogin
        {
            get { return mFirstLogin; }
            set 
            {
                mFirstLogin = value;
            }
        }


        [DataMember(Name = "OldPasswords")]
        public List<string> OldPasswords
        {
            get { return mOldPasswords; }
            set { mOldPasswords = value; }
        }

        [DataMember(Name = "TwoFactorAuthentication")]
        public int TwoFactorAuthentication
        {
            get { return mTwoFactor; }
            set 
            { 
                mTwoFactor = value;
            }
        }

        [DataMember(Name = "Email")]
        public string Email 
        {
            get { return mEmail; }
            set
            {
                mEmail = value;
            }
        }

        [DataMember(Name = "SecretKey")]
        public string SecretKey
        {
            get { return mSecretKey; }
            set { mSecretKey = value; }
        }

        /// <summary>
        /// Not a data member and not copied by copyData, so it does not survive serialization or
        /// copying.
        /// </summary>
        public string OriginalName
        {
            get { return mOriginalName; }
            set
            {
                if (mOriginalName == value)
                    return;

                mOriginalName = value;
            }
        }

        /// <summary>
        /// Called after Password has changed, with the stored value before the change; an unchanged
        /// value does nothing. Example with RepeatPasswordLast 3 and history [A,B,C]: previous C is
        /// already last so it is not added again, the new D makes [A,B,C,D], and the trim leaves
        /// [B,C,D].
        /// </summary>
        public void UpdatePasswordSettings(string previousPassword)
        {
            if (Password == previousPassword)
                return;

            // Stamps the change time and sets FirstLogin to true again.
            LastPasswordChanged = DateTime.Now;
            FirstLogin = true;

            if (OldPasswords == null)
                OldPasswords = new List<string>();

            if (!string.IsNullOrEmpty(previousPassword))
            {
                if (OldPasswords.Count == 0 || OldPasswords[OldPasswords.Count - 1] != previousPassword)
                {
                    OldPasswords.Add(previousPassword);
                }
            }

            OldPasswords.Add(Password);

            while (OldPasswords.Count > 0 && OldPasswords.Count > ProjectSettingsHandler.SecuritySettings.RepeatPasswordLast)
            {
                OldPasswords.RemoveAt(0);
            }
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the localized error text; on either check
        /// failing, Password is left unchanged. It does not call UpdatePasswordSettings itself.
        /// </summary>
        public string setNewPassword(string sPassword)
        {
            if (!SecurityHelper.CheckStrongPassword(sPassword))
            {
                return StringTable.ChangePassword_StrongPasswordError;
            }

            if (!SecurityHelper.CheckRepeatedPassword(this, sPassword))
            {
                return StringTable.ChangePassword_RepeatPasswordError;
            }

            // The stored value is the hex hash, never the plain text.
            Password = EncodePassword(sPassword);
            return "";
        }

        [DataMember(Name = "IsDomainUser")]
        public bool IsDomainUser
        {
            get { return mIsDomainUser; }
            set
            {
                mIsDomainUser = value;
                OnPropertyChanged("IsDomainUser");
            }
        }

        /// <summary>
        /// A null value leaves the current profile in place but still raises the notification, as
        /// does assigning the same instance again.
        /// </summary>
        [DataMember(Name = "UserProfile")]
        public Profile UserProfile
        {
            get { return mUserProfile; }
            set
            {
                if (value != null)
                {
                    if (value == mUserProfile)
                    {
                        OnPropertyChanged("UserProfile");
                        return;
                    }
                    mUserProfile = value;
                }
                OnPropertyChanged("UserProfile");
            }
        }

        [DataMember(Name = "Id")]
        public Int64 Id
        {
            get { return mId; }
            private set
            {
                mId = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// The only public way to change Id, whose setter is private.
        /// </summary>
        public void SetId(Int64 id)
        {
            Id = id;
        }

        /// <summary>
        /// Filled on first read from ProjectSettingsHandler.UserProfiles and kept after that.
        /// </summary>
        ReadOnlyCollection<Profile> listOfUserProfiles;

        public ReadOnlyCollection<Profile> ListOfUserProfiles
        {
            get { 
                if(listOfUserProfiles == null)
                {
                    listOfUserProfiles = new ReadOnlyCollection<Profile>(ProjectSettingsHandler.UserProfiles);
                }
                return listOfUserProfiles;
                
            }
        }

        List<Profile> listOfCopyProfiles;

        /// <summary>
        /// Rebuilt on every read from the copy profiles, leaving out domain profiles.
        /// </summary>
        public List<Profile> ListOfCopyUserProfiles
        {
            get
            {
                listOfCopyProfiles = new List<Profile>();
                foreach (Profile p in ProjectSettingsHandler.CopyProfiles)
                {
                    if (p.IsDomainProfile)
                        continue;

                    listOfCopyProfiles.Add(p);
                    //update existing profile
                    if (mUserProfile?.Name == p.Name)
                    {
                        mUserProfile = p;
                    }
                }
                return listOfCopyProfiles;

            }
        }

        /// <summary>
        /// Raising this makes bound views read the list getter again, which rebuilds it.
        /// </summary>
        public void UpdateProfileList() 
        {
            OnPropertyChanged("ListOfCopyUserProfiles");
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs the parameterless constructor first, so a new id and secret key are assigned before
        /// the name, login and hashed password.
        /// </summary>
        public User(string sName, string sLogin, string sPassword) : this()
        {
            Name = sName;
            Login = sLogin;
            Password = EncodePassword(sPassword);
        }

        /// <summary>
        /// The password becomes the hash of the empty string.
        /// </summary>
        public User(string sName, string sLogin) : this(sName, sLogin, "")
        {
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so no new id is drawn and no new secret
        /// key is made; Id and all data, including SecretKey, come from oUser. A null argument
        /// throws at oUser.Id.
        /// </summary>
        public User(User oUser)
        {
            FirstLogin = true;
            OldPasswords = new List<string>();
            Email = "";
            OriginalName = "";
            if (oUser != this)
            {
                Id = oUser.Id;
                copyData(oUser);
            }
        }

        public User()
        {
            FirstLogin = true;
            OldPasswords = new List<string>();
            Email = "";
            OriginalName = "";

            // Every construction through this path takes the next id from the shared settings.
            Id = ProjectSettingsHandler.GetNextUserId();

            LastPasswordChanged = DateTime.Now;

            GenerateSecretKey();
        }

        private void GenerateSecretKey()
        {
            // 20 random bytes are 160 bits, which Base32 writes as 32 characters.
            mSecretKey = OtpNet.Base32Encoding.ToString(KeyGeneration.GenerateRandomKey(20));
        }

        public void copyData(User oUser)
        {
            Login = oUser.Login;
            Name = oUser.Name;

            // Copied through the field so the hash is taken as is and no Password notification is
            // raised.
            mPassword = oUser.mPassword;
            // A separate list, so later changes to either user's history do not affect the other;
            // a null history on oUser throws here.
            OldPasswords = new List<string>(oUser.OldPasswords);
            LastPasswordChanged = oUser.LastPasswordChanged;


            // A null profile on oUser keeps this user's current profile because of the setter's
            // null check.
            UserProfile = oUser.UserProfile;
            IsDomainUser = oUser.IsDomainUser;
            FirstLogin = oUser.FirstLogin;
            TwoFactorAuthentication = oUser.TwoFactorAuthentication;
            Email = oUser.Email;

            SecretKey = oUser.SecretKey;
        }


        /// <summary>
        /// Domain accounts are checked through SecurityHelper with the login, and any exception
        /// counts as a wrong password; other accounts compare the stored hash with the hash of the
        /// input.
        /// </summary>
        public bool IsPasswordCorrect(string sPassword)
        {
            if (IsDomainUser)
            {
                try
                {
                    string error = "";

                    return SecurityHelper.IsValidePassword(ref error, this.Login, sPassword);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return (this.Password.CompareTo(this.EncodePassword(sPassword)) == 0);
        }

        /// <summary>
        /// Same check, but the domain path reports the failure text through error, including an
        /// exception's message.
        /// </summary>
        public bool IsPasswordCorrect(string sPassword, ref string error)
        {
            if (IsDomainUser)
            {
                try
                {
                    return SecurityHelper.IsValidePassword(ref error, this.Login, sPassword);
                }
                catch (Exception ex)
                {
                    error = ex.Message;
                    return false;
                }
            }


            return (this.Password.CompareTo(this.EncodePassword(sPassword)) == 0);

        }



        /// <summary>
        /// Hashes the bytes of the system default encoding with MD5 and writes each of the 16 bytes
        /// as two uppercase hex digits, giving 32 characters; a byte of 10 becomes 0A.
        /// </summary>
        public string EncodePassword(string sPassword)
        {
            byte[] data = MD5.Create().ComputeHash(Encoding.Default.GetBytes(sPassword));
            StringBuilder result = new StringBuilder();

            for (int s = 0; s < data.Length; s++)
            {
                result.Append(data[s].ToString("X2"));
            }

            return result.ToString();
        }

        public string GetPasswordToProto()
        {
            return Password;
        }

        /// <summary>
        /// Sets the stored hash directly, with no encoding and no notification.
        /// </summary>
        public void setPasswordFromProto(string password)
        {
            mPassword = password;
        }

        /// <summary>
        /// The data contract serializer does not run constructors, so missing values get their
        /// defaults here. Id is not reassigned, and an unset change time (the default DateTime)
        /// becomes the current time.
        /// </summary>
        [OnDeserialized]
        void AfterDeserialize(StreamingContext c)
        {
            if (OldPasswords == null)
                OldPasswords = new List<string>();
            if (Email == null)
                Email = "";
            if (mSecretKey == null)
                GenerateSecretKey();

            if (LastPasswordChanged == new DateTime())
                LastPasswordChanged = DateTime.Now;
        }

        private void OnPropertyChanged(string sProperty)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(sProperty));
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The strings are cleared only on an explicit Dispose, while the disposed flag is set on
        /// any call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // If you need thread safety, use a lock around these checks.
            if (!mDisposed)
            {
                if (disposing)
                {
                    mName = null;
                    mLogin = null;
                    mPassword = null;
                    mOriginalName = null;
                }
            }

            mDisposed = true;
        }

        /// <summary>
        /// Needs a non-empty code, a non-empty key and TOTP mode, and returns false otherwise. The
        /// window accepts 4 time steps before and 4 after the current one, which is plus or minus
        /// two minutes with the library's default 30-second step. The matched step is discarded.
        /// </summary>
        public bool ValidateTOTP(string code)
        {
            if (String.IsNullOrEmpty(code))
                return false;
            if (String.IsNullOrEmpty(mSecretKey))
                return false;
            if (mTwoFactor == (int)TotpChoices.TOTP)
            {
                var totp = new Totp(OtpNet.Base32Encoding.ToBytes(mSecretKey));
                return totp.VerifyTotp(code, out _, new VerificationWindow(4, 4));
            }

            return false;
        }

    }
}
