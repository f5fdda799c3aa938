using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using ConfigSuite.Security;

namespace ConfigSuite.ProjectSettings
{
    /// <summary>
    /// Members of the handler that its callers use and that no piece declared.
    /// </summary>
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Auxiliary scaling modifiers, kept in memory only (see AuxScalingModifierHeight/Width).
        /// </summary>
        private static double auxScalingModifierHeight;
        private static double auxScalingModifierWidth;

        /// <summary>
        /// Date pattern including its separator, e.g. "dd/MM/yyyy".
        /// </summary>
        public static string DateFormat => CurrentProjectSetting?.DateFormat ?? "dd/MM/yyyy";

        public static string DateSeparator => CurrentProjectSetting?.DateSeparator ?? "/";

        public static string TimeFormat => CurrentProjectSetting?.TimeFormat ?? "HH:mm:ss";

        /// <summary>
        /// DateFormat written with the configured separator.
        /// </summary>
        public static string DateFormatWithSeparator => DateFormat.Replace("/", DateSeparator).Replace("-", DateSeparator);

        public static string YearFormat => "yyyy";

        public static List<User> Users => CurrentProjectSetting?.Users ?? new List<User>();

        public static List<Profile> UserProfiles => CurrentProjectSetting?.UserProfiles ?? new List<Profile>();

        /// <summary>
        /// Copies of the profiles (same ids), for editors that must not change the stored ones.
        /// </summary>
        public static List<Profile> CopyProfiles => UserProfiles.Select(p => new Profile(p)).ToList();

        public static string UsersDomain
        {
            get => CurrentProjectSetting?.UsersDomain ?? "";
            set
            {
                if (CurrentProjectSetting != null && value != CurrentProjectSetting.UsersDomain)
                {
                    CurrentProjectSetting.UsersDomain = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Identifies the project; web clients send it back to prove which project they belong to.
        /// </summary>
        public static string Guid => CurrentProjectSetting?.Guid ?? "";

        /// <summary>
        /// The engineering password hash is valid when it is empty or matches the stored password.
        /// </summary>
        private static bool ValidateHashCode()
        {
            if (CurrentProjectSetting == null || string.IsNullOrEmpty(CurrentProjectSetting.EPHC))
            {
                return true;
            }
            return CurrentProjectSetting.EPHC == GetHashString(MD5.Create(), CurrentProjectSetting.EngineeringAccessPassword ?? "");
        }

        private static void RegenerateHashCode()
        {
            UpdateEPHC();
        }

        internal static void InvokeSendToRedundant()
        {
            SendToRedundantHandler handler = _sendToRedundant;
            if (handler != null)
            {
                handler();
            }
        }
    }
}
