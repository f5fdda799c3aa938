using System.ComponentModel;

namespace ConfigSuite.AttributeHelper
{
    public enum UsageContextEnum
    {
        Alphabetical,
        Categorized,
        Both
    }

    public enum CategoryIndex
    {

        [Category("Misc."), DisplayName("Info.Tag_CategoryMisc")] Tag_CategoryMisc,
        [Category("Tag"), DisplayName("Info.Tag_CategoryTag")] Tag_CategoryTag,
        [Category("Alarm"), DisplayName("Info.Tag_CategoryAlarm")] Tag_CategoryAlarm,

        /// <summary>
        /// Resetting to 0 makes these members share values with the Tag members.
        /// Graphics_CategoryInfo equals Tag_CategoryMisc (0), Graphics_CategoryConfiguration equals
        /// Tag_CategoryTag (1), and Graphics_CategoryScript equals Tag_CategoryAlarm (2). Casts and
        /// switches cannot tell such pairs apart.
        /// </summary>
        [Category("Information"), DisplayName("Info.Graphics_CategoryInfo")] Graphics_CategoryInfo = 0,
        [Category("Configuration"), DisplayName("Info.Graphics_CategoryConfiguration")] Graphics_CategoryConfiguration,
        [Category("Script"), DisplayName("Info.Graphics_CategoryScript")] Graphics_CategoryScript,
        [Category("Appearance"), DisplayName("Info.Graphics_CategoryAppearance")] Graphics_CategoryAppearance,
        [Category("Brushes"), DisplayName("Info.Graphics_CategoryBrushes")] Graphics_CategoryBrushes,
        [Category("Hot Keys"), DisplayName("Info.Graphics_CategoryHotKey")] Graphics_CategoryHotKey,
        [Category("Security"), DisplayName("Info.Graphics_CategorySecurity")] Graphics_CategorySecurity,
        [Category("Layout"), DisplayName("Info.Graphics_CategoryLayout")] Graphics_CategoryLayout,
        [Category("Other"), DisplayName("Info.Graphics_CategoryOthers")] Graphics_CategoryOthers,
        [Category("Documentation"), DisplayName("Info.Graphics_CategoryDoc")] Graphics_CategoryDoc,

    }

}
