using DriverEditor;

namespace App.PortEdit
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

    /// <summary>
    /// Restore the driver port
    /// </summary>
    internal class PortMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the port
		/// </summary>
		private int oldPort;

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
		/// <param name="port">The port</param>
		public PortMemento(int objectId, int port)
		{
			this.objectId = objectId;
			this.oldPort = port;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver Port
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The current port is read before assigning. Read after, the returned memento would
			// hold the restored value, and applying it would change nothing.
			PortMemento backup = new PortMemento(objectId, document.Port);
			document.Port = oldPort;
			// Restoring 502 over a current 503 returns a memento holding 503, so undo and redo
			// alternate between the two values.
			return backup;
		}

		#endregion
	}
}
