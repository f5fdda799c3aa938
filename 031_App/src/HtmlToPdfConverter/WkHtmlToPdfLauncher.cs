/*
 * Extracts an executable embedded in the assembly to a temporary folder and supplies its path.
 * Create reads the resource bytes and writes them to the target path only when no file is there or
 * the existing file differs. The folder name combines assembly version and process bitness, so
 * each combination gets its own copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace HtmlToPdfConverter;

internal sealed partial class WkHtmlToPdfLauncher
{
    private WkHtmlToPdfLauncher()
    {
    }

    public static WkHtmlToPdfLauncher Create()
    {
        var launcher = new WkHtmlToPdfLauncher();
        // The file is written before the instance is returned, so ExecutablePath points at an
        // existing file once Create returns.
        launcher.CreateFile();
        return launcher;
    }

    public string ExecutablePath() => GetExePath();

    private void CreateFile()
    {
        byte[] exeBytes = ReadExeBytes();

        // Comparing bytes rather than only checking existence means a truncated or different file
        // at the same path gets overwritten.
        if (File.Exists(ExecutablePath()) && ExistingFileMatches(exeBytes))
            return;

        WriteFile(exeBytes);
    }

    private bool ExistingFileMatches(byte[] exeBytes)
    {
        try
        {
            // A read failure counts as a mismatch and leads to a rewrite.
            return File.ReadAllBytes(ExecutablePath()).SequenceEqual(exeBytes);
        }
        catch (IOException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }
    }

    private void WriteFile(byte[] exeBytes)
    {
        string directoryPath = GetDirectoryPath();

        try
        {
            if (Directory.Exists(directoryPath))
            {
                using var outputStream = File.Open(ExecutablePath(), FileMode.Create);
                outputStream.Write(exeBytes, 0, exeBytes.Length);
            }
            else
            {
                Directory.CreateDirectory(directoryPath);
                using var outputStream = File.Open(ExecutablePath(), FileMode.Create);
                outputStream.Write(exeBytes, 0, exeBytes.Length);
            }
        }
        catch (IOException) when (File.Exists(ExecutablePath()) && ExistingFileMatches(exeBytes)) {}
    }

    private static Stream GetExeStream() => 
        Assembly.GetExecutingAssembly().GetManifestResourceStream("HtmlToPdf.Assets.WkHtmlToPdf.exe");

    private static byte[] ReadExeBytes()
    {
        using var exeStream = GetExeStream();
        using var memoryStream = new MemoryStream();
        exeStream.CopyTo(memoryStream);
        return memoryStream.ToArray();
    }

    private static string GetExePath() => 
        System.IO.Path.Combine(GetDirectoryPath(), "WkHtmlToPdf.exe");

    private static string GetDirectoryPath() => 
        System.IO.Path.Combine(System.IO.Path.GetTempPath(), "HtmlToPdf", GetVersionFolder());

    private static string GetVersionFolder()
    {
        return $"{Assembly.GetExecutingAssembly().GetName().Version}_{(Environment.Is64BitProcess ? 64 : 32)}";
    }
}
