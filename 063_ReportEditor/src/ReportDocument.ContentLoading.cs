/*
 * Loads the report's flow document from its stored XAML bytes into the RichTextBox and looks
 * things up in it. LoadFlowDocumentContent creates the editor when needed, parses documentBytes
 * with XamlReader and then calls CleanupParallelDataLists. The finders walk the document for
 * images within a range, or find charts, report images and images by name. CleanupDatagridsList
 * trims DataGrids to names present in dataGridTables, one grid per name.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Tag;
using ReportEditor.Objects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using WPFHelpers.Collections;
using WPFHelpers.MockHelper;

namespace ReportEditor
{
    /// <summary>
    /// A document for the report editor
    /// </summary>
    public partial class ReportDocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Walks through the paragraphs and inlines of the current flowDocument
        /// </summary>
        public void RemoveChartTexts ()
        {
            // Walks the top-level blocks and steps through the inlines of each paragraph. Any
            // exception is shown to the user as a notification instead of being thrown.
            try
            {
                Block currentBlock = TextEditor.Document.Blocks.FirstBlock;

                Inline currentElement = null;

                while (currentBlock != null)
                {
                    if (currentBlock is Paragraph)
                    {
                        currentElement = ((Paragraph)currentBlock).Inlines.FirstInline;

                        while (currentElement != null)
                        {
                            currentElement = currentElement.NextInline;
                        }
                    }

                    currentBlock = currentBlock.NextBlock;
                }
            }
            catch (Exception ex)
            {
                WPFHelpers.MockHelper.Mock.notification.Show(string.Format(StringTable.AbstractDocument_Save_Exception_Alert, ex.ToString()));
            }              
        }

        /// <summary>
        /// Opens up xaml data and loads flowdocument
        /// </summary>
        public void LoadFlowDocumentContent ()
        {
            try
            {
                // With no stored bytes the method returns at once, so the editor is neither
                // created nor changed.
                if (documentBytes == null)
                {
                    return;
                }

                if (TextEditor == null)
                {
                    TextEditor = new RichTextBox();
                }

                try
                {
                    using (MemoryStream lxWriteStream = new MemoryStream(documentBytes))
                    {
                        System.Text.Encoding.UTF8.GetString(lxWriteStream.ToArray());
                        lxWriteStream.Seek(0, SeekOrigin.Begin);
                        // XamlReader.Load parses the bytes as XAML, so RTF bytes fail here;
                        // Migration.ConvertOldFlowDocumentBytesToNew rewrites them as XAML
                        // beforehand.
                        var xaml = XamlReader.Load((Stream) lxWriteStream);
                        // A FlowDocument root replaces the editor's document, and a single Block
                        // root is appended to the current document. Any other root is ignored, yet
                        // the cleanup below still runs.
                        if (xaml is FlowDocument)
                        {
                            TextEditor.Document = xaml as FlowDocument;
                        }
                        else if (xaml is Block)
                        {
                            TextEditor.Document.Blocks.Add(xaml as Block);
                        }
                    }

                    this.CleanupParallelDataLists();
                }
                catch (Exception e)
                {
                    // Parse errors are logged here and not thrown, so the outer handler turns only
                    // failures from the earlier steps into InvalidDataException.
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, e);
                }
            }
            catch
            {
                throw new InvalidDataException("Data provided is not in the correct RTF format.");
            }
        }

        /// <summary>
        /// Goes through the current FlowDocument and searches the content within the given start and end point
        /// for all images
        /// </summary>
        public List<Image> FindAllImagesInRange ( TextPointer begin, TextPointer end )
        {
            List<Image> retVal = new List<Image>();

            // Only top-level blocks and the direct inlines of top-level paragraphs are searched,
            // so images inside lists, tables, figures or spans are not found. An image counts only
            // when its container lies wholly between begin and end.
            foreach (var childE in this.TextEditor.Document.Blocks)
            {
                if (childE is BlockUIContainer)
                {
                    var element = ((BlockUIContainer) childE).Child as Image;
                    if (element != null && begin.CompareTo(((childE as BlockUIContainer).ContentStart)) <= 0 && end.CompareTo(((childE as BlockUIContainer).ContentEnd)) >= 0)
                    {
                        retVal.Add(element);
                    }
                }
                else if (childE is Paragraph)
                {
                    foreach (var ild in ((Paragraph) childE).Inlines)
                    {
                        if (ild is InlineUIContainer)
                        {
                            InlineUIContainer container = (InlineUIContainer) ild;
                            if (container.Child is Image)
                            {
                                Image currentElement = (Image) container.Child;
                                if (begin.CompareTo(((ild as InlineUIContainer).ContentStart)) <= 0 && end.CompareTo(((ild as InlineUIContainer).ContentEnd)) >= 0)
                                {
                                    retVal.Add(currentElement);
                                }
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        public void CleanupDatagridsList ()
        {
            List<string> keptNames = new List<string>();

            // Walking backwards lets items be removed without skipping the next one, and it keeps
            // the last grid of a repeated name. With grids A, B, A all listed in dataGridTables,
            // index 2 keeps A, index 1 keeps B, and index 0 removes the first A.
            for( int i = this.DataGrids.Count - 1 ; i >= 0 ; i-- )
            {
                if (!dataGridTables.ContainsKey(DataGrids[i].Name))
                {
                    this.DataGrids.Remove(DataGrids[i]);
                }
                else if(keptNames.Contains( DataGrids[ i ].Name ) )
                {
                    this.DataGrids.Remove(DataGrids[i]);
                }
                else
                {
                    keptNames.Add(DataGrids[i].Name);
                }
            }
        }

        public RChart GetChartByName(string imageName)
        {
            RChart retVal = null;

            foreach (RChart image in this.Charts)
            {
                // Returns the first chart whose name matches, or null when none does.
                if (image.Name == imageName)
                {
                    retVal = image;
                    break;
                }
            }
            return retVal;
        }

        public RImage GetRImageByName(string name)
        {
            RImage retVal = null;

            foreach (RImage image in this.images)
            {
                // string.CompareTo compares using the current culture, unlike the == used by the
                // other finders.
                if (image.Name.CompareTo(name) == 0)
                {
                    retVal = image;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the image for the corresponding name
        /// </summary>
        public Image GetImageByName(String name)
        {
            Image retVal = null;

            // Returns the first image from FindAllImagesFromFlowDocument whose Name equals the
            // given one, or null when none does.
            foreach (Image image in FindAllImagesFromFlowDocument())
            {
                if (image.Name == name)
                {
                    retVal = image;
                    break;
                }
            }
            return retVal;
        }
    }
}
