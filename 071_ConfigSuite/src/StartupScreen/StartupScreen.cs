/*
 * Exposes a static refresh event that OnRefresh raises for every subscriber. It does nothing when
 * no subscriber is attached, and instances hold no state.
 */
using ConfigSuite;
using System.ComponentModel.Design;

namespace ConfigSuite.StartupScreen
{
    public class StartupScreen
    {
        public delegate void Refresh();

        public static event Refresh refresh;


        public static void OnRefresh()
        {
            if (refresh != null)
            {
                refresh();
            }
        }

        public StartupScreen()
        {
        }

    }
}
