/*
 * Stores two LocalSecurityConfig values, an audit message string and a link to a parent
 * IGraphicSecurity, all as plain read-write properties. Nothing here merges the parent's settings
 * with the object's own.
 */
namespace ConfigSuite.Security
{
    public class ObjectSecurity : IObjectSecurity
    {
        private IGraphicSecurity _ParentSecurity;
        private LocalSecurityConfig _CanEditDoAction;              
        private LocalSecurityConfig _CanEsign;
        private string _AuditMessage;

        public IGraphicSecurity ParentSecurity
        {
            get { return _ParentSecurity; }
            set { _ParentSecurity = value; }
        }

        public LocalSecurityConfig CanEditDoAction
        {
            get { return _CanEditDoAction; }
            set { _CanEditDoAction = value; }
        }
        
        public LocalSecurityConfig CanEsign
        {
            get { return _CanEsign; }
            set { _CanEsign = value; }
        }

        public string AuditMessage
        {
            get { return _AuditMessage; }
            set { _AuditMessage = value; }
        }



        /// <summary>
        /// Returns the AuditMessage property as it stands, which is null until that property is
        /// set.
        /// </summary>
        public string GetAuditMessage()
        {
            return AuditMessage;
        }
    }
}
