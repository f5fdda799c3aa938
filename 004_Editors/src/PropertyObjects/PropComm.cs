/*
 * Property containers that let editors show and change a tag's communication URI and pick a server
 * type from a list. PropComm seeds a working list of server type names in its constructor. Each
 * read of ValidServerTypes then adjusts that list for the tag's kind and for whether PI is
 * installed, and appends key/display pairs to a collection that persists between reads.
 * PropCommDynamic uses a fixed list and rebuilds its pairs on every read. Both classes skip
 * duplicate pairs through KeyValuePairComparer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Tag;

namespace Editors.PropertyObjects
{
	public class PropComm : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, which makes ValidServerTypes
		/// return the stored collection unchanged.
		/// </summary>
		private ITagComm tag;
		/// <summary>
		/// Working list of server type names that the ValidServerTypes getter adds to and removes
		/// from before it turns them into display pairs.
		/// </summary>
		private ObservableCollection<string> _tmpServerTypes;
		private Visibility _isVisible;

		/// <summary>
		/// Pairs of server type name and display text; PropComm only appends to this, so a pair
		/// stays even after its name leaves the working list.
		/// </summary>
		private ObservableCollection<KeyValuePair<string, string>> validServerTypes;
		private string commUri;
		private bool isCommonPropertyEqual = true;
		private bool isSampleProperty;

		public PropComm()
		{
			_tmpServerTypes = new ObservableCollection<string>();
			validServerTypes = new ObservableCollection<KeyValuePair<string, string>>();
			commUri = "";
			isCommonPropertyEqual = true;
		}

		/// <summary>
		/// Seeds the list with Unstructured and None, plus the tag's current server when it is not
		/// Unstructured; a server of "OPC" gives [Unstructured, None, OPC], while a server of
		/// "None" puts None in the list twice.
		/// </summary>
		public PropComm(ITagComm tag)
		{
			_tmpServerTypes = new ObservableCollection<string>();
			validServerTypes = new ObservableCollection<KeyValuePair<string, string>>();
			commUri = "";
			isCommonPropertyEqual = true;

			this.tag = tag;

            commUri = tag.Comm.ValueString;

            _tmpServerTypes.Add(ServerType.Unstructured.ToString());
            _tmpServerTypes.Add(ServerType.None.ToString());

            if (tag.CommUri.Server != ServerType.Unstructured.ToString())
                _tmpServerTypes.Add(tag.CommUri.Server);
		}

		public ITagComm Tag
		{
			get { return tag; }
			// Refreshes the cached URI text from the new tag without raising change notifications.
			set
			{
				tag = value;
				commUri = tag.Comm.ValueString;
			}
		}

		public bool IsTagManager
		{
			get { return tag is TagManager; }
		}

		public string CommUri
		{
			get
			{
				return commUri;
			}
			set
			{
				if (commUri == value)
					return;

				// Outside undo/redo the change is wrapped in SetChanging/SetChanged so it can be
				// recorded and announced; during undo/redo the field is set silently.
				if (!InUndoRedo)
				{
					SetChanging("CommUri");

					commUri = value;

					SetChanged("CommUri");
				}
				else
				{
					commUri = value;
				}
			}
		}

		public Visibility IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				_isVisible = value;
				SetChanged("IsVisible");
			}
		}


		public ObservableCollection<KeyValuePair<string, string>> ValidServerTypes
		{
			get
			{
				if (tag == null)
					return validServerTypes;

				// A scratch copy of the tag's URI, read only for its Server and disposed before
				// the getter returns.
				ICommURI uri = new CommURI("");
				uri.Server = Tag.CommUri.Server;
				uri.Group = Tag.CommUri.Group;
				uri.Item = Tag.CommUri.Item;

                if (tag is ITagNumeric)
				{
					// Numeric tags offer None. It is appended when it is missing and the list size
					// differs from the number of ServerType members.
					if (_tmpServerTypes.Count != Enum.GetValues(typeof (ServerType)).Length && !_tmpServerTypes.Contains(ServerType.None.ToString()))
					{
						_tmpServerTypes.Add(ServerType.None.ToString());
					}
				}
                else
                {
                    // Non-numeric tags drop None from the list; if the tag's server is still None,
                    // its URI is reset to a new empty CommURI, so reading this property can change
                    // the tag.
                    if (_tmpServerTypes.Count != Enum.GetValues(typeof(ServerType)).Length - 1)
                    {
                        int removeIndex = _tmpServerTypes.IndexOf(ServerType.None.ToString());
                        if (removeIndex != -1)
                        {
                            _tmpServerTypes.RemoveAt(removeIndex);
                        }

                        if (uri.Server == ServerType.None.ToString())
                        {
                            if (tag is ITag)
                            {
                                using (ICommURI defaultUri = new CommURI(""))
                                {
                                    ((ITag)tag).Comm.Value = defaultUri.Uri;
                                }
                            }
                            else if (tag is DynamicVector)
                            {
                                ((DynamicVector)tag).CommUri = new CommURI("");
                            }
                        }
                    }
                }



				// PI ausfiltern wenn nicht vorhanden
				if (_tmpServerTypes.Contains(ServerType.PI.ToString()) && !ConfigHelper.HasPIInstalled)
				{
					// Removes PI when ConfigHelper reports it is not installed; the guard above
					// ensures IndexOf does not return -1 here.
					_tmpServerTypes.RemoveAt(_tmpServerTypes.IndexOf(ServerType.PI.ToString()));
				}

				foreach (string type in _tmpServerTypes)
				{
					// The key is the enum name; only None gets the localized display text, and
					// every other type shows its own name.
					KeyValuePair<string, string> pair = new KeyValuePair<string, string>(type, type == ServerType.None.ToString() ? StringTable.Communication_None : type);

					if (!validServerTypes.Contains(pair, new KeyValuePairComparer()))
					{
						validServerTypes.Add(pair);
					}
				}

				uri.Dispose();
				uri = null;
				return validServerTypes;
			}
			set
			{
				validServerTypes = value;
			}
		}

        public Dictionary<string, List<string>> Groups
        {
            get
            {
                Dictionary<string, List<string>> list = new Dictionary<string, List<string>>();
                // Builds a new dictionary on each read; Dictionary.Add throws ArgumentException if
                // two supported editors share a ComboName.
                foreach (IEditor editor in AbstractEditor.SupportedServers)
                {
                    list.Add(editor.ComboName, editor.Groups.ToList<string>());
                }
                return list;
            }
            // Assignments are ignored; the value always comes from
            // AbstractEditor.SupportedServers.
            set
            {
            }
        }

		public object Clone()
		{
			// Creates the runtime type through its parameterless constructor, so the clone has no
			// tag and no CommUri; because its tag is null, its ValidServerTypes returns its own
			// stored collection, to which the pairs are appended.
			object clone = Activator.CreateInstance(this.GetType());
			((PropComm)clone).IsVisible = IsVisible;

            foreach (KeyValuePair<string, string> valid in ValidServerTypes)
			{
                ((PropComm)clone).ValidServerTypes.Add(valid);
			}

			return clone;
		}

		#region IComparable Members

		/// <summary>
		/// Every instance compares equal to any object.
		/// </summary>
		public int CompareTo(object obj)
		{
			return 0;
		}

		#endregion

        public void SetValue(object newValue, string propertyName)
        {
        }

		#region ICommonProperty Members

		/// <summary>
		/// Gibt an ob die Eigenschaft des Objekts die gleiche ist wie die eines anderen Objekts bei Verwendung einer 1 zu n Beziehung.
		/// </summary>
		[Browsable(false)]
		public bool IsCommonPropertyEqual
		{
			get { return isCommonPropertyEqual; }
			set
			{
				// Raises the change notification only when the value actually changes.
				if (isCommonPropertyEqual == value)
					return;
				isCommonPropertyEqual = value;
				SetChanged("IsCommonPropertyEqual");
			}
		}

		#endregion

		#region ICommonTagProperty Members

		/// <summary>
		/// Gibt an, ob die Eigenschaft als einfacher Wert oder als Beispiel einer Eigenschaft geführt wird.
		/// </summary>
		[Browsable(false)]
		public bool IsSampleProperty
		{
			get { return isSampleProperty; }
			set { isSampleProperty = value; }
		}

		#endregion
	}

	public class PropCommDynamic : AbstractPropertyContainer
	{
		/// <summary>
		/// Read-only after construction; a null tag makes ValidServerTypes return null.
		/// </summary>
		private readonly DynamicVector tag;
		private ObservableCollection<string> _tmpServerTypes;
		private Visibility _isVisible;

		private ObservableCollection<KeyValuePair<string, string>> validServerTypes;

		public PropCommDynamic(DynamicVector tag)
		{
			_tmpServerTypes = new ObservableCollection<string>();
			validServerTypes = new ObservableCollection<KeyValuePair<string, string>>();

			this.tag = tag;

		    // The order is Unstructured, PI (only if installed when the object is built), OPC,
		    // PI_COPY; None is never added.
		    _tmpServerTypes.Add(ServerType.Unstructured.ToString());
            if (ConfigHelper.HasPIInstalled)
            {
                _tmpServerTypes.Add(ServerType.PI.ToString());
            }
		    _tmpServerTypes.Add(ServerType.OPC.ToString());
		    _tmpServerTypes.Add(ServerType.PI_COPY.ToString());
		}

		public DynamicVector Tag
		{
			get { return tag; }
		}

		public Visibility IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				_isVisible = value;
				SetChanged("IsVisible");
			}
		}

		public ObservableCollection<KeyValuePair<string, string>> ValidServerTypes
		{
			get
			{
				if (tag == null)
					return null;

				// Clears and refills the same collection instance on each read, so bound views see
				// fresh contents without the reference changing.
				validServerTypes.Clear();
				foreach (string type in _tmpServerTypes)
				{
					KeyValuePair<string, string> pair = new KeyValuePair<string, string>(type, type == ServerType.None.ToString() ? StringTable.Communication_None : type);

					if (!validServerTypes.Contains(pair, new KeyValuePairComparer()))
					{
						validServerTypes.Add(pair);
					}
				}

				return validServerTypes;
			}
			set
			{
				validServerTypes = value;
			}
		}

        public Dictionary<string, List<string>> Groups
        {
            get
            {
                Dictionary<string, List<string>> list = new Dictionary<string, List<string>>();
                foreach (IEditor editor in AbstractEditor.SupportedServers)
                {
                    list.Add(editor.ComboName, editor.Groups.ToList<string>());
                }
                return list;
            }
            set
            {
            }
        }
	}

    /// <summary>
    /// Treats two pairs as equal only when both key and value match with ordinal string equality.
    /// </summary>
    class KeyValuePairComparer : IEqualityComparer<KeyValuePair<string, string>>
    {
        public bool Equals(KeyValuePair<string, string> a, KeyValuePair<string, string> b)
        {
            if (a.Key == b.Key && a.Value == b.Value)
                return true;
            else
                return false;
        }

        public int GetHashCode(KeyValuePair<string, string> a)
        {
            // Sums the hashes of key and value, so a null key or value throws
            // NullReferenceException.
            return a.Key.GetHashCode() + a.Value.GetHashCode();
        }
    }
}
