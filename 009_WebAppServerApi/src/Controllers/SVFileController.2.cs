/*
 * Exposes SVFile file and directory operations as HTTP POST endpoints, each reading its arguments
 * from a JSON body model and passing them to one SVFile call. Because of the attribute route
 * "[controller]", the actions are reached at SVFile/ followed by the action name. Array results go
 * through JsonHelper, so the client receives a JSON string, while bool, int and string results are
 * returned directly. Many operations come in pairs: the unsuffixed action sends no path and leaves
 * the target to SVFile, while the action ending in 2 passes a path from the model. ReadAllLines
 * and GetGifPlayTime do their own work instead of only forwarding a call.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using ZentaDex.Libs;
using System.Drawing;
using System.Drawing.Imaging;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers
{
    /// <summary>
    /// Обработчик запросов к вызову функций библиотеки SVFunctionLibrary из папки Libs\File.cs
    /// </summary>
    [ApiController]
    [Route("[controller]")]
    public class SVFileController : ControllerBase
    {
        [HttpPost("FileExists")]
        public bool FileExists([FromBody] ReadWriteModel model)
        {
            return SVFile.FileExists(model.FilePath);
        }

        /// <summary>
        /// Open reads PathName rather than FilePath, so a client must fill that property for this
        /// action.
        /// </summary>
        [HttpPost("Open")]
        public bool Open([FromBody] ReadWriteModel model)
        {
            return SVFile.Open(model.PathName, model.Overwrite);
        }


        /// <summary>
        /// Takes no body and no path, so SVFile decides which file is counted; LineCount2 is the
        /// variant that names the file.
        /// </summary>
        [HttpPost("LineCount")]
        public int LineCount()
        {
            return SVFile.LineCount();
        }

        [HttpPost("LineCount2")]
        public int LineCount2([FromBody] ReadWriteModel model)
        {
            return SVFile.LineCount(model.FilePath);
        }


        [HttpPost("ReadBuffer")]
        public string ReadBuffer()
        {
            return SVFile.ReadBuffer();
        }

        [HttpPost("ReadBuffer2")]
        public string ReadBuffer2([FromBody] ReadWriteModel model)
        {
            return SVFile.ReadBuffer(model.FilePath);
        }

        /// <summary>
        /// Only Line is forwarded here; ReadLine2 also sends FilePath to read from a named file.
        /// </summary>
        [HttpPost("ReadLine")]
        public string ReadLine([FromBody] ReadWriteModel model)
        {
            return SVFile.ReadLine(model.Line);
        }

        [HttpPost("ReadLine2")]
        public string ReadLine2([FromBody] ReadWriteModel model)
        {
            return SVFile.ReadLine(model.FilePath, model.Line);
        }

        /// <summary>
        /// Reads the file through System.IO directly instead of SVFile and returns the lines as a
        /// JSON array string.
        /// </summary>
        [HttpPost("ReadAllLines")]
        public string ReadAllLines([FromBody] ReadWriteModel model)
        {
            string[] resReadAllLines;
            // A missing file is not an error: the response is the JSON form of an empty array.
            if (System.IO.File.Exists(model.FilePath))
                resReadAllLines = System.IO.File.ReadAllLines(model.FilePath);
            else
                resReadAllLines = new string[] { };
            for (int i = 0; i < resReadAllLines.Length; i++)
                if (resReadAllLines[i] == null)
                    resReadAllLines[i] = "";
            return JsonHelper.ConvertToJsonString(resReadAllLines);
        }


        /// <summary>
        /// Write and WriteLine forward only Text; their 2 variants also pass FilePath.
        /// </summary>
        [HttpPost("Write")]
        public void Write([FromBody] ReadWriteModel model)
        {
            SVFile.Write(model.Text);
        }

        [HttpPost("Write2")]
        public void Write2([FromBody] ReadWriteModel model)
        {
            SVFile.Write(model.FilePath, model.Text);
        }


        [HttpPost("WriteLine")]
        public void WriteLine([FromBody] ReadWriteModel model)
        {
            SVFile.WriteLine(model.Text);
        }

        [HttpPost("WriteLine2")]
        public void WriteLine2([FromBody] ReadWriteModel model)
        {
            SVFile.WriteLine(model.FilePath, model.Text);
        }


        [HttpPost("Create")]
        public void Create([FromBody] FileInfoModel model)
        {
            SVFile.Create(model.Path);
        }

        /// <summary>
        /// No body is read, so SVFile decides which file is removed; DeleteFile2 passes Path.
        /// </summary>
        [HttpPost("DeleteFile")]
        public void DeleteFile()
        {
            SVFile.Delete();
        }

        [HttpPost("DeleteFile2")]
        public void DeleteFile2([FromBody] FileInfoModel model)
        {
            SVFile.Delete(model.Path);
        }


        [HttpPost("CopyFile")]
        public void CopyFile([FromBody] FileInfoModel model)
        {
            SVFile.Copy(model.SourceFileName);
        }

        [HttpPost("CopyFile2")]
        public void CopyFile2([FromBody] FileInfoModel model)
        {
            // Param is lower-cased and trimmed before parsing; if it reads as a bool (for example
            // " TRUE " becomes "true"), the bool overload of Copy is called, otherwise the raw,
            // untrimmed Param goes to the string overload.
            if (bool.TryParse(model.Param.ToLower().Trim(), out bool resCopyFile2))
                SVFile.Copy(model.SourceFileName, resCopyFile2);
            else
                SVFile.Copy(model.SourceFileName, model.Param);
        }

        [HttpPost("CopyFile3")]
        public void CopyFile3([FromBody] FileInfoModel model)
        {
            // Unlike CopyFile and CopyFile2, the source, the destination and the overwrite flag
            // all come from the request.
            SVFile.Copy(model.SourceFileName, model.DestFileName, model.Overwrite);
        }

        [HttpPost("Move")]
        public void Move([FromBody] FileInfoModel model)
        {
            // Only the destination is sent; Move2 also supplies the source.
            SVFile.Move(model.DestFileName);
        }

        [HttpPost("Move2")]
        public void Move2([FromBody] FileInfoModel model)
        {
            SVFile.Move(model.SourceFileName, model.DestFileName);
        }


        [HttpPost("CreateDirectory")]
        public void CreateDirectory([FromBody] FileInfoModel model)
        {
            SVFile.CreateDirectory(model.Path);
        }

        [HttpPost("DeleteDirectory")]
        public void DeleteDirectory([FromBody] FileInfoModel model)
        {
            SVFile.DeleteDirectory(model.Path);
        }

        [HttpPost("DirectoryExists")]
        public bool DirectoryExists([FromBody] FileInfoModel model)
        {
            return SVFile.DirectoryExists(model.Path);
        }

        [HttpPost("GetDirectories")]
        public string GetDirectories([FromBody] FileInfoModel model)
        {
            // The array from SVFile is turned into a JSON string by JsonHelper; GetFiles and both
            // FindFilesName actions return their results the same way.
            return JsonHelper.ConvertToJsonString(SVFile.GetDirectories(model.Path));
        }

        [HttpPost("GetFiles")]
        public string GetFiles([FromBody] FileInfoModel model)
        {
            return JsonHelper.ConvertToJsonString(SVFile.GetFiles(model.Path));
        }

        [HttpPost("GetDirectoryRoot")]
        public string GetDirectoryRoot([FromBody] FileInfoModel model)
        {
            return SVFile.GetDirectoryRoot(model.Path);
        }

        [HttpPost("MoveDirectory")]
        public void MoveDirectory([FromBody] FileInfoModel model)
        {
            SVFile.MoveDirectory(model.SourceDirName, model.DestDirName);
        }

        [HttpPost("GetFileName")]
        public string GetFileName([FromBody] FileInfoModel model)
        {
            return SVFile.GetFileName(model.Path);
        }

        [HttpPost("GetFileNameWithoutExtension")]
        public string GetFileNameWithoutExtension([FromBody] FileInfoModel model)
        {
            return SVFile.GetFileNameWithoutExtension(model.Path);
        }

        [HttpPost("FindFilesName")]
        public string FindFilesName([FromBody] FileInfoModel model)
        {
            // Uses FolderPath rather than Path; FindFilesName2 adds Filter.
            return JsonHelper.ConvertToJsonString(SVFile.FindFilesName(model.FolderPath));
        }
        [HttpPost("FindFilesName2")]
        public string FindFilesName2([FromBody] FileInfoModel model)
        {
            return JsonHelper.ConvertToJsonString(SVFile.FindFilesName(model.FolderPath, model.Filter));
        }

        /// <summary>
        /// Returns the total time of one pass through a GIF in milliseconds, or 0 when the path is
        /// null, does not end in ".gif", cannot be found, or the file does not load as a GIF.
        /// </summary>
        [HttpPost("GetGifPlayTime")]
        public int GetGifPlayTime([FromBody] GifPlayTimeModel model)
        {
            string gifFilePath = model.GifFilePath;
            if (gifFilePath == null)
                return 0;
            // EndsWith here is case-sensitive, so a name ending in ".GIF" falls through to return
            // 0.
            if (gifFilePath.EndsWith(".gif"))
            {
                if (!System.IO.File.Exists(gifFilePath))
                {
                    // A path not found as given is retried under the Images folder of the
                    // configured default web folder; if that also fails, the result is 0.
                    if (System.IO.File.Exists(ConfigSuite.ProjectSettings.ProjectSettingsHandler.DefaultWebFolder + "\\Images\\" + gifFilePath))
                        gifFilePath = ConfigSuite.ProjectSettings.ProjectSettingsHandler.DefaultWebFolder + "\\Images\\" + gifFilePath;
                    if (!System.IO.File.Exists(gifFilePath))
                        return 0;
                }
                // Stays zero unless the loaded image's raw format is GIF, so a file named .gif
                // that holds another format yields 0.
                TimeSpan timeSpan = new(0L);
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(gifFilePath))
                {
                    if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                    {
                        System.Drawing.Imaging.FrameDimension frameDimension = new (image.FrameDimensionsList[0]);
                        int frameCount = image.GetFrameCount(frameDimension);
                        int num1 = 0;
                        int num2 = 0;
                        while (num2 < frameCount)
                        {
                            // CanAnimate is checked again on each pass; for an image it reports as
                            // not animatable, the loop exits before adding anything and the total
                            // stays 0.
                            if (!ImageAnimator.CanAnimate(image))
                                break;
                            image.SelectActiveFrame(frameDimension, num2);
                            // The property value holds one 4-byte integer per frame, so frame n's
                            // entry starts at byte 4*n; the stored value is multiplied by 10 to
                            // give milliseconds.
                            int num3 = BitConverter.ToInt32(image.GetPropertyItem(20736).Value, 4 * num2) * 10;
                            // Each frame counts for at least 100 ms: stored values 5 and 20 give
                            // 50, raised to 100, and 200, for a total of 300.
                            num1 += num3 >= 100 ? num3 : 100;
                            ++num2;
                        }
                        timeSpan = TimeSpan.FromMilliseconds(num1);
                    }
                }
                // num1 is an integer sum, so no fractional milliseconds arise and the cast returns
                // that sum unchanged.
                return (int)timeSpan.TotalMilliseconds;
            }
            return 0;
        }
    }
}
