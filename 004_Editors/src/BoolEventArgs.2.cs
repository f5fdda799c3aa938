/*
 * Event data carrying two flags: ViewChanged is fixed at construction, while TabClicked can still
 * be changed by handlers afterwards.
 */
using System;

namespace Editors
{
	public class BoolEventArgs : EventArgs
	{
		private bool _viewChanged;
		private bool _tabClicked;

		public bool ViewChanged
		{
			get
			{
				return _viewChanged;
			}
		}

		public bool TabClicked
		{
			get
			{
				return _tabClicked;
			}
			set
			{
				_tabClicked = value;
			}
		}

		/// <summary>
		/// Callers that pass only viewChanged get TabClicked false.
		/// </summary>
		public BoolEventArgs(bool viewChanged, bool tabClicked = false)
		{
			_viewChanged = viewChanged;
			_tabClicked = tabClicked;
		}
	}
}
