/*
 * Loads the driver documents returned by the editor and puts each valid one into service. Tags and
 * dynamic vectors whose server is INTERNAL are first gathered into typeStrings. Each valid
 * document is then compiled, subscribed to tag events, indexed by full name, registered, loaded
 * and given a refresh timer. Both collections are changed only under their own lock, and
 * refreshing is switched on after the loop. A separate resolver loads missing assemblies from the
 * install folder by simple name.
 */
using ConfigSuite.Internationalization;
using DriverEditor;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace DriverEngine
{
    ///<summary>
    ///Componente da engine.
    ///</summary>
    public partial class DriverEngine : AbstractEngine
    {
        #region private methods

        private void LoadDocuments()
        {
            // Returning here while stopping also leaves isRefreshEnabled unchanged.
            if (isStopping)
            {
                return;
            }

            InitializeCaches();
            // An existing subscription map is kept across reloads and is passed to each document's
            // Subscribe call below.
            if (tagEventSubscriptions == null)
            {
                tagEventSubscriptions = new Dictionary<string, Dictionary<string, ITagEvent>>();
            }

            lock (documentsByPath)
            {
                // Cleared before loading so documents the editor no longer returns drop out of the
                // index.
                documentsByPath.Clear();
            }

            var editor = new DriverEditor.DriverEditor();
            var documents = editor.LoadAllDocuments();
            IList<Kernel.Tag.ITag> tagList;
            IList<DynamicVector> wDynamics;

            tagList = TagManager.RetrieveAllTags(true);
            wDynamics = TagManager.RetrieveAllDynamicsTags();
            // Only entries whose CommUri server is INTERNAL are collected; all others are ignored
            // here.
            lock (typeStrings)
            {
                foreach (var tag in tagList)
                {
                    if (tag.CommUri.Server == ServerType.INTERNAL.ToString())
                    {
                        typeStrings.Add(tag);
                    }
                }

                foreach (var dyn in wDynamics)
                {
                    if (dyn.CommUri.Server == ServerType.INTERNAL.ToString())
                    {
                        typeStrings.Add(dyn);
                    }
                }
            }

            lock (documentsByPath)
            {
                foreach (DriverDocument driverDoc in documents)
                {
                    // Documents of these four types are logged as a warning with their full name
                    // and skipped, so they are never built, indexed or started.
                    if (driverDoc.Type == DriverTypes.UNKNOWN || driverDoc.Type == DriverTypes.OLD_VERSION || driverDoc.Type == DriverTypes.NONE || driverDoc.Type == DriverTypes.INVALID)
                    {
                        string message = String.Format(StringTable.Driver_OldVersion, driverDoc.FullNameDocument);
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.DRIVERENGINE, message);
                        continue;
                    }

                    string lKey = Paths.GetParcialPath(driverDoc.FullName);
                    if (!string.IsNullOrEmpty(lKey))
                    {
                        // Tabs in the partial path become slashes, e.g. "Folder\tDrv" becomes
                        // "Folder/Drv"; this key is passed to SubscribeDriverTag.
                        lKey = lKey.Replace("\t", "/");
                    }

                    if (driverDoc == null)
                    {
                        continue;
                    }

                    driverDoc.BuildDll(true);
                    driverDoc.Subscribe(this, true, tagEventSubscriptions);
                    // Removing an existing entry first lets Add replace a duplicate full name
                    // instead of throwing ArgumentException.
                    if (documentsByPath.ContainsKey(driverDoc.FullName))
                    {
                        documentsByPath.Remove(driverDoc.FullName);
                    }

                    documentsByPath.Add(driverDoc.FullName, driverDoc);
                    driverDoc.EnableChanged();

                    RegisterStatus(driverDoc);
                    LoadDriver(driverDoc, false);
                    StartRefreshTimer(driverDoc);

                    // Per-tag subscriptions are made only when the document reports changed tags
                    // and has a tag list in documentTypeStrings.
                    if (driverDoc.IsTagChanged && documentTypeStrings.TryGetValue(driverDoc, out var TagListFromDriver))
                    {
                        foreach (var item in TagListFromDriver)
                        {
                            SubscribeDriverTag(driverDoc, item, lKey, true);
                        }
                    }
                }
            }

            isRefreshEnabled = true;
        }

        /// <summary>
        /// Has the shape of an AssemblyLoadContext Resolving handler. It loads the requested
        /// assembly's simple name plus .dll from Paths.InstallPath into the requesting context,
        /// e.g. Foo resolves to InstallPath/Foo.dll. Any load failure is rethrown as a plain
        /// Exception that carries only the original message.
        /// </summary>
        private Assembly ResolveInstallAssembly(AssemblyLoadContext arg1, AssemblyName arg2)
        {
            try
            {
                string dlpll = null;
                if (dlpll == null)
                {
                    dlpll = Path.Combine(Paths.InstallPath, arg2.Name + ".dll");
                }

                return arg1.LoadFromAssemblyPath(dlpll);
            }
            catch (Exception lError)
            {
                throw new Exception(lError.Message);
            }
        }

        #endregion private methods
    }
}
