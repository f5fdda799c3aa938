/*
 * Walks a flow-document block chain and everything nested in it, recording the names of Image
 * elements in keptImageNames and removing AutoCompleteBox inlines from their paragraphs. Lists,
 * figures and the cells of tables inside figures are reached by recursion. Each call then follows
 * the NextBlock chain from the block it was given. Exceptions inside list items and figures are
 * caught, so the walk carries on with the next item or figure.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Editors;
using Kernel.Tag;
namespace ReportEditor
{
	public partial class ReportDocument : AbstractDocument, IReferencedObject
	{
		public void SearchInBlocks(Block block)
		{
			// A null block ends the call at once. Blocks that are neither List nor Paragraph are
			// stepped over without being searched.
			while (block != null)
			{
				if (block is List)
				{
					// Each item's blocks are searched inside their own try, so a failure in one
					// item still lets the loop move on to the next.
					ListItem listItem = (block as List).ListItems.FirstListItem;
					while (listItem != null)
					{
						try
						{
							foreach (Block item in listItem.Blocks)
							{
								SearchInBlocks(item);
							}
						}
						catch
						{
						}
						listItem = listItem.NextListItem;
					}
				}
				else if (block is Paragraph)
				{
					Inline inline = ((Paragraph)block).Inlines.FirstInline;
					while (inline != null)
					{
						// Taken before the branches run, so the walk continues from the original
						// next sibling even after the AutoCompleteBox branch removes the current
						// inline.
						Inline nextInline = inline.NextInline;
						if (inline is InlineUIContainer)
						{
							UIElement child = ((InlineUIContainer)inline).Child;
							// Only a MyChart whose name begins with "Chart" reaches the
							// conversion. For a name of just "Chart" the remainder is empty and
							// ToInt32 throws; this escapes to the caller unless a list-item or
							// figure catch above encloses this call.
							if (child is MyChart && ((FrameworkElement)(child as MyChart)).Name.ToString().StartsWith("Chart"))
							{
								System.Convert.ToInt32(((FrameworkElement)(child as MyChart)).Name.ToString().Substring(5));
							}
							else if (child is System.Windows.Controls.Image && ((FrameworkElement)(child as System.Windows.Controls.Image)).Name.ToString().Contains("Image"))
							{
								// Substring(5) keeps what follows the five letters of "Image", so
								// "Image007" is recorded as "Image7". A name without a numeric
								// suffix there is recorded as it is.
								int imageNumber;
								if (int.TryParse(((FrameworkElement)(child as System.Windows.Controls.Image)).Name.ToString().Substring(5), out imageNumber))
								{
									keptImageNames.Add("Image" + imageNumber.ToString());
								}
								else
								{
									keptImageNames.Add(((FrameworkElement)(child as System.Windows.Controls.Image)).Name);
								}
							}
							else if (child is AutoCompleteBox)
							{
								((Paragraph)block).Inlines.Remove(inline);
							}
						}
						else if (inline is Figure)
						{
							Figure figure = inline as Figure;
							try
							{
								for (int i = 0; i < figure.Blocks.Count; i++)
								{
									Block figureBlock = figure.Blocks.ToArray()[i];
									// Tables are entered through their cells, since a Table block
									// has no case of its own in the walk above.
									if (figureBlock is Table)
									{
										foreach (TableRowGroup rowGroup in ((Table)figureBlock).RowGroups)
										{
											foreach (TableRow row in rowGroup.Rows)
											{
												for (int cell = 0; cell < row.Cells.Count; cell++)
												{
													for (int k = 0; k < row.Cells[cell].Blocks.Count; k++)
													{
														SearchInBlocks(row.Cells[cell].Blocks.ToArray()[0]);
													}
												}
											}
										}
									}
									else
									{
										SearchInBlocks(figureBlock);
									}
								}
							}
							catch
							{
							}
						}
						else if (inline is Span)
						{
							// Only Figure children directly inside the span are searched; runs,
							// nested spans and other inlines there are skipped.
							for (Inline spanInline = (inline as Span).Inlines.FirstInline; spanInline != null; spanInline = spanInline.NextInline)
							{
								if (!(spanInline is Figure))
								{
									continue;
								}
								Figure figure = spanInline as Figure;
								try
								{
									for (int i = 0; i < figure.Blocks.Count; i++)
									{
										Block figureBlock = figure.Blocks.ToArray()[i];
										if (figureBlock is Table)
										{
											foreach (TableRowGroup rowGroup in ((Table)figureBlock).RowGroups)
											{
												foreach (TableRow row in rowGroup.Rows)
												{
													for (int cell = 0; cell < row.Cells.Count; cell++)
													{
														for (int k = 0; k < row.Cells[cell].Blocks.Count; k++)
														{
															SearchInBlocks(row.Cells[cell].Blocks.ToArray()[0]);
														}
													}
												}
											}
										}
										else
										{
											SearchInBlocks(figureBlock);
										}
									}
								}
								catch
								{
								}
							}
						}
						inline = nextInline;
					}
				}
				block = block.NextBlock;
			}
		}
	}
}
