/*
 * Validates a report document, builds its enable logic into a DLL, and releases its resources.
 * Validate starts from the base result and then checks three sources in turn: the trigger text,
 * the enable expression, and every word of the rich-text body. Each source is parsed with
 * TagEnumerator, and each tag error is added to the shared errors list as a MessageData. BuildDll
 * uses the factory that the static constructor creates, and either loads an existing DLL at
 * runtime or compiles one. Dispose releases the child collections, the enable logic and the
 * compiler before calling the base.
 */
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;

namespace ReportEditor
{
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Runs once for the type, so every instance shares the single logicalFactory that BuildDll
        /// uses.
        /// </summary>
        static ReportDocument()
        {
            logicalFactory = new LogicalFactory();
        }

        public override Boolean Validate(ref List<MessageData> errors, Boolean detailedValition)
        {
            // The result starts from the base check and is only ever set to false later, so errors
            // from every source collect in the same list.
            var retorno = base.Validate(ref errors, detailedValition);

            // Validate Trigger.
            if (!string.IsNullOrEmpty(triggerText))
            {
                // All "@" characters are removed and one leading "@" is added, so "x", "@x" and
                // "x@" all parse as "@x"; for example "@a@b" becomes "@ab".
                using (var enumerator = new TagEnumerator("@" + triggerText.Replace("@", ""), null))
                {
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null)
                        {
                            if (enumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", enumerator.Current.ErrorCode.Key, enumerator.Current.ErrorCode.Value), Name, "Trigger"), FullNameDocument, GetEditorReference("Trigger")));
                                retorno = false;
                            }
                        }
                    }
                }
            }

            // Validate Fields.
            if (!string.IsNullOrEmpty(enable) && !enable.ToUpper().Equals("TRUE") && !enable.ToUpper().Equals("FALSE"))
            {
                // Only parsed when enable is not a case-insensitive literal true or false, so
                // "True" is skipped but "@flag" is checked; unlike the trigger, no "@" is
                // prepended.
                using (var enumerator = new TagEnumerator(enable, null))
                {
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Current != null)
                        {
                            if (enumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", enumerator.Current.ErrorCode.Key, enumerator.Current.ErrorCode.Value), Name, "Enable"), FullNameDocument, GetEditorReference("Enable")));
                                retorno = false;
                            }
                        }
                    }
                }
            }

            // Called before the range is built, because the range reads TextEditor.Document.
            LoadFlowDocumentContent();

            TextRange textRange = new TextRange (TextEditor.Document.ContentStart, TextEditor.Document.ContentEnd);

            if (!string.IsNullOrEmpty(textRange.Text))
            {
                // Splitting on '\n' lets lineNumber count lines from 1; any '\r' left at a line
                // end becomes a space on the next step.
                var arrLines = textRange.Text.Split('\n').ToList();
                var lineNumber = 0;

                foreach (var line in arrLines)
                {
                    lineNumber++;
                    // Tabs and carriage returns become spaces, so each space-separated word is
                    // tokenized on its own.
                    var content = line.Replace("\r", " ").Replace("\t", " ").Split(' ');
                    TagEnumerator wordEnumerator = null;
                    for (var i = 0; i < content.Length; i++)
                    {
                        // Disposes the previous word's enumerator before replacing it; the last
                        // one is disposed after the loop.
                        if (wordEnumerator != null) wordEnumerator.Dispose();
                        wordEnumerator = new TagEnumerator(content[i].Trim(), null);
                        while (wordEnumerator.MoveNext())
                        {
                            if (wordEnumerator.Current != null)
                            {
                                if (wordEnumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                                {
                                    // Records the line number, Position plus one, the tag length,
                                    // the tag without "@", and 1, so the error can point at that
                                    // spot in the editor.
                                    var tagReference = new ReportEditorReference(lineNumber, wordEnumerator.Current.Position + 1,
                                        wordEnumerator.Current.TagFull.Length, wordEnumerator.Current.TagFull.Replace("@", ""), 1);
                                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, string.Format("{0} - {1}", wordEnumerator.Current.ErrorCode.Key, wordEnumerator.Current.ErrorCode.Value), Name, "Editor"), FullNameDocument, tagReference));
                                    retorno = false;
                                }
                            }
                        }
                    }
                    // Split always returns at least one element, so at least one enumerator has
                    // been created by this point.
                    wordEnumerator.Dispose();
                }
            }

            return retorno;
        }

        public override bool BuildDll(bool isRuntime = false)
        {
            // A new compiler is taken from the shared factory on every call, and the enable logic
            // is refreshed before it is added as a unit.
            compiler = logicalFactory.CreateCompiler(true);
            compiler.GenerateDll = true;
            UpdateEnableLogic();
            compiler.Units.Add(enableLogic);
            compiler.Name = Name;
            compiler.Path = Folder;

            if (isRuntime)
            {
                // At runtime, an existing Folder\SmartView.CustomLogic.<Name>.dll is loaded
                // instead of compiled; for example, Name "Sales" looks for
                // SmartView.CustomLogic.Sales.dll. If it is missing, the method compiles.
                if (System.IO.File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic." + Name) + ".dll"))
                    return compiler.Load();
            }

            return compiler.Compile(false);
        }

        protected override void Dispose(Boolean disposing)
        {
            // The flag makes repeated Dispose calls return at once.
            if (isDisposed) return;

            if (disposing)
            {
                // free managed resources
                if (charts != null)
                {
                    // Each chart is disposed and its slot nulled before the list is cleared;
                    // parallelTableList and figures are only cleared.
                    for (var index = 0; index < charts.Count; index++)
                    {
                        charts[index].Dispose();
                        charts[index] = null;
                    }
                    charts.Clear();
                    charts = null;
                }

                if (parallelTableList != null)
                {
                    parallelTableList.Clear();
                    parallelTableList = null;
                }

                if (images != null)
                {
                    for (var index = 0; index < images.Count; index++)
                    {
                        images[index].Dispose();
                        images[index] = null;
                    }
                    images.Clear();
                    images = null;
                }

                if (dataGrids != null)
                {
                    for (var index = 0; index < dataGrids.Count; index++)
                    {
                        dataGrids[index].Dispose();
                        dataGrids[index] = null;
                    }
                    dataGrids.Clear();
                    dataGrids = null;
                }

                if (figures != null)
                {
                    figures.Clear();
                    figures = null;
                }

                if (enableLogic != null)
                {
                    enableLogic.Dispose();
                    enableLogic = null;
                }

                if (compiler != null)
                {
                    compiler.Dispose();
                    compiler = null;
                }

                enable = null;
                documentBytes = null;
                fileName = null;

                // BackGround
                fontColor = null;

                printerSettings = null;
            }

            // The base is disposed whether or not disposing is true, and only after that is the
            // instance marked disposed.
            base.Dispose(disposing);
            isDisposed = true;
        }

        private void VisualBrushSourceChanged()
        {
            // Any change to the visual brush source saves the document immediately.
            Save();
        }
    }
}
