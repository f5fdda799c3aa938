/*
 * Builds AvalonEdit foldings for regions between a configurable pair of marker strings. The
 * markers are "#region" and "#endregion" unless changed. The scan jumps to whichever marker comes
 * next. It pushes opening offsets on a stack and pops one for each closing marker, so nested
 * regions pair from the inside out. Each folding is collapsed by default and has a localized name,
 * and the result is sorted by start offset.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System;
using System.Windows;
using System.Windows.Controls;
using Kernel.Messages;
using Kernel.Engine;
using System.Collections;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;
using Kernel;
using Editors;
using WPFHelpers;
using ZentaDex;

namespace ZentaDex
{
	public class PHIBraceFoldingStrategy : AbstractFoldingStrategy
	{
		string _OpeningBrace;
		public string OpeningBrace
		{
			get
			{
				return this._OpeningBrace;
			}
			set
			{
				if (value == _OpeningBrace)
					return;
				this._OpeningBrace = value;
			}
		}

		string _ClosingBrace;
		public string ClosingBrace
		{
			get
			{
				return this._ClosingBrace;
			}
			set
			{
				if (value == _ClosingBrace)
					return;
				this._ClosingBrace = value;
			}
		}

		public PHIBraceFoldingStrategy()
		{
			OpeningBrace = "#region";
			ClosingBrace = "#endregion";
		}

		public override IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
		{
			// -1 tells AvalonEdit that no parse error was found, so unmatched markers are never
			// reported as errors.
			firstErrorOffset = -1;
			return CreateNewFoldings((ITextSource)document);
		}

		public IEnumerable<NewFolding> CreateNewFoldings(ITextSource document)
		{
			List<NewFolding> newFoldings = new List<NewFolding>();

			Stack<int> startOffsets = new Stack<int>();
			string openingBrace = OpeningBrace;
			string closingBrace = ClosingBrace;
			int lastNewLineOffset = -1;

			for (int i = 0; i < document.TextLength; i++)
			{

                lastNewLineOffset = document.Text.IndexOf(openingBrace, i);
                document.GetCharAt(i);
                int closingOffset = document.Text.IndexOf(closingBrace, i);
				// An opening marker wins only when it comes before the next closing one. The
				// loop's i++ then resumes one character past it, so the same marker is not pushed
				// twice.
				if (lastNewLineOffset >= 0 && (closingOffset < 0 || lastNewLineOffset < closingOffset))
				{

                        i = lastNewLineOffset;
                        startOffsets.Push(i);
					
				}
                  
                else if(closingOffset >= 0 && startOffsets.Count > 0)
				{
                        i = closingOffset;
                    {
                        // The end adds the closing marker's length so the fold covers the whole
                        // marker. For example, an opening at 0 and "#endregion" at 20 give a fold
                        // from 0 to 30.
                        var n = new NewFolding(startOffsets.Pop(), i + this.ClosingBrace.Length);
                        n.DefaultClosed = true;
                        n.Name = ConfigSuite.Internationalization.StringTable.PhiFunction_FolderingsName;
                        newFoldings.Add(n);
					}
				}
			}
			// Inner regions close first and are added before the regions that enclose them, so
			// sorting restores start order.
			newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
			return newFoldings;
		}
	}
}
