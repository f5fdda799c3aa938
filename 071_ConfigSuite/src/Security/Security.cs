/*
 * Enumerates login outcomes with fixed numeric codes, and the second-factor modes: none, email or
 * time-based one-time password.
 */
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.DirectoryServices.AccountManagement;
using System.Net.Mail;
using OtpNet;

namespace ConfigSuite.Security
{
    public enum LoginError
    {
        /// <summary>
        /// Cancel is the only negative code and LoginOK the only zero, so the sign alone separates
        /// a cancel, a success and a failure.
        /// </summary>
        Cancel = -1,
        LoginOK = 0,
        UserNotFound = 1,
        PasswordIncorrect = 2,
        PasswordExpired = 3,
        UserMustChangePassword = 4,
        UserDisabled = 5,
        TwoFactorAuthenticationWaitingTOTP = 6,
        TwoFactorAuthenticationWaitingEmail = 7,
        TwoFactorAuthenticationError = 8,
        TwoFactorAuthenticationInvalidEmail = 9,
        /// <summary>
        /// Too many failed attempts: logins wait until the blocked time has passed.
        /// </summary>
        DelayedLogin = 10
    }

    public enum TwoFactorAuthenticationEnum
    {
        None,
        Email,
        TOTP
    }

}
