/*
 * Supplies the OPC UA client editor to the host, giving its icons, file extension, server type and
 * document folder, and listing its documents as logical-tree groups. During an upgrade from an
 * older configuration, it runs a migration in three steps. It groups existing documents that have
 * identical device info, and creates one device document in a new folder for each group. It moves
 * the member documents into that folder. It then rewrites the group path of each OPC UA tag that
 * pointed at a moved document, and saves each affected root tag manager once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows;
using Kernel.Helpers;
using Kernel.Tag;
using WPFHelpers;
using WPFHelpers.Dialogs;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Editors;
using Editors.Migrator;
using Version = ConfigSuite.Configuration.Version;

namespace OPCUAClientEditor;

public class OPCUAEditor : AbstractEditor, ICommunicationEditor
{
	public OPCUAEditor() : base(new OPCUADocumentFactory(), new OPCUAViewFactory())
	{
	}

	public override System.Windows.Media.Imaging.BitmapImage DocumentIcon => Res.LoadBmpPackedImage("\\Icons\\driverWorksheet.ico", "OPCUAClientEditor");

	public override System.Windows.Media.Imaging.BitmapImage EditorIcon => Res.LoadBmpPackedImage("\\Icons\\Comm.ico", "OPCUAClientEditor");

	public override string Name => StringTable.OPCUA_Editor;

	public override string Extention => "opcuacl";

	public override string Server => Kernel.Helpers.ServerType.OpcUA.ToString();

	public override string DocDirectory
	{
		get
		{
			// On Linux, the backslashes are replaced with forward slashes so the relative path
			// uses that platform's separator.
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				return "Driver\\OPC UA Client".Replace("\\", "/");
			}

			return "Driver\\OPC UA Client";
		}
	}

	public override Uri DocumentIconUri => Res.GetBmpPackedImageUri("\\Icons\\Server.ico", "OPCUAClientEditor");

	public override Uri EditorIconUri => Res.GetBmpPackedImageUri("\\Icons\\Comm.ico", "OPCUAClientEditor");

	public override string ComboName => ServerType.OpcUA.ToString();

	public override bool IncludeInLogicalTree => true;
	public override bool IncludeDocsInLogicalTree => true;

	public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.Groups;

	public override IList<string> Groups
	{
		get
		{
			var k = GetAllDocuments();
			IList<string> list = new List<string>();
			foreach (var doc0 in k)
			{
				// Documents whose upper-cased name starts with the fixed prefix are skipped. The
				// others get the "OPC UA Client\" prefix so they appear under that group node.
				if (!doc0.ToUpper().StartsWith("TUN___F381D1D201A24018B6CD792B2A344A37"))
				{
					list.Add("OPC UA Client\\" + doc0);
				}
			}

			return list;
		}
	}

	public override void CreateDeviceDocument(string path, object? info = null)
	{
		// An existing file is never overwritten, so any migration info passed in is ignored here.
		if (File.Exists(path))
		{
			return;
		}

		var document = new OPCUADocument();
		document.Editor = new OPCUAEditor();
		document.Path = path;
		document.IsDriverDevice = true;
		// The info is only used when it is a DeviceMigratorItem. For null or any other object, the
		// document keeps its default device info and status.
		var item = info as DeviceMigratorItem;
		if (item != null)
		{
			if (!string.IsNullOrEmpty(item.DeviceInfo))
			{
				var info2 = JsonSerializer.Deserialize<JsonObject>(item.DeviceInfo);
				document.SetDeviceInfo(info2);
			}
			if (!string.IsNullOrEmpty(item.Status))
			{
				document.Status = item.Status;
			}
		}

		document.SaveForced();
	}

	public bool MigrateToDriverAsDevice()
	{
		var result = false;
		try
		{
			var allDocuments = LoadAllDocuments();
			if (allDocuments != null)
			{
				var migratorItems = new List<DeviceMigratorItem>();
				foreach (var item in allDocuments)
				{
					if (item is not OPCUADocument doc)
					{
						continue;
					}

					var deviceInfo = doc.GetDeviceInfo();
					// Documents with equal device-info strings share one item. Keys are numbered
					// in creation order, so the first distinct info gets StudioTreeView_Device
					// plus "1", the second plus "2".
					var targetItem = migratorItems.FirstOrDefault(d => d.DeviceInfo == deviceInfo);
					if (targetItem == null)
					{
						targetItem = new DeviceMigratorItem()
						{
							Key = StringTable.StudioTreeView_Device + (migratorItems.Count + 1),
							DeviceInfo = deviceInfo,
							DocsConverted = new List<string>()
						};
						migratorItems.Add(targetItem);
					}
					targetItem.DocsConverted.Add(doc.FullNameDocument);
					// The group's status comes from the first document in it whose status is
					// non-empty.
					if (string.IsNullOrEmpty(targetItem.Status))
					{
						targetItem.Status = doc.Status;
					}
				}
				foreach (var migratorItem in migratorItems)
				{
					var folder = System.IO.Path.Combine(Paths.OPCUAClientPath, migratorItem.Key);
					if (!Directory.Exists(folder))
					{
						Directory.CreateDirectory(folder);
					}
					// The device document is created before any files move. If the .chnl file
					// already exists, this call leaves it untouched.
					CreateDeviceDocument(System.IO.Path.Combine(folder, $"{migratorItem.Key}.chnl"), migratorItem);
					foreach (var doc in migratorItem.DocsConverted)
					{
						// Document names may contain subfolders, which is why the target directory
						// is created first. Source files that no longer exist are skipped.
						var fileName = System.IO.Path.Combine(Paths.OPCUAClientPath, $"{doc}.opcuacl");
						if (!File.Exists(fileName))
						{
							continue;
						}
						var movedFileName = System.IO.Path.Combine(folder, doc + ".opcuacl");
						var directoryName2 = System.IO.Path.GetDirectoryName(movedFileName);
						if (!Directory.Exists(directoryName2))
						{
							Directory.CreateDirectory(directoryName2);
						}
						File.Move(fileName, movedFileName);
						var directoryName3 = System.IO.Path.GetDirectoryName(fileName);
						// Once the source folder holds no .opcuacl files at any depth, it is
						// deleted recursively, together with whatever else it contains.
						if (Directory.GetFiles(directoryName3, "*.opcuacl", SearchOption.AllDirectories).Length == 0)
						{
							Directory.Delete(directoryName3, recursive: true);
						}
						var directoryName = System.IO.Path.Combine(Paths.DriverPath, $"SmartView.CustomLogic.{doc}.dll");
						if (File.Exists(directoryName))
						{
							File.Delete(directoryName);
						}
					}
				}

				TagManager.Init(false, true);
				var tags = TagManager.RetrieveAllTags(false);
				var tagManagers = new List<TagManager>();
				foreach (var tag in tags)
				{
					if (tag.CommUri.Server != ServerType.OpcUA.ToString())
					{
						continue;
					}
					// The first group segment is kept and the rest forms the document name. For
					// example, on Windows "X\Sub\Doc1" moved under Device1 becomes
					// "X\Device1\Sub\Doc1". Groups with only one segment are left alone.
					var groupSegments = tag.CommUri.Group.Split(System.IO.Path.DirectorySeparatorChar);
					if (groupSegments.Length <= 1)
					{
						continue;
					}
					var documentName = string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), groupSegments.Skip(1).ToArray());
					var targetItem = migratorItems.FirstOrDefault(d => d.DocsConverted.Contains(documentName));
					if (targetItem == null)
					{
						continue;
					}
					tag.CommUri.Group = $"{groupSegments[0]}" + System.IO.Path.DirectorySeparatorChar + $"{targetItem.Key}" + System.IO.Path.DirectorySeparatorChar + $"{documentName}";
					// The stored communication value is rebuilt from the updated URI so the two
					// stay consistent.
					tag.Comm.Value = tag.CommUri.Uri;
					// Walking up to the topmost parent finds the root TagManager. Each root is
					// collected once, so it is saved only once below.
					var tagParent = ((ITypeString)tag).GetParent();
					while (tagParent?.GetParent() != null)
					{
						tagParent = tagParent.GetParent();
					}
					if (tagParent == null)
					{
						continue;
					}
					if (!tagManagers.Contains(tagParent))
					{
						tagManagers.Add(tagParent);
					}
				}

				foreach (var t2 in tagManagers)
				{
					t2.Save();
				}

				TagManager.Reset();
			}

			// The result is also true when LoadAllDocuments returns null and nothing was migrated.
			result = true;
		}
		catch (Exception ex)
		{
			// Any exception is reported to the user and makes the result false. Files already
			// moved before the failure are not moved back.
			CustomMessageBox.Show(string.Format(StringTable.DriverAsDevice_Migration_Error, ex.Message), StringTable.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
			result = false;
		}
		return result;
	}

	public override bool CheckVersion()
	{
		var info = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
		// Returns true when Version.CompareVersion gives a negative result for this assembly's
		// file version.
		return Version.CompareVersion(info.FileVersion) < 0;
	}

	public override void UpgradeVersion()
	{
		base.UpgradeVersion();
		try
		{
			if (Version.CompareVersion("4.1.3.0") >= 0)
			{
				return;
			}

			MigrateToDriverAsDevice();
		}
		catch
		{
		}
	}
}
