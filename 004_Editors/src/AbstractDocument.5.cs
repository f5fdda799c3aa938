/*
 * Loads editor documents from XML files with a data contract serializer and exposes properties
 * derived from the stored path. Open reads the file under a lock. If that fails, it may retry
 * after a one-second wait or offer to restore a .bak copy, then logs a warning and returns null.
 * Name, Folder, RelativeFolder and FullName are all computed from M4y9CgGhKnc, the field behind
 * Path. Setting Path raises change notifications for these properties together.
 */
namespace Editors {
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Windows;
	using System.Xml;
	using ConfigSuite.Internationalization;
	using ConfigSuite.ProjectSettings;
	using Kernel;
	using Kernel.Helpers;
	using Kernel.Messages;
	using WPFHelpers.Dialogs;

	/// <summary>
	/// Defines the base class for editor documents
	/// </summary>
    public abstract partial class AbstractDocument : IDocument, INotifyPropertyChanging, INotifyPropertyChanged, ISelectable, IDisposable {
		#region Open
		/// <summary>
		/// Opens a file
		/// </summary>
		/// <param name="path">Path of the file</param>
		/// <returns>The loaded document, or null if the file could not be loaded</returns>
		public virtual IDocument Open(string path) {
			// The reader and stream are declared outside the try so the finally block can close
			// whatever a failed step left open; the exception is kept in ex and handled after the
			// lock is released.
			XmlDictionaryReader reader = null;
			Stream inputFile = null;
			Exception ex = null;
			var doc = default(IDocument);
			var errorOpen = "";
			// Locking on gAQ9CGVPxe0 lets only one thread at a time run this read.
			lock(gAQ9CGVPxe0) {
				try {
					Path = path;
					// Templates must already exist, while other paths are opened with
					// OpenOrCreate, so a missing ordinary file is created instead of throwing
					// here.
					if (path.EndsWith(".tplt")) {
						if (File.Exists(path)) {
							inputFile = Paths.GetStream(path, FileMode.Open);
						} else {
							throw new FileNotFoundException(string.Format(StringTable.TemplateNotFoundException, Name), Name + ".tplt");
						}
					} else {
						inputFile = Paths.GetStream(path, FileMode.OpenOrCreate);
					}
					// Raised quotas allow strings up to 10 * 1024 * 1024 characters, arrays up to
					// 4 * 1024 * 1024 elements and nesting up to 1024 levels deep.
					var quotas = new XmlDictionaryReaderQuotas {
						MaxStringContentLength = 10 * 1024 * 1024,
						MaxDepth = 1024,
						MaxArrayLength = 4 * 1024 * 1024
					};
					reader = XmlDictionaryReader.CreateTextReader(inputFile, quotas);
					// A new object of this instance's runtime type is deserialized; this instance
					// only acts as the template, and its Editor and the path are copied onto the
					// result.
					var doc1 = (AbstractDocument)new System.Runtime.Serialization.DataContractSerializer(GetType()).ReadObject(reader);
					reader.Close();
					// Nulling each handle after closing tells the finally block there is nothing
					// left to release.
					reader = null;
					inputFile.Close();
					inputFile.Dispose();
					inputFile = null;
					doc1.Editor = Editor;
					doc1.Path = path;
					doc1._hasFile = true;
					doc = doc1;
				} catch(Exception exc) {
					ex = exc;
				} finally {
					if(reader != null) {
						if(reader.ReadState != ReadState.Closed) {
							reader.Close();
						}
					}
					if(inputFile != null) {
						inputFile.Close();
						inputFile.Dispose();
						inputFile = null;
					}
				}
			}
			if(ex != null) {
				// While z7J9Cxx3dfP is true a restore is in progress, so the nested Open made
				// during the restore skips this block instead of restoring again.
				if(!z7J9Cxx3dfP) {
					var backupPath = string.Format("{0}.bak", M4y9CgGhKnc);
					if(File.Exists(backupPath)) {
						try {
							// Messages that start with C1q9Cju71cl and end with DES9CPeExot
							// trigger a reopen after a one-second wait; the pre-increment lets
							// counter values 1 and 2 through, so at most two retries run before 3
							// fails the test.
							if(ex.Message.StartsWith(C1q9Cju71cl) && ex.Message.EndsWith(DES9CPeExot) && ++GyU9C5Cg2Ik <= 2) {
								var start = DateTime.Now;
								var now = DateTime.Now;
								var elapsed = now.Subtract(start);
								// Seconds is the whole-seconds component, so the loop spins until
								// one full second has passed.
								while(elapsed.Seconds < 1) {
									now = DateTime.Now;
									elapsed = now.Subtract(start);
								}
								return Open(path);
							}
							var result = CustomMessageBox.Show(string.Format(StringTable.Error_Open_Document_Restore_Backup, FullNameDocument), StringTable.Error_Open_Document, MessageBoxButton.YesNo, MessageBoxImage.Question);
							if(result == MessageBoxResult.Yes) {
								z7J9Cxx3dfP = true;
								// The current file is saved as .tmp before the .bak copy replaces
								// it and is reopened; the .tmp and .bak files are deleted only
								// when that reopen succeeds.
								var tempPath = string.Format("{0}.tmp", M4y9CgGhKnc);
								if(File.Exists(tempPath)) {
									File.Delete(tempPath);
								}
								File.Copy(M4y9CgGhKnc, tempPath);
								File.Delete(M4y9CgGhKnc);
								File.Copy(backupPath, M4y9CgGhKnc);
								var restored = Open(path);
								if(restored != null) {
									File.Delete(tempPath);
									File.Delete(backupPath);
									z7J9Cxx3dfP = false;
									return restored;
								}
								z7J9Cxx3dfP = false;
							}
						} catch(Exception exx) {
							// Any failure during retry or restore clears the flag and logs a
							// warning, then control falls through to the normal open-error
							// handling.
							z7J9Cxx3dfP = false;
							var backupError = string.Format(StringTable.Backup_Error, exx.Message);
							Message errorMessageBackup = new MessageData(backupError, Name);
							Logger.Log(LogLevel.MessageSeverity.Warning, errorMessageBackup);
						}
					}
				}
				errorOpen = String.Concat(ConfigSuite.Internationalization.StringTable.Error_Open_Document, ": '", ex.Message, "'");
				// Matching messages still within the retry limit return null without logging.
				if(ex.Message.StartsWith(C1q9Cju71cl) && ex.Message.EndsWith(DES9CPeExot) && GyU9C5Cg2Ik <= 2) {
					return null;
				}
				Message errorMessageOpeningFile = new MessageData(errorOpen, Name);
				Logger.Log(LogLevel.MessageSeverity.Warning, errorMessageOpeningFile);
				return null;
			}
			return doc;
		}
		/// <summary>
		/// Cloese the file
		/// </summary>
		/// <returns>True if the file has successfully been closed, fales otherwise</returns>
		public virtual bool Close() {
			// Raises ctZ9CJFGTRZ with empty event args; this base version always reports success.
			if (ctZ9CJFGTRZ != null) {
				this.ctZ9CJFGTRZ(this, new EventArgs());
			}
			return true;
		}
		#endregion
		#region Links
		/// <summary>
		/// Gets the folder of the file
		/// </summary>
		public virtual string Folder {
            get {
				return Paths.GetFolderFromPath(Path);
			}
		}
		/// <summary>
		/// Gets the relative folder of the file
		/// </summary>
		public virtual string RelativeFolder {
			get {
				// A null or empty path gives ""; forward slashes become backslashes before the
				// relative folder is computed.
				return (string.IsNullOrEmpty(M4y9CgGhKnc)) ? "" :
						Paths.GetRelativeFolderFromPath(M4y9CgGhKnc.Replace("/", @"\"));
			}
		}
		/// <summary>
		/// Gets or sets the name of the file
		/// </summary>
		public virtual string Name {
			get {
				return Paths.GetNameFromPath(this.Path);
			}
			set {
				var oldName = Name;
				// The old name, the dot and the extension are cut from the end: with
				// "C:/p/foo.ext", name "foo" and extension "ext", the kept length is 12-3-3-1=5,
				// giving "C:/p/" and then "C:/p/bar.ext".
				var resPath = this.Path.Substring(0, Path.Length - oldName.Length - this.j1q9CmR5INK.Extention.Length - 1);
				resPath += value;
				Path = resPath + "." + this.j1q9CmR5INK.Extention;
				if (k3d9C1ePDQb != null) {
					this.k3d9C1ePDQb(this, new EventArgs());
				}
			}
		}
		/// <summary>
		/// Gets or sets the path of the file
		/// </summary>
		public virtual string Path {
			get { return this.M4y9CgGhKnc; }
			set {
				// changed is computed before assignment so it compares with the old value;
				// notifications fire only when ax is non-null and the value differs.
				bool changed = M4y9CgGhKnc != value;
				M4y9CgGhKnc = value;
				if (ax != null && changed) {
					SetChanged("Path");
					SetChanged("Name");
					SetChanged("FullName");
					SetChanged("RelativeFolder");
					SetChanged("Folder");
				}
			}
		}
		///<summary>
		/// Gets the full name of the fle
		///</summary>
		public virtual string FullName {
			get {
				// Backslashes are normalized to forward slashes.
				return Paths.GetFullNameFromPath(this.Path).Replace('\\', '/');
			}
		}
		/// <summary>
		/// Gets the full name of the file in a document
		/// </summary>
		public virtual string FullNameDocument {
			get {
				// Without an editor there is no root to resolve against, so "" is returned.
				if(Editor != null) {
					return Paths.GetDocumentFullNameFromPath(Path, this.Editor.Path, this.Extension);
				}
				return "";
			}
		}
		/// <summary>
		/// Gets the reference of the editor for messages, etc.
		/// </summary>
		/// <returns>Editor reference</returns>
		public virtual EditorReference GetEditorReference() {
			// This base version has no reference and returns null; subclasses may override it.
			return null;
		}
		#endregion
	}
}
