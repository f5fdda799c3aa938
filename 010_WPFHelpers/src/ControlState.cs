/*
 * Holds a keyed control's enabled, read-only and hidden flags.
 */
namespace WPFHelpers {
    internal struct ControlState {
        public string Key;

        public bool IsEnabled;

        public bool IsReadOnly;

        public bool IsHidden;
    }
}
