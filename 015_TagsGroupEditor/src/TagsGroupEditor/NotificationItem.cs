/*
 * Stores an alias with an integer notification type as a data contract; the values are set only by
 * the constructor or by deserialization and are read through getter-only properties.
 */
using System;
using System.Runtime.Serialization;

namespace TagsGroupEditor
{
    [DataContract(Name = "NotificationItem", Namespace = "AlarmNotificationEditor")]
    public class NotificationItem : ICloneable
    {
        [DataMember(Name = "Alias")]
        private string m_Alias;

        [DataMember(Name = "NotificationType")]
        private int m_NotificationType;

        public NotificationItem(string alias, int notificationType)
        {
            m_Alias = alias;
            m_NotificationType = notificationType;
        }

        public string Alias
        {
            get => m_Alias;
        }

        public int NotificationType
        {
            get => m_NotificationType;
        }

        /// <summary>
        /// Builds a new item from the same alias and type; since neither copy has setters, the two
        /// stay equal and independent.
        /// </summary>
        public object Clone()
        {
            return new NotificationItem(m_Alias, m_NotificationType);
        }
    }
}
