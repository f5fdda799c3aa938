/*
 * Keeps the function-library view's document commands: saving, import and export, refreshing data
 * and clearing undo history, and comparing document names. A nested comparer orders function
 * signatures by their cleaned form from prepareSignature. The refresh methods look up this view's
 * entry in FunctionLibraryManager.CompiledFunctions, keyed by the view's own hash code, and wipe
 * the editor's undo stack when that entry is flagged docChanged. Small nested context classes
 * carry a view plus a value, so one argument-free method can later apply it, for example writing
 * the script validation result and restarting timers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using ICSharpCode.AvalonEdit.Document;
using Kernel;
using WPFHelpers;
using Editors;
using FunctionLibrary.DockableWindows;
using ConfigSuite.Internationalization;

namespace FunctionLibrary
{
    /// <summary>
    /// Interaction logic for FunctionLibraryView.xaml
    /// </summary>
    public partial class FunctionLibraryView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// This comparer, which implements IComparer, is designed especially to
        /// be used in comparisons of Function signatures
        /// </summary>
        public class SignatureComparer : IComparer<string>
        {
            /// <summary>
            /// Both signatures are cleaned with prepareSignature(..., true) before comparing, so
            /// differences that cleaning removes do not affect ordering; string.CompareTo is
            /// culture-sensitive, not ordinal.
            /// </summary>
            public int Compare(string x, string y)
            {
                string sCleanedSignature;
                string sCleanedSignatureToCompare;

                sCleanedSignature = prepareSignature(x, true);
                sCleanedSignatureToCompare = prepareSignature(y, true);

                return (sCleanedSignature.CompareTo(sCleanedSignatureToCompare));
            }

        }

        // Refresh the data and, if current document has changed on the Dockable Window, clear its undo history
        private void RefreshDocumentData()
        {
            // UpdateData runs first, so docChanged is read after the refresh; clearing the undo
            // stack stops undo from restoring text that predates the change.
            this.UpdateData();
            // The ContainsKey test keeps the indexer from throwing KeyNotFoundException when this
            // view has no compiled entry.
            if (FunctionLibraryManager.CompiledFunctions.ContainsKey(GetHashCode()))
                if (FunctionLibraryManager.CompiledFunctions[GetHashCode()].docChanged == true)
                {
                    this.textEditor.Document.UndoStack.ClearAll();
                }
        }

        // Refresh the data and clear the undo history if current document has changed on the Dockable Window
        private void ClearUndoHistory()
        {
            // Runs the same steps as RefreshDocumentData: refresh, then clear undo only when the
            // entry exists and docChanged is true.
            this.UpdateData();
            if (FunctionLibraryManager.CompiledFunctions.ContainsKey(GetHashCode()))
                if (FunctionLibraryManager.CompiledFunctions[GetHashCode()].docChanged == true)
                {
                    this.textEditor.Document.UndoStack.ClearAll();
                }
        }

        // Save file
        private void SaveDocument()
        {
            // With no document loaded the command does nothing and reports nothing.
            if (Document == null)
                return;
            Document.Save();
        }

        // Save file As
        private void SaveDocumentAs()
        {
            if (Document == null)
                return;
            Document.SaveAs();
        }

        /// <summary>
        /// Matches by Name alone with case-sensitive ordinal string.Equals; Document and oItem.Name
        /// must be non-null or a NullReferenceException is thrown.
        /// </summary>
        private bool IsSameDocument(Editors.IDocument oItem)
        {
            return oItem.Name.Equals(Document.Name);
        }

        private bool MatchesCurrentDocument(Editors.IDocument oItem)
        {
            return oItem.Name.Equals(Document.Name);
        }

        // Export
        private void ExportFunctions()
        {
            Export();
        }

        // Import
        private void ImportFunctions()
        {
            Import();
        }

        /// <summary>
        /// Groups static delegate slots with instance methods that return a document's name, the
        /// document itself, or trimmed text; Instance provides one shared object for calling those
        /// methods.
        /// </summary>
        [Serializable]
        private sealed class DocumentSelectors
        {
            public static readonly DocumentSelectors Instance = new DocumentSelectors();
            public static Func<Editors.IDocument, string> NameSelector;
            public static Func<Editors.IDocument, Editors.IDocument> IdentitySelector;
            public static Func<Editors.IDocument, string> NameSelectorAlt;
            public static Func<Editors.IDocument, Editors.IDocument> IdentitySelectorAlt;
            public static Func<Editors.IDocument, string> NameSelectorSecond;
            public static Func<Editors.IDocument, Editors.IDocument> IdentitySelectorSecond;
            public static Func<Editors.IDocument, string> NameSelectorThird;
            public static Func<Editors.IDocument, Editors.IDocument> IdentitySelectorThird;
            public static Func<string, string> TrimmedTextSelector;

            internal string ReturnName(Editors.IDocument oItem)
            {
                return oItem.Name;
            }

            internal Editors.IDocument ReturnDocument(Editors.IDocument oItem)
            {
                return oItem;
            }

            internal string ReturnName2(Editors.IDocument oItem)
            {
                return oItem.Name;
            }

            internal Editors.IDocument ReturnDocument2(Editors.IDocument oItem)
            {
                return oItem;
            }

            internal string ReturnName3(Editors.IDocument oItem)
            {
                return oItem.Name;
            }

            internal Editors.IDocument ReturnDocument3(Editors.IDocument oItem)
            {
                return oItem;
            }

            internal string ReturnName4(Editors.IDocument oItem)
            {
                return oItem.Name;
            }

            internal Editors.IDocument ReturnDocument4(Editors.IDocument oItem)
            {
                return oItem;
            }

            /// <summary>
            /// Removes leading and trailing whitespace only, e.g. "  Sum(a) " becomes "Sum(a)".
            /// </summary>
            internal string TrimText(string item)
            {
                return item.Trim();
            }
        }

        /// <summary>
        /// Carries the view and a validation result so ValidateBorder can apply it later; the
        /// border script receives !IsValid, so true means invalid.
        /// </summary>
        private sealed class BorderValidationContext
        {
            public FunctionLibraryView View;
            public bool IsValid;

            internal void ValidateBorder()
            {
                Editors.Controls.Validation.TagsValidationRules.ValidateBorderScript(View.bValidationBorder, !IsValid);
            }
        }

        /// <summary>
        /// Holds a view and a selected name so SelectItem can forward that name to HandleCommand
        /// without arguments.
        /// </summary>
        private sealed class CommandContext
        {
            public FunctionLibraryView View;
            public string SelectedName;

            internal void SelectItem()
            {
                View.HandleCommand(SelectedName);
            }
        }

        private sealed class CompileState
        {
            public FunctionLibraryDocument Document2;
            public bool IsValid;
            public FunctionLibraryView View;

            /// <summary>
            /// Order matters: the combo is rebuilt from Document2 before foldings and the result
            /// text are updated, and the validation timer restarts only after the text is set.
            /// </summary>
            internal void ValidateScript()
            {
                View.PopulateFunctionCombo(Document2);
                // docHashCode is reset to 0 before starting the menu command timer, so the timer
                // starts once per match and not again until the hash is set again.
                if (Document2.GetHashCode() == FunctionLibraryManager.docHashCode)
                {
                    FunctionLibraryManager.docHashCode = 0;
                    View.InitMenuCommandTimer();
                }
                View.UpdateFoldingsOnTick(null, null);

                if (IsValid)
                    View.txtValidationResult.Text = StringTable.Script_OK;
                else
                    View.txtValidationResult.Text = StringTable.Script_Wrong;

                View.InitValidationTimer();
                // Clearing the shared AuxDispatcher is the final step, after every UI update above
                // has run.
                WPFHelpers.Utils.UIHelper.AuxDispatcher = null;
            }
        }
    }
}
