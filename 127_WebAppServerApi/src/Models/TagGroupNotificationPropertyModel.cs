/*
 * Adds a string-to-string property map to a tag group and notification alias pair.
 */
namespace WebAppServerApi.Models
{
    public class TagGroupNotificationPropertyModel
    {
        /// <summary>
        /// Not initialised, so Properties is null until assigned. The getter returns the stored
        /// dictionary itself, not a copy, so any change a caller makes to it shows up in this
        /// instance.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> properties;
        string group;
        string alias;

        public string TagGroup
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = value;
            }
        }

        public string NotificationAlias
        {
            get
            {
                return this.alias;
            }
            set
            {
                this.alias = value;
            }
        }

        public System.Collections.Generic.Dictionary<string, string> Properties
        {
            get
            {
                return this.properties;
            }
            set 
            { 
                this.properties = value; 
            }
        }
    }
}
