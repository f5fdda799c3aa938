/*
 * Holds the communication settings of one tag for a property editor: the tag's communication URI
 * text, a visibility flag and the list of server types offered in a combo box. The constructor
 * seeds the server-type names from the tag. Each read of ValidServerTypes adjusts those names to
 * the tag's kind and to ConfigHelper.HasPIInstalled, then appends any new key/display pairs to the
 * bound collection. Changes to CommUri, IsVisible and IsCommonPropertyEqual are reported through
 * the base container's SetChanging and SetChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using ConfigSuite.Configuration;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using System.Linq;
using Kernel.Helpers;
using System.Collections.ObjectModel;

namespace Editors.PropertyObjects
{
	public class PropComm : AbstractPropertyContainer, System.ICloneable, System.IComparable, ICommonTagProperty
	{
		private ITag tag;
		/// <summary>
		/// Raw server-type names; the ValidServerTypes getter edits this list before building
		/// display pairs from it.
		/// </summary>
		private ObservableCollection<string> serverTypes = new ObservableCollection<string>();
		private Visibility isVisible;
		private ObservableCollection<KeyValuePair<string, string>> validServerTypes = new ObservableCollection<KeyValuePair<string, string>>();
		private string uri = "";
		private bool isCommonPropertyEqual = true;
		private bool isSampleProperty = false;

		public PropComm()
		{
		}

		/// <summary>
		/// Copies the tag's communication string into uri and starts the list with None and DA,
		/// plus the tag's own server whenever it is anything but None, so the current choice is
		/// listed.
		/// </summary>
		public PropComm(ITag tag)
		{
			this.tag = tag;
			uri = tag.Comm.ValueString;
			serverTypes.Add(ServerType.None.ToString());
			serverTypes.Add(ServerType.DA.ToString());
			if (tag.CommUri.Server != ServerType.None.ToString())
				serverTypes.Add(tag.CommUri.Server);
		}

		public ITag Tag
		{
			get { return tag; }
			// Replacing the tag re-reads the URI text but leaves serverTypes as the constructor
			// built it, and raises no change notification.
			set { tag = value; uri = tag.Comm.ValueString; }
		}


		public string CommUri
		{
			get { return uri; }
			set
			{
				if (uri != value)
				{
					// SetChanging is recorded only for a real change made outside undo/redo, while
					// SetChanged below fires even when the value is unchanged.
					if (InUndoRedo == false)
					{ SetChanging("CommUri"); }
					uri = value;
				}
				SetChanged("CommUri");
			}
		}

		#region Can be stored in Configuration
        public Visibility IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; SetChanged("IsVisible"); }
        }

		public ObservableCollection<KeyValuePair<string, string>> ValidServerTypes
		{
			get
			{
				// Working copy of the tag's server, group and item, used to test the current
				// server and disposed before the getter returns.
				ICommURI CurrentUri = new CommURI("");
				CurrentUri.Server = Tag.CommUri.Server;
				CurrentUri.Group = Tag.CommUri.Group;
				CurrentUri.Item = Tag.CommUri.Item;

				if (Tag is ITagNumeric)
				{
					// A numeric tag gets DA added whenever the list count differs from the number
					// of ServerType values and DA is not yet listed.
					if (serverTypes.Count != Enum.GetValues(typeof(ServerType)).Length && !serverTypes.Contains(ServerType.DA.ToString()))
						serverTypes.Add(ServerType.DA.ToString());
				}
				else
				{
					// For a non-numeric tag, when the list size is not one less than the number of
					// ServerType values, DA is dropped, and a tag currently set to DA has its Comm
					// value reset to the URI of an empty CommURI.
					if (serverTypes.Count != Enum.GetValues(typeof(ServerType)).Length - 1)
					{
						int iDaIndex = serverTypes.IndexOf(ServerType.DA.ToString());
						if (iDaIndex != -1)
							serverTypes.RemoveAt(iDaIndex);

						if (CurrentUri.Server == ServerType.DA.ToString())
						{
							if (Tag != null)
							{
								ICommURI emptyUri = new CommURI("");
								Tag.Comm.Value = emptyUri.Uri;
								((IDisposable)emptyUri).Dispose();
							}
						}
					}
				}

                // DB is withdrawn whenever ConfigHelper.HasPIInstalled is false.
                if (serverTypes.Contains(ServerType.DB.ToString()))
                {
                    if (!ConfigHelper.HasPIInstalled)
                    {
                        serverTypes.RemoveAt(serverTypes.IndexOf(ServerType.DB.ToString()));
                    }
                }

				#region Add new combo entries

				// Pairs are only appended here. Each name is shown as itself except None, which
				// shows the localized StringTable text. A pair already present by key and value is
				// skipped, so names removed from serverTypes above stay in validServerTypes.
				foreach (string sServer in serverTypes)
				{
					KeyValuePair<string, string> serverType = new KeyValuePair<string, string>(sServer, sServer == "None" ? StringTable.Communication_None : sServer);
					if (!validServerTypes.Contains(serverType, new CompareKVStrings()))
						validServerTypes.Add(serverType);
				}
				#endregion
				((IDisposable)CurrentUri).Dispose();
				return validServerTypes;
			}
			set { validServerTypes = value; }
		}
		/// <summary>
		/// Maps each supported editor's ComboName to a copy of its groups; Dictionary.Add throws if
		/// two editors share a ComboName. Assigned values are ignored.
		/// </summary>
		public Dictionary<string, List<string>> Groups
		{
            get
            {
				Dictionary<string, List<string>> groups = new Dictionary<string,List<string>>();

                foreach (IEditor editor in AbstractEditor.SupportedServers) {
                    groups.Add(editor.ComboName, editor.Groups.ToList());
                }

				return groups;
			}
			set { ;}
		}
		#endregion
		/// <summary>
		/// Creates an instance of the runtime type through its parameterless constructor and copies
		/// only IsVisible and the server pairs. Reading ValidServerTypes here first runs its list
		/// adjustments on this object's Tag. Tag and CommUri are not copied.
		/// </summary>
		public object Clone()
		{
			PropComm clone = (PropComm)System.Activator.CreateInstance(this.GetType());
			clone.IsVisible = IsVisible;
			foreach (KeyValuePair<string, string> item in ValidServerTypes)
				clone.validServerTypes.Add(item);

			return clone;
		}


		/// <summary>
		/// Every pair of instances compares as equal in order.
		/// </summary>
		public int CompareTo(object obj)
		{
			return 0;
		}

		public void SetValue(object newValue, string propertyName)
		{

		}

		[Browsable(false)]
		public bool IsCommonPropertyEqual
		{ 
			get { return isCommonPropertyEqual; }
			set
			{
				// Notification is raised only when the value actually changes.
				if (isCommonPropertyEqual == value) return;
				isCommonPropertyEqual = value;
				SetChanged("IsCommonPropertyEqual");
			}
		}

		[Browsable(false)]
		public bool IsSampleProperty
		{
			get { return isSampleProperty; }
			set
			{
				// Unlike IsCommonPropertyEqual, a change here raises no notification.
				if (isSampleProperty == value) return;

				isSampleProperty = value;
			}
		}
    }
}
