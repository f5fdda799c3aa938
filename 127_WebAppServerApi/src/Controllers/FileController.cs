/*
 * Exposes file operations as HTTP POST endpoints: an existence check, whole-file read and write,
 * and a file stream and text writer that persist across requests. The stream and writer are
 * static, so every request shares them, and a single lock guards both. A caller writes lines by
 * calling fileAppendText, then writeLine as often as needed, then closeStreamWrite. WriteFile and
 * ReadFile finish in one call and report errors through the runtime logger rather than throwing.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    [ApiController]
    [Route("[controller]")]
    public class FileController : ControllerBase
    {
        /// <summary>
        /// ASP.NET creates a new controller per request, so these fields are static to keep the
        /// handles alive between calls; only one of each can be open at a time.
        /// </summary>
        private static FileStream fileStream;
        private static StreamWriter sw;
        /// <summary>
        /// One lock covers both fileStream and sw, so no stream or writer calls run concurrently.
        /// </summary>
        private static readonly object streamLock = new object();

        [HttpPost("fileExists")]

        public bool FileExists([FromBody] FileModel model)
        {
            return System.IO.File.Exists(
                model.path);
        }

        [HttpPost("fileStreamCreate")]

        public void FileStreamCreate([FromBody] FileModel model)
        {
            lock (streamLock)
            {
                // Any previous stream is closed before a new one is opened, so at most one handle
                // is held.
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream = null;
                }

                // File.Create creates the file, or truncates an existing one to zero length.
                fileStream = System.IO.File.Create(model.path);
            }
        }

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

        [HttpPost("fileAppendText")]
        public void FileAppendText([FromBody] FileModel model)
        {
            lock (streamLock)
            {
                // An open writer is replaced, so a second fileAppendText call switches the target
                // file.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }

                // Opens the file for appending and creates it if it does not exist.
                sw = System.IO.File.AppendText(model.path);
            }
        }

        [HttpPost("writeLine")]
        public void WriteLine([FromBody] FileModel model)
        {
            lock (streamLock)
            {
                // If no writer is open, the text is dropped without an error.
                if (sw != null)
                {
                    sw.WriteLine(model.text);

                }
            }
        }

        [HttpPost("closeStreamWrite")]
        public void CloseStreamWrite()
        {
            lock (streamLock)
            {
                if (sw != null)
                {
                    sw.Close();
                    // Clearing the reference lets a later writeLine see that no writer is open.
                    sw = null;
                }
            }
        }

        [HttpPost("WriteFile")]
        public bool WriteFile([FromBody] FileModel model)
        {
            string exceptionText;

            // This local writer is separate from the shared one and is disposed when the block
            // ends; it overwrites any existing file.
            try
            {
                using StreamWriter sw = new StreamWriter(model.path);
                sw.Write(model.text);

                return true;
            }
            catch (Exception e)
            {
                // Puts the exception message into the localized save-error text and logs it; the
                // caller only receives false.
                exceptionText = string.Format(
                    ConfigSuite.Internationalization.StringTable.Trend_SaveConfig_Exception,
                    e.Message);

                RuntimeLogger.Log(
                    MessageSeverity.Error, RuntimeSource.Web, exceptionText);
                return false;
            }
        }


        [HttpPost("ReadFile")]

        public string ReadFile([FromBody] FileModel model)
        {
            string returnText = "";
            string exceptionText;
            StreamReader sr = null;

            try
            {
                // A missing file is logged and returns an empty string, the same result as a
                // failed read or an empty file.
                if (!System.IO.File.Exists(model.path))
                {
                    RuntimeLogger.Log(
                        MessageSeverity.Error, RuntimeSource.Web,
                        ConfigSuite.Internationalization.StringTable.Trend_LoadConfig_NoFile);
                }
                else
                {
                    sr = new StreamReader(model.path);
                    returnText = sr.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                exceptionText = string.Format(
                    ConfigSuite.Internationalization.StringTable.Trend_LoadConfig_Exception,
                    e.Message);

                RuntimeLogger.Log(
                    MessageSeverity.Error, RuntimeSource.Web, exceptionText);

                returnText = "";
            }
            finally
            {
                // sr is still null if the file was missing or the constructor threw, so only a
                // reader that was opened is closed.
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return returnText;
        }
    }
}
