/*
 * Writes a byte payload to a file in a per-version, per-bitness folder under the temp directory
 * and checks it byte for byte. Create runs EnsureExtracted, which rewrites the file only when it
 * is missing or differs from the provider's bytes. It then checks the file again and throws if the
 * contents still do not match.
 */
using global::System;
using global::System.IO;
using global::System.Reflection;

namespace TempFileStore;

sealed class ExtractedFile
{
    readonly object fileName;
    readonly Func<byte[]> bytesProvider;

    ExtractedFile(string fileName, Func<byte[]> bytesProvider)
    {
        this.fileName = fileName;
        this.bytesProvider = bytesProvider;
    }

    public static ExtractedFile Create(object fileName, Func<byte[]> bytesProvider)
    {
        var r = new ExtractedFile((string)fileName, bytesProvider);

        r.EnsureExtracted();

        return r;
    }

    public string FullPath()
    {
        return CombineFullPath();
    }

    void EnsureExtracted()
    {
        var bytes = bytesProvider();

        // File.Exists short-circuits, so the comparison read only happens when the file already
        // exists.
        if (!File.Exists(FullPath()) || !HasContent(bytes))
        {
            WriteFile(bytes);

            // WriteFile swallows IOException, so this second check is what reports a failed write.
            if (!HasContent(bytes))
            {
                throw new InvalidOperationException(string.Format("Failed to extract {0}", FullPath()));
            }
        }
    }

    bool HasContent(byte[] expected)
    {
        try
        {
            // Read errors count as a mismatch, which makes the caller rewrite the file.
            return File.ReadAllBytes(FullPath()).AsSpan().SequenceEqual(expected);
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

    void WriteFile(byte[] e)
    {
        try
        {
            if (!Directory.Exists(DirectoryPath()))
            {
                Directory.CreateDirectory(DirectoryPath());
            }

            using (var s = File.Open(FullPath(), FileMode.Create))
            {
                s.Write(e, 0, e.Length);
            }
        }
        catch (IOException)
        {
        }
    }

    string CombineFullPath() => Path.Combine(DirectoryPath(), (string)fileName);

    static string DirectoryPath()
    {
        return Path.Combine(Path.GetTempPath(), "HtmlToPdf", VersionFolderName());
    }

    static string VersionFolderName()
    {
        return string.Format("{0}_{1}", Assembly.GetExecutingAssembly().GetName().Version, Environment.Is64BitProcess ? 64 : 32);
    }
}
