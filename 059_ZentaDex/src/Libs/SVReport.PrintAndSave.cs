/*
 * Forwards report printing, format changes and file saving straight to
 * Kernel.AppClient.ReportsClientHelper.
 */
using ConfigSuite;
using Kernel;
using ZentaDex.Libs;


namespace ZentaDex.Libs
{
    [BriteDex()]
    public class SVReport
    {
        [DrasaLin("void Print(string reportFileName)", "ZentaDex_RENRIVANReports_Print")]
        public static void Print(string reportFileName)
        {
            // Unlike the recipe methods, none of these methods checks
            // RuntimeConfiguration.Program.IsRemote, so every call reaches the client helper in
            // either mode.
            Kernel.AppClient.ReportsClientHelper.Print(reportFileName);
        }
        [DrasaLin("void ChangeFormat(string reportFileName, string newFormat, bool delete)", "ZentaDex_RENRIVANReports_ChangeFormat")]
        public static void ChangeFormat(string reportFileName, string newFormat, bool delete)
        {
            // All three arguments, including the delete flag, reach the helper unchanged.
            Kernel.AppClient.ReportsClientHelper.ChangeFormat(reportFileName, newFormat, delete);
        }
        [DrasaLin("void SaveFile(string reportFile, string path)", "ZentaDex_RENRIVANReports_SaveFile")]
        public static void SaveFile(string reportFile, string path)
        {
            Kernel.AppClient.ReportsClientHelper.SaveFile(reportFile, path);
        }
    }
}
