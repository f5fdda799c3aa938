using System.Collections.Generic;
using System.Windows;

namespace Editors.Controls
{
    /// <summary>
    /// The private state of the picker that TagPicker.StaticEvents.cs does not declare.
    /// </summary>
    public partial class TagPicker
    {
        // The message of the last failed validation; "" while the name is valid.
        private string errorMessage = "";
        // The name NameTag received before the control was loaded, applied on load.
        private string pendingNameTag = "";
        // Backs TagsExcludedTypesString.
        private string tagsExcludedTypesString;
        // Backs ScreenTagsDictionary: the screen tags of the active graphic, name to type.
        private Dictionary<string, string> screenTags;
        // Backs BlockedTagDocuments.
        private List<string> blockedTagDocuments;
        // Backs ButtonVisibility.
        private Visibility buttonVisibility;
        // Backs WasValidated, AcceptsScreenTag, AcceptsGenericTag, AcceptsConstants, AcceptsDynamicVector,
        // IsPasting, ValidateBeforeLoaded and IsMTV.
        private bool wasValidated;
        private bool acceptsScreenTag;
        private bool acceptsGenericTag;
        private bool acceptsConstants;
        private bool acceptsDynamicVector;
        private bool isPasting;
        private bool validateBeforeLoaded;
        private bool isMTV;
        // Whether ConfirmTagValidation still checks the name against the screen tags at its end.
        private bool validateScreenTag;
    }
}
