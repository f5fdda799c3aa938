/*
 * Forwards report actions to ReportsClientHelper with no local or remote branch. Only SaveFile
 * does extra work first, and ChangeFormat alone carries no DrasaLin attribute.
 */
using Kernel.AppClient;
using System.IO;

namespace ZentaDex.Libs;
[BriteDex]
public class SVReport
{
    [DrasaLin("void Print(string reportFileName)", "ZentaDex_PHIReports_Print")]
    public static void Print(string reportFileName)
    {
        ReportsClientHelper.Print(reportFileName);
    }

    public static void ChangeFormat(string reportFileName,string newFormat, bool delete)
    {
        ReportsClientHelper.ChangeFormat(reportFileName, newFormat, delete);

    }
    [DrasaLin("void SaveFile(string reportFile, string path)", "ZentaDex_PHIReports_SaveFile")]
    public static void SaveFile(string reportFile, string path)
    {
        // The match is exact and case-sensitive, so "out.html" triggers TryIncludeJsFiles before
        // saving, but "out.HTML" or "out.htm" does not.
        var ComponentsNeeded = Path.GetExtension(path) == ".html";  

        if (ComponentsNeeded)
        {
            ReportV2Util.TryIncludeJsFiles(path, true, true);

        }

        ReportsClientHelper.SaveFile(reportFile, path);
    }
}
