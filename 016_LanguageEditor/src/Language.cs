/*
 * A named language with a description and a list of key/value translation entries, stored through
 * data contract serialization under the names given in the attributes. Both lookups scan the list
 * in order and return the first match or null. Its editor reference is built from the current
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Runtime.Serialization;
using Kernel.Tag;
using Kernel.Messages;

namespace LanguageEditor
{
    /// <summary>
    /// Data contract deserialization fills the private fields by their contract names and does not
    /// run the constructor.
    /// </summary>
    [DataContract(Name = "LanguageItem", Namespace = "LanguageEditor")]
    public class Language : IReferencedObject
    { 
        //==================================================================================
        #region Private Field(s)

        [DataMember(Name = "Name")]
        private string mName;

        [DataMember(Name = "Description")]
        private string mDescription;

        [DataMember(Name = "Item")]
        private List< LanguageItem > mItems;

        #endregion // Private Field(s)
		
        //==================================================================================
        #region Constructor(s)

        public Language(string name, string description)
        {
            mName = name;
            mDescription = description;
            mItems = new List<LanguageItem>();
        }

        #endregion // Constructor(s)

        //==================================================================================
        #region Public Properties

        public string Name
        {
            get => mName;
            set => mName = value;
        }

        public string Description
        {
            get => mDescription;
            set => mDescription = value;
        }

        /// <summary>
        /// Returns the stored list itself, so callers that add or remove entries change this
        /// language directly.
        /// </summary>
        public List< LanguageItem > Items => mItems;

        #endregion // Public Properties

        #region Functions from IReferencedObject

        public EditorReference GetEditorReference()
        {
            // The reference holds only the name, so renaming the language changes any reference
            // made afterwards.
            return new LanguageEditorReference(Name);
        }

        #endregion //Functions from IReferencedObject

        #region Functions
        /// <summary>
        /// Find first translation text from key
        /// </summary>
        public string FindTranslation(string text)
        {
            // Keys are not kept unique: with two entries keyed "Hello", the first one's value is
            // returned. A null value here looks the same as a missing key.
            LanguageItem item = Items.FirstOrDefault(item => item.Key == text);
            if (item == null)
                return null;
            return item.Value;
        }

        public string FindKey(string text)
        {
            // Reverse lookup using exact, case-sensitive string equality on values. When several
            // keys share a translation, the earliest key in the list wins.
            LanguageItem item = Items.FirstOrDefault(item => item.Value == text);
            if (item == null)
                return null;
            return item.Key;
        }


        #endregion
    }
}
