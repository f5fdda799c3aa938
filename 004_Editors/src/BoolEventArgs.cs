/*
 * Event data carrying two flags: a view-changed flag fixed at construction, and a tab-clicked flag
 * that handlers can still change.
 */
using System;


namespace Editors
{
	public class BoolEventArgs : EventArgs
    {
		public bool ViewChanged
        {
            get { return _viewChanged; }
        }
		public bool TabClicked
        {
            get { return _tabClicked; }
            set { _tabClicked = value; }
        }

        #region private member variable

        private bool _viewChanged;
        private bool _tabClicked;

        #endregion


        #region constructor

		/// <summary>
		/// Omitting the second argument records no tab click.
		/// </summary>
		public BoolEventArgs(bool viewChanged, bool tabClicked = false)
        {
            _viewChanged = viewChanged;
            _tabClicked = tabClicked;
        }

        #endregion
    }
}
