/*
 * Fixed audit texts for accepted and failed login and e-sign, for logoff, and for failed
 * two-factor verification; several share names with AuditActions constants.
 */
namespace Kernel.Helpers
{
    public class AuditMessages
    {
        public const string Login = "Login accepted";
        public const string LoginInvalid = "Login failed";
        public const string Logoff = "Logoff";
        public const string ESign = "E-sign accepted";
        public const string ESignInvalid = "E-sign failed";
        public const string TwoFactorVerificationInvalid = "Two-factor verification failed";
    }
}
