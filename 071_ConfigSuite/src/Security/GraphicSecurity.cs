/*
 * Stores three LocalSecurityConfig values as plain get/set properties that fulfil
 * IGraphicSecurity. The class makes no decisions itself, and an ObjectSecurity can point to an
 * instance through its ParentSecurity property.
 */
namespace ConfigSuite.Security
{
    public class GraphicSecurity : IGraphicSecurity
    {
        private LocalSecurityConfig _CanEditDoAction;
        private LocalSecurityConfig _CanOpenThisGraphic;
        private LocalSecurityConfig _CanCloseThisGraphic;

        public LocalSecurityConfig CanEditDoAction
        {
            get { return _CanEditDoAction; }
            set { _CanEditDoAction = value; }
        }
                
        public LocalSecurityConfig CanOpenThisGraphic
        {
            get { return _CanOpenThisGraphic; }
            set { _CanOpenThisGraphic = value; }
        }
              
        public LocalSecurityConfig CanCloseThisGraphic
        {
            get { return _CanCloseThisGraphic; }
            set { _CanCloseThisGraphic = value; }
        }
    }
}
