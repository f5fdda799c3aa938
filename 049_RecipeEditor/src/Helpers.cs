/*
 * Converts a RecipeSaveMode to an integer index and back for WPF binding, with RPF as 0 and XML as
 * 1, and builds the view for a recipe document by wrapping a RecipeView in a RecipeDock.
 */
using Editors;
using System;
using System.Globalization;
using System.Windows.Data;

namespace RecipeEditor
{
    // Save mode converter for reading recipe save mode.
    public class SaveModeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            RecipeSaveMode mode;

            // The cast throws if value is null or not a RecipeSaveMode.
            mode = (RecipeSaveMode)value;

            if (mode == RecipeSaveMode.RPF)
            {
                return 0;
            }
            else if (mode == RecipeSaveMode.XML)
            {
                return 1;
            }
            // Any mode other than RPF or XML gives -1.
            return -1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index;
            index = (int)value;
            
            if(index == 0)
            {
                return RecipeSaveMode.RPF;
            }
            else if (index == 1)
            {
                return RecipeSaveMode.XML;
            }
            // Any other index, including -1, falls back to RPF.
            return RecipeSaveMode.RPF;
        }
    }

    public class RecipeViewFactory : IViewFactory
    {

        public IView Create(ref IDocument doc)
        {
            var dock = new DockableWindows.RecipeDock();
            // The `as` cast passes null to RecipeView when doc is not a RecipeDocument.
            var RecipeView = new RecipeView(doc as RecipeDocument);
            dock.SetContent(RecipeView);

            return dock;
        }

        public Type ViewType
        {
            get
            {
                // This reports the inner RecipeView type, although Create returns the dock.
                return typeof(RecipeView);
            }
        }
    }

   
}
