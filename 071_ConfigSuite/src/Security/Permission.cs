/*
 * Describes permissions at three levels: global, per screen and per object. Global security is a
 * set of plain settable flags. Graphic and object security instead expose a read-only
 * LocalSecurityConfig for each permission, and an object keeps a settable link to its parent
 * graphic's security. EPermissionType names each permission kind, including CanEsign, which only
 * the object level exposes.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using ConfigSuite.AttributeHelper;

namespace ConfigSuite.Security
{
    public enum EPermissionLocation
    {
        Global,
        Screen,
        Object
    }

    public enum EPermissionType
    {
        OpenGraphics,
        CloseGraphics,
        CanEditDoAction,
        StartApp,
        ShutdownApp,
        SwitchTask,
        OpenTaskManager,
        IsReadOnly,
        CanEsign
    }

    /// <summary>
    /// Callback that takes one LocalSecurityConfig and returns nothing.
    /// </summary>
    public delegate void ConfigurePermissionsHandler(LocalSecurityConfig config);

    public interface IGlobalSecurity
    {
        bool CanEditDoAction { get; set; }
        bool CanOpenGraphics { get; set; }
        bool CanCloseGraphics { get; set; }
        bool CanStartApp { get; set; }
        bool CanShutdownApp { get; set; }
        bool CanOpenTaskManager { get; set; }
        bool CanSwitchTask { get; set; }
        bool IsReadOnly { get; set; }
    }

    public interface IGraphicSecurity
    {
        LocalSecurityConfig CanEditDoAction { get; }
        LocalSecurityConfig CanOpenThisGraphic { get; }
        LocalSecurityConfig CanCloseThisGraphic { get; }       
    }

    public interface IObjectSecurity
    {
        IGraphicSecurity ParentSecurity { get; set; }
        LocalSecurityConfig CanEditDoAction { get; }
        LocalSecurityConfig CanEsign { get; }
        string GetAuditMessage();
    }

}
