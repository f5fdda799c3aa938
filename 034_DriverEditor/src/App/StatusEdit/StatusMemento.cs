using DriverEditor;

namespace App.StatusEdit
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

    #region Class StatusMemento

    /// <summary>
    /// Restore the driver status
    /// </summary>
    internal class StatusMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the old status
		/// </summary>
		private object oldStatus;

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
		/// <param name="status">The status</param>
		public StatusMemento(int objectId, string status)
		{
			this.objectId = objectId;
			// Kept as object; Restore casts it back to string, which succeeds because only a
			// string or null can arrive here.
			oldStatus = status;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver status
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The status is taken before the assignment, so the returned memento holds the status
			// being replaced and restoring it reverses this restore.
			StatusMemento backup = new StatusMemento(objectId, document.Status);
			document.Status = (string)oldStatus;
			return backup;
		}

		#endregion
	}

	#endregion
}
