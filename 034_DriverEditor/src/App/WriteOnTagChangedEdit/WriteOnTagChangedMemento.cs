using DriverEditor;

namespace App.WriteOnTagChangedEdit
{
	#region Using Directives

	using Memento;
	using System.Collections;

	#endregion

	#region Class WriteOnTagChangedMemento

	/// <summary>
	/// Restore the WriteOnTagChangedInBlock flag of driver
	/// </summary>
	internal class WriteOnTagChangedMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the WriteOnTagChangedInBlock value
		/// </summary>
		private bool oldWriteOnTagChangedInBlock;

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
		/// <param name="writeOnTagChangedInBlock">The WriteOnTagChangedInBlock value</param>
		public WriteOnTagChangedMemento(int objectId, bool writeOnTagChangedInBlock)
		{
			// objectId must index a DriverDocument in the list passed to Restore, and that list
			// must still hold it at this position when Restore runs.
			this.objectId = objectId;
			oldWriteOnTagChangedInBlock = writeOnTagChangedInBlock;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver WriteOnTagChangedInBlock value
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The current flag is read before the assignment. If it already equals the stored
			// value, the same value is assigned again and a memento is still returned.
			WriteOnTagChangedMemento backup = new WriteOnTagChangedMemento(objectId, document.WriteOnTagChangedInBlock);
			document.WriteOnTagChangedInBlock = oldWriteOnTagChangedInBlock;
			return backup;
		}

		#endregion
	}

	#endregion
}
