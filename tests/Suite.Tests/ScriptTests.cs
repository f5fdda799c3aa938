/*
 * Tests for the scripting side. The first test builds two function libraries in a temporary
 * project and compiles them into one DLL. It then loads that DLL and calls its functions, and
 * checks how calls in a script line are rewritten and how the document outline is rebuilt. The
 * other tests check the SVIntegration readers, SVApplications.AppPath and the tag-name filter of
 * SVHistory. The first test changes the static Paths.ProjectPath and puts it back in its finally
 * block.
 */
using System.Reflection;
using FunctionLibrary;
using Kernel.Helpers;
using Xunit;

namespace Suite.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void FunctionLibraryManagerCompilesAOneFunctionLibraryToItsDll()
        {
            // Paths.ProjectPath is static and shared by every test, so it is saved here and
            // restored in the finally block.
            string previous = Paths.ProjectPath;
            string project = Directory.CreateTempSubdirectory("flib").FullName;
            // editor.Path and Paths.FunctionLibraryPath are read only after this assignment, so
            // both point inside the temporary folder.
            Paths.ProjectPath = project + "/";
            try
            {
                var editor = new FunctionLibraryEditor();
                // The editor's folder does not exist in a new temp project, and it must exist
                // before the documents are saved into it.
                Directory.CreateDirectory(editor.Path);
                var doc = new FunctionLibraryDocument { Editor = editor, HasFile = true };
                doc.Path = Path.Combine(editor.Path, "MathLib.flb");
                doc.SourceCode = "public static int Twice(int value)\n{\n    return value * 2;\n}";
                // Both documents are saved before CheckAndCompile runs, so both libraries go into
                // the single DLL checked below: MathLib is found by reflection and TextLib through
                // ProcessUserMethod.
                doc.Save();
                var text = new FunctionLibraryDocument { Editor = editor, HasFile = true };
                text.Path = Path.Combine(editor.Path, "TextLib.flb");
                text.SourceCode = "public static int Size(string value)\n{\n    return value == null ? -1 : value.Length;\n}";
                text.Save();

                FunctionLibraryManager.CheckAndCompile();

                // The name the Kernel's LogicalFactory imports into every compiled logic.
                string dll = Path.Combine(Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll");
                // If the DLL is missing, the manager's log messages become the failure text.
                Assert.True(File.Exists(dll), string.Join("\n", FunctionLibraryManager.LogMessages.Select(m => m.ToString())));
                // Loading from the bytes leaves no handle on the file, so the finally block can
                // still delete the folder.
                Assembly library = Assembly.Load(File.ReadAllBytes(dll));
                Type mathLib = library.GetExportedTypes().Single(t => t.Name == "MathLib");
                // Twice is static, so Invoke gets a null target: 21 * 2 = 42.
                Assert.Equal(42, mathLib.GetMethod("Twice").Invoke(null, new object[] { 21 }));

                // A script's call of a library function with a null argument.
                Assert.Equal(-1, Kernel.Logic.LogicalHelper.ProcessUserMethod("SmartView.CustomLogic.UserFunction.dll", "TextLib", "Size", new object[] { null }).ScriptVarValue);

                // Every call on a line is rewritten with its own arguments, a repeated one too.
                string parsed = FunctionLibraryManager.ParseUserFunctionCall("x = MathLib.Twice(1) + MathLib.Twice(1) + MathLib.Twice(2);");
                Assert.DoesNotContain("MathLib.Twice", parsed);
                // Splitting on the rewritten argument text and subtracting one counts how often it
                // occurs: the two calls with 1 give two pieces of text.
                Assert.Equal(2, parsed.Split("new object[1] {1})").Length - 1);
                Assert.Contains("new object[1] {2})", parsed);

                // The outline lists the one function however often it is rebuilt.
                doc.getLogicalObjects();
                // The first call builds the outline and the second rebuilds it; only one entry may
                // come back, so a rebuild adds no duplicates.
                Assert.Single(doc.getLogicalObjects());
            }
            finally
            {
                Paths.ProjectPath = previous;
                // The delete is recursive because the compiled DLL and the .flb files sit in
                // subfolders of the project.
                Directory.Delete(project, true);
            }
        }

        [Fact]
        public void SVIntegrationReadsAJsonNullPropertyAndEscapedXmlTextAsPlainValues()
        {
            var json = ZentaDex.Libs.SVIntegration.JsonParseToDictionary("{\"a\":null,\"b\":\"x\"}");
            // A JSON null comes back as the string "undefined", not as a null entry.
            Assert.Equal("undefined", json["a"]);
            Assert.Equal("x", json["b"]);

            string file = Path.Combine(Directory.CreateTempSubdirectory("xml").FullName, "data.xml");
            // &amp; and &lt; are XML entities, and XmlReadNodes is expected to return them decoded
            // as & and <.
            File.WriteAllText(file, "<Root><A>R&amp;D &lt; 5</A></Root>");
            Assert.Equal(new[] { "R&D < 5" }, ZentaDex.Libs.SVIntegration.XmlReadNodes(file, "/Root/A"));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }

        [Fact]
        public void SVApplicationsAppPathIsTheFolderOfTheBinaries()
        {
            // A script in an open project asks for the folder that holds the application's binaries.
            Paths.Project = Path.Combine(Path.GetTempPath(), "apppath", "Demo.prj");
            // The project path points into a temp folder that holds no binaries, so finding
            // Kernel.dll shows that AppPath does not follow the project folder.
            Assert.True(File.Exists(Path.Combine(ZentaDex.Libs.SVApplications.AppPath(), "Kernel.dll")));
        }

        [Fact]
        public void SVHistoryExportFiltersOnATagNameWithAHyphenAndADot()
        {
            var when = new DateTime(2024, 1, 2, 3, 4, 5);
            // This handler replaces the history source: it ignores its arguments and returns two
            // rows of the same tag, with values 5 and 6 one second apart.
            ZentaDex.Libs.GetHistorisHandler handler = (tags, start, end, interval) => new[]
            {
                new Kernel.History.HistoryItem { TagName = "Line-1.Level", Timestamp = when, Value = "5" },
                new Kernel.History.HistoryItem { TagName = "Line-1.Level", Timestamp = when.AddSeconds(1), Value = "6" },
            };
            // The handler is registered for this test only and is removed in the finally block.
            ZentaDex.Libs.SVHistory.RegisterGetHistories(handler);
            try
            {
                // The range of one day on each side covers both rows, so only the filter on tag
                // name and value 5 can leave a single row.
                var rows = ZentaDex.Libs.SVHistory.GetTagsByTimestamp(null, new List<string> { "Line-1.Level" },
                    when.AddDays(-1), when.AddDays(1), "Line-1.Level", "5", 0);
                Assert.Single(rows);
                Assert.EndsWith("5", rows[0]);
            }
            finally
            {
                ZentaDex.Libs.SVHistory.UnregisterGetHistories(handler);
            }
        }
    }
}
