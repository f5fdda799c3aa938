using DriverEditor;

namespace App.TimeoutEdit
{
	#region Using Directives

	using Memento;
	using System.Collections;

	#endregion

	#region Class TimeoutMemento

	/// <summary>
	/// Restore the driver timeout
	/// </summary>
	internal class TimeoutMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the old timeout
		/// </summary>
		private int oldTimeout;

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
		/// <param name="timeout">The timeout</param>
		public TimeoutMemento(int objectId, int timeout)
		{
			// objectId indexes the list given to Restore, so that list must still hold the same
			// DriverDocument at this position.
			this.objectId = objectId;
			oldTimeout = timeout;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver timeout
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The snapshot is taken before the assignment. Restoring 1000 over a current 3000
			// returns a memento holding 3000, and restoring that brings 3000 back.
			TimeoutMemento backup = new TimeoutMemento(objectId, document.Timeout);
			document.Timeout = oldTimeout;
			return backup;
		}

		#endregion
	}

	#endregion
}
