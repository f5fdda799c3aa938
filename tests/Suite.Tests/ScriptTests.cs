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
            string previous = Paths.ProjectPath;
            string project = Directory.CreateTempSubdirectory("flib").FullName;
            Paths.ProjectPath = project + "/";
            try
            {
                var editor = new FunctionLibraryEditor();
                Directory.CreateDirectory(editor.Path);
                var doc = new FunctionLibraryDocument { Editor = editor, HasFile = true };
                doc.Path = Path.Combine(editor.Path, "MathLib.flb");
                doc.SourceCode = "public static int Twice(int value)\n{\n    return value * 2;\n}";
                doc.Save();

                FunctionLibraryManager.CheckAndCompile();

                // The name the Kernel's LogicalFactory imports into every compiled logic.
                string dll = Path.Combine(Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll");
                Assert.True(File.Exists(dll), string.Join("\n", FunctionLibraryManager.LogMessages.Select(m => m.ToString())));
                Assembly library = Assembly.Load(File.ReadAllBytes(dll));
                Type mathLib = library.GetExportedTypes().Single(t => t.Name == "MathLib");
                Assert.Equal(42, mathLib.GetMethod("Twice").Invoke(null, new object[] { 21 }));
            }
            finally
            {
                Paths.ProjectPath = previous;
                Directory.Delete(project, true);
            }
        }
    }
}
