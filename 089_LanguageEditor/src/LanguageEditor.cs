/*
 * Provides the editor for "lang" documents and keeps one Languages.lang document cached in a
 * static field for the whole process. InitializeFolder creates Languages.lang in the language
 * folder when that folder has no .lang file yet. GetLanguageDocument loads the cache lazily while
 * holding a named system mutex, through ReloadLanguageDocument, which builds the document under a
 * monitor lock and pushes its enabled flag into LanguageHelper. ResetLanguageDocument clears the
 * cache, so the next GetLanguageDocument call loads the file again.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;

namespace LanguageEditor
{
    /// <summary>
    /// Editor for the language document.
    /// </summary>
    public class LanguageEditor : AbstractEditor
    {
        /// <summary>
        /// LanguageDocument.
        /// </summary>
        private static LanguageDocument edited = null;

        /// <summary>
        /// Lock shared by all reloads of the language document.
        /// </summary>
        private static readonly object reloadLock = new object();

        /// <summary>
        /// The base editor receives the factory that builds LanguageDocument instances and the view
        /// factory for this editor.
        /// </summary>
        public LanguageEditor() : base(new LanguageDocumentFactory(), new LanguageViewFactory())
        {
        }


        /// <summary>
        /// Gets the name.
        /// </summary>
        public override string Name
        {
            get { return StringTable.LanguageEditor_Name; }
        }


        /// <summary>
        /// Gets the extention.
        /// </summary>
        public override string Extention
        {
            get { return "lang"; }
        }


        /// <summary>
        /// Gets the DocDirectory.
        /// </summary>
        public override string DocDirectory
        {
            get { return "Language"; }
        }


        public override bool IncludeInLogicalTree
        {
            get { return true; }
        }


        public override bool IncludeDocsInLogicalTree
        {
            get { return true; }
        }


        /// <summary>
        /// Gets whether this is the language editor.
        /// </summary>
        public override bool IsLanguage
        {
            get { return true; }
        }


        /// <summary>
        /// Initialize the folder.
        /// </summary>
        /// <param name="path"></param>
        public override void InitializeFolder(string path)
        {
            base.InitializeFolder(path);
            // A trailing backslash is added so the folder test below and the file path built later
            // line up.
            if (!path.EndsWith("\\"))
            {
                path += "\\";
            }

            // Only a folder path made entirely of Paths.LanguagePath gets past this test; any
            // other folder gets nothing created in it.
            if (!path.Replace(Paths.LanguagePath, "").Equals(""))
            {
                return;
            }

            // An existing .lang file of any name stops the seeding, so a user's files are never
            // joined by a second default file.
            if (Directory.GetFiles(path, "*." + Extention).GetLength(0) != 0)
            {
                return;
            }

            string name = "Languages";
            path = path + name + "." + Extention;

            // Paths.Exists is checked as well, so an existing Languages.lang is not overwritten by
            // an empty document.
            if (!Paths.Exists(path))
            {
                LanguageDocument languages = new LanguageDocument()
                {
                    Editor = this,
                    Path = path,
                };
                // Saving a new, empty document writes the default file that ReloadLanguageDocument
                // later looks for.
                languages.Save();
            }
        }

        /// <summary>
        /// Gets the document icon uri.
        /// </summary>
        public override Uri DocumentIconUri
        {
            get { return null; }
        }


        /// <summary>
        /// Gets the editor icon uri.
        /// </summary>
        public override Uri EditorIconUri
        {
            get { return null; }
        }


        public override bool IsDeletable(string docName)
        {
            // No language document can be deleted through this editor, whatever its name.
            return false;
        }


        /// <summary>
        /// Get the language document.
        /// </summary>
        /// <returns></returns>
        public static LanguageDocument GetLanguageDocument()
        {
            Mutex mtx = null;
            bool lockWasTaken = false;
            try
            {
                string path = Paths.FormPath(Paths.LanaguagePath, "Languages.lang");
                // The mutex is named after the file path, with directory separators changed to
                // underscores, because backslashes in mutex names are reserved for namespace
                // prefixes. Passing true asks for ownership at once, and lockWasTaken reports
                // whether that worked.
                mtx = new Mutex(true, path.Replace(System.IO.Path.DirectorySeparatorChar, '_'), out lockWasTaken);
                if (!lockWasTaken)
                {
                    // When another owner holds the mutex, this call blocks until it is released.
                    lockWasTaken = mtx.WaitOne();
                }
                // The document is loaded only while the cache is empty, so later calls return the
                // cached instance.
                if (edited == null)
                {
                    ReloadLanguageDocument();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // ReleaseMutex is called only when this thread owns the mutex.
                if (lockWasTaken)
                {
                    if (mtx != null)
                    {
                        mtx.ReleaseMutex();
                    }
                }

                mtx?.Dispose();
            }
            return edited;
        }

        /// <summary>
        /// Reload languages.
        /// </summary>
        public static void ReloadLanguageDocument()
        {
            try
            {
                string path = Kernel.Helpers.Paths.FormPath(Kernel.Helpers.Paths.LanaguagePath, "Languages.lang");
                if (Paths.Exists(path))
                {
                    object lk = reloadLock;
                    bool lockWasTaken = false;
                    try
                    {
                        // The reference is stored in a local and passed with a ref flag, so Exit
                        // runs only when Enter actually took the lock.
                        System.Threading.Monitor.Enter(lk, ref lockWasTaken);
                        // A new editor instance supplies CreateDocument. The cast yields null if
                        // the created document is not a LanguageDocument.
                        edited = new LanguageEditor().CreateDocument(path) as LanguageDocument;
                    }
                    finally
                    {
                        if (lockWasTaken)
                        {
                            System.Threading.Monitor.Exit(lk);
                        }
                    }
                    // A null document counts as disabled, so LanguageHelper never reports an
                    // enabled language without a loaded document.
                    bool enabled = edited != null && edited.IsLanguageEnabled;
                    LanguageHelper.IsLanguageEnabled = enabled;
                }
                else
                {
                    LanguageHelper.IsLanguageEnabled = false;
                }
                // LanguageHelper is refreshed on both branches, so open graphics follow the new
                // enabled state.
                LanguageHelper.UpdateGraphicsOpened();
            }
            catch
            {
                return;
            }
        }


        public static void ResetLanguageDocument()
        {
            // Clearing the cache makes the next GetLanguageDocument call load the file again.
            edited = null;
        }


        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            // The editor's entries are placed after those of the other editors in the logical
            // tree.
            get { return ELogicalTreeOrder.Last; }
        }
    }
}
