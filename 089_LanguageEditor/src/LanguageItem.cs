using Kernel.Tag;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Kernel.Messages;

namespace LanguageEditor
{
    /// <summary>
    /// A LanguageItem class.
    /// </summary>
    [DataContract(Name = "LanguageItem", Namespace = "LanguageEditor")]
    public class LanguageItem : IReferencedObject
    {
        /// <summary>
        /// Key of the LanguageItem
        /// </summary>
        [DataMember(Name = "Key")]   
        private string key;


        /// <summary>
        /// Value of the LanguageItem.
        /// </summary>
        [DataMember(Name = "Value")]
        private string value;


        /// <summary>
        /// Description of the LanguageItem
        /// </summary>
        [DataMember(Name = "Description")]
        private string description;      


        /// <summary>
        /// Constructor for a single LanguageItem
        /// </summary>
        /// <param name="key"></param>
        public LanguageItem(string key)
            : this(key, "", "")
        {
        }


        /// <summary>
        /// Constructor for a single LanguageItem
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public LanguageItem(string key, string value)
            : this(key, value, "")
        {
        }


        /// <summary>
        /// Constructor for a single LanguageItem.
        /// </summary>
        /// <param name="key">The key / namespace of the item,
        /// e.g. lang:menu:file:new</param>
        /// <param name="value">The current value.</param>
        /// <param name="description">Textual description of the item.</param>
        public LanguageItem(string key, string value, string description)
        {
            // On load, the serializer does not run constructors, so a field absent from the file
            // stays null rather than "". Saved files use the names Key, Value and Description in
            // the LanguageEditor namespace: renaming a field keeps old files readable, while
            // changing those names breaks them.
            this.key = key;
            this.value = value;
            this.description = description;
        }


        /// <summary>
        /// Gets and sets the key.
        /// </summary>
        public string Key
        {
            get 
            {
                return key; 
            }
            set 
            { 
                // No null or duplicate check; keeping keys unique is left to the caller.
                key = value; 
            }
        }


        /// <summary>
        /// Gets and sets the value.
        /// </summary>
        public string Value
        {
            get 
            { 
                return value; 
            }
            set 
            { 
                this.value = value; 
            }
        }


        /// <summary>
        /// Gets and sets the description.
        /// </summary>
        public string Description
        {
            get 
            { 
                return description; 
            }
            set 
            { 
                this.description = value; 
            }
        }


        /// <summary>
        /// Returns a new EditorReference to the LanguageItem.
        /// </summary>
        /// <returns>EditorReference</returns>
        public EditorReference GetEditorReference()
        {
            // The reference carries only Key; Value and Description play no part in it.
            return new LanguageEditorReference(Key);
        }


    }
}
