/*
 * Associates a tag group with a notification alias, both plain strings with no checks.
 */
namespace WebAppServerApi.Models
{
    public class TagGroupNotificationModel
    {
        /// <summary>
        /// These fields have no access modifier, so they are private by default and the properties
        /// are the only way to reach them.
        /// </summary>
        string tagGroup;
        string notificationAlias;


        public string TagGroup
        {
            get
            {
                return this.tagGroup;
            }
            set
            {
                this.tagGroup = value;
            }
        }

        public string NotificationAlias
        {
            get
            {
                return this.notificationAlias;
            }
            set
            {
                this.notificationAlias = value;
            }
        }
    }
}
