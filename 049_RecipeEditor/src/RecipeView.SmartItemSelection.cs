/*
 * Keeps a recipe view's dock, property grid and smart item selection in step with user input and
 * the recipe type. Load, context-menu and mouse-down events all route to one helper that finds the
 * selected smart item and passes its index on. The dock mouse-down handler and TypeChange both
 * switch the property grid between the smart config and document properties, sharing the
 * isDocProps flag so a swap only happens when needed. A static method detaches handlers from the
 * shared datagrid-update delegate, and the init helpers rebind the tag grid so it always has at
 * least one row.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AvalonDock;
using Editors;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using WPFHelpers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using WPFHelpers.Utils;
using RecipeEditor.DockableWindows;
using RecipeEditor.Objects.Properties;

namespace RecipeEditor
{
    /// <summary>
    /// Interaction logic for RecipeView.xaml
    /// </summary>
    public partial class RecipeView : IView
    {
        #region Callbacks

        /// <summary>
        /// Unregister UpdateRecipeDatagrid handler
        /// </summary>
        /// <param name="handler">handler</param>
        public static void UnregisterUpdateRecipeDatagrid(UpdateRecipeDatagrid handler)
        {
            // An empty delegate is null, so returning here avoids calling GetInvocationList on it.
            if (recipeDatagridUpdater == null)
                return;
            var list = recipeDatagridUpdater.GetInvocationList();
            for (int i = 0; i < list.Length; i++)
            {
                // Matching compares only Method, not Target, so every subscriber using that method
                // is removed, whichever instance added it; the invocation list is a copy, so
                // removing inside the loop does not disturb it.
                if (list[i].Method == handler.Method) recipeDatagridUpdater -= (UpdateRecipeDatagrid) list[i];
            }
        }

        #endregion

        #region Events

        private void OnMouseDownActivateDock(object a, MouseButtonEventArgs e)
        {
            bool isSmartType = Settings.TypeIndex == 1;

            // With type index 1 and no smart subscriber, the click does nothing at all, not even
            // dock activation.
            if (isSmartType && SelectSmartPropertiesEvent == null)
                return;

            if (isSmartType && isDocProps)
            {
                // The smart config is raised only when the property grid is not already showing a
                // SmartConfig, so repeated clicks do not reselect it.
                if (!(Events.RaiseGetSelectedPGInstance() is SmartConfig))
                    SelectSmartPropertiesEvent(Settings.SmartConfig);
                return;
            }

            // Select the document in manager
            if (Parent is Grid)
            {
                var grid = (Grid) Parent;
                var dock = grid.Parent as RecipeDock;

                if (dock != null)
                {
                    dock.Activate();
                    dock.Manager.SelectDocument(dock);

                    // For type index 1 document properties are shown without touching isDocProps;
                    // otherwise the flag is set so TypeChange knows to swap back to smart
                    // properties.
                    if (isSmartType)
                    {
                        SelectDocPropertiesEvent?.Invoke();
                    }
                    else if (SelectDocPropertiesEvent != null)
                    {
                        SelectDocPropertiesEvent();
                        isDocProps = true;
                    }
                }
            }
        }

        private void OnLoadedSelectSmartItem(object a, RoutedEventArgs e)
        {
            SelectCurrentSmartItem();
        }

        private void OnContextMenuSelectSmartItem(object a, ContextMenuEventArgs e)
        {
            SelectCurrentSmartItem();
        }

        private void OnMouseDownSelectSmartItem(object a, MouseButtonEventArgs e)
        {
            SelectCurrentSmartItem();
        }

        private void SelectCurrentSmartItem()
        {
            // The selected smart item; with none, null is passed to IndexOf.
            var item =
                Settings.SmartConfig.SmartItems.FirstOrDefault(
                    x => x.IsSel);
            // Pending UI work is pumped before the index is reported.
            WPFHelper.DoEvents();
            // With no selected item, IndexOf(null) gives -1 unless the collection holds a null
            // entry.
            OnSelectSmartItem(Settings.SmartConfig.SmartItems.IndexOf(item));
        }

        #endregion

        /// <summary>
        /// Select the properties matching the recipe type and report a missing recipe file
        /// </summary>
        public void TypeChange()
        {
            if (Settings.TypeIndex == 1)
            {
                // Smart properties replace document properties only if those were showing, and the
                // flag is then cleared.
                if (SelectSmartPropertiesEvent != null && isDocProps)
                {
                    SelectSmartPropertiesEvent(Settings.SmartConfig);
                    isDocProps = false;
                }
            }
            else if (Parent is Grid && ((Grid) Parent).Parent is RecipeDock)
            {
                // Select the document in manager
                var dock = ((Grid) Parent).Parent as RecipeDock;
                dock.Activate();
                dock.Manager.SelectDocument(dock);

                if (SelectDocPropertiesEvent != null)
                {
                    SelectDocPropertiesEvent();
                    isDocProps = true;
                }
            }

            // The missing-file check runs for every type and is only logged at Info level.
            if (!File.Exists(Settings.Path.ToString())) //file not found
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.Recipe,
                    StringTable.RecipeDocument_ErrorFileNotFound);
            }
        }

        /// <summary>
        /// Validate datagrid and datagridcell
        /// </summary>
        public void ValidateRows()
        {
            for (int i = 0; i < RecipeItems.Count; i++)
            {
                // Each row flagged with an error has its first-column cell put into edit mode.
                if (RecipeItems[i].hasError)
                    BeginEditTag(WPFHelpers.MockHelper.Mock.GetCell(dgTags, i, 0));
            }
        }

        #region Init

        private void RefreshItemsFor(RecipeDocument doc)
        {
            RebuildRecipeItems(doc);
        }

        private void RebuildRecipeItems(RecipeDocument doc)
        {
            // Clearing ItemsSource first makes the grid rebind even though the same collection is
            // assigned again.
            dgTags.ItemsSource = null;

            // An empty list gets one blank RcpItem so the grid always has a row to edit.
            if (RecipeItems.Count < 1)
                RecipeItems.Add(new RcpItem());

            dgTags.ItemsSource = RecipeItems;
        }

        #endregion
    }
}
