using System;

namespace Kernel.Tag
{
    /// <summary>
    /// Names of the viewer tags that ViewerTagManager keeps in its viewer-tag sets: the ones the server raises events
    /// for (recipe membership, base-model date, millisecond) and the unit's static ones (name, number, title).
    /// </summary>
    public static class TagDefinition
    {
        public const string IS_PART_OF_RECIPE = "IsPartOfRecipe";
        public const string CURRENT_DATE_BASE_MODEL = "CurrentDateBaseModel";
        public const string CURRENT_MILLISECOND = "CurrentMillisecond";
        public const string UNIT_NAME = "UnitName";

        [Obsolete("The unit is named by UNIT_NAME and UNIT_TITLE.")]
        public const string UNIT_NUMBER = "UnitNumber";

        public const string UNIT_TITLE = "UnitTitle";
    }
}
