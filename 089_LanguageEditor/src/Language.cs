/*
 * Holds one language as a name, a description and a list of key/value translation items, stored
 * through data contracts. Lookups go both ways, from key to value and from value to key. The
 * editor reference is built from the name alone.
 */
namespace LanguageEditor
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Kernel.Messages;
    using Kernel.Tag;

    /// <summary>
    /// The contract names decide the serialized element names, so changing them changes the stored
    /// format.
    /// </summary>
    [DataContract(Name = "LanguageItem", Namespace = "LanguageEditor")]
    public class Language : IReferencedObject
    {
        // Fields
        [DataMember(Name = "Name")]
        private string name;
        [DataMember(Name = "Description")]
        private string description;
        [DataMember(Name = "Item")]
        private List<LanguageItem> items;

        // Methods
        public Language(string name, string description)
        {
            this.name = name;
            this.description = description;
            this.items = new List<LanguageItem>();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public List<LanguageItem> Items
        {
            get { return items; }
        }

        public string FindTranslation(string text)
        {
            // Uses a case-sensitive equality match, and the first item wins if keys repeat. Null
            // means no item matched.
            LanguageItem found = items.Where(item => item.Key == text).FirstOrDefault();
            if (found == null)
                return null;

            return found.Value;
        }

        public string FindKey(string text)
        {
            // This is the reverse lookup. If several items share a value, the first one's key is
            // returned.
            LanguageItem found = items.Where(item => item.Value == text).FirstOrDefault();
            if (found == null)
                return null;

            return found.Key;
        }

        public EditorReference GetEditorReference()
        {
            return new LanguageEditorReference(Name);
        }
    }
}
