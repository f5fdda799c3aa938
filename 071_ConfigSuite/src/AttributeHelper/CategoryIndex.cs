/*
 * Defines enums whose CategoryIndex members each carry a Category attribute holding a display
 * group name and a Description attribute holding a key string rather than prose text. Tag_ members
 * and Graphics_ members form two groups inside one enum.
 */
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

        [Category("Misc."), Description("Info.Tag_CategoryMisc")] Tag_CategoryMisc,
        [Category("Tag"), Description("Info.Tag_CategoryTag")] Tag_CategoryTag,
        [Category("Alarm"), Description("Info.Tag_CategoryAlarm")] Tag_CategoryAlarm,

        /// <summary>
        /// Setting this back to 0 restarts numbering, so Tag_CategoryMisc and Graphics_CategoryInfo
        /// share 0, Tag_CategoryTag and Graphics_CategoryConfiguration share 1, and
        /// Tag_CategoryAlarm and Graphics_CategoryScript share 2; casts and equality checks cannot
        /// tell such pairs apart.
        /// </summary>
        [Category("Information"), Description("Info.Graphics_CategoryInfo")] Graphics_CategoryInfo = 0,
        [Category("Configuration"), Description("Info.Graphics_CategoryConfiguration")] Graphics_CategoryConfiguration,
        [Category("Script"), Description("Info.Graphics_CategoryScript")] Graphics_CategoryScript,
        [Category("Appearance"), Description("Info.Graphics_CategoryAppearance")] Graphics_CategoryAppearance,
        [Category("Brushes"), Description("Info.Graphics_CategoryBrushes")] Graphics_CategoryBrushes,
        [Category("Hot Keys"), Description("Info.Graphics_CategoryHotKey")] Graphics_CategoryHotKey,
        [Category("Security"), Description("Info.Graphics_CategorySecurity")] Graphics_CategorySecurity,
        [Category("Layout"), Description("Info.Graphics_CategoryLayout")] Graphics_CategoryLayout,
        [Category("Other"), Description("Info.Graphics_CategoryOthers")] Graphics_CategoryOthers,
        [Category("Documentation"), Description("Info.Graphics_CategoryDoc")] Graphics_CategoryDoc,

    }

}
