/*
 * Carries a property-changing notification, raised before a change happens, that also names a
 * sub-property, the child object involved and a kind string. All three are set once in the
 * constructor and only read afterwards.
 */
using System.ComponentModel;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace WPFHelpers.Controls
{
	public class PHIPropertyChangingEventArgs : PropertyChangingEventArgs
	{
		public const string PROP_CHANGING_ADD= "Add";
		public const string PROP_CHANGING_REMOVE= "Remove";
		/// <summary>
		/// Holds "Changed", the same text as PHIPropertyChangedEventArgs.PROP_CHANGED_CHANGED, so
		/// the default ChangingType compares equal to either constant.
		/// </summary>
		public const string PROP_CHANGING_CHANGING= "Changed";

		private string _subPropertyName;
		private object _childObject;
		private string _changingType;

		/// <param name="propertyName">The property that HAS changed</param>
		/// <param name="subPropertyName">The name of the <code>ChildObject</code></param>
		/// <param name="childObject">The object that causes the change event in the <code>subPropertyName</code></param>
		public PHIPropertyChangingEventArgs(string propertyName, string subPropertyName, object childObject, 
			string changingType= PROP_CHANGING_CHANGING) : base(propertyName)
		{
			_subPropertyName = string.Empty;
			_changingType= string.Empty;
			// Stored as given, so a null argument reaches the getters as null.
			_subPropertyName = subPropertyName;
			_childObject = childObject;
			_changingType = changingType;
		}

		public string SubPropertyName
		{
			get { return _subPropertyName; }
		}

		public object ChildObject
		{
			get { return _childObject; }
		}

		public string ChangingType
		{
			get { return _changingType; }
		}

	}

}
