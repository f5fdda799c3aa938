/*
 * Sends navigation requests from undo/redo and from editor references to the right spot in the
 * recipe view: the tag grid, the smart-item panel, or one of the two trigger tag pickers.
 * Smart-item highlighting and selection go through static delegate fields shared by every
 * RecipeView. Their register methods drop a matching handler before adding it again. When a tag
 * picker's text does not yet match its tag name, focusing is deferred until a "NameTag" property
 * change arrives, and that handler then unsubscribes itself.
 */
using Editors;
using Editors.Controls;
using Kernel.Messages;
using RecipeEditor.Mementos;
using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace RecipeEditor
{
	/// <summary>
	/// Interaction logic for RecipeView.xaml
	/// </summary>
	public partial class RecipeView : ISelectable
    {
		private void RestoreMemento(RecipeMemento memento)
		{
			// Type 0 only restores a tag-grid row; any other memento kind is ignored.
			if (this.recipeDocument.TypeIndex == 0)
			{
				if (memento is RecipeEditingTagMemento)
				{
					this.dgTags.SelectedIndex = (memento as RecipeEditingTagMemento).ItemIndex;
				}
				return;
			}

			// Type 1 replays a smart-item memento three ways for the same index: highlight tagged
			// "UndoRedo", selection, and a datagrid refresh.
			if (this.recipeDocument.TypeIndex == 1 && memento is RecipeSmartItemMemento)
			{
				RecipeView.OnHighlightSmartItem(new RecipeEditorReference("UndoRedo", (memento as RecipeSmartItemMemento).ItemIndex));
				RecipeView.OnSelectSmartItem((memento as RecipeSmartItemMemento).ItemIndex);
				OnUpdateRecipeDatagrid((memento as RecipeSmartItemMemento).ItemIndex);
			}
		}

		public void Highlight(EditorReference reference)
		{
			RecipeEditorReference recipeEditorReference = reference as RecipeEditorReference;
			if (recipeEditorReference != null)
			{
				// Clearing first means a reference that matches nothing leaves no stale row
				// selected.
				this.dgTags.SelectedIndex = -1;
				if (recipeEditorReference.Info == "RcpItem")
				{
					// Linear search by tag name; the first match wins, and with no match the grid
					// stays unselected.
					foreach (RcpItem item in this.dgTags.Items)
					{
						if (item.TagName == reference.GetReferenceInfo())
						{
							this.dgTags.SelectedItem = item;
							this.dgTags.ScrollIntoView(this.dgTags.Items[this.dgTags.SelectedIndex]);
							this.dgTags.Focus();
							return;
						}
					}
					return;
				}
				if (recipeEditorReference.Info == "SmartItem")
				{
					// A registered static handler takes the reference directly unless document
					// properties are showing. Otherwise the smart config is raised for display and
					// the reference is parked in the shared LateHighlight slot. isDocProps is
					// reset only when that event has subscribers.
					if (RecipeView.highlightSmartItemHandler != null && !this.isDocProps)
					{
						RecipeView.highlightSmartItemHandler(recipeEditorReference);
						return;
					}
					if (this.SelectSmartPropertiesEvent != null)
					{
						this.SelectSmartPropertiesEvent(this.Settings.SmartConfig);
						this.isDocProps = false;
					}
					WPFHelpers.Utils.Events.LateHighlight = recipeEditorReference;
					return;
				}

				if (recipeEditorReference.Info == "TriggerSave")
				{
					// Text differs from the tag name, so focusing waits for the picker's NameTag
					// change in OnTagPickerPropertyChanged.
					if (this.tpTriggerSave.TPNameTag != this.tpTriggerSave.GetTextObj().Valor)
					{
						this.tpTriggerSave.RegisterOnPropertyChanged(OnTagPickerPropertyChanged);
						return;
					}
					// If focus fails, layout is refreshed and focus retried once; the text is
					// selected whether or not the retry succeeds.
					if (!this.tpTriggerSave.GetFocus())
					{
						this.tpTriggerSave.UpdateLayout();
						this.tpTriggerSave.GetFocus();
					}
					this.tpTriggerSave.SelectAllText();
					return;
				}
				if (recipeEditorReference.Info == "TriggerLoad")
				{
					if (this.tpTriggerLoad.TPNameTag != this.tpTriggerLoad.GetTextObj().Valor)
					{
						this.tpTriggerLoad.RegisterOnPropertyChanged(OnTagPickerPropertyChanged);
						return;
					}
					if (!this.tpTriggerLoad.GetFocus())
					{
						this.tpTriggerLoad.UpdateLayout();
						this.tpTriggerLoad.GetFocus();
					}
					this.tpTriggerLoad.SelectAllText();
					return;
				}

				// Any other Info treats Line as a row index. Scrolling happens only when both the
				// requested line and the resulting index are non-negative.
				this.dgTags.SelectedIndex = recipeEditorReference.Line;
				if (recipeEditorReference.Line > -1 && this.dgTags.SelectedIndex > -1)
				{
					this.dgTags.ScrollIntoView(this.dgTags.Items[this.dgTags.SelectedIndex]);
					return;
				}
			}
		}

		public event System.EventHandler Saved
		{
			add
			{
				// Saved subscribers share the commandHandler delegate.
				this.commandHandler += value;
			}
			remove
			{
				this.commandHandler -= value;
			}
		}

		public event System.EventHandler Loaded
		{
			add
			{

			}
			remove
			{

			}
		}

		public static void OnHighlightSmartItem(EditorReference reference)
		{
            if (RecipeView.highlightSmartItemHandler != null)
			{
				RecipeView.highlightSmartItemHandler(reference);
			}
		}

		public static void RegisterHighlightSmartItemEvent(RecipeView.HighlightSmartItem handler)
		{
            // Re-registering first removes an equal delegate, so the same handler is not invoked
            // twice.
            if (RecipeView.highlightSmartItemHandler != null)
			{
				RecipeView.UnregisterHighlightSmartItemEvent(handler);
				RecipeView.highlightSmartItemHandler += handler;
				return;
			}
			RecipeView.highlightSmartItemHandler += handler;
		}

		public static void UnregisterHighlightSmartItemEvent(RecipeView.HighlightSmartItem handler)
		{
			if (RecipeView.highlightSmartItemHandler != null)
			{
				Delegate[] invocationList = RecipeView.highlightSmartItemHandler.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					// Entries are matched by method only, but removal uses the given delegate, so
					// an entry whose target differs may stay.
					if (((RecipeView.HighlightSmartItem)invocationList[i]).Method == handler.Method)
					{
						RecipeView.highlightSmartItemHandler -= handler;
					}
				}
			}
		}

		public static void OnSelectSmartItem(int index)
		{
            // Static dispatch; does nothing when no handler is registered.
            if (RecipeView.selectSmartItemHandler != null)
			{
				RecipeView.selectSmartItemHandler(index);
			}
		}

		public static void RegisterSelectSmartItemEvent(RecipeView.SelectSmartItem handler)
		{
			if (RecipeView.selectSmartItemHandler != null)
			{
				RecipeView.UnregisterSelectSmartItemEvent(handler);
				RecipeView.selectSmartItemHandler += handler;
				return;
			}
			RecipeView.selectSmartItemHandler += handler;
		}

		public static void UnregisterSelectSmartItemEvent(RecipeView.SelectSmartItem handler)
		{
			if (RecipeView.selectSmartItemHandler != null)
			{
				Delegate[] invocationList = RecipeView.selectSmartItemHandler.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					if (((RecipeView.SelectSmartItem)invocationList[i]).Method == handler.Method)
					{
						RecipeView.selectSmartItemHandler -= handler;
					}
				}
			}
		}

		public EditorReference LateHighlight
		{
			get
			{
				return this.editorReference;
			}
			set
			{
				this.editorReference = value;
			}
		}

		public void OnSelected()
		{
			if (this.documentSelectedHandler != null)
			{
				// Sends the document's property object as sender, with null event args.
				this.documentSelectedHandler(this.getPropertyForDoc(), null);
			}
		}

		private void OnTagPickerPropertyChanged(object a, PropertyChangedEventArgs e)
		{
			// Reacts only to NameTag changes from a TagPicker. It unsubscribes after selecting the
			// text, so later name changes do not grab focus again.
			if (a is TagPicker && e.PropertyName == "NameTag")
			{
				TagPicker tagPicker = a as TagPicker;
				if (tagPicker.GetFocus())
				{
					tagPicker.SelectAllText();
					tagPicker.UnregisterOnPropertyChanged(OnTagPickerPropertyChanged);
				}
				else
				{
					tagPicker.UpdateLayout();
					tagPicker.GetFocus();
					tagPicker.SelectAllText();
					tagPicker.UnregisterOnPropertyChanged(OnTagPickerPropertyChanged);
				}
			}
		}
	}
}
