/*
 * Defines the Tunneling editor for the editor framework: it passes document and view factories to
 * the base class and supplies icons, the name, the "tun" extension and the document folder. It
 * also tells the host to show the editor and its documents in the logical tree. A static list
 * holding an AllEditor and a NoneEditor backs lookup by name. UpgradeVersion migrates stored
 * documents step by step, depending on the configured version.
 */
using Editors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using ConfigSuite;
using TunnelingEditor.FakeEditors;
using System.Windows.Media.Imaging;
using WPFHelpers;
using Memento;

namespace TunnelingEditor
{
	public class TunEditor : AbstractEditor
	{
		public static IList<IEditor> SupportedEditors;

		public TunEditor() : base(new TunDocumentFactory(), new TunnelingViews.TunnelingViewFactory())
		{
		}

		/// <summary>
		/// Safe to call more than once, because Clear stops duplicates. It must run before
		/// GetEditorByName, which enumerates SupportedEditors without a null check.
		/// </summary>
		public static void InitializeSupportedEditors()
		{
			if (TunEditor.SupportedEditors == null)
			{
				TunEditor.SupportedEditors = new List<IEditor>();
			}
			TunEditor.SupportedEditors.Clear();
			TunEditor.SupportedEditors.Add(new AllEditor());
			TunEditor.SupportedEditors.Add(new NoneEditor());
		}

		public override System.Windows.Media.Imaging.BitmapImage DocumentIcon
		{
			get
			{
				return Res.LoadBmpPackedImage("\\Icons\\TunDoc.ico", "TunnelingEditor");
			}
		}

		public override System.Windows.Media.Imaging.BitmapImage EditorIcon
		{
			get
			{
				return Res.LoadBmpPackedImage("\\Icons\\TunEditor.ico", "TunnelingEditor");
			}
		}

		public override string Name
		{
			get
			{
				return "Tunneling";
			}
		}

		public override string Extention
		{
			get
			{
				return "tun";
			}
		}

		public override string DocDirectory
		{
			get
			{
				return "Tunneling";
			}
		}

		private IEditor GetEditorByName(string name)
		{
			// "Tags" (compared ignoring case) is never looked up in the list and always yields
			// null.
			if (string.Compare(name, "Tags", true) == 0)
			{
				return null;
			}
			IEditor result = null;
			using (IEnumerator<IEditor> enumerator = TunEditor.SupportedEditors.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IEditor current = enumerator.Current;
					// The comparison ignores case and the first match wins, so "all" would match
					// an editor named "All"; no match leaves the result null.
					if (string.Compare(current.Name, name, true) == 0)
					{
						result = current;
						break;
					}
				}
			}
			return result;
		}

		public override Uri DocumentIconUri
		{
			get
			{
				return Res.GetBmpPackedImageUri("\\Icons\\TunDoc.ico", "TunnelingEditor");
			}
		}

		public override Uri EditorIconUri
		{
			get
			{
			  return Res.GetBmpPackedImageUri("\\Icons\\TunEditor.ico", "TunnelingEditor");
			}
		}

		public override bool CheckVersion()
		{
			// True only when CompareVersion, given this assembly's file version, returns a
			// negative value.
			return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
		}

		public override bool IncludeInLogicalTree
		{
			get
			{
				return true;
			}
		}

		public override ELogicalTreeOrder getLogicalTreeOrder
		{
			get
			{
				return ELogicalTreeOrder.High;
			}
		}

		public override bool IncludeDocsInLogicalTree
		{
			get
			{
				return true;
			}
		}

		public override void UpgradeVersion()
		{
			base.UpgradeVersion();
			// The steps are checked separately in increasing order, so a configuration older than
			// "0.9" runs both the rebuild-only pass and the later rebuild-and-save pass.
			if (ConfigSuite.Configuration.Version.CompareVersion("0.9") < 0)
			{
				try
				{
					IList<IDocument> allDocuments = this.LoadAllDocuments();
					if (allDocuments != null)
					{
						if (allDocuments.Count > 0)
						{
							using (IEnumerator<IDocument> enumerator = allDocuments.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									IDocument current = enumerator.Current;
									base.OnUpdateMigratingDocument(current.FullNameDocument);
									current.BuildDll(false);
								}
							}
						}
					}
				}
				catch (Exception)
				{
					// The rethrow lets any load or build failure abort the whole upgrade, skipping
					// later steps.
					throw;
				}
			}
			if (ConfigSuite.Configuration.Version.CompareVersion("0.11") < 0)
			{
				try
				{
					IList<IDocument> allDocuments2 = this.LoadAllDocuments();
					if (allDocuments2 != null)
					{
						if (allDocuments2.Count > 0)
						{
							using (IEnumerator<IDocument> enumerator = allDocuments2.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									IDocument current = enumerator.Current;
									// Unlike the "0.9" step, each document is saved after its
									// rebuild and no migration notice is raised.
									current.BuildDll(false);
									current.Save();
								}
							}
						}
					}
				}
				catch (Exception)
				{
					throw;
				}
			}
		}
	}
}
