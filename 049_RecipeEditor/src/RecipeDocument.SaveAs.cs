using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Memento;
using Microsoft.Win32;
using WPFHelpers;
using WPFHelpers.Dialogs;
using WPFHelpers.MockHelper;

namespace RecipeEditor
{
	/// <summary>
	/// Clase para representar un documento de recetas en el editor de recetas.
	/// Extiende la clase AbstractDocument.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = "RecipeDocument", Namespace = "RecipeEditor")]
	public partial class RecipeDocument : AbstractDocument, Kernel.Tag.IReferencedObject
	{
		/// <summary>
		/// Sobreescribe la función SaveAs para poder guardar un nuevo documento.
		/// </summary>
		public override void SaveAs()
		{
			try
			{
				var saveFile = new SaveFileDialog();
				try
				{
					// If the folder cannot be read from Path, the dialog keeps its default start
					// folder.
					saveFile.InitialDirectory = Paths.GetFolderFromPath(this.Path);
				}
				catch (Exception) { }
				saveFile.Filter = this.Editor.Name + " document (*." + this.Editor.Extention + ") | *." + this.Editor.Extention;
				saveFile.DefaultExt = "." + this.Editor.Extention;
				saveFile.FilterIndex = 0;
				// No overwrite prompt is shown, because ValidateFileName cancels any name already
				// listed in the recipe folder.
				saveFile.OverwritePrompt = false;
				saveFile.FileName = this.Name;
				saveFile.FileOk += new System.ComponentModel.CancelEventHandler(ValidateFileName);

				bool? result = saveFile.ShowDialog();
				// A null or false result counts as a cancel and is recorded in saveCancel.
				if (!result.HasValue || !result.Value)
				{
					saveCancel = true;
					return;
				}
				saveCancel = false;

				this.Path = saveFile.FileName;
				// Path is set before this check, so the check sees the new path. If it fails,
				// HasFile stays unchanged and nothing is saved.
				if (CannotSave())
					return;
				this.HasFile = true;
				this.Save();
				AbstractDocument.OnRenameDocument(this.Name);
			}
			catch (System.IO.PathTooLongException)
			{
				CustomMessageBox.Show(System.Windows.Application.Current.MainWindow, StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption);
			}
		}

