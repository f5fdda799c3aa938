/*
 * Holds a list of function-library elements, each a signature and a code body, plus a text
 * rendering of them. Only that text is serialized. When the text is empty, reading SourceCode
 * rebuilds it from the elements sorted by signature. Serializing with empty text first calls
 * LoadObjects, which seeds three sample sum overloads only if no element list exists yet. The
 * document is read-only and never reports itself dirty. SearchTags matches search entries against
 * the function name in each signature, and GetTagReferences filters entries before calling it.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System;
using System.Windows;
using System.Windows.Controls;
using Kernel.Messages;
using System.Windows.Media.Imaging;
using Kernel.Engine;
using System.Runtime.Serialization;
using System.Collections;
using System.Linq;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;
using Kernel;
using Editors;
using WPFHelpers;


namespace ZentaDex
{
	[DataContract(Name = "ZentaDexDocument", Namespace = "ZentaDex")]
	public class ZentaDexDocument : AbstractDocument
	{
		/// <summary>
		/// Not a data member, so it is null after deserialization until LoadObjects or
		/// FunctionLibraryElements creates it.
		/// </summary>
		List<ZentaDexElement> elements;
		[DataMember(Name="SourceCode")]
		string sourceCode;
		internal static ZentaDexDocument documentInstance;

		public ZentaDexDocument()
		{
			sourceCode = "";
			this.Closed += OnClosed;
			this.IsReadOnly = true;
		}

		void OnClosed(object sender, EventArgs e)
		{
		}

		public string SourceCode
		{
			get
			{
				// With no element list, the rebuild leaves the text empty.
				if(string.IsNullOrEmpty(sourceCode))
				{
					LoadObjectsSourceCode();
				}
				return sourceCode;
			}
			set
			{
				sourceCode = value;
				SetChanged("SourceCode");
			}
		}

		public override bool IsDirty
		{
			get
			{
				return false;
			}
		}

		public List<ZentaDexElement> FunctionLibraryElements
		{
			get
			{
				// Creating an empty list here makes a later LoadObjects skip its sample elements,
				// because it only seeds when the list is null.
				if(elements == null)
					elements = new List<ZentaDexElement>();
				return elements;
			}
		}

		[OnSerializing]
		void OnSerializing(StreamingContext context)
		{
			// LoadObjects only writes text while the element list is still null, so an existing
			// list leaves the serialized text empty.
			if (string.IsNullOrEmpty(sourceCode))
				LoadObjects();
		}

		public void LoadObjects()
		{
            
            ZentaDexElement f;
			if (elements == null)
			{
				elements = new List<ZentaDexElement>();
				sourceCode = "";
				f = new ZentaDexElement();
				f.Signature = "int sum(int a, int b)";
				f.Code = "{//JallaTra};";
				elements.Add(f);
				sourceCode = sourceCode + f.Signature + "\r\n";
				sourceCode = sourceCode + f.Code + "\r\n\r\n";
				f = new ZentaDexElement();
				f.Signature = "float sum(float a, float b)";
				f.Code = "{//JallaTra};";
				elements.Add(f);
				sourceCode = sourceCode + f.Signature + "\r\n";
				sourceCode = sourceCode + f.Code + "\r\n\r\n";
				f = new ZentaDexElement();
                f.Signature = "string sum(string a, string b)";
                f.Code = "{//JallaTra};";
				elements.Add(f);
				sourceCode = sourceCode + f.Signature + "\r\n";
				sourceCode = sourceCode + f.Code + "\r\n\r\n";
			}
		}

		/// <summary>
		/// Each element becomes its signature, a CRLF, its code and two CRLFs. The text is replaced
		/// only when an element list exists.
		/// </summary>
		void LoadObjectsSourceCode()
		{
			if (this.elements != null)
			{
				sourceCode = "";
				foreach (var f in this.elements.OrderBy(e => e.Signature))
				{
					sourceCode = sourceCode + f.Signature + "\r\n";
					sourceCode = sourceCode + f.Code + "\r\n\r\n";
				}
			}
		}

		public override void Subscribe(IEngine eng, bool activate)
		{
			base.Subscribe(eng, activate);
		}

		public override IList<object> getLogicalObjects()
		{
			var l = new List<object>();
			
			if (this.elements != null)
			{
				foreach (var o in this.elements)
				{
					l.Add(o);
				}
			}
			return l;
		}

		public override string getLogicalObjectDescription(object logicalObject)
		{
			var f = logicalObject as ZentaDexElement;
			
			if (f != null)
				return f.Signature;

			return logicalObject.ToString();
		}

		public override BitmapImage getLogicalObjectIcon(object logicalObject)
		{
			return Res.LoadBmpPackedImage("/Icons/PHIFLib.ico", "Suite");
		}

		public override System.Uri getLogicalObjectIconUri(object logicalObject)
        {
			return Res.GetBmpPackedImageUri("/Icons/PHIFLib.ico", "Suite");
		}

		public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
		{
			var list = new List<MessageData>();
			// Entries that are empty, contain "@", or contain a dot without this document's full
			// name yield no references.
			if (string.IsNullOrEmpty(searchEntry) || searchEntry.Contains("@")  || (searchEntry.Contains('.') && !searchEntry.Contains(FullNameDocument)))
				return list;
			else
				this.SearchTags(searchEntry, "", list, GetEditorReference(), isCaseSensitive, isMatchWholeWord);

			return list;
		}

		public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
		{
			if (this.elements == null)
				return;

			foreach (var f in this.elements)
			{
				bool condition = true;
				var tagname = searchEntry;

				// Entries without a dot are only compared with the document name or with each
				// function name.
				if (tagname.Contains("."))
					condition = false;


				if (condition)
				{
					// The function name is the second space-separated word of the lowercased
					// signature. For "int sum(int a, int b)" that word is "sum(int", so "su"
					// matches by prefix. An entry equal to the document name matches the first
					// element.
					if ((searchEntry.Trim().ToLower() == Name.ToLower() || (f.Signature.ToLower().Split(' ').ElementAtOrDefault(1) ?? "").StartsWith(searchEntry.ToLower())))
					{
						list.Add(CreateTagReference(Name, new FunctionLibraryEditorReference(f.Signature)));

						// Only the first matching element is reported.
						return;
					}

					continue;
				}

				// A dotted entry is cut at "(" and then at the first dot, so "Lib.sum(1,2)"
				// becomes "sum".
				tagname = tagname.Trim();
				if (tagname.Contains("("))
					tagname = tagname.Remove(tagname.IndexOf("("));
				if (tagname.Contains("."))
					tagname = tagname.Substring(tagname.IndexOf(".") + 1);

				if ((f.Signature.ToLower().Split(' ').ElementAtOrDefault(1) ?? "").StartsWith(tagname.ToLower()))
				{
					// Dotted matches are labelled with the signature and point to the element's
					// own editor reference. Undotted matches use the document name instead.
					list.Add(CreateTagReference(f.Signature, f.GetEditorReference()));

					break;
				}
			}
		}
	}
}
