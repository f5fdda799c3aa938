using System;
using System.Collections.Generic;
using Kernel.Tag;

namespace RecipeEditor
{
    /// <summary>
    /// The values of a recipe as they are written to and read from its file (.rpf or .xml): one RecipeItem per
    /// atomic tag.
    /// </summary>
    [Serializable]
    public class Recipe
    {
        public List<RecipeItem> Items { get; set; } = new List<RecipeItem>();

        /// <summary>
        /// Adds one item per atomic tag of the given tag (itself, or the elements and members of a vector or
        /// structure), named as the tag is named inside its tag file and holding its current value.
        /// </summary>
        public void AddItems(object tag)
        {
            foreach (ITag atomic in TagManager.GetAllITags(tag, null))
            {
                string name = atomic.Name.ValueString;
                if (name.Contains('/'))
                    name = name.Split('/')[1];

                object value = atomic.Value.Value;
                // DATETIME values are stored as tick counts (RecipeDocument.LoadRecipe turns them back).
                if (value is DateTime date)
                    value = date.Ticks;

                Items.Add(new RecipeItem { TagName = name, Value = value });
            }
        }
    }
}
