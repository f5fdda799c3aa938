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
        private string NV892ZqZYtj = "";
        // Backs TagsExcludedTypesString.
        private string xKE92RbFDjg;
        // Backs ScreenTagsDictionary: the screen tags of the active graphic, name to type.
        private Dictionary<string, string> screenTags;
        // Backs BlockedTagDocuments.
        private List<string> VkV92TkoGve;
        // Backs ButtonVisibility.
        private Visibility Iat92VR0bXr;
        // Backs WasValidated, AcceptsScreenTag, AcceptsGenericTag, AcceptsConstants, AcceptsDynamicVector,
        // IsPasting, ValidateBeforeLoaded and IsMTV.
        private bool Cb392DkX6LO;
        private bool acceptsScreenTag;
        private bool acceptsGenericTag;
        private bool QMf92NRmpRW;
        private bool gje92f694ie;
        private bool e9D92AQ2mUa;
        private bool GR992ltABNh;
        private bool EhR92dLdQDN;
        // Whether ConfirmTagValidation still checks the name against the screen tags at its end.
        private bool validateScreenTag;
    }
}
