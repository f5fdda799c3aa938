namespace RecipeEditor
{
    /// <summary>
    /// File format of a recipe's values (RecipeDocument.SaveMode): RPF, the default, a text file with one
    /// "TagName=Value" line per tag; XML, the Recipe serialized by XmlSerializer.
    /// </summary>
    public enum RecipeSaveMode
    {
        RPF = 0,
        XML = 1
    }
}
