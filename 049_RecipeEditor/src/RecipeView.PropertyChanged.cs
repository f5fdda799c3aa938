/*
 * Handles property-change notifications for the recipe view. A top-level TypeIndex change calls
 * TypeChange. Notifications carrying a child object are unpacked to find a changed smart item
 * and/or anchor, and these drive the anchor coloring in the smart editor. Afterwards, every
 * property except the name, location and dirty-flag ones marks the document dirty.
 */
using Editors;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using RecipeEditor.Objects;
using RecipeEditor.Objects.Properties;
using System.ComponentModel;
using System.IO;

namespace RecipeEditor
{
	public partial class RecipeView : ScrollViewer, IView, ISelectable
	{
		#region Event processing

		protected virtual void ProcessPropertyChanged(object obj, PropertyChangedEventArgs e)
		{
			SmartItem changed_smart = null;
			object[] changed_nodes = null;
			AnchorItem changed_anchor = null;

			if (e.PropertyName == "TypeIndex")
			{
				TypeChange();
			}
			else if (e is PHIPropertyChangedEventArgs)
			{
				PHIPropertyChangedEventArgs phie = e as PHIPropertyChangedEventArgs;

				if (phie.ChildObject is SmartItem)
				{
					changed_smart = phie.ChildObject as SmartItem;
				}
				else if (phie.ChildObject is AnchorItem)
				{
					changed_anchor = phie.ChildObject as AnchorItem;
				}
				//Multiple objects changed.. could the first be a smart item?
				else if (phie.ChildObject is object[])
				{
					// For an array, elements 0 and 1 are each checked, and element 1 overrides
					// element 0 of the same kind, so [smart, anchor] yields both.
					changed_nodes = phie.ChildObject as object[];
					if (changed_nodes.Length > 0)
					{
						if (changed_nodes[0] is SmartItem)
						{
							changed_smart = changed_nodes[0] as SmartItem;
						}
						else if(changed_nodes[0] is AnchorItem)
						{
							changed_anchor = changed_nodes[0] as AnchorItem;
						}
					}

					if (changed_nodes.Length > 1)
					{
						if (changed_nodes[1] is SmartItem)
						{
							changed_smart = changed_nodes[1] as SmartItem;
						}
						else if (changed_nodes[1] is AnchorItem)
						{
							changed_anchor = changed_nodes[1] as AnchorItem;
						}
					}
				}

				//SmartItem or its anchors changed..
				if ((phie.SubPropertyName == "ValueAnchored" || phie.SubPropertyName == "TypeIndex" || phie.SubPropertyName == "Quant1" || phie.SubPropertyName == "UntilEnd1" || phie.SubPropertyName == "Quant2" || phie.SubPropertyName == "UntilEnd2" || phie.SubPropertyName == "Anchors" || phie.SubPropertyName == "SmartItems") && changed_smart != null)
				{
					// These sub-properties can change how the smart item's anchors match, so all
					// of its anchors are recolored by ColorAnchors.
					recipeDocument.ColorAnchors(true, rtbSmartEditor, changed_smart, phie.ChangedType);
				}
				//check for anchor under a smart item..
				else if (phie.SubPropertyName == "Anchor" && changed_smart != null && changed_anchor != null)
				{
					if (phie.ChangedType == "Remove")
					{
						recipeDocument.SetAnchorBackgroundColor(changed_anchor.Line + changed_smart.Line, null, changed_anchor.Token, rtbSmartEditor, false);
					}
					else
					{
						// Uniqueness is computed once for the whole smart item. Assigned anchors
						// are lime when unique and yellow otherwise, and empty anchors are left
						// uncolored.
						bool unique = recipeDocument.IsAnchorsUnique(changed_smart, rtbSmartEditor, true);
						foreach (AnchorItem a in changed_smart.Anchors)
						{
							//Determine if this anchor was assigned, then color appropriately
							if (a.IsEmpty() == false)
							{
								if (unique == true)
								{
									//green
									recipeDocument.SetAnchorBackgroundColor(a.Line + changed_smart.Line, Brushes.Lime, a.Token, rtbSmartEditor, false);
								}
								else
								{
									//yellow
									recipeDocument.SetAnchorBackgroundColor(a.Line + changed_smart.Line, Brushes.Yellow, a.Token, rtbSmartEditor, false);
								}
							}
						}
					}
				}
			}

			// These early returns keep the dirty flag's own change and changes to the name or
			// location from marking the document dirty.
			if (e.PropertyName == "IsDirty" || e.PropertyName == "Name")
				return;
			else if (e.PropertyName == "Path" || e.PropertyName == "FullName" || e.PropertyName == "RelativeFolder" || e.PropertyName == "Folder")
				return;

			//All other property changes should set document dirty
			Document.IsDirty = true;
		}
		#endregion
	}
}
