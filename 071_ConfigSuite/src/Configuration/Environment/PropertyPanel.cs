/*
 * Exposes one shared instance through Default and keeps a static timestamp, set when the type is
 * first initialized, that updateTargetEvent resets to the current local time.
 */
namespace ConfigSuite.Configuration.Environment
{
    public class PropertyPanel
    {
        public PropertyPanel()
        {
        }

        #region Variables
        private static PropertyPanel s_Instance = new PropertyPanel();

        private static DateTime targetedTime = DateTime.Now;
        private static TimeSpan delayTime = new TimeSpan(0, 0, 1);
        #endregion

        #region Constructor
        static PropertyPanel()
        {
        }
        #endregion

        #region Properties
        public static PropertyPanel Default
        {
            get { return s_Instance; }
        }
        #endregion

        #region Utilities
        public void OnConfirmButtonsChange()
        {
        }

        /// <summary>
        /// The timestamp is static, so each call affects every instance, not only Default.
        /// </summary>
        public static void updateTargetEvent() => targetedTime = DateTime.Now;
        #endregion
    }
}
