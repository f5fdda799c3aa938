using Editors.Controls;

namespace App.ExpressionBinding
{
    #region Using Directives

    using System.Collections;
    using Memento;

    #endregion

    #region Class BcExpressionMemento

    /// <summary>
    /// Restore the BoolControl boolean expression
    /// </summary>
    internal class BcExpressionMemento : StateSnapshots.ArrayListMemento
	{
		#region Var

		/// <summary>
		/// Stores the old expression
		/// </summary>
		private object oldExpression;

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
		/// <param name="expression">The expression string</param>
		public BcExpressionMemento(int objectId, object expression)
		{
			// objectId is a position in the list passed to Restore, not an identifier to search
			// for, and the entry there must be a BoolControl.
			this.objectId = objectId;
			// Stored as object, but Restore casts it back to string, so only a string or null may
			// be passed in.
			this.oldExpression = expression;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Restores the BoolControle expression
		/// </summary>
		/// <param name="items">The arraylist of objects</param>
		/// <returns>The previous item</returns>
		public override IMemento<ArrayList> Restore(ArrayList items)
		{
			// Get the BoolControl item to restore
			BoolControl control = (BoolControl)items[objectId];

			// Create new memento
			BcExpressionMemento backup = new BcExpressionMemento(objectId, control.BCExpression);

			// Restore the value
			control.BCExpression = (string)oldExpression;

			// Return a backup of the previous configuration
			return backup;

		}
		#endregion
	}

	#endregion
}
