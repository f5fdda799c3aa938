namespace TunnelingEditor.Utils
{
    #region Using directives

    using System;
    using System.IO;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Editors;
    using Kernel.Helpers;
    using Kernel.Logic;
    using Kernel.Messages;


    #endregion

    /// <summary>
    /// Class regrouping usuable functions for tunneling management
    /// </summary>
    public class TunUtil
    {
        #region Public methods

        /// <summary>
        /// Creates a tunneling, given provided name, enable and list of tunneling items
        /// </summary>
        /// <param name="docName">Document name to create (a default extension is automatically added if not existing)</param>
        /// <param name="enable">Enable tag</param>
        /// <param name="items">Tag array to add</param>
        /// <returns>true if the tunneling has been successfully created</returns>
        public static bool CreateTunneling(string docName, string enable, TunItem[] items)
        {
            TunEditor editor;

            try
            {

                if (string.IsNullOrEmpty(docName))
                    throw new ArgumentException(StringTable.TunUtil_NameArgException, "docName");

                // An empty item list is rejected like a missing name; the catch below logs it and
                // the caller gets false, not an exception.
                if (items == null || items.Length == 0)
                    throw new ArgumentException(StringTable.TunUtil_TagsArgException, "items");

                editor = new TunEditor();
                TunDocument doc = new TunDocument();
                doc.Editor = editor;
                doc.Path = Path.Combine(Paths.TunnelingPath, docName);

                // Only the path gets the extension; SaveAs below still receives docName exactly as
                // given.
                if (!docName.EndsWith(editor.Extention))
                    doc.Path += "." + editor.Extention;

                if (!string.IsNullOrEmpty(enable))
                    doc.Enable = enable;

                // Rows are renumbered 0..n-1 in array order, whatever ItemRow values come in, and
                // error flags are cleared before saving.
                for (int i = 0; i < items.Length; i++)
                {
                    TunItem item = items[i];
                    item.ItemRow = i;
                    item.HasError = false;
                    doc.InternalItems.Add(item);
                }

                doc.SaveAs(docName);

                return true;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tunneling, ex);
            }

            return false;
        }

        /// <summary>
        /// Removes an existing tunneling
        /// </summary>
        /// <param name="docName">Tunneling document name to remove (a default extension is automatically completed if required)</param>
        /// <returns>true if the tunneling has been successfully removed</returns>
        public static bool RemoveTunneling(string docName)
        {
            TunEditor editor;
            string path;

            try
            {
                if (string.IsNullOrEmpty(docName))
                    throw new ArgumentException("Tunneling document name must be set", "docName");

                editor = new TunEditor();

                path = Path.Combine(Paths.TunnelingPath, docName);

                // Without the editor extension, the compiled file named by DllFilename is tried
                // first. The name plus the extension is used only when that file is absent, so at
                // most one file is deleted.
                if (!docName.EndsWith(editor.Extention))
                {
                    LogicalCompiler compiler = new LogicalCompiler();
                    compiler.Name = docName;

                    path = Path.Combine(Paths.TunnelingPath, compiler.DllFilename);

                    if (!File.Exists(path))
                    {
                        path = Path.Combine(Paths.TunnelingPath, docName);

                        path += "." + editor.Extention;
                    }
                }

                // A missing file is not an error: true is returned even when nothing was deleted.
                if (File.Exists(path))
                    File.Delete(path);

                return true;

            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tunneling, ex);
            }

            return false;
        }

        #endregion
    }
}
