/*
 * Exposes POST endpoints that open a file for appending, write lines to it, create a file, check
 * whether a file exists, and close these handles. One static writer and one static file stream are
 * shared by all requests and guarded by one lock. writeLine does nothing until fileAppendText has
 * opened a writer.
 */
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;
using System.IO;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]

public class FileController : ControllerBase
{
    /// <summary>
    /// Static, so every request and controller instance shares the same handle.
    /// </summary>
    private static FileStream fileStream = null;
    private static StreamWriter streamWriter = null;
    /// <summary>
    /// Guards both stream fields so concurrent open, write and close calls do not interleave.
    /// </summary>
    private static readonly object streamLock = new object();

    [HttpPost("closeFileStream")]
    public void CloseFileStream()
    {
        lock (streamLock)
        {
            if (fileStream == null)
                return;
            fileStream.Close();
        }
    }

    [HttpPost("closeStreamWrite")]
    public void CloseStreamWrite()
    {
        lock (streamLock)
        {
            if (streamWriter == null)
                return;
            streamWriter.Close();
            // Clearing the field makes writeLine skip its write until fileAppendText opens a new
            // writer.
            streamWriter = null;
        }
    }

    [HttpPost("fileAppendText")]
    public void FileAppendText([FromBody] FileModel model)
    {
        lock (streamLock)
        {
            if (streamWriter != null)
            {
                streamWriter.Dispose();
                streamWriter.Close();
                streamWriter = null;
            }
            // AppendText appends to the file at model.path, creating it if it does not exist.
            streamWriter = System.IO.File.AppendText(model.path);
        }
    }

    [HttpPost("fileExists")]
    public bool FileExists([FromBody] FileModel model)
    {
        // Takes no lock because it reads no shared field.
        return System.IO.File.Exists(model.path);
    }

    [HttpPost("fileStreamCreate")]
    public void FileStreamCreate([FromBody] FileModel model)
    {
        lock (streamLock)
        {
            if (fileStream != null)
            {
                fileStream.Dispose();
                fileStream.Close();
                fileStream = null;
            }
            // File.Create truncates an existing file to zero length.
            fileStream = System.IO.File.Create(model.path);
        }
    }

    [HttpPost("writeLine")]
    public void WriteLine([FromBody] FileModel model)
    {
        lock (streamLock)
        {
            // With no open writer, the text is dropped without error.
            if (streamWriter == null)
                return;
            streamWriter.WriteLine(model.text);
        }
    }
}
