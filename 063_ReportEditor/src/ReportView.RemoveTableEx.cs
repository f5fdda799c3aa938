/*
 * Deletes the currently selected table from the report in two stages. First it drops each
 * dictionary entry whose table is the selected table's _table, from both TableDictionary and
 * TableIDToTableVisual under the same id. Then it walks the rich text box's blocks to find the
 * selected table's _figure and passes it, with its containing paragraph, to RemoveTable. The
 * search covers figures placed directly in a paragraph, figures one level down inside a span, and
 * the same two cases in the first paragraph of a list's first item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Editors;
using ReportEditor.Objects;

namespace ReportEditor
{
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
	{
		/// <summary>
		///		Removes a table from the TableDictionary and TableIDToTableVisual Dictionary
		/// </summary>
		public void RemoveTableEx()
		{
			// Probing starts at zero. With keys {0, 2, 5} the loop counts 0, skips 1, counts 2,
			// skips 3 and 4, counts 5, then stops once seen reaches 3.
			int id = 0;
			if (reportDocument != null)
			{
				if (reportDocument.TableDictionary != null)
				{
					if (_selectedTable != null)
					{
						// Count is read once, so removals inside the loop do not shorten the scan.
						// Ids are probed upward until count existing keys have been seen, and every
						// id holding the selected table is removed, not just the first.
						int count = reportDocument.TableDictionary.Count;
						int seen = 0;
						while (true)
						{
							if (seen >= count)
							{
								break;
							}
							// Check it is the selected table
							if (reportDocument.TableDictionary.ContainsKey(id))
							{
								seen++;
								if (reportDocument.TableDictionary[id] != null)
								{
									if (_selectedTable._table == reportDocument.TableDictionary[id])
									{
										// Ok, remove it from the TableDictionary and TableVisual tables
										reportDocument.TableDictionary.Remove(id);
										// The visual entry is removed under the same id, so both
										// dictionaries lose the table together.
										reportDocument.TableIDToTableVisual.Remove(id);
									}
								}
							}
							id++;
						}

						// The dictionary cleanup above runs even when the rich text box or its
						// Document is null; only the document walk below depends on them.
						if (RTBReport != null)
						{
							if (RTBReport.Document != null)
							{
								// Remove all occurances in the RTB
								foreach (Block block in RTBReport.Document.Blocks)
								{
									if (block is Paragraph)
									{
										Paragraph paragraph = block as Paragraph;

										if (paragraph != null)
										{
											foreach (Inline inline in paragraph.Inlines)
											{
												if (inline is Figure)
												{
													// Figures are matched by reference against the
													// selected table's _figure.
													if (_selectedTable._figure == inline as Figure)
													{
														if (RemoveTable(paragraph, inline as Figure))
														{
															// A successful RemoveTable stops the scan of this
															// paragraph's inlines, and the walk moves on to the
															// next block.
															break;
														}
													}
												}
												else if (inline is Span)
												{
													Span span = inline as Span;

													if (span != null)
													{
														if (span.Inlines != null)
														{
															// Span children are walked through FirstInline and
															// NextInline, one nesting level deep, so a Figure
															// inside a span within a span is not reached.
															Inline line = span.Inlines.FirstInline;
															while (line != null)
															{
																if (line is Figure && _selectedTable._figure == line as Figure)
																{
																	if (RemoveTable(paragraph, line as Figure))
																	{
																		// This break ends only the walk of the span's
																		// children, and the scan of the paragraph's inlines
																		// continues.
																		break;
																	}
																}
																line = line.NextInline;
															}
														}
													}
												}
											}
										}
									}
									else
									{
										// Check for list
										if (block is List)
										{
											List list = block as List;
											if (list != null)
											{
												if (list.ListItems != null)
												{
													if (list.ListItems.FirstListItem != null)
													{
														if (list.ListItems.FirstListItem.Blocks != null)
														{
															if (list.ListItems.FirstListItem.Blocks.FirstBlock != null)
															{
																// Only the first block of the first list item is
																// searched, and only when it is a Paragraph. Other
																// items and blocks in the list are skipped.
																Paragraph paragraph = list.ListItems.FirstListItem.Blocks.FirstBlock as Paragraph;
																if (paragraph != null)
																{
																	foreach (Inline inline in paragraph.Inlines)
																	{
																		if (inline is Figure && _selectedTable._figure == inline as Figure)
																		{
																			if (RemoveTable(paragraph, inline as Figure))
																			{
																				break;
																			}
																		}
																		else if (inline is Span)
																		{
																			Span span = inline as Span;
																			if (span != null)
																			{
																				if (span.Inlines != null)
																				{
																					Inline line = span.Inlines.FirstInline;
																					while (line != null)
																					{
																						if (line is Figure && _selectedTable._figure == line as Figure)
																						{
																							if (RemoveTable(paragraph, line as Figure))
																							{
																								break;
																							}
																						}
																						line = line.NextInline;
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
