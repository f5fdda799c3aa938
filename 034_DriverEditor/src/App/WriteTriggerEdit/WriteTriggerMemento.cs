using DriverEditor;

namespace App.WriteTriggerEdit
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

    #region Class WriteTriggerMemento

    /// <summary>
    /// Restore the driver write settings
    /// </summary>
    internal class WriteTriggerMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the old IsTriggerWrite
		/// </summary>
		private bool oldIsTriggerWrite;

		/// <summary>
		/// Stores the old TriggerWrite
		/// </summary>
		private object oldTriggerWrite;

		/// <summary>
		/// Stores the old IsTagChanged
		/// </summary>
		private bool oldIsTagChanged;

		/// <summary>
		/// Stores the old StatusWrite
		/// </summary>
		private object oldStatusWrite;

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
		/// <param name="isTriggerWrite">The IsTriggerWrite</param>
		/// <param name="triggerWrite">The TriggerWrite</param>
		/// <param name="isTagChanged">The IsTagChanged</param>
		/// <param name="statusWrite">The StatusWrite</param>
		public WriteTriggerMemento(int objectId, bool isTriggerWrite, string triggerWrite, bool isTagChanged, string statusWrite)
		{
			// All four write settings are kept, so one restore returns them as a group.
			this.objectId = objectId;
			oldIsTriggerWrite = isTriggerWrite;
			oldTriggerWrite = triggerWrite;
			oldIsTagChanged = isTagChanged;
			oldStatusWrite = statusWrite;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the driver write settings
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			DriverDocument document = (DriverDocument)items[objectId];
			// The arguments are positional. isTriggerWrite and isTagChanged are both bool, and
			// triggerWrite and statusWrite are both string, so a swapped pair compiles but
			// restores into the wrong setting.
			WriteTriggerMemento backup = new WriteTriggerMemento(objectId, document.IsTriggerWrite, document.TriggerWrite, document.IsTagChanged, document.StatusWrite);
			// The backup is built first, so it holds the values these four assignments replace.
			document.IsTriggerWrite = oldIsTriggerWrite;
			document.TriggerWrite = (string)oldTriggerWrite;
			document.IsTagChanged = oldIsTagChanged;
			document.StatusWrite = (string)oldStatusWrite;
			return backup;
		}

		#endregion
	}

	#endregion
}
