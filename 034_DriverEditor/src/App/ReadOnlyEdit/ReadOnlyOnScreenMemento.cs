using DriverEditor;

namespace App.ReadOnlyEdit
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

    /// <summary>
    /// Restore the driver readonly on screen
    /// </summary>
    internal class ReadOnlyOnScreenMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the value
		/// </summary>
		private bool oldReadOnlyOnScreen;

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
		/// <param name="readOnlyOnScreen">The read only on screen value</param>
		public ReadOnlyOnScreenMemento(int objectId, bool readOnlyOnScreen)
		{
			// The entry at this index must be a DriverDocument when Restore runs.
			this.objectId = objectId;
			oldReadOnlyOnScreen = readOnlyOnScreen;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver read only on screen
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The current flag is captured before it is overwritten. Restoring false over true
			// returns a memento holding true, so applying the mementos in turn alternates between
			// the two states.
			ReadOnlyOnScreenMemento backup = new ReadOnlyOnScreenMemento(objectId, document.ReadOnlyOnScreen);
			document.ReadOnlyOnScreen = oldReadOnlyOnScreen;
			return backup;
		}

		#endregion
	}
}
