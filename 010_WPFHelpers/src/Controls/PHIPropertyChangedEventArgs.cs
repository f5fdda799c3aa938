/*
 * Carries a property-changed notification that also names a sub-property, the child object that
 * triggered it, and a change-kind string. All three are set once in the constructor and exposed
 * read-only.
 */
using System.ComponentModel;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace WPFHelpers.Controls
{
	public class PHIPropertyChangedEventArgs : PropertyChangedEventArgs
	{
		/// <summary>
		/// Values for the changedType argument. Consumers compare ChangedType against these
		/// strings, and the constructor defaults to Changed when the argument is omitted.
		/// </summary>
		public const string PROP_CHANGED_ADD= "Add";
		public const string PROP_CHANGED_REMOVE= "Remove";
		public const string PROP_CHANGED_CHANGED= "Changed";
		private string _subPropertyName;
		private object _childObject;
		private string _changedType;

		/// <param name="propertyName">The property that HAS changed</param>
		/// <param name="subPropertyName">The name of the <code>ChildObject</code></param>
		/// <param name="childObject">The object that causes the change event in the <code>subPropertyName</code></param>
		public PHIPropertyChangedEventArgs(string propertyName, string subPropertyName, object childObject,
			string changedType= PROP_CHANGED_CHANGED) : base(propertyName)
		{
			_subPropertyName = string.Empty;
			_changedType= string.Empty;
			// Arguments are stored as given, so a null subPropertyName or changedType reaches the
			// getters as null.
			_subPropertyName = subPropertyName;
			_childObject = childObject;
			_changedType = changedType;
		}

		public string SubPropertyName
		{
			get { return _subPropertyName; }
		}

		public object ChildObject
		{
			get { return _childObject; }
		}

		public string ChangedType
		{
			get { return _changedType; }
		}

	}

}
