/*
 * Keeps a function library document's source text in step with an AvalonEdit editor and shows, in
 * a function combo box, the function the caret is in. Keystrokes, undo, redo and the save handler
 * copy the editor text into the document's SourceCode and update its dirty flag. Caret moves by
 * arrow key or mouse click re-run the combo sync, which finds each function's name in the text.
 * Selection is announced through the Selected event, with a property container for the document as
 * sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Editors;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit;

using System.Windows.Controls.Primitives;
using ConfigSuite;
using Kernel;
using Kernel.Messages;

namespace FunctionLibrary
{
	/// <summary>
	/// Interaction logic for FunctionLibraryView.xaml
	/// </summary>
	public partial class FunctionLibraryView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
	{
		#region Events

		/// <summary>
		/// Handlers added here are raised by OnSelected.
		/// </summary>
		public event MouseButtonEventHandler Selected
		{
			add { mouseUpHandler += value; }
			remove { mouseUpHandler -= value; }
		}

		public Kernel.Messages.EditorReference LateHighlight
		{
			get { return editorReference; }
			set { editorReference = value; }
		}

		public event EventHandler Saved
		{
			add { changeHandler += value; }
			remove { changeHandler -= value; }
		}

		#endregion

		/// <summary>
		/// Creates the container once, on first call, and then returns that same instance each
		/// time.
		/// </summary>
		public IPropertyContainer getPropertyForDoc()
		{
            if (docProperty == null)
            {
                docProperty = new FunctionLibDocProperty((FunctionLibraryDocument) Document);
            }
            return docProperty;
		}

		#region ISelectable implementation

		public void OnSelected()
		{
			if( mouseUpHandler != null )
				mouseUpHandler( getPropertyForDoc(), null );
		}

		public void OnSelected( BoolEventArgs e )
		{
		}

		#endregion

		#region IView implementation
		[HidePropertyAttribute]
		public IDocument Document { get { return document; }set { document = (FunctionLibraryDocument)value; } }

		public void UpdateData()
		{
			Keyboard.Focus( textEditor );
		}
		public FrameworkElement Container
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region Undo/Redo

		/// <summary>
		/// After the undo stack is emptied, the document is marked clean and dialogResult is reset
		/// to false.
		/// </summary>
		public void Undo()
		{
			textEditor.Undo();
			document.SourceCode = textEditor.Text;
			if (!textEditor.CanUndo)
			{
				dialogResult = false;
				Document.IsDirty = false;
			}
		}
		/// <summary>
		/// Dirty is set only when the redo actually changed the text, checked before the text is
		/// copied back.
		/// </summary>
		public void Redo()
		{
			textEditor.Redo();
			if (document.SourceCode != textEditor.Text)
				Document.IsDirty = true;
			document.SourceCode = textEditor.Text;
			if (!textEditor.CanRedo)
			{
				dialogResult = true;
			}
		}
		#endregion

		/// <summary>
		/// Any key marks the document dirty if the editor text differs from SourceCode, and arrow
		/// keys also re-sync the combo box.
		/// </summary>
		private void OnEditorKeyDown(object sender, KeyEventArgs e)
		{
		    if (document.SourceCode != textEditor.Text)
		    {
		        document.SourceCode = textEditor.Text;
		        dialogResult = true;
                document.IsDirty = true;
		    }

			if (e.Key == Key.Up)
				SyncComboSelection();

			if (e.Key == Key.Right)
                SyncComboSelection();

			if (e.Key == Key.Down)
				SyncComboSelection();

			if (e.Key == Key.Left)
				SyncComboSelection();
		}


		/// <summary>
		/// COMBOBOX für FUNKTIONEN
		/// </summary>
		private void OnEditorMouseUp(object sender, MouseEventArgs e)
		{
			SyncComboSelection();
		}

	    private void SyncComboSelection()
	    {
	        int offset;
	        System.Collections.Generic.Dictionary<string, int> funcDict = new System.Collections.Generic.Dictionary<string, int>();

            // Funktionsnamen ermitteln
            foreach (FunctionLibraryElement el in ((FunctionLibraryDocument)Document).FunctionLibraryElements)
	        {
	            // The function name is the signature's text before its first '(', and only the
	            // first element with a given name is kept, mapped to where that name first occurs
	            // in the editor text, or -1 if absent.
	            string search = el.Signature.Substring(0, el.Signature.IndexOf("("));
	                if (!funcDict.ContainsKey(search))
	                {
	                    funcDict.Add(search, textEditor.Text.IndexOf(el.Signature.Substring(0, el.Signature.IndexOf("("))));
	                }
	        }

	        offset = textEditor.CaretOffset; // Position des Cursors;

	        // The start value (-1, empty name) is kept when no function name is found before the
	        // caret.
	        KeyValuePair<string, int> temp = new KeyValuePair<string, int>("", -1);
	        // For names at 10 and 50 with the caret at 30, the name at 10 is taken, and the loop
	        // stops at 50 because it lies past the caret.
	        foreach (KeyValuePair<string, int> entry in funcDict)
	        {
	            if (entry.Value > offset)
	                break;
	            if (entry.Value > temp.Value)
	            {
	                temp = entry;
	            }
	        }

            // passenden Dictionary-Eintrag in ComboBox anzeigen
	        if (string.IsNullOrEmpty(m_oFunctionCombo.Text) ||
                m_oFunctionCombo.Text.Substring(0, m_oFunctionCombo.Text.IndexOf("(")) != temp.Key)
	        {
	            // When the key is empty, Contains matches every item, so the first item is
	            // selected.
	            isCodeSyncing = true;
	            for (int i = 0; i < m_oFunctionCombo.Items.Count; i++)
	            {
	                if (m_oFunctionCombo.Items[i].ToString().Contains(temp.Key))
	                {
	                    m_oFunctionCombo.SelectedItem = m_oFunctionCombo.Items[i];
	                    return;
	                }
	            }
	            // The early return leaves isCodeSyncing set, so it is cleared here only when no
	            // item matched.
	            isCodeSyncing = false;
	        }
        }

	    /// <summary>
	    /// Copies the editor text only when it differs from SourceCode, and does not change the
	    /// dirty flag.
	    /// </summary>
	    private void SaveSourceIfChanged(object sender, RoutedEventArgs e)
		{
            if (document.SourceCode.CompareTo(textEditor.Text) == 0)
				return;
			document.SourceCode = textEditor.Text;
	    }
	}
}
