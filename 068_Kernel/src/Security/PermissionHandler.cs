/*
 * Decides whether the current or a given profile may edit or act on objects, e-sign, open or close
 * graphics, start or shut down the app, or must stay read-only, and lists the permission entries
 * that feed those decisions. Every check first asks IsSecurityOff, which returns true when
 * security is disabled and so allows everything. Otherwise the checks look in layers: an
 * object-level entry for the profile id, then the parent screen where one is consulted, then the
 * profile's own default flag. Domain profiles with dependent profiles are resolved by querying
 * each dependent. Graphic permissions can also be read straight from a graphic's XML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.Security;
using Kernel.Helpers;
using Kernel.Messages;
using System.Xml.Linq;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Security
{
    public abstract class PermissionHandler
    {
        // Null = not yet queried
        private static bool? _isSecurityOffCache;

        /// <summary>
        /// SecurityOff check with caching
        /// </summary>
        public static bool IsSecurityOff(bool forced = false)
        {
            // Any failure while reading or decrypting lands in the catch and reports security as
            // on.
            try
            {
                // Reuse a cached "off" value unless a fresh read is forced
                if (!forced && _isSecurityOffCache.HasValue && _isSecurityOffCache.Value)
                    return _isSecurityOffCache.Value;
                
                // The stored setting is decrypted before it is parsed. An empty or null setting
                // counts as "security off" and is not cached, so the setting is read again on the
                // next call.
                string securityOff = ProjectSettingsHandler.SecurityOff;
                if (string.IsNullOrEmpty(securityOff))
                    return true;

                // With no crypt object the value stays null, and Convert.ToBoolean on a null
                // string yields false, so security stays on. Text other than "True" or "False"
                // makes ToBoolean throw, which the catch turns into false.
                string decrypted = PermissionConfig._crypt is null ? null : PermissionConfig._crypt.Decrypt(securityOff);
                _isSecurityOffCache = Convert.ToBoolean(decrypted);
                
                return _isSecurityOffCache.Value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shared flags that IsReadOnly reads to lift read-only mode. Other code sets them; this
        /// class only reads them.
        /// </summary>
        public static bool IsServerUpdate = false;
        public static bool IsInitializingTagManager = false;
        /// <summary>
        /// Created once in the static constructor. Nothing in this class locks on it.
        /// </summary>
        public static object ServerUpdateLocker;

        static PermissionHandler()
        {
            ServerUpdateLocker = new object();
        }

        /// <summary>
        /// Convenience overload that checks against SecurityHandler.CurrentProfile.
        /// </summary>
        public static bool CanEditDoAction(IObjectSecurity oGraphicObject)
        {
            return CanEditDoAction(oGraphicObject, SecurityHandler.CurrentProfile);
        }

        public static bool CanEditDoAction(LocalSecurityConfig localSecurityConfig)
        {
            return CanEditDoAction(localSecurityConfig, SecurityHandler.CurrentProfile);
        }

        /// <summary>
        /// Resolves the edit/do-action right from the object, then its parent screen, then the
        /// profile default. A missing config at either level grants access right away.
        /// </summary>
        public static bool CanEditDoAction(IObjectSecurity oGraphicObject, Profile currentProfile)
        {
            if (IsSecurityOff())
                return true;

            if (oGraphicObject == null) return false;

            bool? permission = null;
            // A plain profile, or a domain profile with no dependents, is looked up by its own id.
            if (!currentProfile.IsDomainProfile || currentProfile.DependentProfiles.Count <= 0)
            {
                // If the object has no CanEditDoAction config, permission becomes true and the
                // method returns here. The screen and profile levels are reached only when a
                // config exists but has no entry for this id.
                permission = oGraphicObject.CanEditDoAction is null ? new bool?(true) : oGraphicObject.CanEditDoAction.getLocalPermission(currentProfile.Id);
                if (permission.HasValue)
                {
                    return permission.Value;
                }

                permission = oGraphicObject.ParentSecurity.CanEditDoAction is null ? new bool?(true) : oGraphicObject.ParentSecurity.CanEditDoAction.getLocalPermission(currentProfile.Id);
                if (permission.HasValue)
                {
                    return permission.Value;
                }

                // Neither object nor screen had an entry for this profile id, so the profile-wide
                // flag decides.
                return currentProfile.CanEditDoAction;
            }

            if (oGraphicObject.CanEditDoAction is null)
                return true;

            // Any dependent with an object-level true grants access. permission is overwritten on
            // each pass, so after the loop it holds the last dependent's value. Example: with
            // dependents A→false and B→null it ends null and the method moves on to the screen
            // level.
            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                permission = oGraphicObject.CanEditDoAction.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            // Reached only if no dependent returned true. A non-null result here is the last
            // dependent's false.
            if (permission.HasValue)
            {
                return permission.Value;
            }

            if (oGraphicObject.ParentSecurity.CanEditDoAction is null)
                return true;

            // permission is null at this point. The first dependent with a screen-level entry
            // fixes its value, and later dependents are queried only while it stays null. Example:
            // A→null, B→false, C→true gives false, because C is never queried.
            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                if (!permission.HasValue)
                    permission = oGraphicObject.ParentSecurity.CanEditDoAction.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            return permission.HasValue ? permission.Value : currentProfile.CanEditDoAction;
        }

        /// <summary>
        /// Same layered rule applied to a standalone LocalSecurityConfig. There is no parent screen
        /// here, so both loops query the same config.
        /// </summary>
        public static bool CanEditDoAction(LocalSecurityConfig oPermissionsObjects, Profile currentProfile)
        {
            if (IsSecurityOff()) return true;

            if (oPermissionsObjects == null) return false;

            bool? permission = null;
            if (!currentProfile.IsDomainProfile || currentProfile.DependentProfiles.Count <= 0)
            {
                // A config whose Permissions is null grants access. Otherwise the profile's own id
                // entry decides.
                permission = oPermissionsObjects.Permissions is null ? new bool?(true) : oPermissionsObjects.getLocalPermission(currentProfile.Id);
                if (permission.HasValue)
                {
                    return permission.Value;
                }

                permission = oPermissionsObjects.Permissions is null ? new bool?(true) : oPermissionsObjects.getLocalPermission(currentProfile.Id);
                // With no entry for the profile id, the profile's CanEditDoAction flag is the
                // answer.
                return permission.HasValue ? permission.Value : currentProfile.CanEditDoAction;
            }

            if (oPermissionsObjects.Permissions is null)
                return true;

            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                permission = oPermissionsObjects.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            if (permission.HasValue)
            {
                return permission.Value;
            }

            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                if (!permission.HasValue)
                    permission = oPermissionsObjects.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            return permission.HasValue ? permission.Value : currentProfile.CanEditDoAction;
        }

        /// <summary>
        /// E-sign right with only the object level and the profile default. Unlike CanEditDoAction,
        /// no parent screen is consulted.
        /// </summary>
        public static bool CanEsign(IObjectSecurity oGraphicObject, Profile profile)
        {
            if (IsSecurityOff())
                return true;

            if (oGraphicObject == null) return false;

            bool? permission = null;
            if (!profile.IsDomainProfile || profile.DependentProfiles.Count <= 0)
            {
                permission = oGraphicObject.CanEsign is null ? new bool?(true) : oGraphicObject.CanEsign.getLocalPermission(profile.Id);
                if (permission.HasValue)
                {
                    return permission.Value;
                }

                return profile.CanEsign;
            }

            // For a domain profile with dependents, an object with no CanEsign config grants
            // e-sign at once.
            if (oGraphicObject.CanEsign is null)
                return true;

            foreach (Profile pfile in profile.DependentProfiles)
            {
                permission = oGraphicObject.CanEsign.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            // Without a true from any dependent, the last dependent's entry decides. If that entry
            // is null, profile.CanEsign decides.
            return permission.HasValue ? permission.Value : profile.CanEsign;
        }

        public static bool CanOpenGraphics(IGraphicSecurity oGraphicDocument)
        {
            return CanOpenGraphics(oGraphicDocument, SecurityHandler.CurrentProfile);
        }

        /// <summary>
        /// Open right for a loaded graphic. Unlike the edit checks, a null profile is refused, and
        /// a null DependentProfiles list is treated like an empty one.
        /// </summary>
        public static bool CanOpenGraphics(IGraphicSecurity oGraphicDocument, Profile currentProfile)
        {
            if (IsSecurityOff())
                return true;

            if (oGraphicDocument == null) return false;

            if (currentProfile == null) return false;

            bool? permission = null;
            if (!currentProfile.IsDomainProfile || currentProfile.DependentProfiles is not { Count: > 0 })
            {
                // A graphic with no CanOpenThisGraphic config yields null here, so the profile
                // default decides. Edit checks grant access in that case instead.
                permission = oGraphicDocument.CanOpenThisGraphic?.getLocalPermission(currentProfile.Id);
                if (permission.HasValue)
                {
                    return permission.Value;
                }

                return currentProfile.CanOpenGraphics;
            }

            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                // Null entries in the dependent list are skipped rather than dereferenced.
                if (pfile == null)
                    continue;

                permission = oGraphicDocument.CanOpenThisGraphic?.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            return permission.HasValue ? permission.Value : currentProfile.CanOpenGraphics;
        }

        /// <summary>
        /// Same open check, but the permissions are parsed from the graphic file on every call. A
        /// missing file or null profile is refused before any parsing.
        /// </summary>
        public static bool CanOpenGraphics(string sGraphicName, Profile currentProfile)
        {
            if (IsSecurityOff())
                return true;

            if (!File.Exists(sGraphicName) || currentProfile is null)
                return false;

            // ReadGraphicSecurityConfig returns null if parsing fails. The null-conditional calls
            // below then give null, so the profile's CanOpenGraphics flag decides.
            LocalSecurityConfig oPermissionsObjects = ReadGraphicSecurityConfig(sGraphicName, "CanOpenThisGraphic");
            bool? permission = null;
            if (!currentProfile.IsDomainProfile || currentProfile.DependentProfiles.Count <= 0)
            {
                permission = oPermissionsObjects?.getLocalPermission(currentProfile.Id);
                return permission.HasValue ? permission.Value : currentProfile.CanOpenGraphics;
            }

            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                permission = oPermissionsObjects?.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            return permission.HasValue ? permission.Value : currentProfile.CanOpenGraphics;
        }

        /// <summary>
        /// Close-right overloads mirror the open-right ones, using CanCloseThisGraphic and the
        /// profile's CanCloseGraphics flag.
        /// </summary>
        public static bool CanCloseGraphics(IGraphicSecurity oGraphicDocument)
        {
            return CanCloseGraphics(oGraphicDocument, SecurityHandler.CurrentProfile);
        }

        public static bool CanCloseGraphics(string sGraphicName)
        {
            return CanCloseGraphics(sGraphicName, SecurityHandler.CurrentProfile);
        }

        public static bool CanCloseGraphics(IGraphicSecurity oGraphicDocument, Profile currentProfile)
        {
            if (IsSecurityOff())
                return true;

            if (oGraphicDocument == null) return false;

            if (currentProfile == null) return false;

            bool? permission = null;
            if (!currentProfile.IsDomainProfile || currentProfile.DependentProfiles.Count <= 0)
            {
                permission = oGraphicDocument.CanCloseThisGraphic?.getLocalPermission(currentProfile.Id);
                if (permission.HasValue)
                {
                    return permission.Value;
                }

                return currentProfile.CanCloseGraphics;
            }

            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                permission = oGraphicDocument.CanCloseThisGraphic?.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            return permission.HasValue ? permission.Value : currentProfile.CanCloseGraphics;
        }

        public static bool CanCloseGraphics(string sGraphicName, Profile currentProfile)
        {
            if (IsSecurityOff())
                return true;

            // A path that does not exist on disk is refused, even though the profile might allow
            // closing in general.
            if (!File.Exists(sGraphicName) || currentProfile is null)
                return false;

            // The permission type name passed here selects which element of the graphic XML is
            // read.
            LocalSecurityConfig oPermissionsObjects = ReadGraphicSecurityConfig(sGraphicName, "CanCloseThisGraphic");
            bool? permission = null;
            if (!currentProfile.IsDomainProfile || currentProfile.DependentProfiles.Count <= 0)
            {
                permission = oPermissionsObjects?.getLocalPermission(currentProfile.Id);
                return permission.HasValue ? permission.Value : currentProfile.CanCloseGraphics;
            }

            foreach (Profile pfile in currentProfile.DependentProfiles)
            {
                permission = oPermissionsObjects?.getLocalPermission(pfile.Id);
                if (permission == true)
                    return true;
            }

            return permission.HasValue ? permission.Value : currentProfile.CanCloseGraphics;
        }

        /// <summary>
        /// App-level rights rely only on the profile's dependent-aware getters. No per-object
        /// config is involved.
        /// </summary>
        public static bool CanStartApp()
        {
            if (!IsSecurityOff())
            {
                return SecurityHandler.CurrentProfile.GetDependentCanStartApp();
            }

            return true;
        }
        public static bool CanShutdownApp()
        {
            // If there is no current profile, shutdown is allowed. The same pattern holds for the
            // task-manager and task-switch checks below.
            if (!IsSecurityOff() && SecurityHandler.CurrentProfile != null)
            {
                return SecurityHandler.CurrentProfile.GetDependentCanShutdownApp();
            }
            return true;
        }
        public static bool CanOpenTaskManager()
        {
            if (!IsSecurityOff() && SecurityHandler.CurrentProfile != null)
            {
                return SecurityHandler.CurrentProfile.GetDependentCanOpenTaskManager();
            }
            return true;
        }
        public static bool CanSwitchTask()
        {
            if (!IsSecurityOff() && SecurityHandler.CurrentProfile != null)
            {
                return SecurityHandler.CurrentProfile.GetDependentCanSwitchTask();
            }
            return true;
        }

        /// <summary>
        /// Read-only mode applies only in runtime mode. It is also lifted while the tag manager
        /// initializes, while security is off, during a server update, and on a redundancy server.
        /// </summary>
        public static bool IsReadOnly()
        {
            if (!Program.IsRuntime)
            {
                return false;
            }
            if (IsInitializingTagManager || IsSecurityOff() || IsServerUpdate || RedundancyHelper.IsRedundancyServer)
            {
                return false;
            }

            // Each call that finds the profile read-only writes a warning to the runtime log.
            // Callers polling this method repeatedly will produce repeated log entries.
            bool isReadOnly = SecurityHandler.CurrentProfile.GetDependentIsReadOnly();
            if (isReadOnly)
            {
                string message = StringTable.Security_ReadOnly_Error;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Security, message);
            }

            return isReadOnly;
        }

        #region --------------------- GET PERMISSIONS ---------------------

        /// <summary>
        /// Builds the edit/do-action permission list, starting from the project-wide entries or an
        /// empty list when no project setting is loaded. Screen-level entries are merged in next,
        /// then object-level ones. The list is passed by ref so getPermissions can add to it or
        /// replace it.
        /// </summary>
        public static List<PermissionConfig> getCanEditDoActionPermissions(IObjectSecurity oGraphicObject)
        {
            List<PermissionConfig> permissions = ProjectSettingsHandler.CurrentProjectSetting != null
                ? ProjectSettingsHandler.CurrentProjectSetting.getCanEditDoActionPermissions()
                : new List<PermissionConfig>();

            // The screen layer is merged with the flag true and Screen location, the object layer
            // with false and Object location. The order of these two calls is the order the layers
            // are merged.
            if (oGraphicObject is { ParentSecurity.CanEditDoAction: not null })
                oGraphicObject.ParentSecurity.CanEditDoAction.getPermissions(ref permissions, true, EPermissionLocation.Screen);
            if (oGraphicObject is { CanEditDoAction: not null })
                oGraphicObject.CanEditDoAction.getPermissions(ref permissions, false, EPermissionLocation.Object);

            return permissions;
        }

        /// <summary>
        /// E-sign permissions combine the project list with the object's own CanEsign entries only.
        /// No screen layer is added.
        /// </summary>
        public static List<PermissionConfig> getCanEsignPermissions(IObjectSecurity oGraphicObject)
        {
            List<PermissionConfig> permissions = ProjectSettingsHandler.CurrentProjectSetting != null
                ? ProjectSettingsHandler.CurrentProjectSetting.getCanEsignPermissions()
                : new List<PermissionConfig>();

            oGraphicObject?.CanEsign?.getPermissions(ref permissions, false, EPermissionLocation.Object);

            return permissions;
        }

        /// <summary>
        /// For a whole graphic, the graphic's own CanEditDoAction entries are merged in with Screen
        /// as their location.
        /// </summary>
        public static List<PermissionConfig> getCanEditDoActionPermissions(IGraphicSecurity oGraphicDocument)
        {
            List<PermissionConfig> permissions = ProjectSettingsHandler.CurrentProjectSetting != null
                ? ProjectSettingsHandler.CurrentProjectSetting.getCanEditDoActionPermissions()
                : new List<PermissionConfig>();

            oGraphicDocument?.CanEditDoAction?.getPermissions(ref permissions, false, EPermissionLocation.Screen);

            return permissions;
        }

        /// <summary>
        /// The open and close lists follow the same pattern: project entries, then the graphic's
        /// open or close config tagged as Screen.
        /// </summary>
        public static List<PermissionConfig> getCanOpenGraphicsPermissions(IGraphicSecurity oGraphicDocument)
        {
            List<PermissionConfig> permissions = ProjectSettingsHandler.CurrentProjectSetting != null
                ? ProjectSettingsHandler.CurrentProjectSetting.getCanOpenGraphicsPermissions()
                : new List<PermissionConfig>();

            oGraphicDocument?.CanOpenThisGraphic?.getPermissions(ref permissions, false, EPermissionLocation.Screen);

            return permissions;
        }

        public static List<PermissionConfig> getCanCloseGraphicsPermissions(IGraphicSecurity oGraphicDocument)
        {
            List<PermissionConfig> permissions = ProjectSettingsHandler.CurrentProjectSetting != null
                ? ProjectSettingsHandler.CurrentProjectSetting.getCanCloseGraphicsPermissions()
                : new List<PermissionConfig>();

            oGraphicDocument?.CanCloseThisGraphic?.getPermissions(ref permissions, false, EPermissionLocation.Screen);

            return permissions;
        }

        #endregion --------------------- GET PERMISSIONS ---------------------

        #region --------------------- READ-SAVE PFs ---------------------

        /// <summary>
        /// Parses the graphic XML and returns the first element whose local name equals
        /// sPermissionType, as a LocalSecurityConfig of profile id to allowed flag. If no such
        /// element exists, an empty config is returned. Any exception is logged and gives null,
        /// which callers treat as "no entry".
        /// </summary>
        public static LocalSecurityConfig ReadGraphicSecurityConfig(string sGraphicFilePath, string sPermissionType)
        {
            try
            {
                XDocument xdoc = XDocument.Load(sGraphicFilePath);
                XNamespace xns = "ConfigSuite.Security";
                XNamespace xnsA = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
                // Elements are matched by local name only, so a matching element in any namespace
                // and at any depth is taken. Key/value pairs come from the serialization Arrays
                // namespace. A missing Key text converts to 0 and a missing Value text converts to
                // false, because Convert treats null strings that way.
                var pf = xdoc.Descendants().Where(element => element.Name.LocalName == sPermissionType).Select(element => new
                {
                    Name = element.Element(xns + "Type")?.Value,
                    Permissions = element.Descendants(xnsA + "KeyValueOflongboolean").Select(childElement => new KeyValuePair<long, bool>(Convert.ToInt64(childElement.Element(xnsA + "Key")?.Value), Convert.ToBoolean(childElement.Element(xnsA + "Value")?.Value))).ToList()
                }).FirstOrDefault();
                // The config is created before the null check so that "no such element" yields an
                // empty config rather than null.
                LocalSecurityConfig pfs = new LocalSecurityConfig();
                if (pf == null)
                    return pfs;
                using (List<KeyValuePair<long, bool>>.Enumerator enumerator = pf.Permissions.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<long, bool> current = enumerator.Current;
                        // Pairs are copied in file order.
                        pfs.Permissions.Add(current.Key, current.Value);
                    }
                }

                return pfs;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Reads per-object permissions from a graphic file, keyed by each object's Name/Text, with
        /// values mapping profile id to allowed flag for the given permission type. It returns null
        /// when nothing is found or when reading fails.
        /// </summary>
        public static Dictionary<string, Dictionary<long?, bool?>> ReadObjectsSecurityConfig(string sGraphicFilePath, string type)
        {
            try
            {
                XDocument xdoc = XDocument.Load(sGraphicFilePath);
                if (xdoc == null)
                    return null;
                XNamespace nsArrays = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
                XNamespace nsProperties = "Graphics.Objects.Properties";
                XNamespace nsXsi = "http://www.w3.org/2001/XMLSchema-instance";
                // Each anyType element except those typed GViewElement is treated as an object,
                // and elements without a name text are dropped. Within an object, a repeated
                // profile id keeps its first value. If two objects share a name, the first
                // object's map wins.
                Dictionary<string, Dictionary<long?, bool?>> dictionary = xdoc.Descendants().Where(element => element.Name.LocalName == "anyType" && (string)element.Attribute(nsXsi + "type") != "GViewElement").Select(element => new
                {
                    Name = element.Descendants().Where(e => e.Name.LocalName == "Name").Select(e => new { Text = e.Element(nsProperties + "Text")?.Value }).FirstOrDefault(),
                    Permissions = element.Descendants().Where(e => e.Name.LocalName == type).Elements().Where(e => e.Name.LocalName == "Permissions").Elements(nsArrays + "KeyValueOflongboolean").Select(childElement => new
                    {
                        Key = Convert.ToInt64(childElement.Element(nsArrays + "Key")?.Value),
                        Value = Convert.ToBoolean(childElement.Element(nsArrays + "Value")?.Value)
                    }).GroupBy(item => item.Key).ToDictionary(g => (long?)g.Key, g => (bool?)g.First().Value)
                }).Where(item => item.Name?.Text != null).GroupBy(item => item.Name.Text).ToDictionary(g => g.Key, g => g.First().Permissions);
                // An empty result is reported as null, so callers see no entries and nothing
                // parsed in the same way.
                return dictionary != null && dictionary.Count > 0 ? dictionary : null;
            }
            catch (Exception ex)
            {
                // Load or conversion errors are logged at error level and then yield null.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Security, ex.Message);
            }

            return null;
        }

        #endregion --------------------- READ-SAVE PFs ---------------------
    }
}
