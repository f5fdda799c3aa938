/*
 * Loads a recipe file and writes its stored values into the runtime tags of this document's recipe
 * items. The path is resolved first, and may come from a tag. The file is then read in the format
 * chosen by SaveMode. Next, the items' dynamic vectors are cleared and the recipe's tag names are
 * looked up. Finally, each matching tag receives its item's value. The loadResult field starts as
 * true and becomes false when no recipe is read or a step throws, and errors are logged instead of
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using RecipeEditor.Utils;
using Editors;
using Kernel.Messages;
using ConfigSuite.Internationalization;

namespace RecipeEditor
{
    public partial class RecipeDocument : AbstractDocument, IReferencedObject
    {
        public void LoadRecipe()
        {
            // Loads from the document's own RecipePath.
            LoadRecipe(RecipePath);
        }

        public void LoadRecipe(string sPath)
        {   
            try
            {
                // A path starting with '@' names a tag, and that tag's string value becomes the
                // path. If no tag is found, the text stays as given.
                if (!string.IsNullOrEmpty(sPath) && sPath.StartsWith('@'.ToString()))
                {
                    ITag tag = TagManager.GetITag(sPath);

                    if (tag != null)
                        sPath = tag.Value.ValueString;
                }

                loadResult = true;    //Initially the load is considered successful

                // Relative paths are resolved against Folder and others against the project path.
                // An absolute sPath comes back unchanged from the Uri constructor. A base that is
                // not a valid URI throws, and the outer catch handles it.
                if (IsRelativePath)
                    sPath = new Uri(new Uri(Folder), sPath).LocalPath;
                else
                {
                    sPath = new Uri(new Uri(Paths.ProjectPath), sPath).LocalPath;
                }

                Recipe r;
                RecipeSaveMode mode = this.SaveMode;

                // RPF files go through LoadRecipe3 and XML files through LoadRecipe2. Any other
                // mode leaves r null, so the load fails.
                if (mode == RecipeSaveMode.RPF)
                {
                    r = LoadRecipe3(sPath);
                }
                else if (mode == RecipeSaveMode.XML)
                {
                    r = LoadRecipe2(sPath);
                }
                else
                {
                    r = null;
                }

                if (r == null)
                {
                    // This failure returns without logging anything.
                    loadResult = false;
                    return;
                }

                //First clear the dynamic vectors of the recipe items
                RefreshDynamicVectors();

                // Item tag names are looked up before values are written, so tags that are missing
                // or dummies get a chance to be found.
                ResolveItemTags(r);

                //List of all tags from all items of the recipe
                List<ITag> allRecipeTags = new List<ITag>();

                foreach (RcpItem rcpItem in this.RecipeItems)
                {
                    // One item name can yield several tags. Every one of them is collected, and
                    // each is written below.
                    allRecipeTags.AddRange(TagManager.GetAllITags(rcpItem.TagName, null));
                }

                List<ITag>.Enumerator listEnumerator = allRecipeTags.GetEnumerator();
                try
                {
                    
                    while (listEnumerator.MoveNext())
                    {
                        var t = listEnumerator.Current;

                        string tagName = t.Name.ValueString;
                        // Only the segment after the first '/' is compared. For example,
                        // "Group/Speed" becomes "Speed" and "A/B/C" becomes "B".
                        if (tagName.Contains('/'))
                            tagName = tagName.Split('/', StringSplitOptions.None)[1];

                        // The first recipe item with that name supplies the value. Tags with no
                        // matching item are left untouched.
                        RecipeItem recipeItem = r.Items.FirstOrDefault((RecipeItem x) => x.TagName == tagName);
                        if (recipeItem != null)
                        {
                            try
                            {
                                if (t != null)
                                {
                                    object value = recipeItem.Value;
                                    // DateTime values are stored as ticks. If the text parses as a
                                    // long, a DateTime is built from it. Otherwise the raw value
                                    // is passed on.
                                    if (t.Type == EnumTagType.DateTime && recipeItem.Value != null)
                                    {
                                        long ticks;
                                        if (long.TryParse(recipeItem.Value.ToString(), out ticks))
                                        {
                                            value = new DateTime(ticks);
                                        }
                                    }

                                    // The EngineInfo is created once and reused, but its Info is
                                    // reset to the document name before every write.
                                    if (this.engineInfo == null)
                                        this.engineInfo = new EngineInfo(RecipeUtil.RecipeEngine);

                                    this.engineInfo.Info = this.Name;
                                    t.SetValueWithEngineInfo(value, this.engineInfo);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failure on one tag marks the load as failed, yet the loop goes
                                // on with the remaining tags.
                                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), ex);
                                loadResult = false;
                            }
                        }
                    }

                }
                finally
                {

                    listEnumerator.Dispose();
                }

                // Runs once, after every value has been written.
                TagManager.SaveLateManagersList();                    

            }
            catch (Exception ex)
            {
                // Catches failures outside the per-tag writes, such as path resolution or file
                // reading, and marks the load failed.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), ex);
                loadResult = false;
            }
            
        }        

        /// <summary>
        /// Clears the dynamic vector bound to each item's tag name. Items with an empty name, or
        /// with no vector, are skipped.
        /// </summary>
        private void RefreshDynamicVectors()
        {
            foreach (RcpItem rcpItem in this.RecipeItems)
            {
                if (string.IsNullOrEmpty(rcpItem.TagName))
                    continue;

                DynamicVector v;
                v = TagManager.GetDynamicVector(rcpItem.TagName);
                if (v != null)
                {
                    v.Clear();
                }                   

            }
        }

        /// <summary>
        /// For each recipe item whose runtime tag is missing or a dummy, searches the name prefixed
        /// with '@' and asks a general enumerator to find the first match.
        /// </summary>
        private void ResolveItemTags(Recipe recipe)
        {
            if (recipe == null)
                return;

            foreach (RecipeItem e in recipe.Items)
            {
                TagEnumerator tagsEnumerator = null;
                // Any exception for one item is swallowed, so a bad name does not stop the
                // remaining items.
                try
                {
                    ITag tag = TagManager.GetRuntimeTagFromTagName(e.TagName) as ITag;

                    // Items whose tag already resolves to a real tag need no lookup.
                    if (tag != null && !TagManager.IsDummyTag(tag))
                        continue;

                    tagsEnumerator = new TagEnumerator(string.Format("{0}{1}", '@', e.TagName), null);

                    if (tagsEnumerator.MoveNext())
                    {
                        GeneralTagEnumerator generalEnumerator = new GeneralTagEnumerator(string.Format("{0}{1}", '@', e.TagName), null);
                        try
                        {
                            tag = generalEnumerator.FindTag(tagsEnumerator.Current, true, false) as ITag;
                        }
                        finally
                        {
                            generalEnumerator.Dispose();
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // The enumerator is disposed whether the lookup succeeded, found nothing or
                    // threw.
                    if (tagsEnumerator != null)
                        tagsEnumerator.Dispose();
                }
            }
        }
    }
}
