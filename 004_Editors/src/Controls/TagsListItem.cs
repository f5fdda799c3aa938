using System;
using System.ComponentModel;
#if !LINUX
using System.Windows;
using System.Windows.Media;
#endif

namespace Editors.Controls
{
    public class TagsListItem : INotifyPropertyChanged, ICloneable, IDisposable
    {
        protected string _tag;
        protected string _item;
        protected TGAction _action;
        protected string _error;

        public bool HasError => !string.IsNullOrEmpty(_error);
#if !LINUX
        public Visibility WarningVisible => (HasError) ? Visibility.Visible : Visibility.Collapsed;
        public Brush WarningBackground => (HasError) ? (Brush)new BrushConverter().ConvertFrom("#C0FFB2B2") : Brushes.Transparent;
        public Brush WarningBorder => (HasError) ? (Brush)new BrushConverter().ConvertFrom("#aaff0000") : Brushes.Transparent;
#endif

        public string Error
        {
            get => _error;
            set
            {
                // Empty text is stored as null, so HasError, prev and next all use one rule for
                // "no error".
                bool prev = _error == null;
                _error = (value==string.Empty) ? null : value;
                bool next = _error == null;

                Notify("Error");
                // The three warning properties change only when an error appears or clears, so
                // they are raised only then.
                if (prev != next)
                {
                    Notify("WarningBorder");
                    Notify("WarningBackground");
                    Notify("WarningVisible");
                }
            }
        }
        public string Tag
        {
            get => _tag ?? "";
            set
            {
                // A null value is ignored and the current tag is kept.
                if (value == null)
                    return;

                // One leading '@' is stripped before trimming, so "@ foo " becomes "foo", but "
                // @foo" keeps its '@'.
                if (value.StartsWith('@'.ToString()))
                    value = value.Substring(1);

                value = value.Trim();

                _tag = value;

                Notify("Tag");
            }
        }

        public string Item
        {
            get => _item ?? "";
            set
            {
                if (value == null)
                    return;

                value = value.Trim();

                _item = value;

                Notify("Item");
            }
        }

        public TGAction Action
        {
            get => _action;
            set
            {
                _action = value;
                Notify("Action");
            }
        }

        /// <summary>
        /// Uses the getters, so a null tag or item counts as empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(Tag) && string.IsNullOrEmpty(Item);

        #region Helper Functions

        private void Notify(string prop)
        {
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        // Support for Clone
        public object Clone()
        {
            // Values pass back through the setters, so they are normalized again.
            return new TagsListItem()
            {
                Tag = Tag,
                Item = Item,
                Action = Action,
                Error = Error
            };
        }

        public override bool Equals(object obj)
        {
            TagsListItem objAsPart = obj as TagsListItem;
            // Error is not part of equality, so two rows that differ only in their error are
            // equal.
            if (objAsPart == null) return false;
            else return Tag.Equals(objAsPart.Tag) && Item.Equals(objAsPart.Item) && Action.Equals(objAsPart.Action);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // After disposal the Tag and Item getters return "".
                if (disposing)
                {
                    // Take out the dynamic objects.
                    _tag = null;
                    _item = null;
                }

                disposedValue = true;
            }
        }
        private bool disposedValue = false;
    }
}