		/// <summary>
		/// Evento que salta cuando se pulsa el botón guardar del dialogo Save As...
		/// </summary>
		void ValidateFileName(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				SaveFileDialog ds = sender as SaveFileDialog;
				if (null == ds)
					return;

				string newFileName = Paths.GetNameFromPath(ds.FileName);
				List<string> docList = new List<string>();
				
				//Comprobacion de errores en la nomenclatura
				ReservedWords rw = new ReservedWords();
				bool validNumber = rw.ValidNumber(newFileName);
				Paths.GetDocuments(Paths.RecipePath, docList, "*." + this.Extension);

				if (!validNumber)
				{
					// Only a reserved word gets a message. Other invalid names cancel the dialog
					// without one.
					if (rw.Error == ReservedWordsErrors.KeyWords)
					{
						CustomMessageBox.Show(Mock.MainWindow, string.Format(ConfigSuite.Internationalization.StringTable.SaveFile_InvalidKeyWord, newFileName),
								   ConfigSuite.Internationalization.StringTable.Invalid_DocumentName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
					}
					e.Cancel = true;
					return;
				}
				else if (!RegularExpressions.ValidPathSintax.IsMatch(newFileName))
				{
					CustomMessageBox.Show(Mock.MainWindow, string.Format(ConfigSuite.Internationalization.StringTable.Invalid_DocumentName_Text, newFileName),
								   ConfigSuite.Internationalization.StringTable.Invalid_DocumentName, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
					e.Cancel = true;
					return;
				}

				// Comprobar si se va a guardar en el directorio adecuado
				if (!ds.FileName.Contains(this.Editor.Path + "\\"))
				{
					CustomMessageBox.Show(Mock.MainWindow, string.Format(ConfigSuite.Internationalization.StringTable.SaveFile_InvalidDirectory, this.Editor.Path),
					ConfigSuite.Internationalization.StringTable.SaveFile_InvalidDirectory_Caption);
					// Evitar por completo guardar si no es en el directorio adecuado.
					e.Cancel = true;
					return;
				}

				// Comprobar si existe ya un documento con ese nombre
				foreach (string docName in docList)
				{
					// The name length must match and the compare ignores case. The loop stops at
					// the first match, so only one warning is shown.
					if (!e.Cancel && docName.Length == newFileName.Length && docName.ToUpper().CompareTo(newFileName.ToUpper()) == 0)
					{
						CustomMessageBox.Show(Mock.MainWindow, string.Format(ConfigSuite.Internationalization.StringTable.Duplicate_Name, docName),
									   ConfigSuite.Internationalization.StringTable.Warning, System.Windows.MessageBoxButton.OK);
						e.Cancel = true;
						break;
					}
				}
			}
			catch (System.IO.PathTooLongException)
			{
				CustomMessageBox.Show(Mock.MainWindow, ConfigSuite.Internationalization.StringTable.SaveFile_PathTooLong, ConfigSuite.Internationalization.StringTable.SaveFile_InvalidDirectory_Caption);
				e.Cancel = true;
				return;
			}
		}
		#region Implementación del método Load

		/// <summary>
		/// Esta función se encarga de cargar un documento de recetas a partir del nombre del fichero
		/// (incluida la ruta).
		/// </summary>
		/// <param name="path">La ruta del documento.</param>
		/// <returns>Cargara y devolvera el documento seleccionado.</returns>
		private Recipe LoadRecipe3(string path)
		{
			// A null or empty path returns null without logging.
			if (string.IsNullOrEmpty(path))
				return null;

			Stream st      = null;
			StreamReader nvsr = null;

			// Datos que leeremos o deberemos almacenar
			RecipeItem RecetaActual = null;
			Recipe receta = null;
			string mensaje;

            try
            {
				// Si empieza por '@', la ruta es el valor de la etiqueta indicada.
				if (path.StartsWith(@"@"))
				{
					path = TagManager.GetFromFullPath(path.Substring(1), false).Value.Value.ToString();
				}

				string ruta = path.Replace("/", @"\");

				// Only the part after the last backslash is kept, so a dot in a folder name is not
				// taken as an extension: "C:\a.b\rec" gives "\rec", which has no dot, so the path
				// becomes "C:\a.b\rec.rpf".
				if (ruta.Contains(@"\"))
					ruta = ruta.Substring(ruta.LastIndexOf(@"\"));

				// Sin extensión se añade ".rpf"; con otra extensión se sustituye por ".rpf".
				if (ruta.Contains('.'))
				{
					// The dot found here is in the file name, because the name part holds one. For
					// example, "rec.txt" becomes "rec.rpf", and "rec.RPF" stays as it is.
					if (!ruta.EndsWith(".rpf", StringComparison.CurrentCultureIgnoreCase))
						path = path.Substring(0, path.LastIndexOf('.')) + ".rpf";
				}
				else
					path += ".rpf";

				if (!Paths.Exists(path))
				{
					mensaje = string.Format(ConfigSuite.Internationalization.StringTable.RecipeLoad_FileNotFound, path);
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, mensaje);
					return null;
				}

				st = Paths.GetStream(path, FileMode.Open);
				nvsr = new StreamReader(st);

				receta = new Recipe();
				while (!nvsr.EndOfStream)
				{
					RecetaActual = RecipeItem.ReadFromFile(nvsr.ReadLine());
					// Lines that ReadFromFile returns as null are skipped.
					if (RecetaActual != null)
						receta.Items.Add(RecetaActual);
				}
				return receta;
			}
			catch (System.Exception e)
			{
				// On any error the cause is logged and null is returned.
				receta = null;
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, this.Name), e);
			}
            finally
            {
				if (nvsr != null)
				{
					nvsr.Close();
					nvsr.Dispose();
				}
				if (st != null)
					st.Dispose();
            }
			nvsr = null;
			st = null;
            return receta;
        }
		#endregion
	}
}
