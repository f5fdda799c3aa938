/*
 * String constants naming kinds of audited events: login, logoff, e-sign, user message and
 * two-factor verification, with failed forms for login and e-sign.
 */
namespace Kernel.Helpers
{
    public class AuditActions
    {
        public const string Login = "login";
        public const string Logoff = "logoff";
        public const string LoginInvalid = "login failed";
        public const string ESign = "e-sign";
        public const string ESignInvalid = "e-sign failed";
        public const string UserMessage = "user message";
        public const string TwoFactorVerification = "two-factor verification";
    }
}
