using DriverEditor;

namespace App.IpAddressEdit
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

	#region Class IpAddressMemento

	/// <summary>
	/// Restore the driver IP
	/// </summary>
	internal class IpAddressMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the old IP
		/// </summary>
		private object oldIp;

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
		/// <param name="ip">The IP string</param>
		public IpAddressMemento(int objectId, string ip)
		{
			this.objectId = objectId;
			this.oldIp = ip;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver IP
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			// The entry at objectId must be a DriverDocument. Another type throws
			// InvalidCastException, and an index outside the list throws
			// ArgumentOutOfRangeException.
			DriverDocument document = (DriverDocument)items[objectId];
			// The IP is captured before it is overwritten, so the returned memento holds the
			// replaced value and restoring it swaps back.
			IpAddressMemento backup = new IpAddressMemento(objectId, document.IP);
			document.IP = (string)oldIp;
			return backup;
		}

		#endregion
	}

	#endregion
}
