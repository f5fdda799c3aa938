/*
 * Holds login and password policy options, mostly as pairs of an on/off flag and a numeric limit,
 * and serializes them through data contracts under fixed member names. The properties only read
 * and write their backing fields, so applying the policy is left to the code that reads these
 * values. Dispose only marks the instance as disposed, because it holds no resources.
 */
namespace ConfigSuite.Security
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract Name and Namespace, together with each DataMember Name below, define the
    /// serialized shape. Changing any of these strings stops stored settings from loading into the
    /// matching members, while renaming the C# fields or properties does not.
    /// </summary>
    [DataContract(Name = "SecuritySettings", Namespace = "ConfigSuite.Security")]
    public class SecuritySettings : IDisposable
    {
        #region "idle"
        /// <summary>
        /// Bool flags default to false, so every policy starts switched off; the numeric value
        /// beside each flag is kept whether or not the flag is set.
        /// </summary>
        [DataMember(Name = "HasLoggoffIdle")]
        private bool hasLoggoffIdle;

        [DataMember(Name = "LoggoffIdleTime")]
        private int loggoffIdleTime = 1;
        #endregion

        #region "Blocked"
        [DataMember(Name = "HasLoginBlocked")]
        private bool hasLoginBlocked;

        [DataMember(Name = "LoginBlockedTime")]
        private int loginBlockedTime = 1;

        /// <summary>
        /// A new instance allows 3 tries before blocking.
        /// </summary>
        [DataMember(Name = "LoginBlockedTries")]
        private int loginBlockedTries = 3;
        #endregion

        #region "esign"
        [DataMember(Name = "HasLoggoffWrongEsign")]
        private bool hasLoggoffWrongEsign;

        [DataMember(Name = "LoggofWrongEsignTries")]
        private int loggofWrongEsignTries = 3;
        #endregion

        #region "password"
        [DataMember(Name = "HasPasswordUpperCase")]
        private bool hasPasswordUpperCase;

        [DataMember(Name = "HasPasswordLowerCase")]
        private bool hasPasswordLowerCase;

        [DataMember(Name = "HasPasswordNumbers")]
        private bool hasPasswordNumbers;

        [DataMember(Name = "HasPasswordSpecialCharacters")]
        private bool hasPasswordSpecialCharacters;

        [DataMember(Name = "HasPasswordMinLength")]
        private bool hasPasswordMinLength;

        /// <summary>
        /// A new instance sets a minimum of 8 characters, used together with HasPasswordMinLength.
        /// </summary>
        [DataMember(Name = "PasswordMinLength")]
        private int passwordMinLength = 8;
        #endregion

        #region "expired"
        [DataMember(Name = "HasExpirationPeriod")]
        private bool hasExpirationPeriod;

        [DataMember(Name = "ExpirationPeriodDays")]
        private int expirationPeriodDays = 1;

        [DataMember(Name = "HasFirstLoginChanged")]
        private bool hasFirstLoginChanged;
        #endregion

        #region "repeats"
        [DataMember(Name = "HasRepeatPasswordLast")]
        private bool hasRepeatPasswordLast;

        /// <summary>
        /// A new instance checks against the last 5 passwords.
        /// </summary>
        [DataMember(Name = "RepeatPasswordLast")]
        private int repeatPasswordLast = 5;
        #endregion

        /// <summary>
        /// The field initializers apply when an instance is built here. The data contract
        /// serializer skips constructors and initializers, so a member missing from stored data
        /// comes back as false or 0, not as 3, 5 or 8.
        /// </summary>
        public SecuritySettings()
        {
        }

        public bool HasLoggoffIdle
        {
            get { return hasLoggoffIdle; }
            set { hasLoggoffIdle = value; }
        }

        public Int32 LoggoffIdleTime
        {
            get { return loggoffIdleTime; }
            set { loggoffIdleTime = value; }
        }

        public bool HasLoginBlocked
        {
            get { return hasLoginBlocked; }
            set { hasLoginBlocked = value; }
        }

        /// <summary>
        /// Setters store any int without range checks, zero and negative included; for example,
        /// LoginBlockedTries = 0 is kept as given.
        /// </summary>
        public Int32 LoginBlockedTries
        {
            get { return loginBlockedTries; }
            set { loginBlockedTries = value; }
        }

        public Int32 LoginBlockedTime
        {
            get { return loginBlockedTime; }
            set { loginBlockedTime = value; }
        }

        public bool HasLoggoffWrongEsign
        {
            get { return hasLoggoffWrongEsign; }
            set { hasLoggoffWrongEsign = value; }
        }

        public Int32 LoggofWrongEsignTries
        {
            get { return loggofWrongEsignTries; }
            set { loggofWrongEsignTries = value; }
        }

        public bool HasPasswordUpperCase
        {
            get { return hasPasswordUpperCase; }
            set { hasPasswordUpperCase = value; }
        }

        public bool HasPasswordLowerCase
        {
            get { return hasPasswordLowerCase; }
            set { hasPasswordLowerCase = value; }
        }

        public bool HasPasswordNumbers
        {
            get { return hasPasswordNumbers; }
            set { hasPasswordNumbers = value; }
        }

        public bool HasPasswordSpecialCharacters
        {
            get { return hasPasswordSpecialCharacters; }
            set { hasPasswordSpecialCharacters = value; }
        }

        public bool HasPasswordMinLength
        {
            get { return hasPasswordMinLength; }
            set { hasPasswordMinLength = value; }
        }

        public Int32 PasswordMinLength
        {
            get { return passwordMinLength; }
            set { passwordMinLength = value; }
        }

        public bool HasExpirationPeriod
        {
            get { return hasExpirationPeriod; }
            set { hasExpirationPeriod = value; }
        }

        /// <summary>
        /// Starts at 1 day for new instances; meaningful only alongside HasExpirationPeriod.
        /// </summary>
        public Int32 ExpirationPeriodDays
        {
            get { return expirationPeriodDays; }
            set { expirationPeriodDays = value; }
        }

        public bool HasFirstLoginChanged
        {
            get { return hasFirstLoginChanged; }
            set { hasFirstLoginChanged = value; }
        }

        public bool HasRepeatPasswordLast
        {
            get { return hasRepeatPasswordLast; }
            set { hasRepeatPasswordLast = value; }
        }

        public Int32 RepeatPasswordLast
        {
            get { return repeatPasswordLast; }
            set { repeatPasswordLast = value; }
        }


        #region IDisposable Members

        /// <summary>
        /// Not marked DataMember, so it is not serialized and is false on every deserialized
        /// instance.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Follows the usual dispose pattern so subclasses can override Dispose(bool); suppressing
        /// finalization avoids a finalizer pass for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only flips the flag from false to true, so repeated calls do nothing further.
            if (!this.disposed)
                disposed = true;
        }

        #endregion

    }
}
