/*
 * Finds report documents through one RepEditor built by the static constructor: GetReportDocument
 * scans the names that editor lists and, on a match, has it create the document.
 */
using System;
using System.Collections.Generic;
using ReportEditor;

namespace GrpcService.HelpersGrpc
{
    public abstract class PHIReportsUtil
    {
        private static RepEditor repEditor5;
        private static PHIReportsUtil instance;
        

        public static IList<string> ReportDocs => repEditor5.GetAllDocuments();


        public static ReportDocument GetReportDocument(string ReportFile)
        {
            foreach (string doc in PHIReportsUtil.ReportDocs)
            {
                // A listed name "a\b.rpt" becomes "A/B.RPT" and matches a ReportFile of "a/b.rpt";
                // ReportFile itself is only uppercased.
                if (doc.Replace("\\", "/").ToUpper().CompareTo(ReportFile.ToUpper()) == 0)
                {
                    // Yields null if the created object is not a ReportDocument.
                    ReportDocument report = repEditor5.CreateDocument(ReportFile) as ReportDocument;
                    return report;
                }
            }
            return null;
        }



        static PHIReportsUtil()
        {
            repEditor5 = new RepEditor();
            instance = null;
            
            
        }
    }
}
