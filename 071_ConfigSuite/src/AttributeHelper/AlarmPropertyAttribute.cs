using System.ComponentModel;

namespace ConfigSuite.AttributeHelper
{
    /// <summary>
    /// At most one per property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class AlarmPropertyAttribute : Attribute
    {
        private readonly string _group;
        private readonly bool _isNumeric;
        private readonly bool _isBoolean;
        private readonly string _enabledBy;
        private readonly bool _isConversionRequired;

        // Constructor allows you to set optional parameters IsNumeric and IsBoolean
        public AlarmPropertyAttribute(string group, bool isNumeric = false, bool isBoolean = false, 
            string enabledBy = null, bool isConversionRequired = true)
        {
            _group = group;
            _isNumeric = isNumeric;
            _isBoolean = isBoolean;
            _enabledBy = enabledBy;
            // Defaults to true, so conversion must be turned off explicitly.
            _isConversionRequired = isConversionRequired;   
        }

        // Getters for the group, IsNumeric, and IsBoolean values
        public string Group => _group;
        public bool IsNumeric => _isNumeric;
        public bool IsBoolean => _isBoolean;
        public string EnabledBy => _enabledBy;
        public bool IsConversionRequired => _isConversionRequired;
    }


    /// <summary>
    /// These have only parameterless constructors, so each takes its base attribute's default
    /// value.
    /// </summary>
    public class AttributeCategory : CategoryAttribute
    {
        /// <summary>
        /// The argument is a StringTable key; the category shows its text (the key when none).
        /// </summary>
        public AttributeCategory(string category) : base(category)
        {
        }

        protected override string GetLocalizedString(string value)
        {
            return Internationalization.StringTable.ResourceManager.GetString(value) ?? base.GetLocalizedString(value);
        }
    }

    public class AttributeDescription : DescriptionAttribute
    {
        /// <summary>
        /// The argument is a StringTable key, resolved when Description is read.
        /// </summary>
        public AttributeDescription(string description) : base(description)
        {
        }

        public override string Description => Internationalization.StringTable.ResourceManager.GetString(DescriptionValue) ?? DescriptionValue;
    }

    public class AttributeDisplayName : DisplayNameAttribute
    {
        /// <summary>
        /// The argument is a StringTable key, resolved when DisplayName is read.
        /// </summary>
        public AttributeDisplayName(string displayName) : base(displayName)
        {
        }

        public override string DisplayName => Internationalization.StringTable.ResourceManager.GetString(DisplayNameValue) ?? DisplayNameValue;
    }

    /// <summary>
    /// Has no AttributeUsage, so the framework defaults apply: any target, one per element,
    /// inherited.
    /// </summary>
    public class AttributeTooltip : Attribute
    {
        private string description;

        /// <summary>
        ///  Constructor for the AttributeTooltip class.
        /// </summary>
        public AttributeTooltip(string description)
        {
            // Looked up when the attribute is instantiated, under the UI culture current at that
            // moment. A missing key gives a null tooltip, and a non-string resource throws
            // InvalidCastException.
            this.description = (string)Internationalization.StringTable.ResourceManager.GetObject(description);
        }

        public string Tooltip => description;
    }
}
