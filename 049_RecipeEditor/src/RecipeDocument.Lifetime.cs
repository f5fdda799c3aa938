/*
 * Validates and tears down a recipe document. Validate runs the base check, then parses the save
 * and load trigger strings and, depending on typeIndex, the tag of each recipe item or each smart
 * item, adding a MessageData to the shared error list per problem and returning false if any was
 * found. The constructor seeds empty defaults, the static constructor loads shared token settings
 * once, and Dispose releases owned child objects before handing off to the base class.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using RecipeEditor.Objects.Properties;
using WPFHelpers.Collections;
using ConfigSuite.Configuration;

namespace RecipeEditor
{
    public partial class RecipeDocument : AbstractDocument, IReferencedObject
    {
        #region Public Methods

        /// <summary>
        /// The errors list is appended to, never cleared, so messages from the base class and from
        /// earlier calls stay in front of the ones added here.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool validated = base.Validate(ref errors, detailedValition);
            Paths.ReturnCompiledGroupName(FullName, base.Editor.DocDirectory);
            if (!string.IsNullOrEmpty(TriggerSave))
            {
                // The trigger is normalised to start with exactly one '@': every '@' is stripped,
                // then one is prefixed, so "@Line.Start" and "Line.Start" both become
                // "@Line.Start".
                TagEnumerator e = new TagEnumerator(string.Concat("@", TriggerSave.Replace('@'.ToString(), "")), null);
                while (e.MoveNext())
                {
                    if (e.Current == null)
                        continue;
                    KeyValuePair<EnumTagStringErrors, string> errorCode = e.Current.ErrorCode;
                    // Only tokens with an error code other than NoError are reported; null tokens
                    // are skipped, and one trigger can add several messages.
                    if (errorCode.Key == EnumTagStringErrors.NoError)
                        continue;
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), "Trigger Save", "Trigger Save"), FullNameDocument, GetEditorReference("TriggerSave")));
                    validated = false;
                }
                e.Dispose();
            }
            if (!string.IsNullOrEmpty(TriggerLoad))
            {
                TagEnumerator e = new TagEnumerator(string.Concat("@", TriggerLoad.Replace('@'.ToString(), "")), null);
                while (e.MoveNext())
                {
                    if (e.Current == null)
                        continue;
                    KeyValuePair<EnumTagStringErrors, string> errorCode = e.Current.ErrorCode;
                    if (errorCode.Key == EnumTagStringErrors.NoError)
                        continue;
                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", errorCode.Key, errorCode.Value), "Trigger Load", "Trigger Load"), FullNameDocument, GetEditorReference("TriggerLoad")));
                    validated = false;
                }
                e.Dispose();
            }
            // typeIndex picks what gets checked: 0 checks recipeItems, 1 checks SmartConfig items,
            // and any other value adds no item checks.
            if (typeIndex == 0)
            {
                foreach (RcpItem recipeItem in recipeItems)
                {
                    if (string.IsNullOrEmpty(recipeItem.TagName))
                        continue;
                    GeneralTagEnumerator generalTagEnumerator = new GeneralTagEnumerator(string.Concat("@", recipeItem.TagName.Replace('@'.ToString(), "")), null);
                    while (generalTagEnumerator.MoveNext())
                    {
                        // Each item tag is checked for existence through FindTag rather than
                        // through the token's own ErrorCode, so only tags that cannot be found are
                        // reported.
                        if (generalTagEnumerator.FindTag(generalTagEnumerator.Current) != null)
                            continue;
                        RecipeEditorReference reference = (RecipeEditorReference)GetEditorReference();
                        reference.Line = RecipeItems.IndexOf(recipeItem);
                        errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", generalTagEnumerator.Current.ErrorCode.Key, generalTagEnumerator.Current.ErrorCode.Value), string.Format("Item {0}", recipeItems.IndexOf(recipeItem) + 1), "Tag Name"), FullNameDocument, reference));
                        validated = false;
                    }
                    generalTagEnumerator.Dispose();
                }
            }
            else if (typeIndex == 1)
            {
                foreach (SmartItem item in SmartConfig.SmartItems)
                {
                    if (string.IsNullOrEmpty(item.Tag))
                        continue;
                    GeneralTagEnumerator generalTagEnumerator = new GeneralTagEnumerator(string.Concat("@", item.Tag.Replace('@'.ToString(), "")), null);
                    while (generalTagEnumerator.MoveNext())
                    {
                        if (generalTagEnumerator.FindTag(generalTagEnumerator.Current) != null)
                            continue;
                        validated = false;
                        string message = string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", generalTagEnumerator.Current.ErrorCode.Key, generalTagEnumerator.Current.ErrorCode.Value), string.Format("Item {0}", SmartConfig.SmartItems.IndexOf(item) + 1), "Tag");
                        // Smart items supply their own editor reference, so the message points at
                        // the item rather than at the document.
                        errors.Add(new MessageData(message, FullNameDocument, item.GetEditorReference()));
                    }
                    generalTagEnumerator.Dispose();
                }
            }
            return validated;
        }

        #endregion

        #region Constructor/Destructor

        // Initialize the class and the base class
        public RecipeDocument()
        {
            // Triggers start as empty strings so Validate skips their checks on a new document.
            recipeItems = new List<RcpItem>();
            recipePath = "";
            triggerSave = "";
            triggerLoad = "";
            isRelativePath = true;
            smartConfig = new SmartConfig(true);
        }

        /// <summary>
        /// Runs once for the type, so every instance shares the same token delimiters and symbol
        /// characters.
        /// </summary>
        static RecipeDocument()
        {
            TokenDelimiters = ConfigHelper.GetSmartRecipeSepTokens();
            SymbolChars = ConfigHelper.SmartRecipeTokens;
        }

        private void NotifyFillView()
        {
            // Save runs even when no fill handler is registered; the handler, if present, is
            // called only after Save returns.
            Save();
            if (fillHandler == null)
                return;
            fillHandler.Invoke(this);
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls a no-op, so children and the base class are
            // released at most once.
            if (disposed)
                return;

            if (disposing)
            {
                if (smartConfig != null)
                {
                    smartConfig.Dispose();
                    smartConfig = null;
                }

                if (recipeItems != null)
                {
                    // Each child is disposed, and its list slot nulled, before the list itself is
                    // dropped.
                    for (int i = 0; i < recipeItems.Count; i++)
                    {
                        recipeItems[i].Dispose();
                        recipeItems[i] = null;
                    }
                    recipeItems.Clear();
                    recipeItems = null;
                }

                if (itemCollection != null)
                {
                    for (int j = 0; j < itemCollection.Count; j++)
                    {
                        itemCollection[j].Dispose();
                        itemCollection[j] = null;
                    }
                    itemCollection.Clear();
                    itemCollection = null;
                }

                if (engineInfo != null)
                {
                    engineInfo.Dispose();
                    engineInfo = null;
                }

                recipePath = null;
                triggerLoad = null;
                triggerSave = null;
                saveSucceeded = null;
            }

            // The base class is disposed after this class's own fields, and the flag is set only
            // once the base call returns.
            base.Dispose(disposing);
            disposed = true;
        }
        #endregion
    }
}
