namespace Kernel.Logic
{
    /// <summary>
    /// What a logical expression item refers to: a tag or a screen tag.
    /// </summary>
    public enum EnumLogicalExprItemReferenceType
    {
        Tag,

        ScreenTag
    }
}
