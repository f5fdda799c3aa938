/*
 * Looks up a report path in the shared editor's document list and creates that document only when
 * the path is listed; otherwise returns null.
 */
using System;
using System.Collections.Generic;
using Editors;
using ReportEditor;

namespace GrpcService.HelpersGrpc
{
    public abstract class PHIReportsUtil
    {
        static RepEditor _repEditor = new RepEditor();

        public static IList<string> ReportDocs => _repEditor.GetAllDocuments();

        public static ReportDocument? GetReportDocument(string ReportFile)
        {
            var documents = ReportDocs;
            foreach (var doc in documents)
            {
                // Backslashes become slashes only in listed names, so ReportFile must use forward
                // slashes; ToUpper on both sides makes the match ignore case.
                if (doc.Replace(@"\", "/").ToUpper().CompareTo(ReportFile.ToUpper()) == 0)
                {
                    return _repEditor.CreateDocument(ReportFile) as ReportDocument;
                }
            }
            return null;
        }
    }
}
