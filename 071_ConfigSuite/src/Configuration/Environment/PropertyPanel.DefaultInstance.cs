using System;

namespace ConfigSuite.Configuration.Environment
{
    /// <summary>
    /// Define the property panel object for the configuration suite
    /// </summary>
    public class PropertyPanel
    {
        private static DateTime startTime;

        private static TimeSpan updateThreshold;

        private static PropertyPanel? propertyPanel;

        internal static PropertyPanel instance;

        public static PropertyPanel Default => propertyPanel;

        /// <summary>
        /// Default is created once when the type is first used, and startTime starts at that
        /// moment.
        /// </summary>
        static PropertyPanel()
        {
            propertyPanel = new PropertyPanel();
            startTime = DateTime.Now;
            // The threshold is one second.
            updateThreshold = new TimeSpan(0, 0, 1);
        }

        // Action pour déterminer surune modification affecte les boutons confirmer
        // @since 4.0.0.5

        public void OnConfirmButtonsChange() { }

        // Action pour déterminer sur le changement d'un événemnt dans un node/branche
        // @since 4.0.0.5

        public static void updateTargetEvent()
        {
            // This resets the reference time to now, so time measured against startTime restarts
            // from each event.
            startTime = DateTime.Now;
        }

        // Déterminer si l'instance de PropertyPanel est nulle
        // @since 4.0.0.5
        internal static bool IsInstanceNull() => instance == null;

        // Déterminer la valeur de l'instance de PropertyPanel
        // @since 4.0.0.5
        internal static PropertyPanel GetInstance() => instance;
    }
}
