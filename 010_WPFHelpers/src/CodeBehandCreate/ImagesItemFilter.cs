/*
 * Filters a collection view by a text box's text, keeping items whose Title starts with that text
 * regardless of case; the constructor installs the predicate and hooks TextChanged, and each edit
 * caches the new text and refreshes the view.
 */
using System;
using System.Windows.Controls;
using System.ComponentModel;

namespace WPFHelpers.CodeBehandCreate;

internal class ImagesItemFilter
{
    string _filterText;
    TextBox _textBox;
    ICollectionView _view;

    public ImagesItemFilter(ICollectionView view, TextBox textBox)
    {
        _textBox = textBox;
        _view = view;
        _filterText = _textBox.Text;
        _view.Filter = Matches;
        _textBox.TextChanged += OnTextChanged;
    }

    bool Matches(object obj)
    {
        // Empty filter text shows every object, even ones that are not ImagesItem.
        if (string.IsNullOrEmpty(_filterText))
        {
            return true;
        }

        if (obj is not WPFHelpers.Controls.Images.ImagesItem item)
        {
            return false;
        }

        if (item.Title == null)
        {
            return false;
        }

        return item.Title.ToUpper().StartsWith(_filterText.ToUpper());
    }

    void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        _filterText = _textBox.Text;
        _view.Refresh();
    }
}
