using DriverEditor;

namespace App.ReadTriggerEdit
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

    #region Class ReadTriggerMemento

    /// <summary>
    /// Restore the driver read settings
    /// </summary>
    internal class ReadTriggerMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the old IsTriggerRead
		/// </summary>
		private bool oldIsTriggerRead;

		/// <summary>
		/// Stores the old TriggerRead
		/// </summary>
		private object oldTriggerRead;

		/// <summary>
		/// Stores the old IsRefreshTimeRead
		/// </summary>
		private bool oldIsRefreshTimeRead;

		/// <summary>
		/// Stores the old RefreshTime
		/// </summary>
		private int oldRefreshTime;

		/// <summary>
		/// Stores the old IsFirstReadDelayed
		/// </summary>
		private bool oldIsFirstReadDelayed;

		/// <summary>
		/// Stores the old FirstReadDelay
		/// </summary>
		private int oldFirstReadDelay;

		/// <summary>
		/// Stores the old StatusRead
		/// </summary>
		private object oldStatusRead;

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
		/// <param name="isTriggerRead">The IsTriggerRead</param>
		/// <param name="triggerRead">The TriggerRead</param>
		/// <param name="isRefreshTimeRead">The IsRefreshTimeRead</param>
		/// <param name="refreshTime">The RefreshTime</param>
		/// <param name="isFirstReadDelayed">The IsFirstReadDelayed</param>
		/// <param name="firstReadDelay">The FirstReadDelay</param>
		/// <param name="statusRead">The status read</param>
		public ReadTriggerMemento(int objectId, bool isTriggerRead, string triggerRead, bool isRefreshTimeRead, int refreshTime, bool isFirstReadDelayed, int firstReadDelay, string statusRead)
		{
			// All seven read settings are kept together, so one restore returns the whole group,
			// with each enable flag alongside its value.
			this.objectId = objectId;
			this.oldIsTriggerRead = isTriggerRead;
			this.oldTriggerRead = triggerRead;
			this.oldIsRefreshTimeRead = isRefreshTimeRead;
			this.oldRefreshTime = refreshTime;
			this.oldIsFirstReadDelayed = isFirstReadDelayed;
			this.oldFirstReadDelay = firstReadDelay;
			this.oldStatusRead = statusRead;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver read settings
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The arguments are positional, and neighbours share types: the three flags are bool,
			// refresh time and first read delay are int, and trigger and status are string. A
			// swapped pair still compiles, so keep this order matching the constructor.
			ReadTriggerMemento backup = new ReadTriggerMemento(
			  objectId,
			  document.IsTriggerRead,
			  document.TriggerRead,
			  document.IsRefreshTimeRead,
			  document.RefreshTime,
			  document.IsFirstReadDelayed,
			  document.FirstReadDelay,
			  document.StatusRead);

			// The backup already holds every current value, so the assignments below cannot affect
			// it.
			document.IsTriggerRead = oldIsTriggerRead;
			document.TriggerRead = (string)oldTriggerRead;
			document.IsRefreshTimeRead = oldIsRefreshTimeRead;
			document.RefreshTime = oldRefreshTime;
			document.IsFirstReadDelayed = oldIsFirstReadDelayed;
			document.FirstReadDelay = oldFirstReadDelay;
			document.StatusRead = (string)oldStatusRead;

			return backup;
		}
		#endregion
	}

	#endregion
}
