/*
 * Exposes HTTP POST endpoints that let the web application check, create, read and write server
 * files by a path sent in the request body. Two static streams are shared across all requests: a
 * FileStream opened by fileStreamCreate and closed by closeFileStream, and a StreamWriter opened
 * by fileAppendText, fed by writeLine and closed by closeStreamWrite. One lock object serializes
 * every use of them. WriteFile and ReadFile open and dispose their own streams, and they log
 * failures instead of throwing.
 */
using System;
using System.IO;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// Controlador para acceder a ficheros residentes en el servidor, a través de la aplicación WEB
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    public class FileController : ControllerBase
    {
        /// <summary>
        /// The field is static, so one stream is shared by every controller instance and survives
        /// between requests until it is replaced or closed.
        /// </summary>
        static FileStream _fileStream;
        static StreamWriter _strWriter;
        /// <summary>
        /// Every method that touches either static stream takes this lock, so concurrent requests
        /// cannot interleave opening, writing and closing.
        /// </summary>
        static readonly object _streamLock = new object();

        /// <summary>
        /// Comprobar si existe un fichero
        /// </summary>
        [HttpPost("fileExists")]
        public bool FileExists([FromBody] FileModel model)
        {
            return System.IO.File.Exists(model.path);
        }

        /// <summary>
        /// Crear un fichero y abrir StreamFile
        /// </summary>
        [HttpPost("fileStreamCreate")]
        public void FileStreamCreate([FromBody] FileModel model)
        {
            lock (_streamLock)
            {
                // Any earlier stream is released before the new one replaces it, so its file
                // handle is not left open.
                _fileStream?.Dispose();
                _fileStream?.Close();
                _fileStream = System.IO.File.Create(model.path);
            }
        }

        /// <summary>
        /// Cerrar el StreamFile
        /// </summary>
        [HttpPost("closeFileStream")]
        public void CloseFileStream()
        {
            lock (_streamLock)
            {
                _fileStream?.Close();
            }
        }

        /// <summary>
        /// Abrir un fichero y permitir añadir lineas de texto
        /// </summary>
        [HttpPost("fileAppendText")]
        public void FileAppendText([FromBody] FileModel model)
        {
            lock (_streamLock)
            {
                _strWriter?.Dispose();
                _strWriter?.Close();
                // File.AppendText creates the file if it is absent and writes at its end, so
                // existing content is kept.
                _strWriter = System.IO.File.AppendText(model.path);
            }
        }

        /// <summary>
        /// Escribir una línea de texto
        /// </summary>
        [HttpPost("writeLine")]
        public void WriteLine([FromBody] FileModel model)
        {
            lock (_streamLock)
            {
                // With no open writer, the null-conditional call does nothing, so the line is
                // discarded without an error.
                _strWriter?.WriteLine(model.text);
            }
        }

        /// <summary>
        /// Cerrar un fichero tras escribir
        /// </summary>
        [HttpPost("closeStreamWrite")]
        public void CloseStreamWrite()
        {
            lock (_streamLock)
            {
                _strWriter?.Close();
                // Clearing the field makes later writeLine calls no-ops until fileAppendText opens
                // a new writer.
                _strWriter = null;
            }
        }

        /// <summary>
        /// Grabar un fichero
        /// </summary>
        [HttpPost("WriteFile")]
        public bool WriteFile([FromBody] FileModel model)
        {
            string message;
            bool result = false;

            try
            {
                // This StreamWriter constructor overwrites an existing file. The using block
                // flushes and closes it before result becomes true, so flush errors are also
                // caught below.
                using (StreamWriter strWriter = new StreamWriter(model.path))
                {
                    strWriter.Write(model.text);
                }

                result = true;
            }
            catch (Exception ex)
            {
                message = string.Format(ConfigSuite.Internationalization.StringTable.Trend_SaveConfig_Exception, ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.WebServer, message);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Leer un fichero
        /// </summary>
        [HttpPost("ReadFile")]
        public string ReadFile([FromBody] FileModel model)
        {
            string message, result;

            try
            {
                // A missing file is logged and returns "", the same value a read error returns.
                if (!System.IO.File.Exists(model.path))
                {
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.WebServer, ConfigSuite.Internationalization.StringTable.Trend_LoadConfig_NoFile);
                    return "";
                }

                using (StreamReader strReader = new StreamReader(model.path))
                {
                    result = strReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                message = string.Format(ConfigSuite.Internationalization.StringTable.Trend_LoadConfig_Exception, ex.Message);
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.WebServer, message);
                return "";
            }

            return result;
        }
    }
}
