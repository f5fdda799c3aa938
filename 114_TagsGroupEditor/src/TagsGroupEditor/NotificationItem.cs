/*
 * Holds one alarm notification entry: an address alias and an integer trigger type, both set only
 * through the constructor, with Clone returning a new entry that has the same two values.
 */
using System;
using System.Runtime.Serialization;

namespace TagsGroupEditor
{
    [DataContract(Name = "NotificationItem", Namespace = "AlarmNotificationEditor")]
    public class NotificationItem : ICloneable
    {
#pragma warning disable 0067
        /// <summary>
        /// The serializer reads and writes these private fields directly under the names given
        /// here, so the class needs no setters to be restored.
        /// </summary>
        [DataMember(Name = @"Alias")]
        string alias;
        [DataMember(Name = @"NotificationType")]
        int notificationType;
#pragma warning restore 0067

        public NotificationItem(string alias, int notificationType)
        {
            this.alias = alias;
            this.notificationType = notificationType;
        }

        /// <summary>
        /// 报警地址
        /// </summary>
        public string Alias
        {
            get { return alias; }
        }
        /// <summary>
        /// 报警触发类型
        /// </summary>
        public int NotificationType
        {
            get { return notificationType; }
        }

        public object Clone()
        {
            // Copying the string reference is enough for an independent copy, since strings are
            // immutable.
            NotificationItem item = new NotificationItem(this.alias, notificationType);
            return item;
        }


    }
}
