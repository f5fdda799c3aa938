/*
 * Defines the Tunneling editor, which hands a TunDocumentFactory to AbstractEditor, sets the
 * extension and directory for its documents, and places them high in the logical tree.
 * InitializeSupportedEditors fills a static list of supported editors, and that list is searched
 * by name without regard to case. On upgrade, depending on the configured version, stored
 * documents are reloaded and their DLLs rebuilt, and in the 0.11 pass they are also saved.
 */
using ConfigSuite;
using Editors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using TunnelingEditor.FakeEditors;
using Configuration = ConfigSuite.Configuration;

namespace TunnelingEditor
{
	public class TunEditor : AbstractEditor
	{
		public static IList<IEditor> SupportedEditors = default;
		private static TunEditor instance = (TunEditor)null;

		public TunEditor() : base(new TunDocumentFactory(), null)
		{
		}

		/// <summary>
		/// The existing list is cleared and reused, so repeated calls leave exactly these two
		/// entries instead of adding duplicates.
		/// </summary>
		public static void InitializeSupportedEditors()
		{
			if (TunEditor.SupportedEditors == null)
				TunEditor.SupportedEditors = (IList<IEditor>) new List<IEditor>();
			else
				TunEditor.SupportedEditors.Clear();
			TunEditor.SupportedEditors.Add((IEditor) new AllEditor());
			TunEditor.SupportedEditors.Add((IEditor) new NoneEditor());
		}

		public override string Name => "Tunneling";

		public override string Extention => "tun";

		public override string DocDirectory => "Tunneling";

		private IEditor GetSupportedEditor(string strName)
		{
			// The name Tags is rejected before the search, so it yields null even if a supported
			// editor has that name.
			if (string.Compare(strName, "Tags", true) == 0)
				return (IEditor) null;
			foreach (IEditor supportedEditor in (IEnumerable<IEditor>) TunEditor.SupportedEditors)
			{
				if (string.Compare(supportedEditor.Name, strName, true) == 0)
					return supportedEditor;
			}
			return (IEditor) null;
		}

		public override bool CheckVersion()
		{
			// Compares the configured version with the executing assembly's file version and
			// returns true when the result is negative.
			return Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
		}

		public override bool IncludeInLogicalTree => true;

		public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.High;

		public override bool IncludeDocsInLogicalTree => true;

		public override void UpgradeVersion()
		{
			base.UpgradeVersion();
			// The two checks are independent, so when both comparisons are negative every document
			// is rebuilt once in each pass.
			if (Configuration.Version.CompareVersion("0.9") < 0)
			{
				IList<IDocument> documentList = ((AbstractEditor) this).LoadAllDocuments();
				if (documentList != null)
				{
					foreach (IDocument document in (IEnumerable<IDocument>) documentList)
					{
						((AbstractEditor) this).OnUpdateMigratingDocument(document.FullNameDocument);
						document.BuildDll(false);
					}
				}
			}
			if (Configuration.Version.CompareVersion("0.11") < 0)
			{
				IList<IDocument> documentList = ((AbstractEditor) this).LoadAllDocuments();
				if (documentList != null)
				{
					foreach (IDocument document in (IEnumerable<IDocument>) documentList)
					{
						document.BuildDll(false);
						document.Save();
					}
				}
			}
		}

		internal static bool IsInstanceNull()
		{
			return (object) TunEditor.instance == null;
		}

		internal static TunEditor GetInstance()
		{
			return TunEditor.instance;
		}
	}
}
