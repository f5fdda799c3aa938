/*
 * Runs one editor command (Save, SaveAll, SaveAs, Verify, ExportUserFunction or
 * ImportUserFunction) against the current function library document, with a CompileState carrying
 * the view, the document and a validity flag. Steps that touch the UI are sent to the view's
 * Dispatcher or to UIHelper.AuxDispatcher, while compiling and validating go through static
 * members of FunctionLibraryManager. PollCancellation is called between steps, and an
 * OperationCanceledException ends the command without any log entry. Other exceptions are logged
 * unless they are thread abort or interrupt exceptions, and the finally block clears the Report on
 * this view's CompiledFunctions entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Logic;
using Kernel.Messages;
using WPFHelpers.Utils;


namespace FunctionLibrary
{
    /// <summary>
    /// Interaction logic for FunctionLibraryView.xaml
    /// </summary>
    public partial class FunctionLibraryView : Grid, IView, ISelectable, IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        #region Methods

        /// <summary>
        /// Commands are matched by exact, case-sensitive string comparison; an unknown command runs
        /// only the common preamble and the closing ValidateScript call.
        /// </summary>
        private void HandleCommand(string command)
        {
            try
            {
                // IsValid is forced to false below and becomes true only when a branch finishes
                // with no error on the document, before state.ValidateScript is invoked at the
                // end.
                var state = new CompileState();
                state.View = this;

                PollCancellation(cancellationTokenSource);
                state.IsValid = false;
                state.Document2 = document;

                // hadError and previousSource record the state before any save or compile, so the
                // branches can decide whether Document.Save is needed; previousSource is empty
                // when there is no logical unit.
                bool hadError = state.Document2.HasError;
                string previousSource = state.Document2.LogicalUnit != null ? state.Document2.LogicalUnit.SourceCode : "";

                // Copies the editor text into the logical unit when the two differ and moves
                // previousSource to that text. For example, editor text "A" and unit text "B"
                // leave both the unit and previousSource at "A", so only a change made by
                // compilation itself counts later.
                if (state.Document2.LogicalUnit != null && !state.Document2.SourceCode.Equals(state.Document2.LogicalUnit.SourceCode))
                {
                    string source;
                    state.Document2.LogicalUnit.SourceCode = source = state.Document2.SourceCode;
                    previousSource = source;
                }

                PollCancellation(cancellationTokenSource);

                // IsSavingUserFunction stays true for the whole save and is reset on both the
                // success path and the failure path.
                if (command == "Save" || command == "SaveAll")
                {
                    IsSavingUserFunction = true;
                    try
                    {
                        if (command == "Save")
                        {
                            // Only a single Save records the document's hash in docHashCode;
                            // SaveAll leaves the existing value, and neither path resets it
                            // afterwards.
                            FunctionLibraryManager.docHashCode = state.Document2.GetHashCode();
                        }

                        dialogResult = null;
                        // Invoke is synchronous, so document data is refreshed on the auxiliary
                        // dispatcher before SaveDocument runs on the view's dispatcher.
                        UIHelper.AuxDispatcher.Invoke(new Action(RefreshDocumentData));
                        PollCancellation(cancellationTokenSource);
                        Dispatcher.Invoke(new Action(SaveDocument));
                        PollCancellation(cancellationTokenSource);
                        // CompileAll takes the document by ref and may replace state.Document2, so
                        // the HasError checks that follow read the compiled result.
                        FunctionLibraryManager.CompileAll(ref state.Document2, Document.Editor as FunctionLibraryEditor);

                        if (!state.Document2.HasError)
                        {
                            state.IsValid = true;
                        }

                        // Saves again only if the error state flipped or the unit's source moved
                        // away from the snapshot; for example, hadError false and HasError true
                        // after compiling leads to a save.
                        if (hadError != state.Document2.HasError
                            || (state.Document2.LogicalUnit != null && previousSource != state.Document2.LogicalUnit.SourceCode))
                        {
                            Document.Save();
                        }

                        // Listeners are told of the change only after compilation and any extra
                        // save have finished.
                        if (changeHandler != null)
                        {
                            changeHandler.Invoke(this, new EventArgs());
                        }

                        PollCancellation(cancellationTokenSource);
                    }
                    catch (Exception)
                    {
                        IsSavingUserFunction = false;
                        throw;
                    }

                    // Reached when the block above succeeds; on failure the flag is reset before
                    // the exception is passed on.
                    IsSavingUserFunction = false;
                }
                else if (command == "SaveAs")
                {
                    PollCancellation(cancellationTokenSource);
                    IsSavingUserFunction = true;
                    try
                    {
                        Dispatcher.Invoke(new Action(SaveDocumentAs));
                        PollCancellation(cancellationTokenSource);
                        UIHelper.AuxDispatcher.Invoke(new Action(ClearUndoHistory));

                        // A cancelled Save As dialog returns at once, so no compile takes place
                        // and ValidateScript is not invoked; the finally block still runs.
                        if (((FunctionLibraryDocument)Document).SaveCancel)
                        {
                            IsSavingUserFunction = false;
                            return;
                        }

                        // Unlike Save, SaveAs sets docHashCode only around CompileAll and sets it
                        // back to 0 afterwards and in the catch block.
                        FunctionLibraryManager.docHashCode = state.Document2.GetHashCode();
                        PollCancellation(cancellationTokenSource);
                        FunctionLibraryManager.CompileAll(ref state.Document2, Document.Editor as FunctionLibraryEditor);
                        FunctionLibraryManager.docHashCode = 0;

                        if (!state.Document2.HasError)
                        {
                            state.IsValid = true;
                        }

                        if (hadError != state.Document2.HasError
                            || (state.Document2.LogicalUnit != null && previousSource != state.Document2.LogicalUnit.SourceCode))
                        {
                            Document.Save();
                        }

                        PollCancellation(cancellationTokenSource);

                        if (changeHandler != null)
                        {
                            changeHandler.Invoke(this, new EventArgs());
                        }
                    }
                    catch (Exception)
                    {
                        FunctionLibraryManager.docHashCode = 0;
                        IsSavingUserFunction = false;
                        throw;
                    }

                    IsSavingUserFunction = false;
                }
                else if (command == "Verify")
                {
                    PollCancellation(cancellationTokenSource);

                    LogicalLibraryFactory factory = new LogicalLibraryFactory();
                    LogicalLibraryCompiler compiler = (LogicalLibraryCompiler)factory.CreateLogicalLibraryCompiler();
                    // Every stored document is loaded; allGroups supplies the full name-grouped
                    // set to Validate as context for checking.
                    IList<IDocument> allDocuments = Document.Editor.LoadAllDocuments();

                    IList<IGrouping<string, IDocument>> matchingGroups = allDocuments.Where(IsSameDocument).GroupBy(d => d.Name, d => d).ToList();
                    IList<IGrouping<string, IDocument>> allGroups = allDocuments.GroupBy(d => d.Name, d => d).ToList();
                    string documentName = Document.Name;
                    FunctionLibraryManager.LogMessages.Clear();
                    PollCancellation(cancellationTokenSource);

                    // Only the first matching group is compiled and validated, and the name of its
                    // first document is passed for both name arguments.
                    if (matchingGroups != null && matchingGroups.Count > 0)
                    {
                        PollCancellation(cancellationTokenSource);
                        ILogicalUnit compiledUnit = FunctionLibraryManager.Compile(ref state.Document2, matchingGroups[0], false, compiler);
                        FunctionLibraryManager.Validate(ref state.Document2, matchingGroups[0].ElementAt(0).Name, compiler, compiledUnit, false, matchingGroups[0].ElementAt(0).Name, allGroups);
                    }
                    else
                    {
                        PollCancellation(cancellationTokenSource);
                        // When no stored document matches, the in-memory document is added to the
                        // list and matching is repeated with MatchesCurrentDocument, so a document
                        // that has never been saved can still be verified.
                        allDocuments.Add(state.Document2);

                        matchingGroups = allDocuments.Where(MatchesCurrentDocument).GroupBy(d => d.Name, d => d).ToList();
                        allGroups = allDocuments.GroupBy(d => d.Name, d => d).ToList();
                        documentName = Document.Name;
                        FunctionLibraryManager.LogMessages.Clear();

                        if (matchingGroups != null && matchingGroups.Count > 0)
                        {
                            ILogicalUnit compiledUnit = FunctionLibraryManager.Compile(ref state.Document2, matchingGroups[0], false, compiler);
                            FunctionLibraryManager.Validate(ref state.Document2, matchingGroups[0].ElementAt(0).Name, compiler, compiledUnit, false, matchingGroups[0].ElementAt(0).Name, allGroups);
                        }
                    }

                    PollCancellation(cancellationTokenSource);
                    // Progress is signalled once, after compiling and validating and before the
                    // collected messages are written out.
                    FunctionLibraryManager.RaiseProgressBarEvent();

                    // Messages gathered during Compile and Validate are logged as warnings and
                    // then cleared, so the next command starts with an empty list.
                    foreach (MessageData message in FunctionLibraryManager.LogMessages)
                    {
                        Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, message);
                    }

                    FunctionLibraryManager.LogMessages.Clear();

                    // The completion message and IsValid are set only when the document exists and
                    // has no error.
                    if (state.Document2 != null && !state.Document2.HasError)
                    {
                        MessageData completed = new MessageData(StringTable.Verify_Complete, documentName);
                        Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Info, completed);
                        state.IsValid = true;
                    }
                }
                else if (command == "ExportUserFunction")
                {
                    Dispatcher.Invoke(new Action(ExportFunctions));
                }
                else if (command == "ImportUserFunction")
                {
                    Dispatcher.Invoke(new Action(ImportFunctions));
                }

                // Runs after every branch that did not throw or return early, including unknown
                // commands.
                UIHelper.AuxDispatcher.Invoke(new Action(state.ValidateScript));
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                // Thread abort and interrupt exceptions are swallowed without logging; every other
                // exception is logged as an error and not rethrown.
                if (!(e is ThreadAbortException) && !(e is ThreadInterruptedException))
                {
                    Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e);
                }
            }
            finally
            {
                // The entry is keyed by this view's hash code, and its Report is cleared on
                // success, cancellation and failure alike.
                if (FunctionLibraryManager.CompiledFunctions.ContainsKey(this.GetHashCode()))
                {
                    FunctionLibraryManager.CompiledFunctions[this.GetHashCode()].Report = null;
                }
            }
        }

        #endregion
    }
}
