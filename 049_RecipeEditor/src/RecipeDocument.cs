using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

using Editors;

using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace RecipeEditor
{
	public partial class RecipeDocument :
		AbstractDocument, IReferencedObject
	{
		public void SaveRecipe(string sPath)
		{
			if (!string.IsNullOrEmpty(sPath) && sPath.StartsWith("@"))
			{
				// If no tag matches, the "@" text is kept and used as the path.
				if (TagManager.GetITag(sPath) is ITag iTag)
					sPath = iTag.Value.ValueString;
			}

			// Any failure below clears this. An absolute path ignores the base folder; a relative
			// one resolves against the document or project folder.
			saveSucceeded = true;

			if (string.IsNullOrEmpty(sPath))
			{
				saveSucceeded = false;
				return;
			}

			// build the path if we are saving relative
			if (IsRelativePath)
				sPath = new Uri(new Uri(Folder), sPath).LocalPath;
			else
				sPath = new Uri(new Uri(Paths.ProjectPath), sPath).LocalPath;

			System.Text.StringBuilder xml = new StringBuilder();
			// One "@Tag+" entry per item for the enumerator, e.g. tags A and B give "@A+@B+";
			// items without a tag name are left out.
			foreach (var item in RecipeItems)
			{
				if (!string.IsNullOrEmpty(item.TagName))
					xml.Append(string.Format("{0}{1}+", '@', item.TagName));
			}

			GeneralTagEnumerator enumerator = new GeneralTagEnumerator(xml.ToString(), null);
			Recipe recipe = new Recipe();

			while (((TagEnumerator)enumerator).MoveNext())
			{
				try
				{
					// A failing tag is logged and skipped, so the file is still written with the
					// remaining items while saveSucceeded reports false.
					recipe.AddItems(enumerator.FindTag(((TagEnumerator)enumerator).Current));
				}
				catch (Exception e)
				{
					// there has been a problem trying to access the data for this recipe
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound, e);
					saveSucceeded = false;
				}
			}

			((TagEnumerator)enumerator).Dispose();

			var ext = SaveMode;

			// Any other save mode writes nothing.
			switch (ext)
			{
				case RecipeSaveMode.RPF:
					SaveRecipeAsText(sPath, recipe);
					break;

				case RecipeSaveMode.XML:
					SaveRecipeAsXml(sPath, recipe);
					break;
			}
		}

		// save a Recipe Document in RPF format
		void SaveRecipeAsText(String fileName, Recipe recipe)
		{
			FileStream stream = null;

			StreamWriter sw = null;

			try
			{
				// a valid filename

				if (string.IsNullOrEmpty(fileName))
					saveSucceeded = false;
				else
				{
					// check for a tag and retrieve the filename

					if (fileName.StartsWith("@"))
						fileName = TagManager.GetFromFullPath(fileName.Substring(1), false).Value.Value.ToString();

					// take the file name part to check the extension

					var namePart = fileName.Replace("/", "\\");

					// Substring keeps the leading backslash, so only the last segment is checked
					// for a dot. Example: "C:\data\mix" and "C:\data\mix.txt" both become
					// "C:\data\mix.rpf".
					if (namePart.Contains("\\"))
						namePart = namePart.Substring(namePart.LastIndexOf("\\"));

					// make sure it is has an .rpf extension

					if (!namePart.Contains('.'))
						fileName = fileName + ".rpf";
					else if (!namePart.EndsWith(".rpf", StringComparison.CurrentCultureIgnoreCase))
						fileName = fileName.Substring(0, fileName.LastIndexOf('.')) + ".rpf";

					var directory = System.IO.Path.GetDirectoryName(fileName);

					// Create folders on disk if the do not already exist

					if (!Directory.Exists(directory))
					{
						try
						{
							// Only IOException stops the save here; other exceptions reach the
							// outer catch.
							Directory.CreateDirectory(directory);
						}
						catch (IOException)
						{
							var message = string.Format(StringTable.Recipe_Save_Error_Directory, directory, Name);

							RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, message);
							saveSucceeded = false;
							return;
						}
					}

					// create the output file

					stream = new FileStream(fileName, FileMode.Create);
					sw = new StreamWriter(stream);

					foreach (var item in recipe.Items)
						sw.WriteLine(item.WriteToFile());
				}
			}
			catch (Exception e1)
			{
				// there has been a problem trying to access the data for this recipe
				RuntimeLogger.Log(
					LogLevel.MessageSeverity.Error,
					RuntimeSource.Recipe,
					string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, Name),
					e1
				);

				saveSucceeded = false;
			}
			finally
			{
				if (sw != null)
				{
					// The writer is closed before the stream so its buffered text reaches the
					// file.
					sw.Close();
					sw.Dispose();
					sw = null;
				}

				if (stream != null)
				{
					stream.Close();
					stream.Dispose();
					stream = null;
				}
			}
		}

		void SaveRecipeAsXml(string path, Recipe recipe)
		{
			FileStream file = null;

			try
			{
				if (string.IsNullOrEmpty(path))
				{
					saveSucceeded = false;
					return;
				}

				var directoryName = System.IO.Path.GetDirectoryName(path);

				// Create directories
				if (!Directory.Exists(directoryName))
				{
					Directory.CreateDirectory(directoryName);
				}

				file = new FileStream(path, FileMode.Create);
				var serializer = new XmlSerializer(typeof(Recipe));
				serializer.Serialize(file, recipe);
			}
			catch (Exception e)
			{
				// there has been a problem trying to access the data for this recipe
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, string.Format(StringTable.RecipeDocument_ErrorProcessingDocument, Name), e);
				saveSucceeded = false;
			}
			finally
			{
				if (file != null)
				{
					file.Close();
					file.Dispose();
					file = null;
				}
			}
		}

	}
}
