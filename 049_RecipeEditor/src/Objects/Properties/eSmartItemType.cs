namespace RecipeEditor.Objects.Properties
{
    /// <summary>
    /// The shape of the values a smart item takes from the recipe text (SmartItem.TypeIndex): one token, Quant1
    /// tokens along the line, Quant1 lines at the same token, or a grid of Quant1 tokens by Quant2 lines.
    /// </summary>
    public enum eSmartItemType
    {
        Token,
        Row,
        Column,
        Grid
    }
}
