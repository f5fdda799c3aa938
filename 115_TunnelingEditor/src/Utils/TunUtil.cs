using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.IO;
using static ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace TunnelingEditor.Utils
{
    public class TunUtil
    {

        /// <summary>
        /// Create new file for some items of tunneling.
        /// </summary>
        /// <param name="docName">The first part of filename</param>
        /// <param name="enable">Value for the document's Enable property. It is set only if this is not null or empty.</param>
        /// <param name="items">List of tunneling items for saving in file</param>
        /// <returns>True if save is success, otherwise false. If save failed, error message will be writet to log.</returns>
        public static bool CreateTunneling(string docName, string enable, TunItem[] items)
        {
            // Every failure, including bad arguments, is logged and turned into a false result, so
            // callers never see an exception from here.
            try
            {
                if (string.IsNullOrEmpty(docName))
                    throw new ArgumentException(StringTable.TunUtil_NameArgException, nameof(docName));
                // A null or empty item array is rejected so that no empty document is written.
                if ((items == null) || (items.Length == 0))
                    throw new ArgumentException(StringTable.TunUtil_TagsArgException, nameof(items));

                TunEditor editor = new TunEditor();
                TunDocument doc = new TunDocument();
                doc.Editor = editor;
                doc.Path = Path.Combine(Paths.TunnelingPath, docName);
                // The extension is appended only when the name does not already end with it, so
                // "a" and "a.<ext>" give the same path.
                if (!docName.EndsWith(editor.Extention))
                    doc.Path += "." + editor.Extention;
                // When enable is null or empty, the document keeps whatever Enable value it starts
                // with.
                if (!string.IsNullOrEmpty(enable))
                    doc.Enable = enable;
                var itemList = items;
                int row = 0;
                // Rows are renumbered from zero in array order and error flags are cleared, so the
                // saved items carry positions 0..n-1 whatever they held before.
                for (int index = 0; index < itemList.Length; index++)
                {
                    TunItem item = itemList[index];
                    // The passed items themselves are changed here, so the caller's array sees the
                    // new rows and cleared flags.
                    item.ItemRow = row;
                    item.HasError = false;
                    doc.InternalItems.Add(item);
                    row++;
                }
                doc.SaveAs(docName);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(Error, RuntimeSource.Tunneling, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Remove file from tunneling folder.
        /// </summary>
        /// <param name="docName">Name of file for removing.</param>
        /// <returns>True if remove is success, otherwise false and error message writed to log.</returns>
        public static bool RemoveTunneling(string docName)
        {
            try
            {
                string filename;
                // An empty name is handled by the throw in the else branch, which the catch below
                // logs as a failure.
                if (!string.IsNullOrEmpty(docName))
                {
                    TunEditor editor = new TunEditor();
                    LogicalCompiler compiler = new LogicalCompiler();

                    // The compiler is used only to get the library file name that belongs to this
                    // document name.
                    compiler.Name = docName;
                    if (!docName.EndsWith(editor.Extention))
                        filename = Path.Combine(Paths.TunnelingPath, docName + "." + editor.Extention);
                    else
                        filename = Path.Combine(Paths.TunnelingPath, docName);
                    // A missing file is skipped rather than treated as an error, so removing an
                    // already removed document still returns true.
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }                    
                    // The compiled library is removed as well, from the same tunneling folder.
                    filename = Path.Combine(Paths.TunnelingPath, compiler.DllFilename);
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                    }
                }
                else
                    throw new ArgumentException("Tunneling document name must be set", nameof(docName));
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(Error, RuntimeSource.Tunneling, ex);
                return false;
            }
            return true;
        }
    }
}
