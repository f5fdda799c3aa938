/*
 * Builds the language grid's rows and columns from the document. LoadGridItems groups every
 * non-empty item key with its values across all languages, hands each group to AddOrUpdateRow,
 * then sorts the rows, replaces the row collection and binds it to gridLanguages.
 * AddLanguageColumns and CreateLanguageColumn add one template column per language, bound by
 * position into each row's Languages list, so column order must follow the document's language
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Imaging;

using Editors;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace LanguageEditor
{
    public partial class LanguageView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        #region Private functions

        void LoadGridItems(bool columnsFixed)
        {
            //instantiate dictionary of keys
            var keys = new Dictionary<string, List<string>>();
            List<string> keyItems;

            foreach (Language fix in languageDocument.Languages)
            {
                foreach (var item in fix.Items)
                {
                    // Items with a null or empty key are skipped and never produce a row.
                    if (string.IsNullOrEmpty(item.Key))
                        continue;

                    // The first sighting of a key creates its list and later sightings reuse it.
                    // For example, if English and German both define "Save", keys["Save"] holds
                    // the English value and then the German one. A language without the key adds
                    // nothing to that list.
                    if (!keys.ContainsKey(item.Key))
                    {
                        keyItems = new List<string>();
                        keys[item.Key] = keyItems;
                    }
                    else
                        keyItems = keys[item.Key];

                    keyItems.Add(item.Value);
                }
            }

            //loop keys and add language items data
            foreach (var datagridItem in keys)
            {
                AddOrUpdateRow(datagridItem.Key, datagridItem.Value, columnsFixed);
            
            }

            // The current rows are copied and the copy is sorted with CompareItems, so the
            // collection the grid is showing is not reordered in place.
            var sortedData = new List<LanguagesDataGridItem>(gridItems.AsEnumerable());


            sortedData.Sort(LanguagesDataGridItem.CompareItems);

            gridItems = new RENRIVANObservableCollectionWpf<LanguagesDataGridItem>(sortedData);

            // OnLanguagesLoaded runs only when the document has at least one language.
            if (languageDocument.Languages.Count > 0)
                OnLanguagesLoaded();

            // The grid must be rebound here because gridItems now refers to a new collection.
            gridLanguages.ItemsSource = gridItems;

        }

        /// <summary>
        /// Keeps the blank input row for a new key at the end of the loaded rows.
        /// </summary>
        void OnLanguagesLoaded()
        {
            EnsureEmptyRow();
        }

        /// <summary>
        /// Reloads the rows from the document once its first language exists.
        /// </summary>
        void RebuildGrid()
        {
            LoadGridItems(false);
        }

        /// <summary>
        /// Adds necessary columns to the datagrid
        /// </summary>
        void AddLanguageColumns()
        {
            // The counter starts at 0 and becomes the index used in the cell bindings and in the
            // edit icon's Tag.
            var i = 0;
            foreach (Language lang in languageDocument.Languages)
            {
                //language header
                CreateLanguageColumn(i, lang.Name);

                i++;
            }

        }


        /// <summary>
        /// Adds a column for a particular language
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        void CreateLanguageColumn(int index, string name)
        {

            //set the data grid header and column content

            //create a template column
            var col = new DataGridTemplateColumn();
            col.Width = 250;

            //create header
            var sp = new StackPanel();
            sp.MouseDown += SelectColumnCells;

            sp.Orientation = Orientation.Horizontal;
            sp.VerticalAlignment = VerticalAlignment.Center;

            //Label
            var lbl = new Label();
            lbl.Content = name;

            sp.Children.Add(lbl);

            //Edit Image
            var img = new Image();
            img.PreviewMouseDown += EditLanguage;
            img.Height = 15;
            img.Width = 15;
            img.Source = new BitmapImage(new Uri("pack://application:,,,/Suite;component/images/EditIcon.ico"));
            // The Tag carries the language's position so EditLanguage can tell which column's icon
            // was pressed.
            img.Tag = index;

            sp.Children.Add(img);


            col.Header = sp;

            //set the style
            var headerStyle = new Style(typeof(DataGridColumnHeader));

            //needed to cancel the default event from the dataHeader
            var es = new EventSetter(Button.ClickEvent, new RoutedEventHandler(SelectColumnCells));
            headerStyle.Setters.Add(es);

            col.HeaderStyle = headerStyle;

            // Inserting at Count - 1 keeps the existing last column at the end, which requires the
            // grid to already have at least one column.
            gridLanguages.Columns.Insert(gridLanguages.Columns.Count - 1, col);


            //create the data template with bindings

            var text = new FrameworkElementFactory(typeof(PhiTextBox));

            // For index 2 the path is "Languages[2].Value". TwoWay with PropertyChanged writes
            // every keystroke back to the row's item.
            var binding1 = new Binding(string.Concat("Languages[", index.ToString(), "].Value"));
            binding1.Mode = BindingMode.TwoWay;
            binding1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            text.SetValue(PhiTextBox.ValorProperty, binding1);
            text.SetValue(FrameworkElement.MarginProperty, new Thickness(5, 0, 5, 0));
            text.SetValue(PhiTextBox.OverrideAcceptsReturnProperty, true);

            // Only the first language's column binds its border colour and thickness to the item.
            if (index == 0)
            {
                var border1 = new Binding(string.Concat("Languages[", index.ToString(), "].ItemBorderColor"));
                border1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;


                text.SetValue(Control.BorderBrushProperty, border1);

                var border2 = new Binding(string.Concat("Languages[", index.ToString(), "].ItemBorderThickness"));
                border2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

                text.SetValue(Control.BorderThicknessProperty, border2);

            }


            // The factory serves as the template's visual tree, so each cell gets its own
            // PhiTextBox with these bindings.
            col.CellTemplate = new DataTemplate();
            col.CellTemplate.VisualTree = text;
        }
        #endregion
      
    }
}
