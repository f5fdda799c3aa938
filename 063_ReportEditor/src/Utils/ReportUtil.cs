/*
 * Builds a filled-in report from a stored report document. The document is looked up by name, its
 * expression codes and "@" tag references are replaced with current values, and its data-grid
 * placeholders are swapped for tables holding rows loaded on one worker thread per grid. For RTF,
 * HTML and PDF targets, each run's font, colour, size, bold, italic and underline are first
 * rewritten as marker text inside the run. The result is a ReportInfo whose flow document is also
 * saved as XAML bytes. The work creates WPF elements, so Save runs it on an STA thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using ReportEditor.Objects;
using ReportEditor.Util;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using Kernel.Messages;
using Kernel.DataBaseHelper;
using WPFHelpers.Converters;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace ReportEditor.Utils
{
	public abstract partial class ReportUtil
	{
		/// <summary>
		/// Shared by every caller: ReportDocs lists documents through it and GetReportDocument
		/// creates documents from it.
		/// </summary>
		private static RepEditor Editor = new RepEditor();
		private static System.Drawing.Font reportFont;
		private static StreamReader reportReader;
		private static bool IsDisabled;
		internal static ReportUtil Instance;

		public static IList<string> ReportDocs
		{
			get { return Editor.GetAllDocuments(); }
		}

		/// <summary>
		/// Returns null when no stored document matches, after GetReportDocument has logged the
		/// error. The RichTextBox holds the document so its text and blocks can be read, so the
		/// calling thread must be STA. The output type is set on the document before the build
		/// starts.
		/// </summary>
		public static ReportInfo? GetReportInfo(string report, string path, eReportOutput type)
		{
			var doc = GetReportDocument(report);
			if (doc == null) return null;
			LogicalFactory lf = new LogicalFactory();
			var rt = new RichTextBox();
			var text = GetTextRange(doc, rt).Text;
			var dic = GetExpressionDictionary(doc, text, lf);
			var tags = GetTagList(text);
			var ti = GetTablesInfo(rt.Document.Blocks, doc.DataGrids.ToList());

			doc.Output = type;

			return CreateReportInfo(doc, dic, tags.ToArray(), ti, path);
		}

		public static void Save(string report, string path)
		{
			Thread newThread;
			// The result is discarded and the thread is never joined, so Save returns before the
			// report is built.
			newThread = new Thread(() => { GetReportInfo(report, path, eReportOutput.SAVE); });
			newThread.SetApartmentState(ApartmentState.STA);
			newThread.Start();
		}

		/// <summary>
		/// Matches on the part before the first dot, case-insensitively, against either the last
		/// path segment or the whole path of each stored document, with backslashes read as
		/// slashes. For example, "Daily.rep" becomes "Daily" and matches a stored "Reports\Daily".
		/// The first match wins.
		/// </summary>
		public static ReportDocument GetReportDocument(string reportFile)
		{
			var ogRep = reportFile;
			if (!String.IsNullOrEmpty(reportFile))
			{
				reportFile = reportFile.Split('.')[0];
				foreach (var tryDoc in ReportDocs)
				{
					var r = tryDoc.Replace("\\", "/");
					if (r.Contains("/"))
						r = r.Split('/')[r.Split('/').Length - 1];
					if (r.Equals(reportFile, StringComparison.CurrentCultureIgnoreCase)
						|| tryDoc.Replace("\\", "/").Equals(reportFile.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
						return Editor.CreateDocument(tryDoc) as ReportDocument;
				}
			}
			// Reached when the name is null or empty or no document matches. The original name,
			// extension included, goes into the message.
			string message = string.Format(StringTable.ReportDocNotFound, ogRep);
			RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Reports, message);
			return null;
		}

		public static ReportInfo CreateReportInfo(ReportDocument doc, Dictionary<string, ILogicalExpr> exprDictionary, string[] tags, TablesInfo ti, string fileName = null)
		{
			ReportInfo ri = new ReportInfo();
			// Locks on the file name string instance, so builds that share that same string object
			// run one at a time.
			lock (doc.FileName)
			{
				ri.doc = doc;
				ri.tablesInfo = ti;
				ri.fileName = String.IsNullOrEmpty(fileName) ? doc.FileName : fileName;

				if (!string.IsNullOrEmpty(ri.fileName))
				{
					// A name that starts with "@" is read as a tag reference and replaced by the
					// tag's value. If the tag is not found, the name is kept unchanged.
					if (ri.fileName.StartsWith('@'.ToString()))
					{
						ITag repTag = TagManager.GetITag(ri.fileName);
						if (repTag != null)
							ri.fileName = repTag.Value.ValueString;
					}
				}

				ri.fd = LoadFlowDocument(ri.doc.FDocument);
				// The text after the last dot, upper-cased, so "out.pdf" gives "PDF". A name
				// without a dot is used whole.
				var ext = ri.fileName.Split(".").Last().ToUpper();
				if (ext == "RTF" || ext == "HTML" || ext == "PDF")
				{
					// Only top-level paragraphs are visited. Runs nested in other blocks keep
					// their formatting.
					for (int i = 0; i < ri.fd.Blocks.Count; i++)
					{
						Paragraph pag = ri.fd.Blocks.ElementAt(i) as Paragraph;
						if (pag != null)
						{
							List<Inline> runL = pag.Inlines.ToList();
							for (int j = 0; j < runL.Count; j++)
							{
								Run run = runL[j] as Run;
								if (run != null)
								{
									// The "$$" escape must run before spaces and tabs become
									// "$$sp" and "$$tb". Otherwise those new sequences could not
									// be told apart from literal "$$" text. Trailing whitespace is
									// kept and encoded as well.
									run.Text = run.Text.Replace("$$", "$$*").Replace(" ", "$$sp").Replace("\t", "$$tb");
									// Each later step prefixes or wraps the text again, so the
									// final order is underline, italic, bold, size, colour, font
									// family, then the escaped text. PadLeft(1, ' ') only turns an
									// empty text into a single space.
									run.Text = "$R3BLAC0HERE$f$R3BLAC0HEREFF$" + run.FontFamily.Source.Replace(" ", "_") + "$R3BLAC0HEREFFEND$" + run.Text.PadLeft(1, ' ');
									run.Text = "$R3BLAC0HERE$cf$R3BLAC0HEREFG$\\red" + ((SolidColorBrush)run.Foreground).Color.R + "\\green" + ((SolidColorBrush)run.Foreground).Color.G +
												"\\blue" + ((SolidColorBrush)run.Foreground).Color.B + "$R3BLAC0HEREFGEND$" + run.Text.PadLeft(1, ' ');
									// Gives twice the rounded value of 0.74 times the WPF size.
									// For example, 16 becomes 11.84, rounds to 12, and is written
									// as 24.
									run.Text = "$R3BLAC0HERE$fs" + ((int)(Math.Round((run.FontSize * 0.74), 0) * 2)).ToString() + run.Text.PadLeft(1, ' ');
									if (run.FontWeight.ToString().ToUpper() == "BOLD")
									{
										// The weight is reset to normal so bold survives only as
										// marker text and is not applied twice.
										run.Text = "$R3BLAC0HERE$b" + run.Text.PadLeft(1, ' ').PadRight(1, ' ') + "$R3BLAC0HEREEND$b0";
										run.FontWeight = FontWeight.FromOpenTypeWeight(400);
									}
									if (run.FontStyle.ToString().ToUpper() == "ITALIC")
									{
										run.Text = "$R3BLAC0HERE$i" + run.Text.PadLeft(1, ' ').PadRight(1, ' ') + "$R3BLAC0HEREEND$i0";
										run.FontStyle = (FontStyle)new FontStyleConverter().ConvertFrom("Normal");
									}
									if (run.TextDecorations != null && run.TextDecorations.Count > 0)
									{
										var underline = run.TextDecorations.FirstOrDefault(t => t.Location == TextDecorationLocation.Underline);
										if (underline != null)
										{
											run.Text = "$R3BLAC0HERE$ul" + run.Text.PadLeft(1, ' ').PadRight(1, ' ') + "$R3BLAC0HEREEND$ul0";
											// Only the underline is dropped. Any other decorations
											// stay on the run.
											run.TextDecorations = new TextDecorationCollection(run.TextDecorations.Where(t => t != underline));
										}
									}
								}
								// Uses the same index j as the run list. For each table inside a
								// figure, a nearly zero-height empty paragraph is added after it,
								// and walking backwards keeps the blocks not yet visited at their
								// indices.
								Figure figureInc = pag.Inlines.ElementAt(j) as Figure;
								if (figureInc != null)
								{
									for (int i2 = figureInc.Blocks.Count - 1; i2 >= 0; i2--)
									{
										Block block = figureInc.Blocks.ElementAt(i2);
										if (block is Table)
										{
											Paragraph p = new Paragraph(new Run()) { Margin = new Thickness(0), Padding = new Thickness(0), LineHeight = 0.01 };
											figureInc.Blocks.InsertAfter(block, p);
										}
									}
								}
							}
						}
					}
				}

				// Each expression runs with a null argument, and the text of its result replaces
				// every occurrence of its code.
				foreach (string code in exprDictionary.Keys)
				{
					ReplaceAllInDocument(doc, ri.fd, code, exprDictionary[code].Execute(null).ToString());
				}

				List<string> tagsHandled = new List<string>();
				if (tags != null)
				{
					// Descending order puts a longer tag name before any shorter name that is its
					// prefix, so "@Tank10" is replaced before "@Tank1" could overwrite part of it.
					tags = tags.OrderByDescending(t => t).ToArray();
					foreach (string tagStr in tags)
					{
						// Entries without "@" are skipped, and repeated entries are handled once.
						if (tagStr.StartsWith('@'.ToString()) && (!tagsHandled.Contains(tagStr)))
						{
							tagsHandled.Add(tagStr);
							var tagStrInct = tagStr.Substring(1);
							var result = new GeneralTagEnumerator("@" + tagStrInct, null);
							if (result.MoveNext())
							{
								if (result.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
								{
									var tagE = result.FindTag(result.Current) as ITag;
									if (tagE != null)
									{
										// A property named in the reference supplies the value.
										// Otherwise the tag's own value is used.
										string value = ((result.Current == null) || (result.Current.Prop == null)) ? tagE.Value.ValueString : result.Current.Prop.ValueString;
										if (tagE.Type == EnumTagType.Float)
											value = new ExponentialToDoubleConverter().Convert(value, typeof(double), null, System.Threading.Thread.CurrentThread.CurrentCulture).ToString();
										ReplaceAllInDocument(doc, ri.fd, tagStr, value);
									}
								}
							}
							// The enumerator is disposed whether or not a tag was found.
							result.Dispose();
							result = null;
						}
					}
				}

				// Placeholder positions and objects are read after all text substitution, from the
				// document that will be returned.
				TextRange tr = new TextRange(ri.fd.ContentStart, ri.fd.ContentEnd);
				var tablesPointer = ri.doc.GetTableAndDataGrid(tr);
				var tablesDic = ri.doc.GetTableAndDataGridObjects(tr);

				List<System.Threading.Thread> threadLst = new List<System.Threading.Thread>();

				List<string> dtRepeated = new List<string>();
				var dbHandler = new Dictionary<string, DatabaseManager>();
				var tablesToInsert = new Dictionary<RDataGrid, List<List<object>>>();
				// Starts one STA thread per distinct grid name. Each thread fills a local
				// dictionary and merges it under a lock on dbHandler, and every thread is joined
				// before any table is built.
				foreach (var dg in ri.doc.DataGrids)
				{
					if (!dtRepeated.Contains(dg.Name))
					{
						dtRepeated.Add(dg.Name);
						threadLst.Add(new System.Threading.Thread(() =>
						{
							var localTables = new Dictionary<RDataGrid, List<List<object>>>();
							var dbm = ThreadGetDataTable(ref localTables, dg, null, null);
							lock (dbHandler)
							{
								dbHandler[dg.Name] = dbm;
								foreach (var kv in localTables)
									tablesToInsert[kv.Key] = kv.Value;
							}
						}));
						threadLst.Last().SetApartmentState(System.Threading.ApartmentState.STA);
						threadLst.Last().Start();
					}
				}

				foreach (var thread in threadLst)
				{
					thread.Join();
				}


				dtRepeated.Clear();
				foreach (var dg in ri.doc.DataGrids)
				{
					if (!dtRepeated.Contains(dg.Name))
					{
						dtRepeated.Add(dg.Name);
						// Placeholder keys are compared after replacing "DatagridTableFigure" with
						// "DataGrid", using a substring test against the grid name.
						var afterPointer = tablesPointer.Where(x => x.Key.Replace("DatagridTableFigure", "DataGrid").Contains(dg.Name));
						foreach (var tablePoint in afterPointer)
						{
							var afterObject = tablesDic.Where(y => y.Key == tablePoint.Key);
							foreach (var tableObj in afterObject)
							{
								if (tableObj.Value is Figure or Table)
								{
									// Removes the old placeholder, either a figure in a paragraph
									// or the figure that wraps a table, before the new table is
									// inserted at the recorded position.
									if (tableObj.Value is Figure && ((Figure)tableObj.Value).Parent is Paragraph )
									{
										((Paragraph)((Figure)tableObj.Value).Parent).Inlines.Remove((Figure)tableObj.Value);
									}
									else if (tableObj.Value is Table && ((Table)tableObj.Value).Parent is Figure && ((Figure)((Table)tableObj.Value).Parent).Parent is Paragraph) 
									{
										((Paragraph)((Figure)((Table)tableObj.Value).Parent).Parent).Inlines.Remove(((Table)tableObj.Value).Parent as Inline);
									}


									// Builds the table from the rows the worker thread stored for
									// this grid.
									Table tableToInsert = dg.GetTable(true, tablesToInsert[dg]);
									if (ext == "RTF" || ext == "HTML" || ext == "PDF")
									{
										ThreatTableToRFTConvert(ref tableToInsert);
									}
									Figure figure = new Figure(tableToInsert);
									// A 1-point line break placed ahead of the table inside the
									// new figure.
									figure.Blocks.InsertBefore(tableToInsert, new Paragraph(new Run("\r\n") { FontSize = 1.0 }));
									dg.SetAlign(figure);
									ri.doc.InsertElement(figure, tablePoint.Value, ri.fd, null, false);
								}
							}
						}
					}
				}
				ri.chartIDToMyChart = new Dictionary<int, MyChart>();

				// Runs with the empty chart map in place, and the ReportInfo it returns is used
				// from here on.
				ri = DispatchReportInfo(ri);

				// Recomputed from the filled document, replacing the table info passed in by the
				// caller.
				ri.tablesInfo = GetTablesInfo(ri.fd.Blocks, ri.doc.DataGrids.ToList());

				MemoryStream ms = new MemoryStream();
				// The serialized XAML of the filled document is stored as bytes on the result.
				XamlWriter.Save(ri.fd, ms);
				ms.Seek(0, SeekOrigin.Begin);
				ri.fdBytes = ms.ToArray();
				tr = new TextRange(ri.fd.ContentStart, ri.fd.ContentEnd);
			}
			return ri;
		}
	}
}
