using System.Collections.Generic;
using Kernel.Helpers;
using Kernel.Messages;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Editors.Controls
{
    /// <summary>
    /// The helpers the picker's pieces call and no piece declares.
    /// </summary>
    public partial class TagPicker
    {
        /// <summary>
        /// Tells the bindings that the error message changed, after a failed validation.
        /// </summary>
        private void NotifyTagError()
        {
            OnPropertyChanged("ErrorMessage");
        }

        /// <summary>
        /// True when the name is a screen tag of the active graphic, alone or with a member or an
        /// index ("Pump", "Pump.Speed", "Pump[2]").
        /// </summary>
        private bool IsScreenTagReference(string tagValue)
        {
            return screenTags != null && screenTags.ContainsKey(tagValue.Split('.', '[')[0]);
        }

        /// <summary>
        /// The name being set on NameTag, with the active view it is checked in.
        /// </summary>
        private sealed class TagNameContext
        {
            public TagPicker Owner;
            public string TagName;
            public string ActiveView;
            public string ActiveViewPath;

            public void ShowError()
            {
                Logger.Log(MessageSeverity.Debug, new MessageData(Owner.errorMessage, TagName));
            }
        }

        /// <summary>
        /// Finds the screen tag entry of a main tag name.
        /// </summary>
        private sealed class ScreenTagFilter
        {
            public string MainTag;

            public bool SelectTypeEntry(KeyValuePair<string, string> entry)
            {
                return entry.Key == MainTag;
            }

            public bool SelectKeyEntry(KeyValuePair<string, string> entry)
            {
                return entry.Key == MainTag;
            }
        }
    }
}
