/*
 * Provides an image editor for a document/editor framework. ImagesEditor builds its documents
 * through ImagesDocumentFactory. Its CreateDocument method resolves a path, then either opens an
 * existing file or gives a new document a default file path. ImagesDocument holds only the
 * view-mode state, which switches between a thumbnail layout and a windows layout through two
 * Visibility properties. It never reports unsaved changes, and its Save and SaveAs do nothing.
 */
using ConfigSuite;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Helpers;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using WPFHelpers;

namespace ImagesEditor;

public class ImagesDocument : AbstractDocument
{
	private bool isThumbnail;

	private bool isWindows;

	private Visibility visibilityThumbnail;

	private Visibility visibilityWindows;

	private bool disposed;

	public bool IsThumbnail
	{
		get
		{
			return isThumbnail;
		}
		set
		{
			isThumbnail = value;
			// The visibility setters each raise their own change notification before IsThumbnail
			// is announced, so bound views update both panels.
			if (value)
			{
				VisibilityThumbnail = Visibility.Visible;
				VisibilityWindows = Visibility.Hidden;
			}
			else
			{
				VisibilityThumbnail = Visibility.Hidden;
				VisibilityWindows = Visibility.Visible;
			}
			SetChanged("IsThumbnail");
		}
	}

	public bool IsWindows
	{
		get
		{
			return isWindows;
		}
		set
		{
			isWindows = value;
			// This mirrors IsThumbnail with the roles swapped: true shows the windows panel and
			// hides the thumbnail panel.
			if (value)
			{
				VisibilityThumbnail = Visibility.Hidden;
				VisibilityWindows = Visibility.Visible;
			}
			else
			{
				VisibilityThumbnail = Visibility.Visible;
				VisibilityWindows = Visibility.Hidden;
			}
			SetChanged("IsWindows");
		}
	}

	public Visibility VisibilityThumbnail
	{
		get
		{
			return visibilityThumbnail;
		}
		set
		{
			visibilityThumbnail = value;
			SetChanged("VisibilityThumbnail");
		}
	}

	public Visibility VisibilityWindows
	{
		get
		{
			return visibilityWindows;
		}
		set
		{
			visibilityWindows = value;
			SetChanged("VisibilityWindows");
		}
	}

	public override bool IsDirty => false;

	public override void Save()
	{
	}

	public override void SaveAs()
	{
	}

	protected override void Dispose(bool disposing)
	{
		// The flag ensures that repeated Dispose calls reach the base class only once.
		if (!disposed)
		{
			base.Dispose(disposing);
			disposed = true;
		}
	}

	public ImagesDocument()
	{
		// Fields are set directly, so no notifications fire. visibilityWindows keeps its default
		// of Visible, giving the windows view at start.
		isWindows = true;
		visibilityThumbnail = Visibility.Hidden;
	}
}
public class ImagesDocumentFactory : IDocumentFactory
{
	public IDocument Create()
	{
		return new ImagesDocument();
	}

	public Type DocumentType
	{
		get
		{
			return typeof(ImagesDocument);
		}
	}
}
public class ImagesEditor : AbstractEditor
{
	public ImagesEditor() : base(new ImagesDocumentFactory(), new ImagesViewFactory())
	{
	}

	public override string Name => StringTable.ImagesEditor_Name;

	public override IDocument CreateDocument(string path)
	{
		// The check ignores case. A path that does not already contain the editor's Path is
		// treated as relative and combined with it.
		if (!path.ToUpper().Contains(Path.ToUpper()))
		{
			path = Kernel.Helpers.Paths.FormPath(Path, path);
		}
		IDocument document = m_docFactory.Create();
		document.Editor = this;
		// The path is tried as given, then with the "img" extension appended. Only when neither
		// file exists is it treated as a folder.
		if (File.Exists(path))
		{
			document = document.Open(path);
		}
		else if (File.Exists(path + "." + Extention))
		{
			document = document.Open(path + "." + Extention);
		}
		else
		{
			if (!path.EndsWith("\\"))
			{
				path += "\\";
			}
			// For a folder "X", the new document's path becomes "X\" plus the cleaned editor name
			// plus ".img".
			document.Path = path + Kernel.Helpers.Paths.RemoveDiacritics(Kernel.Helpers.Paths.getValidEditorName(Name)) + "." + Extention;
		}
		return document;
	}

	public override string DocDirectory => "Images";

	public override string Extention => "img";

	public override bool CanSaveAsDocument => false;

	public override bool CanCreateDocument => true;

	public override bool CanDeleteDocument => false;

	public override bool CanCreateFolderDoc => true;

	public override bool IsImages => true;

	public override BitmapImage DocumentIcon => Res.LoadBmpPackedImage("\\Icons\\Images.ico", "ImagesEditor");

	public override Uri DocumentIconUri => Res.GetBmpPackedImageUri("\\Icons\\Images.ico", "ImagesEditor");

	public override BitmapImage EditorIcon => Res.LoadBmpPackedImage("\\Icons\\Images.ico", "ImagesEditor");

	public override Uri EditorIconUri => Res.GetBmpPackedImageUri("\\Icons\\Images.ico", "ImagesEditor");

	public override bool CheckVersion()
	{
		// Returns true only when CompareVersion gives a negative result for this assembly's file
		// version.
		return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
	}
}
