/*
 * Answers runtime permission questions for the current profile or a given one: editing actions on
 * graphic objects or files, e-signing objects, opening and closing graphic documents, and
 * application-level operations. Every check first calls IsSecurityOff, which reads a project
 * setting, decrypts it through PermissionConfig._crypt and caches only a true result in
 * _lastValue. Object checks resolve a nullable answer in layers. They read the object's
 * per-profile entries, using each dependent profile for domain profiles, then the parent's
 * entries, and finally the profile's own default flag. The file-path overloads build their
 * LocalSecurityConfig by parsing the graphic's XML with ReadGraphicSecurityConfig, and
 * ReadObjectsSecurityConfig extracts per-object permission maps from the same kind of file. The
 * list methods merge project-level permission items with those stored on an object, its parent or
 * a document.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Kernel.Helpers;
using Kernel.Messages;
using ConfigSuite.DataBaseConnection;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.Security;
using ConfigSuite.Utils;
using System.IO;
using System.Collections.Generic;
using Kernel.Helpers.RuntimeFileManagement;

using ConfigSuite.CommunicationMessages;
using static ConfigSuite.Security.PermissionConfig;

namespace Kernel.Security
{
    /// <summary>
    /// Cannot be instantiated directly and every member is static, so all state here is
    /// process-wide and shared by every caller.
    /// </summary>
    public abstract class PermissionHandler
    {
        /// <summary>
        /// Cache for IsSecurityOff, null until a setting has been parsed. Only a stored true
        /// short-circuits later calls. A stored false still makes each unforced call reread and
        /// decrypt the setting.
        /// </summary>
        private static bool? _lastValue = null;

        /// <summary>
        /// Is runtime server update process runnig
        /// </summary>
        public static bool IsServerUpdate = false;

        /// <summary>
        /// TagManager object has been found, but the initialization is on going
        /// </summary>
        public static bool IsInitializingTagManager = false;
        public static Object ServerUpdateLocker = new Object();

        #region Global permission commands

        /// <summary>
        /// Global information about the secutiry has been disabled.
        /// The security has been disabled permanetly(in the project configuration file).
        /// A missing setting means that the security is off.
        /// </summary>
        /// <param name="forced">reads the setting again, ignoring the cached value</param>
        public static bool IsSecurityOff(bool forced = false)
        {
            bool isOff = false;

            try
            {
                // The cache is used only when a previous read found security off. Passing forced
                // skips it and rereads the setting.
                if (!forced && _lastValue != null && (bool)_lastValue)
                {
                    isOff = true;
                }
                else
                {
                    string securityOff = ProjectSettingsHandler.SecurityOff;

                    // An empty or missing setting means security is off, but this result is not
                    // stored in _lastValue, so the setting is consulted again on the next call.
                    if (string.IsNullOrEmpty(securityOff))
                    {
                        isOff = true;
                    }
                    else
                    {
                        string value = null;

                        // Without a decryptor, value stays null and Convert.ToBoolean(null)
                        // returns false, so security is treated as on and false is cached.
                        if (PermissionConfig._crypt != null)
                            value = PermissionConfig._crypt.Decrypt(securityOff);

                        _lastValue = Convert.ToBoolean(value);
                        isOff = (bool)_lastValue;
                    }
                }
            }
            catch
            {
                // Any exception also reports security as on and leaves _lastValue unchanged. An
                // example is decrypted text other than a boolean literal, which makes
                // Convert.ToBoolean throw FormatException.
                isOff = false;
            }

            return isOff;
        }

        /// <summary>
        /// Binds the check to SecurityHandler.CurrentProfile. The two-argument overload holds the
        /// resolution order.
        /// </summary>
        public static bool CanEditDoAction(IObjectSecurity oGraphicObject)
        {
            return CanEditDoAction(oGraphicObject, SecurityHandler.CurrentProfile);
        }

        /// <summary>
        /// File-configuration variant bound to SecurityHandler.CurrentProfile.
        /// </summary>
        public static bool CanEditDoAction(LocalSecurityConfig localSecurityConfig)
        {
            return CanEditDoAction(localSecurityConfig, SecurityHandler.CurrentProfile);
        }

        /// <summary>
        /// Can edit and create an "Action" from an GraphicElement
        /// </summary>
        public static bool CanEditDoAction(IObjectSecurity oGraphicObject, Profile currentProfile)
        {
            // With security off everything is granted. With security on, a null object is denied
            // before any profile data is read.
            if (IsSecurityOff())
                return true;
            else if (oGraphicObject == null)
                return false;

            bool? value = null;

            #region dependent profiles
            // A domain profile with dependents is granted as soon as any dependent profile is
            // granted. If the object carries no CanEditDoAction entries at all, access is granted
            // immediately.
            if (currentProfile.IsDomainProfile && currentProfile.DependentProfiles.Count > 0)
            {
                if (oGraphicObject.CanEditDoAction == null)
                    return true;

                List<Profile>.Enumerator enumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        Profile p = enumerator.Current;

                        // This test is reached only while value is null or false, because a true
                        // result returns at once. Every dependent is therefore queried, and value
                        // ends as the last one's answer. Example: if dependent A gives false and
                        // dependent B has no entry, value ends null and the parent is consulted
                        // instead of denying.
                        if (!value.HasValue || value == false)
                            value = oGraphicObject.CanEditDoAction.getLocalPermission(p.Id);

                        //it is permitted for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }

                // At this point value can only be false or null. A false left by the last
                // dependent denies, and null moves on to the parent security.
                if (value.HasValue)
                    return (bool)value;

                // return true by default in order to not break the old versions
                if (oGraphicObject.ParentSecurity == null || oGraphicObject.ParentSecurity.CanEditDoAction == null)
                    return true;

                // Applies the same any-dependent-grants rule to the parent's entries. value still
                // carries the null left by the first loop.
                List<Profile>.Enumerator parentEnumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (parentEnumerator.MoveNext())
                    {
                        Profile p = parentEnumerator.Current;

                        if (!value.HasValue || value == false)
                            value = oGraphicObject.ParentSecurity.CanEditDoAction.getLocalPermission(p.Id);

                        //it is permitted by the parent for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    parentEnumerator.Dispose();
                }

                //not defined: use the enabled value from the profile.
                if (!value.HasValue)
                    return currentProfile.CanEditDoAction;

                return (bool)value;
            }
            #endregion

            #region is it enabled for the profile?
            // Non-domain path: missing permissions on the object grant. Otherwise the entry for
            // the profile's Id decides when it exists.
            if (oGraphicObject.CanEditDoAction == null)
                value = true;
            else
                value = oGraphicObject.CanEditDoAction.getLocalPermission(currentProfile.Id);

            // Only a null result, meaning no entry for this profile, continues to the parent
            // stage. An explicit false denies here without consulting the parent.
            if (value.HasValue)
                return (bool)value;
            #endregion

            #region dependent from parent
            // return true by default in order to not break the old versions
            if (oGraphicObject.ParentSecurity == null || oGraphicObject.ParentSecurity.CanEditDoAction == null)
                value = true;
            else
                value = oGraphicObject.ParentSecurity.CanEditDoAction.getLocalPermission(currentProfile.Id);

            //It is not defined by the parent security, uses the current profile.
            if (!value.HasValue)
                return currentProfile.CanEditDoAction;

            return (bool)value;
            #endregion
        }

        /// <summary>
        /// Can edit and create an "Action" from an file
        /// </summary>
        public static bool CanEditDoAction(LocalSecurityConfig oPermissionsObjects , Profile currentProfile)
        {
            if (IsSecurityOff())
                return true;
            else if (oPermissionsObjects == null)
                return false;

            bool? value = null;

            #region dependent profiles
            // Same layering as the IObjectSecurity overload, except that a null Permissions
            // collection grants. The object stage and the parent stage both read
            // oPermissionsObjects itself.
            if (currentProfile.IsDomainProfile && currentProfile.DependentProfiles.Count > 0)
            {
                if (oPermissionsObjects.Permissions == null)
                    return true;

                List<Profile>.Enumerator enumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        Profile p = enumerator.Current;

                        // As in the object overload, a true from any dependent returns at once.
                        // Otherwise value ends holding the last dependent's false or null.
                        if (!value.HasValue || value == false)
                            value = oPermissionsObjects.getLocalPermission(p.Id);

                        //it is permitted for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }

                if (value.HasValue)
                    return (bool)value;

                // return true by default in order to not break the old versions
                if (oPermissionsObjects.Permissions == null)
                    return true;

                // Repeats the dependent lookups against the same configuration with the same
                // profile ids.
                List<Profile>.Enumerator parentEnumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (parentEnumerator.MoveNext())
                    {
                        Profile p = parentEnumerator.Current;

                        if (!value.HasValue || value == false)
                            value = oPermissionsObjects.getLocalPermission(p.Id);

                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    parentEnumerator.Dispose();
                }

                //not defined: use the enabled value from the profile.
                if (!value.HasValue)
                    return currentProfile.CanEditDoAction;

                return (bool)value;
            }
            #endregion

            #region is it enabled for the profile?
            // Non-domain path: a null Permissions grants, and otherwise the profile's own entry
            // decides when present. The next region queries that same entry again before falling
            // back to the profile's CanEditDoAction flag.
            if (oPermissionsObjects.Permissions == null)
                value = true;
            else
                value = oPermissionsObjects.getLocalPermission(currentProfile.Id);

            if (value.HasValue)
                return (bool)value;
            #endregion

            #region dependent from parent
            // return true by default in order to not break the old versions
            if (oPermissionsObjects.Permissions == null)
                value = true;
            else
                value = oPermissionsObjects.getLocalPermission(currentProfile.Id);

            //It is not defined by the parent security, uses the current profile.
            if (!value.HasValue)
                return currentProfile.CanEditDoAction;

            return (bool)value;
            #endregion
        }
        
        /// <summary>
        /// Can esign from an GraphicElement
        /// </summary>
        public static bool CanEsign(IObjectSecurity oGraphicObject, Profile profile)
        {
            if (IsSecurityOff())
                return true;
            else if (oGraphicObject == null)
                return false;

            bool? value = null;

            // E-signing has no parent stage. Domain profiles take a grant from any dependent, or
            // otherwise the last dependent's false or null. A null CanEsign grants in both
            // branches.
            if (profile.IsDomainProfile && profile.DependentProfiles.Count > 0)
            {
                if (oGraphicObject.CanEsign == null)
                    return true;

                List<Profile>.Enumerator enumerator = profile.DependentProfiles.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        Profile p = enumerator.Current;

                        if (!value.HasValue || value == false)
                            value = oGraphicObject.CanEsign.getLocalPermission(p.Id);

                        //it is permitted for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            else
            {
                if (oGraphicObject.CanEsign == null)
                    value = true;
                else
                    value = oGraphicObject.CanEsign.getLocalPermission(profile.Id);
            }

            // A missing entry falls back to the profile's CanEsign default. Example: a non-domain
            // profile with Id 7 and an object whose CanEsign has no entry for 7 get
            // profile.CanEsign.
            if (value.HasValue)
                return (bool)value;
            else
                return profile.CanEsign;

        }

        /// <summary>
        /// Can open graphic document
        /// </summary>
        public static bool CanOpenGraphics(IGraphicSecurity oGraphicDocument)
        {
            return CanOpenGraphics(oGraphicDocument, SecurityHandler.CurrentProfile);
        }

        /// <summary>
        /// Can open graphic document
        /// </summary>
        public static bool CanOpenGraphics(IGraphicSecurity oGraphicDocument, Profile currentProfile)
        {
            // Unlike the edit and e-sign checks, a null profile is denied explicitly here.
            if (IsSecurityOff())
                return true;
            else if (oGraphicDocument == null)
                return false;
            else if (currentProfile == null)
                return false;

            bool? value = null;

            // The null-conditional makes a missing CanOpenThisGraphic yield null rather than a
            // grant. Such documents fall back to the profile's CanOpenGraphics flag, which differs
            // from the edit check where missing entries grant.
            if (currentProfile.IsDomainProfile && currentProfile.DependentProfiles.Count > 0)
            {
                List<Profile>.Enumerator enumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        Profile p = enumerator.Current;

                        if (!value.HasValue || value == false)
                            value = oGraphicDocument.CanOpenThisGraphic?.getLocalPermission(p.Id);

                        //it is permitted for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            else
            {
                value = oGraphicDocument.CanOpenThisGraphic?.getLocalPermission(currentProfile.Id);
            }

            if (value.HasValue)
                return (bool)value;
            else
                return currentProfile.CanOpenGraphics;

        }

        /// <summary>
        /// Can open graphic document
        /// </summary>
        public static bool CanOpenGraphics(string sGraphicName, Profile currentProfile)
        {
            // The path must name an existing file. Otherwise access is denied without reading
            // anything.
            if (IsSecurityOff())
                return true;
            else if (!File.Exists(sGraphicName))
                return false;
            else if (currentProfile == null)
                return false;

            // Parses the file's XML for its CanOpenThisGraphic element. A load or parse failure
            // returns null and is treated as a denial, while a file without that element yields an
            // empty configuration that reaches the profile fallback.
            LocalSecurityConfig localSecurityConfig = ReadGraphicSecurityConfig(sGraphicName,"CanOpenThisGraphic");

            if (localSecurityConfig == null)
                return false;

            bool? value = null;

            // Same any-dependent-grants rule as the document overload, applied to the entries read
            // from the file.
            if (currentProfile.IsDomainProfile && currentProfile.DependentProfiles.Count > 0)
            {
                List<Profile>.Enumerator enumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        Profile p = enumerator.Current;

                        if (!value.HasValue || value == false)
                            value = localSecurityConfig.getLocalPermission(p.Id);

                        //it is permitted for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            else
            {
                value = localSecurityConfig.getLocalPermission(currentProfile.Id);
            }

            if (value.HasValue)
                return (bool)value;

            // With no entry for the profile, or for the last dependent, the profile's
            // CanOpenGraphics default decides.
            return currentProfile.CanOpenGraphics;

        }

        /// <summary>
        /// Can close graphic document
        /// </summary>
        public static bool CanCloseGraphics(IGraphicSecurity oGraphicDocument)
        {
            return CanCloseGraphics(oGraphicDocument, SecurityHandler.CurrentProfile);
        }

        /// <summary>
        /// Can close graphic document
        /// </summary>
        public static bool CanCloseGraphics(string sGraphicName)
        {
            return CanCloseGraphics(sGraphicName, SecurityHandler.CurrentProfile);
        }

        /// <summary>
        /// Can close graphic document
        /// </summary>
        public static bool CanCloseGraphics(IGraphicSecurity oGraphicDocument, Profile currentProfile)
        {
            // Mirrors CanOpenGraphics for the CanCloseThisGraphic permission. A missing permission
            // set falls back to the profile's CanCloseGraphics default rather than granting.
            if (IsSecurityOff())
                return true;
            else if (oGraphicDocument == null)
                return false;
            else if (currentProfile == null)
                return false;

            bool? value = null;

            if (currentProfile.IsDomainProfile && currentProfile.DependentProfiles.Count > 0)
            {
                List<Profile>.Enumerator enumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        Profile p = enumerator.Current;

                        if (!value.HasValue || value == false)
                            value = oGraphicDocument.CanCloseThisGraphic?.getLocalPermission(p.Id);

                        //it is permitted for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            else
            {
                value = oGraphicDocument.CanCloseThisGraphic?.getLocalPermission(currentProfile.Id);
            }

            if (value.HasValue)
                return (bool)value;
            else
                return currentProfile.CanCloseGraphics;

        }

        /// <summary>
        /// Can close graphic document
        /// </summary>
        public static bool CanCloseGraphics(string sGraphicName, Profile currentProfile)
        {
            // File-based variant reading the CanCloseThisGraphic element. A missing file, an
            // unreadable XML document or a null profile denies.
            if (IsSecurityOff())
                return true;
            else if (!File.Exists(sGraphicName))
                return false;
            else if (currentProfile == null)
                return false;

            // Same parse rules as the open check: null on failure, and an empty configuration when
            // the element is absent.
            LocalSecurityConfig localSecurityConfig = ReadGraphicSecurityConfig(sGraphicName,"CanCloseThisGraphic");

            if (localSecurityConfig == null)
                return false;

            bool? value = null;

            if (currentProfile.IsDomainProfile && currentProfile.DependentProfiles.Count > 0)
            {
                List<Profile>.Enumerator enumerator = currentProfile.DependentProfiles.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        Profile p = enumerator.Current;

                        if (!value.HasValue || value == false)
                            value = localSecurityConfig.getLocalPermission(p.Id);

                        //it is permitted for one of the dependent profiles
                        if (value.HasValue && (bool)value)
                            return true;
                    }
                }
                finally
                {
                    enumerator.Dispose();
                }
            }
            else
            {
                value = localSecurityConfig.getLocalPermission(currentProfile.Id);
            }

            if (value.HasValue)
                return (bool)value;

            return currentProfile.CanCloseGraphics;

        }

        /// <summary>
        /// Can start the application
        /// </summary>
        public static bool CanStartApp()
        {
            if (IsSecurityOff())
                return true;

            // Unlike the shutdown and task checks below, there is no null-profile branch, so
            // CurrentProfile must be set before this is called.
            return SecurityHandler.CurrentProfile.GetDependentCanStartApp();
        }

        /// <summary>
        /// Can shutdown the application
        /// </summary>
        public static bool CanShutdownApp()
        {
            // With no current profile the operation is allowed. Otherwise the profile's
            // dependent-aware setting decides.
            if (IsSecurityOff())
                return true;
            else if (SecurityHandler.CurrentProfile == null)
                return true;
            else
                return SecurityHandler.CurrentProfile.GetDependentCanShutdownApp();

        }

        /// <summary>
        /// Can open task manager
        /// </summary>
        public static bool CanOpenTaskManager()
        {
            // Same null-profile rule as CanShutdownApp: without a profile the task manager is
            // allowed.
            if (IsSecurityOff())
                return true;
            else if (SecurityHandler.CurrentProfile == null)
                return true;
            else
                return SecurityHandler.CurrentProfile.GetDependentCanOpenTaskManager();
        }

        /// <summary>
        /// Can switch task
        /// </summary>
        public static bool CanSwitchTask()
        {
            // Same null-profile rule: without a profile task switching is allowed.
            if (IsSecurityOff())
                return true;
            else if (SecurityHandler.CurrentProfile == null)
                return true;
            else
                return SecurityHandler.CurrentProfile.GetDependentCanSwitchTask();
        }

        /// <summary>
        /// Is Read only document
        /// </summary>
        public static bool IsReadOnly()
        {
            // Each of these conditions returns false before the profile is consulted, so none of
            // them logs. IsRuntime is tested first, so outside runtime IsSecurityOff is never
            // called.
            if (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                return false;
            else if (IsInitializingTagManager)
                return false;
            else if (IsSecurityOff())
                return false;
            else if (IsServerUpdate)
                return false;
            else if (RedundancyHelper.IsRedundancyServer)
                return false;

            // Once the guards pass, CurrentProfile must be set. A true result logs an ERROR on
            // every call, so callers that check repeatedly log repeatedly.
            bool isReadOnly = SecurityHandler.CurrentProfile.GetDependentIsReadOnly();
            if (isReadOnly)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, RuntimeSource.Security, ConfigSuite.Internationalization.StringTable.Security_ReadOnly_Error);
            }
            return isReadOnly;
        }

        #endregion

        #region permissions settings

        /// <summary>
        /// Returns the permission items of "Can Edit And Create an Action" for a GraphicObject
        /// </summary>
        public static List<PermissionConfig> getCanEditDoActionPermissions(IObjectSecurity oGraphicObject)
        {
            // Starts from the project-level item list, or an empty list when no project is loaded.
            // getPermissions then adds to it through ref: first the parent's items with true and
            // EPermissionLocation.PARENT, then the object's own with false and CHILD.
            List<PermissionConfig> toReturn = ProjectSettingsHandler.CurrentProjectSetting != null ? ProjectSettingsHandler.CurrentProjectSetting.getCanEditDoActionPermissions() : new List<PermissionConfig>();

            if(oGraphicObject != null && oGraphicObject.ParentSecurity != null && oGraphicObject.ParentSecurity.CanEditDoAction != null)
                oGraphicObject.ParentSecurity.CanEditDoAction.getPermissions(ref toReturn, true, EPermissionLocation.PARENT);

            if (oGraphicObject != null &&  oGraphicObject.CanEditDoAction != null)
                oGraphicObject.CanEditDoAction.getPermissions(ref toReturn, false, EPermissionLocation.CHILD);

            return toReturn;
        }

        /// <summary>
        ///  Returns the permission items of "Can Esign" for a GraphicObject
        /// </summary>
        public static List<PermissionConfig> getCanEsignPermissions(IObjectSecurity oGraphicObject)
        {
            // E-sign items get no parent contribution. Only the object's own entries are added,
            // tagged CHILD.
            List<PermissionConfig> toReturn = ProjectSettingsHandler.CurrentProjectSetting != null ? ProjectSettingsHandler.CurrentProjectSetting.getCanEsignPermissions() : new List<PermissionConfig>();

            if (oGraphicObject != null && oGraphicObject.CanEsign != null)
                oGraphicObject.CanEsign.getPermissions(ref toReturn, false, EPermissionLocation.CHILD);

            return toReturn;
        }
        
        /// <summary>
        /// Returns the permission items of "Can Edit And Create an Action" for a GraphicDocument
        /// </summary>
        public static List<PermissionConfig> getCanEditDoActionPermissions(IGraphicSecurity oGraphicDocument)
        {
            // Document-level entries are added with false and tagged PARENT rather than CHILD.
            List<PermissionConfig> toReturn = ProjectSettingsHandler.CurrentProjectSetting != null ? ProjectSettingsHandler.CurrentProjectSetting.getCanEditDoActionPermissions() : new List<PermissionConfig>();

            if (oGraphicDocument != null && oGraphicDocument.CanEditDoAction != null)
                oGraphicDocument.CanEditDoAction.getPermissions(ref toReturn, false, EPermissionLocation.PARENT);

            return toReturn;
        }

        /// <summary>
        /// Returns the permission items of "Can Open Graphics" for a GraphicDocument
        /// </summary>
        public static List<PermissionConfig> getCanOpenGraphicsPermissions(IGraphicSecurity oGraphicDocument)
        {
            // Project-level open items plus the document's CanOpenThisGraphic entries, tagged
            // PARENT.
            List<PermissionConfig> toReturn = ProjectSettingsHandler.CurrentProjectSetting != null ? ProjectSettingsHandler.CurrentProjectSetting.getCanOpenGraphicsPermissions() : new List<PermissionConfig>();

            if (oGraphicDocument != null && oGraphicDocument.CanOpenThisGraphic != null)
                oGraphicDocument.CanOpenThisGraphic.getPermissions(ref toReturn, false, EPermissionLocation.PARENT);

            return toReturn;
        }

        /// <summary>
        /// Returns the permission items of "Can Close Graphics" for a GraphicDocument
        /// </summary>
        public static List<PermissionConfig> getCanCloseGraphicsPermissions(IGraphicSecurity oGraphicDocument)
        {
            // Project-level close items plus the document's CanCloseThisGraphic entries, tagged
            // PARENT.
            List<PermissionConfig> toReturn = ProjectSettingsHandler.CurrentProjectSetting != null ? ProjectSettingsHandler.CurrentProjectSetting.getCanCloseGraphicsPermissions() : new List<PermissionConfig>();

            if (oGraphicDocument != null && oGraphicDocument.CanCloseThisGraphic != null)
                oGraphicDocument.CanCloseThisGraphic.getPermissions(ref toReturn, false, EPermissionLocation.PARENT);

            return toReturn;
        }

        #endregion

        #region read security settings from file

        /// <summary>
        /// Returns null when loading or parsing fails, after logging a FAILURE. Returns an empty
        /// LocalSecurityConfig when the file has no element named sPermissionType.
        /// </summary>
        public static LocalSecurityConfig ReadGraphicSecurityConfig(string sGraphicFilePath, string sPermissionType)
        {
            LocalSecurityConfig toReturn = null;

            try
            {
                var document = XDocument.Load(sGraphicFilePath);

                if (document == null)
                    return null;

                XNamespace cs = "ConfigSuite.Security";
                XNamespace ms = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";

                // Matching uses the local name only, so an element named sPermissionType in any
                // namespace qualifies, and only the first in document order is used. Its key/value
                // pairs come from all descendants in the serialization-arrays namespace. A missing
                // Key converts to 0 and a missing Value to false, since Convert maps a null string
                // to those. Non-numeric or non-boolean text throws and lands in the catch.
                var entry = document.Descendants().Where(element => element.Name.LocalName == sPermissionType).Select(element =>
                    new {
                        Type = element.Element(cs + "Type") == null ? null : element.Element(cs + "Type").Value,
                        Permissions = element.Descendants(ms + "KeyValueOflongboolean").Select(childElement =>
                            new {
                                Key = Convert.ToInt64(childElement.Element(ms + "Key") == null ? null : childElement.Element(ms + "Key").Value),
                                Value = Convert.ToBoolean(childElement.Element(ms + "Value") == null ? null : childElement.Element(ms + "Value").Value)
                            }).ToList()
                    }).FirstOrDefault();

                // Created even when no matching element exists, so callers get an empty
                // configuration rather than null in that case.
                LocalSecurityConfig loc = new LocalSecurityConfig();

                if (entry != null)
                {
                    foreach (var p in entry.Permissions)
                        loc.Permissions.Add(p.Key, p.Value);
                }

                toReturn = loc;
            }
            catch (Exception ex)
            {
                // The exception is logged with its message only and not rethrown. Callers just see
                // null.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.FAILURE, RuntimeSource.Security, ex.Message);
                toReturn = null;
            }
            return toReturn;
        }

        /// <summary>
        /// Maps each object's name text to its permissions for the permission element named by
        /// type. Returns null if nothing is found or anything throws.
        /// </summary>
        public static Dictionary<string, Dictionary<long?,bool?>> ReadObjectsSecurityConfig(string sGraphicFilePath, string type)
        {
            try
            {
                var document = XDocument.Load(sGraphicFilePath);

                if (document == null)
                    return null;

                XNamespace ms = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
                XNamespace gov = "Graphics.Objects";
                XNamespace gop = "Graphics.Objects.Properties";
                XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

                // Every element named anyType counts as an object unless its xsi:type is
                // GViewElement. Its name is the gop:Text of its first descendant named Name.
                // Permissions come from Permissions children of descendants named type. Duplicate
                // keys keep the first value, and objects sharing a name keep the first object's
                // map. Example: two objects both named "Pump" yield one entry holding the first
                // object's permissions. Each matched object needs a Name descendant with a Text
                // child, or the grouping throws and the call returns null.
                var entries = document.Descendants().Where(e => e.Name.LocalName == "anyType" && (e.Attribute(xsi + "type") == null || e.Attribute(xsi + "type").Value != "GViewElement")).Select(element =>
                    new {
                        Name = element.Descendants().Where(e => e.Name.LocalName == "Name").Select(e => new { Text = (string)e.Element(gop + "Text") }).FirstOrDefault(),
                        Permissions = element.Descendants().Where(e => e.Name.LocalName == type).Elements().Where(e => e.Name.LocalName == "Permissions").Elements(ms + "KeyValueOflongboolean").Select(e => new { Key = Convert.ToInt64(e.Element(ms + "Key") == null ? null : e.Element(ms + "Key").Value), Value = Convert.ToBoolean(e.Element(ms + "Value") == null ? null : e.Element(ms + "Value").Value) }).GroupBy(item => item.Key).ToDictionary(g => (long?)g.Key, g => (bool?)g.First().Value),

                    }).GroupBy(item => item.Name.Text).ToDictionary(g => g.Key, g => g.First().Permissions);

                // An empty result is reported as null, the same as a load failure, so callers
                // cannot tell the two apart.
                if(entries != null && entries.Count > 0)
                    return entries;
            }
            catch(Exception ex)
            {
                // Logged at FAILURE level with the message only. Execution then falls through to
                // the null return.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.FAILURE, RuntimeSource.Security, ex.Message);
            }

            return null;
        }

        #endregion
    }
}
