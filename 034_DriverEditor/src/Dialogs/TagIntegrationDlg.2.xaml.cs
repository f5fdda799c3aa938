/*
 * Uses reflection to ask a driver object, whose type is known only at runtime, whether it can
 * connect and which kinds of tag browsing it offers. When offline, IsConnected has the user pick
 * files and keeps their paths in lastSearchText. When online, it calls the driver's own
 * IsConnected. Disconnect calls the driver's Disconnect if it has one. CheckTagIntegrationSupport
 * combines the tree, flat and offline checks. CheckTreeTagIntegrationSupport stores the
 * tree-related MethodInfo objects in fields, and each check logs its findings through
 * WriteTreeIntegrationLog.
 */
using Kernel.Helpers;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        #region Private Methods

        /// <summary>
        ///     Checks if server/project is connected to the opc server
        /// </summary>
        /// <returns></returns>
        private bool IsConnected()
        {
            // Offline, being connected just means the user chose at least one file, so cancelling
            // returns false.
            if (isOffline)
            {
                // Cleared first so that a cancelled dialog cannot leave an earlier selection
                // counting as success.
                lastSearchText = null;

                var openFileDlg = new OpenFileDialog
                {
                    Multiselect = true,
                    Filter = OfB5d0GYCg(),
                    InitialDirectory = Paths.ProjectPath
                };

                var res = openFileDlg.ShowDialog();
                if (res == true)
                {
                    // Paths are joined with semicolons; two picks give "C:\p\a;C:\p\b".
                    lastSearchText = string.Join(";", openFileDlg.FileNames);
                }

                return !string.IsNullOrEmpty(lastSearchText);
            }

            // Looked up by name only, and a driver without this method counts as not connected.
            var methodInfo = driverInstance.GetType().GetMethod("IsConnected");
            if (methodInfo == null)
            {
                return false;
            }

            var flag = methodInfo.Invoke(driverInstance, null);
            if (flag == null)
            {
                return false;
            }

            bool connected;
            // The result is turned into text and parsed, so a true or false return maps directly
            // and any other value gives false.
            if (bool.TryParse(flag.ToString(), out connected))
            {
                return connected;
            }

            return false;
        }

        /// <summary>
        ///     Disconnect the server/project from the opc server
        /// </summary>
        private void Disconnect()
        {
            // A driver without Disconnect is skipped without error.
            var methodInfo = driverInstance.GetType().GetMethod("Disconnect");
            if (methodInfo != null)
            {
                methodInfo.Invoke(driverInstance, null);
            }
        }

        /// <summary>
        ///     Checks if the driver is tag integration supported or not
        /// </summary>
        /// <returns></returns>
        private bool CheckTagIntegrationSupport()
        {
            if (driverInstance == null)
            {
                WriteTreeIntegrationLog("CheckTagIntegrationSupport runtime=null driverType=" + NMEA2GNVLx);
                return false;
            }

            var type = driverInstance.GetType();
            // Runs every time, so the tree method fields are refreshed even when flat support
            // alone would be enough.
            var supportsTree = CheckTreeTagIntegrationSupport();
            // Flat support counts only online and offline support only offline, so the value of
            // isOffline picks which of the two can apply.
            var supportsFlat = !isOffline && type.GetMethod("GetPLCTags") != null;
            var supportsOffline = isOffline && type.GetMethod("GetPLCTagsOffline") != null;

            WriteTreeIntegrationLog("CheckTagIntegrationSupport driverType=" + NMEA2GNVLx + " runtimeType=" + type.FullName + " tree=" + supportsTree.ToString() + " flat=" + supportsFlat.ToString() + " offline=" + supportsOffline.ToString());
            return supportsTree || supportsFlat || supportsOffline;
        }

        /// <summary>
        ///     Checks Tree Tag integration support
        /// </summary>
        /// <returns></returns>
        private bool CheckTreeTagIntegrationSupport()
        {
            if (driverInstance == null)
            {
                WriteTreeIntegrationLog("CheckTreeTagIntegrationSupport skipped runtimeNull=true offline=" + isOffline.ToString());
                return false;
            }

            var runtimeType = driverInstance.GetType();
            // The roots method is kept in cellValueGetter, beside the other tree methods.
            cellValueGetter = runtimeType.GetMethod("GetPLCTagTreeRoots");
            // These lookups match only an overload that takes exactly one string parameter.
            browseMethod = runtimeType.GetMethod("GetPLCTagTreeChildren", new Type[]
            {
                typeof(string)
            });
            getTagDataTypeDefinitionMethod = runtimeType.GetMethod("GetPLCTagDataTypeDefinition", new Type[]
            {
                typeof(string)
            });
            loadTagTreeOfflineMethod = runtimeType.GetMethod("LoadPLCTagTreeOffline", new Type[]
            {
                typeof(string)
            });

            bool supportsTreeTags;
            if (cellValueGetter != null && browseMethod != null)
            {
                // Online, roots and children are enough; offline also needs the loader, so an
                // offline driver with roots and children but no loader gives false.
                supportsTreeTags = !isOffline || loadTagTreeOfflineMethod != null;
            }
            else
            {
                supportsTreeTags = false;
            }

            WriteTreeIntegrationLog("CheckTreeTagIntegrationSupport driverType=" + NMEA2GNVLx + " runtimeType=" + runtimeType.FullName + " supported=" + supportsTreeTags.ToString() + " roots=" + (cellValueGetter != null).ToString() + " children=" + (browseMethod != null).ToString() + " definition=" + (getTagDataTypeDefinitionMethod != null).ToString() + " offlineLoader=" + (loadTagTreeOfflineMethod != null).ToString());
            return supportsTreeTags;
        }
        #endregion
    }

}
