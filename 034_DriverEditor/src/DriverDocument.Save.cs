/*
 * Searches a driver document's property text for tags and saves the document. SearchTags splits a
 * property into lines and enumerates the tags on each line. It matches each tag against a search
 * entry by exact name, prefix, suffix or substring, and appends one reference per hit to the
 * caller's list. Save first makes sure the target folder exists. For a device sheet it may sync
 * properties with the channel document and builds the DLL, and for a dirty sheet that has a file
 * it sends values and builds, before the base save runs. The save dialog hook accepts only targets
 * inside a channel folder, and GetChannelName derives the channel file that CopyDeviceValue opens.
 */
using ConfigSuite.Internationalization;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Schema;
using WPFHelpers.Dialogs;
namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Adds one MessageData per matching tag to list and returns nothing; the list is never
        /// cleared here, so results from several properties can be gathered into it.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive,
            bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1,
            int Inline = -1, int TableCellInline = -1)
        {
            // Text with no '@' is treated as holding no tag and the method returns at once; a null
            // or empty property takes the same exit.
            if (string.IsNullOrEmpty(property) || !property.Contains('@'))
                return;

            // Each line gets its own enumerator, so the Position stored for a hit comes from an
            // enumerator over that single line.
            foreach (var val in property.Split('\n').ToList())
            {
                using (TagEnumerator enumerator = new TagEnumerator(val))
                {
                    while (enumerator.MoveNext())
                    {
                        string tagName = "";
                        string pattern = "";
                        // Case-insensitive search uppercases both sides so the plain comparisons
                        // below ignore case; the reference still uses TagFull with its original
                        // casing.
                        if (isCaseSensitive)
                        {
                            tagName = enumerator.Current.TagFull;
                            pattern = searchEntry;
                        }
                        else
                        {
                            tagName = enumerator.Current.TagFull.ToUpper();
                            pattern = searchEntry.ToUpper();
                        }


                        // One leading '@' is dropped from both, so the entries "@MOTOR" and
                        // "MOTOR" test the same tag.
                        if (tagName.StartsWith('@'.ToString()))
                            tagName = tagName.Substring(1);

                        if (pattern.StartsWith('@'.ToString()))
                            pattern = pattern.Substring(1);

                        // Whole-word mode is checked before any wildcard rule: here '*' only works
                        // as the match-all entry, and otherwise the stripped pattern must equal
                        // the tag exactly.
                        if (isMatchWholeWord)
                        {
                            if (tagName.Equals(pattern) || searchEntry == "*")
                            {
                                // The reference kind depends on the editor reference text. An
                                // Enable entry gets a span at the tag's position covering the full
                                // tag, a Tag entry reuses ed unchanged, and any other entry gets a
                                // new reference with no position. The casts need ed to be a
                                // DriverEditorReference.
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, enumerator.Current.TagFull.Length)));

                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, enumerator.Current.TagFull.Length)));

                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, ed));

                                else
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        else if (pattern.StartsWith('@'.ToString()))
                        {
                            // Reached only when the pattern still starts with '@' after the strip
                            // above, so one more '@' is removed and the rest is matched as a
                            // prefix.
                            pattern = pattern.Substring(1);
                            if (tagName.StartsWith(pattern) || searchEntry == "@*")
                            {
                                // Outside whole-word mode the span length is searchEntry.Length +
                                // 1 rather than the tag length; for example the entry "MOT*" gives
                                // 5 for the tag "@MOTOR".
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, ed));
                                else
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        else if (pattern.StartsWith("*") && pattern.EndsWith("*"))
                        {
                            // Stars at both ends mean substring search, and Replace removes every
                            // '*', so "*MOT*" tests tagName.Contains("MOT").
                            pattern = pattern.Replace("*", "");
                            if (tagName.Contains(pattern))
                            {
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, ed));
                                else
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        else if (pattern.StartsWith("*"))
                        {
                            // A leading star alone means suffix search: "*OR" keeps "OR" and
                            // matches "MOTOR".
                            pattern = pattern.Substring(1);
                            if (tagName.EndsWith(pattern))
                            {
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, ed));
                                else
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        else if (pattern.EndsWith("*"))
                        {
                            // A trailing star means prefix search; every star is removed, so "MO*"
                            // matches any tag beginning with "MO".
                            pattern = pattern.Replace("*", "");
                            if (tagName.StartsWith(pattern))
                            {
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, ed));
                                else
                                    list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        else if (tagName.Contains(pattern) || searchEntry == "*")
                        {
                            // With no wildcard the entry may match anywhere in the tag, and "*"
                            // alone matches every tag; in this branch the pass-through case is
                            // keyed on "Tags List" rather than "Tag".
                            if (ed.GetReferenceInfo().Contains("Enable"))
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                            else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1)));
                            else if (ed.GetReferenceInfo().Contains("Tags List"))
                                list.Add(CreateTagReference(enumerator.Current.TagFull, ed));
                            else
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The folder of Path is created first, and Directory.CreateDirectory also creates any
        /// missing parent folders. IsDirty is read before base.Save runs.
        /// </summary>
        public override void Save()
        {
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            }

            if (IsDriverDevice)
            {
                // When device info is being updated, properties are synced with the channel
                // document before BuildDll is called.
                if (IsUpdatingDeviceInfo)
                {
                    CopyDeviceValue();
                }

                BuildDll(false);
            }

            // A sheet with no file yet sends and builds once Save As has placed it in its channel
            // folder, where Save runs again.
            if (IsDirty && HasFile)
            {
                // A dirty sheet with a file sends its device values and then builds, in that
                // order.
                SendDeviceValue();
                BuildDll(false);
            }

            base.Save();
        }

        /// <summary>
        /// Device sheets use the device form of Save As and build the DLL right after it; other
        /// sheets only run the base Save As.
        /// </summary>
        public override void SaveAs()
        {
            if (IsDriverDevice)
            {
                base.SaveAsDevice();

                BuildDll(false);
            }
            else
            {
                base.SaveAs();
            }
        }

        /// <summary>
        /// Setting HasFile lets Save take its send-and-build branch for a dirty sheet that has not
        /// yet been written to a file.
        /// </summary>
        public void SaveForced()
        {
            if (HasFile == false)
            {
                HasFile = true;
            }

            Save();
        }

        /// <summary>
        /// Runs when the user confirms the save dialog. Setting e.Cancel keeps the dialog open, and
        /// the early return skips the base handler, so the chosen file is not accepted.
        /// </summary>
        public override void SaveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            SaveFileDialog saved = sender as SaveFileDialog;

            if (saved != null)
            {
                //Valida o local que esta sendo salvo caso esteja no diretorio raiz.
                if (FullNameDocument != null)
                {
                    // The first segment of FullNameDocument is the driver type folder. A new sheet
                    // made at the driver folder has no backslash in its name and no channel yet: it
                    // may go into any driver type and channel folder below the driver folder.
                    string channel = FullNameDocument.Contains('\\') ? "\\" + FullNameDocument.Substring(0, FullNameDocument.IndexOf("\\")) : "";
                    // Example: FullNameDocument "Modbus\Chan1\Sheet" gives channel "\Modbus", so
                    // the file must lie under the editor path plus "\Modbus\". A bare name like
                    // "Sheet" leaves path as the editor path itself.
                    string path = base.Editor.Path + channel;
                    if (saved.FileName.Contains(path + "\\") == false)
                    {
                        CustomMessageBox.Show(Application.Current.MainWindow,
                            string.Format(StringTable.SaveFile_InvalidDirectory, path),
                            StringTable.SaveFile_InvalidDirectory_Caption,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);

                        e.Cancel = true;
                        return;
                    }

                    // The part after the editor path needs at least three segments (driver type,
                    // channel and file). "Modbus\Chan1\S.xml" passes, while "Modbus\S.xml" has
                    // only two and is rejected as lacking a channel.
                    if (saved.FileName.Substring(base.Editor.Path.Length + 1).Split('\\').Length < 3)
                    {
                        CustomMessageBox.Show(Application.Current.MainWindow,
                            string.Format(StringTable.SaveFile_ChannelNotFound, path),
                            StringTable.SaveFile_InvalidDirectory_Caption,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);

                        e.Cancel = true;
                        return;
                    }
                }
            }

            base.SaveFileDialog_FileOk(sender, e);
        }

        /// <summary>
        /// Names of the properties that CopyDeviceValue syncs. The getter creates an empty list on
        /// first use, and again after null is assigned, so callers never receive null.
        /// </summary>
        public List<string> WorksheetProps
        {
            get
            {
                if (pendingNames == null)
                {
                    pendingNames = new List<string>();
                }

                return pendingNames;
            }
            set
            {
                pendingNames = value;
            }
        }

        /// <summary>
        /// Reads the first two segments of FullNameDocument as driver type and channel. For
        /// "Modbus\Chan1\Sheet" the full form is DriverPath\Modbus\Chan1\Chan1.chnl and the short
        /// form is Chan1\Chan1.chnl. A single-segment name comes back unchanged in the short form,
        /// while the full form needs two segments or paths[1] throws.
        /// </summary>
        public string GetChannelName(bool isFullPath)
        {
            string[] paths = FullNameDocument.Split(System.IO.Path.DirectorySeparatorChar);

            if (isFullPath)
            {
                return System.IO.Path.Combine(Paths.DriverPath, paths[0], paths[1], paths[1] + ".chnl");
            }
            else if (paths.Length > 1)
            {
                return System.IO.Path.Combine(paths[1], paths[1] + ".chnl");
            }
            else
            {
                return FullNameDocument;
            }
        }

        /// <summary>
        /// Opens the channel file through the editor. For each sheet property whose name is listed
        /// in WorksheetProps, it calls Copy on that property with the channel's property of the
        /// same name. A null editor, a result that is not a DriverDocument, or a property missing
        /// on either side leaves the values as they are.
        /// </summary>
        public void CopyDeviceValue()
        {
            if (base.Editor != null)
            {
                //Copia as propriedades da aplica巫o (copor).
                DriverDocument copor = base.Editor.CreateDocument(GetChannelName(true)) as DriverDocument;

                if (copor != null)
                {
                    if (PropsDocument.Count > 0)
                    {
                        for (int i = 0; i < PropsDocument.Count; i++)
                        {
                            if (WorksheetProps.Contains(PropsDocument[i].Name))
                            {
                                // FirstOrDefault takes the first channel property with that name,
                                // so later duplicates of the name are ignored.
                                DriverDocumentProperty t = copor.PropsDocument.FirstOrDefault(x => x.Name == PropsDocument[i].Name);
                                if (t != null)
                                {
                                    PropsDocument[i].Copy(t);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
