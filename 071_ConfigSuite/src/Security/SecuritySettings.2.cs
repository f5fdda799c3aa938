/*
 * Holds a serializable set of security policy values: idle logoff, blocking login after failed
 * attempts, logoff after wrong e-signature attempts, password composition and length rules,
 * password expiration, and password reuse history. Most numeric values are paired with a Has…
 * switch. The DataMember attributes sit on the private fields rather than on the properties, so
 * DataContractSerializer reads and writes the fields directly. The constructor supplies nonzero
 * numeric defaults, and every switch starts false.
 */
using System;
using System.Runtime.Serialization;

namespace ConfigSuite.Security {
  /// <summary>
  /// The explicit Name and Namespace fix the root element identity in serialized data, so renaming
  /// or moving the class does not break reading previously stored settings.
  /// </summary>
  [DataContract(Name = "SecuritySettings", Namespace = "ConfigSuite.Security")]
  public class SecuritySettings: IDisposable {
    /// <summary>
    /// Each DataMember Name is the element name used in stored data and must keep its exact
    /// spelling, including "Loggoff", or existing documents will no longer map to this field.
    /// </summary>
    [DataMember(Name = "HasLoggoffIdle")]
    bool hasLoggoffIdle;

    public bool HasLoggoffIdle {
      get { return hasLoggoffIdle; }
      set { hasLoggoffIdle = value; }
    }

    [DataMember(Name = "LoggoffIdleTime")]
    int loggoffIdleTime;

    public int LoggoffIdleTime {
      get { return loggoffIdleTime; }
      set { loggoffIdleTime = value;  }
    }

    [DataMember(Name = "HasLoginBlocked")]
    bool hasLoginBlocked;
    public bool HasLoginBlocked {
      get { return hasLoginBlocked; }
      set { hasLoginBlocked = value; }
    }

    [DataMember(Name= "LoginBlockedTime")]
    int loginBlockedTime;
    public int LoginBlockedTime {
      get { return loginBlockedTime; }
      set { loginBlockedTime = value; }
    }

    [DataMember(Name ="LoginBlockedTries")]
    int loginBlockedTries;
    public int LoginBlockedTries {
      get { return loginBlockedTries; }
      set { loginBlockedTries = value; }
    }

    [DataMember(Name="HasLoggoffWrongEsign")]
    bool hasLoggoffWrongEsign;
    public bool HasLoggoffWrongEsign {
      get { return hasLoggoffWrongEsign; }
      set { hasLoggoffWrongEsign = value; }
    }


    /// <summary>
    /// This element name is spelled "Loggof", unlike "HasLoggoffWrongEsign"; each name is matched
    /// literally, so neither can be aligned with the other without breaking existing data.
    /// </summary>
    [DataMember(Name="LoggofWrongEsignTries")]
    int loggofWrongEsignTries;
    public int LoggofWrongEsignTries {
      get { return loggofWrongEsignTries; }
      set { loggofWrongEsignTries = value; }
    }

    [DataMember(Name="HasPasswordUpperCase")]
    bool hasPasswordUpperCase;
    public bool HasPasswordUpperCase {
      get { return hasPasswordUpperCase; }
      set { hasPasswordUpperCase = value; }
    }

    [DataMember(Name="HasPasswordLowerCase")]
    bool hasPasswordLowerCase;
    public bool HasPasswordLowerCase {
      get { return hasPasswordLowerCase; }
      set { hasPasswordLowerCase = value; }
    }

    [DataMember(Name="HasPasswordNumbers")]
    bool hasPasswordNumbers;
    public bool HasPasswordNumbers {
      get { return hasPasswordNumbers; }
      set { hasPasswordNumbers = value; }
    }

    [DataMember(Name="HasPasswordSpecialCharacters")]
    bool hasPasswordSpecialCharacters;
    public bool HasPasswordSpecialCharacters {
      get { return hasPasswordSpecialCharacters; }
      set { hasPasswordSpecialCharacters = value; }
    }

    [DataMember(Name="HasPasswordMinLength")]
    bool hasPasswordMinLength;
    public bool HasPasswordMinLength {
      get { return hasPasswordMinLength; }
      set { hasPasswordMinLength = value; }
    }

    [DataMember(Name="PasswordMinLength")]
    int passwordMinLength;
    public int PasswordMinLength {
      get { return passwordMinLength; }
      set { passwordMinLength = value; }
    }

    [DataMember(Name="HasExpirationPeriod")]
    bool hasExpirationPeriod;
    public bool HasExpirationPeriod {
      get { return hasExpirationPeriod; }
      set { hasExpirationPeriod = value; }
    }

    [DataMember(Name="ExpirationPeriodDays")]
    int expirationPeriodDays;
    public int ExpirationPeriodDays {
      get { return expirationPeriodDays; }
      set { expirationPeriodDays = value; }
    }

    [DataMember(Name="HasFirstLoginChanged")]
    bool hasFirstLoginChanged;
    public bool HasFirstLoginChanged {
      get { return hasFirstLoginChanged; }
      set { hasFirstLoginChanged = value; }
    }

    [DataMember(Name="HasRepeatPasswordLast")]
    bool hasRepeatPasswordLast;
    public bool HasRepeatPasswordLast {
      get { return hasRepeatPasswordLast; }
      set { hasRepeatPasswordLast = value; }
    }

    [DataMember(Name="RepeatPasswordLast")]
    int repeatPasswordLast;
    public int RepeatPasswordLast {
      get { return repeatPasswordLast; }
      set { repeatPasswordLast = value; }
    }
    /// <summary>
    /// This flag has no DataMember attribute, so it is never written out and is always false on a
    /// deserialized instance.
    /// </summary>
    bool disposed;

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);           
    }

    /// <summary>
    /// No resources are released here; the method only records disposal, so repeated calls do
    /// nothing. Overrides can add cleanup behind the same check.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!disposed) {
        disposed = true;
      }
    }

    /// <summary>
    /// DataContractSerializer does not run this constructor when it deserializes, so a member
    /// missing from stored data stays 0 or false instead of taking these defaults.
    /// </summary>
    public SecuritySettings() {
      loggoffIdleTime = 1;
      loginBlockedTime = 1;
      loginBlockedTries = 3;
      loggofWrongEsignTries = 3;
      passwordMinLength = 8;
      expirationPeriodDays = 1;
      repeatPasswordLast = 5;
    }
  }
}
