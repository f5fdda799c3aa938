/*
 * Supplies the server-type choices and group lists for a DynamicVector's communication settings in
 * a property editor, and defines the key-and-value comparer used when filling server combo lists.
 * The server names are fixed when the object is built. Each read of ValidServerTypes clears the
 * bound collection and rebuilds its key/display pairs from those names.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Kernel.Tag;
using Kernel.Helpers;
using System.Collections.ObjectModel;

namespace Editors.PropertyObjects
{
    public class PropCommDynamic : AbstractPropertyContainer
    {
		#region Fields
		private DynamicVector tag;
		private ObservableCollection<string> serverTypes = new ObservableCollection<string>();
		private Visibility isVisible;
        private ObservableCollection<KeyValuePair<string, string>> validServerTypes = new ObservableCollection<KeyValuePair<string, string>>();
        #endregion
        /// <summary>
        /// Offers None, File and Module, with DB between them only when ConfigHelper.HasPIInstalled
        /// is true at construction; DA is never offered.
        /// </summary>
        public PropCommDynamic(DynamicVector tag)
        {
            this.tag = tag;
            serverTypes.Add(ServerType.None.ToString());
            if (ConfigHelper.HasPIInstalled)
                serverTypes.Add(ServerType.DB.ToString());
            serverTypes.Add(ServerType.File.ToString());
            serverTypes.Add(ServerType.Module.ToString());
        }
        public DynamicVector Tag
        {
            get { return tag; }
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
                // Without a tag no choices are returned, and the stored collection is left
                // untouched.
                if (Tag == null)
                    return null;

                // Rebuilding from scratch returns the same collection instance on every read,
                // holding only current content; a collection assigned through the setter is
                // cleared and refilled as well.
                validServerTypes.Clear();
                #region Add new combo entries

				foreach (string sServer in serverTypes)
				{
					KeyValuePair<string, string> serverType = new KeyValuePair<string, string>(sServer, sServer == "None" ? StringTable.Communication_None : sServer);
					if (!validServerTypes.Contains(serverType, new CompareKVStrings()))
						validServerTypes.Add(serverType);
				}
                #endregion
                return validServerTypes;
            }
            set { validServerTypes = value; }
        }
        /// <summary>
        /// Builds the same mapping as PropComm does: each ComboName maps to a copy of that editor's
        /// groups, a repeated ComboName throws, and the setter discards its value.
        /// </summary>
        public Dictionary<string, List<string>> Groups
        {
            get
            {
                Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();

                foreach (IEditor editor in AbstractEditor.SupportedServers)
                {
                    groups.Add(editor.ComboName, editor.Groups.ToList());
                }

                return groups;
            }
            set { ;}
        }
        #endregion

    }

	/// <summary>
	/// Treats two pairs as equal when both key and value match by ordinal string equality.
	/// </summary>
	class CompareKVStrings : IEqualityComparer<KeyValuePair<string, string>>
	{
		public bool Equals(KeyValuePair<string, string> a, KeyValuePair<string, string> b)
		{
			if (a.Key == b.Key && a.Value == b.Value)
			{
				return true;
			}

			return false;
		}

		public int GetHashCode(KeyValuePair<string, string> a)
		{
			// Adds the two hashes, so equal pairs hash alike; a null key or value throws
			// NullReferenceException.
			return a.Key.GetHashCode() + a.Value.GetHashCode();
		}
	}
}
