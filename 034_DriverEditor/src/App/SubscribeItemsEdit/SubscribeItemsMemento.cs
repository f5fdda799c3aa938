using DriverEditor;

namespace App.SubscribeItemsEdit
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

    #region Class SubscribeItemsMemento

    /// <summary>
    /// Restore the driver subscribe items
    /// </summary>
    internal class SubscribeItemsMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the old subscribe items
		/// </summary>
		private object oldSubscribeItems;

		/// <summary>
		/// The id of the element to restore
		/// </summary>
		private int objectId;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="objectId">The object id</param>
		/// <param name="subscribeItems">The subscribe items</param>
		public SubscribeItemsMemento(int objectId, string subscribeItems)
		{
			this.objectId = objectId;
			// Stored as object and cast back to string in Restore. The constructor only accepts a
			// string, so the cast cannot fail, and null comes back as null.
			this.oldSubscribeItems = subscribeItems;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver subscribe items
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The current value is captured first. Reading it after the assignment would make the
			// returned memento restore the same value again.
			SubscribeItemsMemento backup = new SubscribeItemsMemento(objectId, document.SubscribeItems);
			document.SubscribeItems = (string)oldSubscribeItems;
			return backup;
		}

		#endregion
	}

	#endregion
}
