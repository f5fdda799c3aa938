using System.DirectoryServices.AccountManagement;
using System.Xml.Serialization;

namespace ConfigSuite.Security
{
    /// <summary>
    /// Encapsulates the Security related properties of a Configuration Suite object.
    /// </summary>
    public class ObjectSecurity : IObjectSecurity
    {
        private IGraphicSecurity parentSecurity;
        private LocalSecurityConfig canEditDoAction;
        private LocalSecurityConfig canEsign;
        private string auditMessage;

        /// <summary>
        /// The security permission set for the parent object.
        /// </summary>
        public IGraphicSecurity ParentSecurity
        {
            get => parentSecurity;
            // Assigning null is accepted and replaces the default instance created by the
            // constructor.
            set => parentSecurity = value;
        }

        /// <summary>
        /// The local security configuration for the DoAction permission of the member things.
        /// </summary>
        public LocalSecurityConfig CanEditDoAction
        {
            get => canEditDoAction;
            set => canEditDoAction = value;
        }

        /// <summary>
        /// The local security configuration for the Esign permission of the member things.
        /// </summary>
        public LocalSecurityConfig CanEsign
        {
            // Returns null on a newly constructed object unless a value was assigned, so callers
            // should check before use.
            get => canEsign;
            set => canEsign = value;
        }

        /// <summary>
        /// The audit message used when creating an audit log entry.
        /// </summary>
        public string AuditMessage
        {
            get => auditMessage;
            set => auditMessage = value;
        }
        
        /// <summary>
        /// Returns the value of the AuditMessage property
        /// </summary>
        /// <returns>AuditMessage</returns>
        public string GetAuditMessage()
        {
            // Reads through the property rather than the field, so it returns the same value as
            // AuditMessage, including null when no message was set.
            return this.AuditMessage;
        }

        /// <summary>
        /// Only ParentSecurity and CanEditDoAction get default instances here, so CanEsign and
        /// AuditMessage stay null until a caller assigns them.
        /// </summary>
        public ObjectSecurity()
        {
            this.parentSecurity = new GraphicSecurity();
            this.canEditDoAction = new LocalSecurityConfig();
        }
    }
}
