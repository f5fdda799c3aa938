/*
 * Holds one editable row of tag, item and action for a WPF list, and raises PropertyChanged on
 * each change so bound views refresh. Setting Error drives the warning properties, which are
 * recomputed on every read and re-announced only when the error switches between absent and
 * present. Clone copies the four values through the setters, and Dispose clears the stored
 * strings.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Editors.Controls
{
	public class TagsListItem : INotifyPropertyChanged, ICloneable, IDisposable
	{
		protected string _tag;
		protected string _item;
		protected TGAction _action;
		protected string _error;

		public event PropertyChangedEventHandler PropertyChanged;

		public bool HasError
		{
			get
			{
				return !string.IsNullOrEmpty(_error);
			}
		}

		public Visibility WarningVisible
		{
			get
			{
				return HasError ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Background for warning icon
		/// </summary>
		public Brush WarningBackground
		{
			get
			{
				return !HasError ? Brushes.Transparent : (Brush)new BrushConverter().ConvertFrom("#C0FFB2B2");
			}
		}

		/// <summary>
		/// Border for cells with error
		/// </summary>
		public Brush WarningBorder
		{
			get
			{
				return !HasError ? Brushes.Transparent : (Brush)new BrushConverter().ConvertFrom("#aaff0000");
			}
		}

		public string Error
		{
			get
			{
				return _error;
			}
			set
			{
				// Null means no error, and an empty string is stored as null, so going from "" to
				// null counts as no change of state.
				bool prevState = (_error == null);
				_error = (value == string.Empty) ? null : value;
				bool currenState = (_error == null);

				RaisePropertyChanged("Error");

				// The warning properties are announced only on a transition: setting "bad" then
				// "worse" raises Error twice but the three warning properties once.
				if (prevState != currenState)
				{
					RaisePropertyChanged("WarningBorder");
					RaisePropertyChanged("WarningBackground");
					RaisePropertyChanged("WarningVisible");
				}
			}
		}

		private void RaisePropertyChanged(string p)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(p));
		}

		public string Tag
		{
			get
			{
				return _tag != null ? _tag : "";
			}
			set
			{
				// A null value is ignored and the previous tag stays. A leading @ is stripped
				// before trimming, so " @x" keeps its @ and becomes "@x", while "@ x" becomes "x".
				if (value != null)
				{
					if (value.StartsWith(@"@"))
					{
						value = value.Substring(1);
					}
					value = value.Trim();
					_tag = value;
					RaisePropertyChanged("Tag");
				}
			}
		}

		public string Item
		{
			get
			{
				return _item != null ? _item : ""; ;
			}
			set
			{
				// A null value is ignored; any other value is trimmed before it is stored.
				if (value != null)
				{
					value = value.Trim();
					_item = value;
					RaisePropertyChanged("Item");
				}
			}
		}

		public TGAction Action
		{
			get
			{
				return _action;
			}
			set
			{
				_action = value;
				RaisePropertyChanged("Action");
			}
		}

		public bool IsEmpty
		{
			get
			{
				// Reads through the getters, which turn null into "", so a new item counts as
				// empty.
				return string.IsNullOrEmpty(Tag) && string.IsNullOrEmpty(Item);
			}
		}

		public override bool Equals(object obj)
		{
			TagsListItem otherItem = obj as TagsListItem;
			// Compares the normalized getter values, so a null field and an empty field are equal.
			return otherItem != null && Tag.Equals(otherItem.Tag) && Item.Equals(otherItem.Item) && Action.Equals(otherItem.Action);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		#region ICloneable Members

		public object Clone()
		{
			// Passing values through the setters trims them again. A null tag comes back from the
			// getter as "" and is stored as "".
			return new TagsListItem()
			{
				Tag = Tag,
				Item = Item,
				Action = Action,
				Error = Error
			};
		}

		#endregion ICloneable Members

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			// disposing is true only when called from Dispose(); once the strings are cleared, Tag
			// and Item read as "".
			if (!disposed)
			{
				if (disposing)
				{
					_tag = null;
					_item = null;
				}
			}
			disposed = true;
		}

		private bool disposed = false;

		#endregion IDisposable Members
	}
}
