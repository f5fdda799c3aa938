/*
 * Registers the language editor with the editor framework and keeps one static cached language
 * document. GetLanguageDocument serializes loading with a named mutex and loads through
 * ReloadLanguageDocument, which reads Languages.lang and pushes its enabled flag to
 * LanguageHelper. ResetLanguageDocument clears the cache, so the next GetLanguageDocument call
 * reads the file again.
 */
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.IO;
using System.Threading;
using System.Windows.Media.Imaging;
using WPFHelpers;

namespace LanguageEditor
{
	public class LanguageEditor : AbstractEditor
	{
		private static LanguageDocument m_Document = null;
		private static readonly object m_ReloadLock = new object();

		public LanguageEditor() : base(new LanguageDocumentFactory(), new LanguageViewFactory())
		{
		}

		#region IEditor Members

		public override string Name => ConfigSuite.Internationalization.StringTable.LanguageEditor_Name;

		public override string Extention => "lang";

		public override BitmapImage DocumentIcon => Res.LoadBmpPackedImage("/Icons/Language.ico", "LanguageEditor");

		public override BitmapImage EditorIcon => Res.LoadBmpPackedImage("/Icons/Language.ico", "LanguageEditor");

		public override string DocDirectory => "Language";

		public override bool IncludeInLogicalTree => true;

		public override bool IncludeDocsInLogicalTree => true;

		public override bool IsLanguage => true;

		/// <summary>
		/// Seeds the language folder with an empty Languages.lang document when it has no .lang
		/// files; other folders get only the base initialization.
		/// </summary>
		public override void InitializeFolder(string path)
		{
			string document_name = "Languages";

			base.InitializeFolder(path);

			if (!path.EndsWith("\\"))
			{
				path += "\\";
			}

			//Not writen a language plugin which provides tooling support yet
			if (!path.Replace(Paths.LanguagePath, "").Equals(""))
			{
				return;
			}

			//Languages don't exist
			if (System.IO.Directory.GetFiles(path, "*." + this.Extention).GetLength(0) == 0)
			{
				path = path + document_name + "." + this.Extention;

				if (!Paths.Exists(path))
				{
					//Add after base initialized...
					new LanguageDocument() { Editor = this, Path = path }.Save();
				}
			}
		}

		#endregion
		#region IEditor2 Members

		public override Uri DocumentIconUri => Res.GetBmpPackedImageUri("/Icons/Language.ico", "LanguageEditor");

		public override Uri EditorIconUri => Res.GetBmpPackedImageUri("/Icons/Language.ico", "LanguageEditor");

		#endregion

		#region IEditor3 Members

		/// <summary>
		/// Language documents can never be deleted through the editor, whatever the name.
		/// </summary>
		public override bool IsDeletable(string docName) => false;

		#endregion

		public static LanguageDocument GetLanguageDocument()
		{
			bool createdNew = false;
			Mutex mutex = null;

			try
			{
				string path = Paths.FormPath(Paths.LanaguagePath, "Languages.lang");

				// Asks for ownership at creation; backslashes are reserved in mutex names, so
				// directory separators become underscores.
				mutex = new Mutex(true, path.Replace(System.IO.Path.DirectorySeparatorChar, '_'), out createdNew);

				// Another holder exists, so block until it releases; createdNew then means this
				// call owns the mutex and must release it below.
				if (!createdNew)
				{
					createdNew = mutex.WaitOne();
				}

				if (m_Document == null)
				{
					ReloadLanguageDocument();
				}
			}
			catch (Exception)
			{ }
			finally
			{
				// Release only when owned, since releasing an unowned mutex throws; any exception
				// above is swallowed and the cached document, possibly null, is returned.
				if (createdNew)
				{
					if (mutex != null)
					{
						mutex.ReleaseMutex();
					}
				}

				mutex?.Dispose();
			}

			return m_Document;
		}

		public static void ReloadLanguageDocument()
		{
			string path = Paths.FormPath(Paths.LanaguagePath, "Languages.lang");

			// With no language file, translation is switched off and the existing cache is left
			// untouched.
			if (!Paths.Exists(path))
			{
				LanguageHelper.IsLanguageEnabled = false;
				return;
			}

			lock (m_ReloadLock)
			{
				m_Document = new LanguageEditor().CreateDocument(path) as LanguageDocument;
			}

			LanguageHelper.IsLanguageEnabled = m_Document.IsLanguageEnabled;
			LanguageHelper.UpdateGraphicsOpened();
		}

		public static void ResetLanguageDocument()
		{
			m_Document = null;
		}

		public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.Last;
	}
}
