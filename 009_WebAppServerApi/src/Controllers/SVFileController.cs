/*
 * Exposes file and directory operations as HTTP POST actions that mostly copy fields from a JSON
 * body (ReadWriteModel, FileInfoModel or GifPlayTimeModel) into static calls on
 * ZentaDex.Libs.SVFile. Each result is returned as is, or serialized with JsonHelper when it is an
 * array or list. Actions with a numeric suffix call a different SVFile overload, and several of
 * those return the out flag bRoot instead of nothing. LineCount, ReadBuffer, ReadLine, Write,
 * WriteLine, single-name CopyFile and Move pass no file path, so SVFile decides which file they
 * act on. ReadAllLines reads the file itself, and GetGifPlayTime measures GIF animation length
 * with System.Drawing.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.Linq;
using WebAppServerApi.Models;
using WebAppServerApi.Helpers;
using System;
using ConfigSuite.ProjectSettings;

namespace WebAppServerApi.Controllers
{
    // 檔案操作
    [ApiController]
    [Route("[controller]")]
    public class SVFileController : ControllerBase
    {
        [HttpPost("FileExists")]
        public bool FileExists([FromBody] ReadWriteModel model)
        {
            return ZentaDex.Libs.SVFile.FileExists(model.FilePath);
        }

        [HttpPost("Open")]
        public bool Open([FromBody] ReadWriteModel model)
        {
            // Opening reads PathName rather than FilePath from the body, so a client must fill
            // that field for this action.
            return ZentaDex.Libs.SVFile.Open(model.PathName, model.Overwrite);
        }

        [HttpPost("LineCount")]
        public int LineCount()
        {
            // No body is bound here, so the count is for whichever file SVFile works on;
            // LineCount2 is the variant that names the file.
            return ZentaDex.Libs.SVFile.LineCount();
        }

        [HttpPost("LineCount2")]
        public int LineCount2([FromBody] ReadWriteModel model)
        {
            return ZentaDex.Libs.SVFile.LineCount(model.FilePath);
        }

        [HttpPost("ReadBuffer")]
        public string ReadBuffer()
        {
            // Like LineCount, this carries no path; ReadBuffer2 supplies one.
            return ZentaDex.Libs.SVFile.ReadBuffer();
        }

        [HttpPost("ReadBuffer2")]
        public string ReadBuffer2([FromBody] ReadWriteModel model)
        {
            return ZentaDex.Libs.SVFile.ReadBuffer(model.FilePath);
        }

        [HttpPost("ReadLine")]
        public string ReadLine([FromBody] ReadWriteModel model)
        {
            // Only Line is passed, so the line is read from the file SVFile is already working on;
            // ReadLine2 adds FilePath.
            return ZentaDex.Libs.SVFile.ReadLine(model.Line);
        }

        [HttpPost("ReadLine2")]
        public string ReadLine2([FromBody] ReadWriteModel model)
        {
            return ZentaDex.Libs.SVFile.ReadLine(model.FilePath, model.Line);
        }

        [HttpPost("ReadAllLines")]
        public string ReadAllLines([FromBody] ReadWriteModel model)
        {
            string[] strBuf;

            // A missing file is not an error: an empty array is serialized instead, so the caller
            // gets the same reply for a missing file and an empty one.
            if (!System.IO.File.Exists(model.FilePath))
                strBuf = new string[0];
            else
            {
                strBuf = System.IO.File.ReadAllLines(model.FilePath);

                for (int i = 0; i < strBuf.Length; i++)
                {

                    // Any null entry is replaced so that every element of the JSON array is a
                    // string.
                    if (strBuf[i] == null)
                    {
                        strBuf[i] = "";
                    }
                }
            }
            return JsonHelper.ConvertToJsonString(strBuf);
        }

        [HttpPost("Write")]
        public void Write([FromBody] ReadWriteModel model)
        {
            // Text goes to SVFile with no path; Write2 names the target file.
            ZentaDex.Libs.SVFile.Write(model.Text);
        }

        [HttpPost("Write2")]
        public void Write2([FromBody] ReadWriteModel model)
        {
            ZentaDex.Libs.SVFile.Write(model.FilePath, model.Text);
        }

        [HttpPost("WriteLine")]
        public void WriteLine([FromBody] ReadWriteModel model)
        {
            ZentaDex.Libs.SVFile.WriteLine(model.Text);
        }

        [HttpPost("WriteLine2")]
        public void WriteLine2([FromBody] ReadWriteModel model)
        {
            ZentaDex.Libs.SVFile.WriteLine(model.FilePath, model.Text);
        }

        [HttpPost("Create")]
        public void Create([FromBody] FileInfoModel model)
        {
            ZentaDex.Libs.SVFile.Create(model.Path);
        }

        [HttpPost("Create2")]
        public bool Create2([FromBody] FileInfoModel model)
        {
            bool bRoot;
            // Unlike Create, the out flag from SVFile becomes the response body.
            ZentaDex.Libs.SVFile.Create(model.Path, out bRoot);
            return bRoot;
        }

        [HttpPost("DeleteFile")]
        public void DeleteFile([FromBody] FileInfoModel model)
        {
            ZentaDex.Libs.SVFile.Delete(model.Path);
        }

        [HttpPost("DeleteFile2")]
        public bool DeleteFile2([FromBody] FileInfoModel model)
        {
            bool bRoot;
            ZentaDex.Libs.SVFile.Delete(model.Path, out bRoot);
            return bRoot;
        }

        [HttpPost("CopyFile")]
        public void CopyFile([FromBody] FileInfoModel model)
        {
            // Only the source name and overwrite false are given, leaving the destination to
            // SVFile.
            ZentaDex.Libs.SVFile.Copy(model.SourceFileName, false);
        }

        [HttpPost("CopyFile2")]
        public void CopyFile2([FromBody] FileInfoModel model)
        {
            bool bOverwrite;
            // Param does double duty: if it parses as a boolean after lowercasing and trimming, it
            // is the overwrite flag; otherwise it is the destination name, copied without
            // overwrite. For example " True " gives Copy(source, true), while "b.txt" gives
            // Copy(source, "b.txt", false). Param must not be null, since ToLower is called on it
            // directly.
            if (bool.TryParse(model.Param.ToLower().Trim(), out bOverwrite))
                ZentaDex.Libs.SVFile.Copy(model.SourceFileName, bOverwrite);
            else
                ZentaDex.Libs.SVFile.Copy(model.SourceFileName, model.Param, false);

        }

        [HttpPost("CopyFile3")]
        public void CopyFile3([FromBody] FileInfoModel model)
        {
            ZentaDex.Libs.SVFile.Copy(model.SourceFileName, model.DestFileName, model.Overwrite);
        }

        [HttpPost("CopyFile4")]
        public bool CopyFile4([FromBody] FileInfoModel model)
        {
            bool bRoot;
            // The out flag from the four-argument Copy overload is returned to the caller.
            ZentaDex.Libs.SVFile.Copy(model.SourceFileName, model.DestFileName, model.Overwrite, out bRoot);
            return bRoot;
        }

        [HttpPost("Move")]
        public void Move([FromBody] FileInfoModel model)
        {
            // Only DestFileName is sent; the source comes from SVFile, whereas Move2 names both.
            ZentaDex.Libs.SVFile.Move(model.DestFileName);
        }

        [HttpPost("Move2")]
        public void Move2([FromBody] FileInfoModel model)
        {
            ZentaDex.Libs.SVFile.Move(model.SourceFileName, model.DestFileName);
        }

        [HttpPost("Move3")]
        public bool Move3([FromBody] FileInfoModel model)
        {
            bool bRoot;
            ZentaDex.Libs.SVFile.Move(model.SourceFileName, model.DestFileName, out bRoot);
            return bRoot;
        }

        [HttpPost("CreateDirectory")]
        public void CreateDirectory([FromBody] FileInfoModel model)
        {
            ZentaDex.Libs.SVFile.CreateDirectory(model.Path);
        }

        [HttpPost("CreateDirectory2")]
        public bool CreateDirectory2([FromBody] FileInfoModel model)
        {
            bool bRoot;
            ZentaDex.Libs.SVFile.CreateDirectory(model.Path, out bRoot);
            return bRoot;
        }

        [HttpPost("DeleteDirectory")]
        public void DeleteDirectory([FromBody] FileInfoModel model)
        {
            ZentaDex.Libs.SVFile.DeleteDirectory(model.Path);
        }

        [HttpPost("DeleteDirectory2")]
        public bool DeleteDirectory2([FromBody] FileInfoModel model)
        {
            bool bRoot;
            ZentaDex.Libs.SVFile.DeleteDirectory(model.Path, out bRoot);
            return bRoot;
        }

        [HttpPost("DeleteDirectory3")]
        public void DeleteDirectory3([FromBody] FileInfoModel model)
        {
            // DeleteSub is passed through to choose whether SVFile also removes the directory's
            // contents.
            ZentaDex.Libs.SVFile.DeleteDirectory(model.Path, model.DeleteSub);
        }

        [HttpPost("DeleteDirectory4")]
        public bool DeleteDirectory4([FromBody] FileInfoModel model)
        {
            bool bRoot;
            ZentaDex.Libs.SVFile.DeleteDirectory(model.Path, model.DeleteSub, out bRoot);
            return bRoot;
        }

        [HttpPost("DirectoryExists")]
        public bool DirectoryExists([FromBody] FileInfoModel model)
        {
            return ZentaDex.Libs.SVFile.DirectoryExists(model.Path);
        }

        [HttpPost("GetDirectories")]
        public string GetDirectories([FromBody] FileInfoModel model)
        {
            // The directory names come back as one JSON string, not as a typed array.
            string[] strBuf = ZentaDex.Libs.SVFile.GetDirectories(model.Path);

            return JsonHelper.ConvertToJsonString(strBuf);
        }

        [HttpPost("GetFiles")]
        public string GetFiles([FromBody] FileInfoModel model)
        {
            string[] strBuf = ZentaDex.Libs.SVFile.GetFiles(model.Path);

            return JsonHelper.ConvertToJsonString(strBuf);
        }

        [HttpPost("GetDirectoryRoot")]
        public string GetDirectoryRoot([FromBody] FileInfoModel model)
        {
            return ZentaDex.Libs.SVFile.GetDirectoryRoot(model.Path);
        }

        [HttpPost("MoveDirectory")]
        public bool MoveDirectory([FromBody] FileInfoModel model)
        {
            // This action reads SourceDirName and DestDirName, not Path like the other directory
            // actions.
            return ZentaDex.Libs.SVFile.MoveDirectory(model.SourceDirName, model.DestDirName);
        }

        [HttpPost("GetFileName")]
        public string GetFileName([FromBody] FileInfoModel model)
        {
            return ZentaDex.Libs.SVFile.GetFileName(model.Path);
        }

        [HttpPost("GetFileNameWithoutExtension")]
        public string GetFileNameWithoutExtension([FromBody] FileInfoModel model)
        {
            return ZentaDex.Libs.SVFile.GetFileNameWithoutExtension(model.Path);
        }

        /// <summary>
        ///取得路徑下所有File名稱
        /// </summary>
        /// <param name="model.FolderPath" type="string">
        ///資料夾路徑
        /// </param>
        /// <returns name="" type="string">
        ///File名稱清單 (JSON)
        /// </returns>
        [HttpPost("FindFilesName")]
        public string FindFilesName([FromBody] FileInfoModel model)
        {
            // FolderPath, not Path, selects the folder for this search.
            List<string> modelNameList = ZentaDex.Libs.SVFile.FindFilesName(model.FolderPath);

            return JsonHelper.ConvertToJsonString(modelNameList);
        }

        [HttpPost("FindFilesName2")]
        public string FindFilesName2([FromBody] FileInfoModel model)
        {
            // Filter is handed to SVFile unchanged; how it is matched is decided there.
            List<string> modelNameList = ZentaDex.Libs.SVFile.FindFilesName(model.FolderPath, model.Filter);

            return JsonHelper.ConvertToJsonString(modelNameList);
        }

        [HttpPost("GetGifPlayTime")]
        public int GetGifPlayTime([FromBody] GifPlayTimeModel model)
        {
            const int PropertyTagFrameDelay = 0x5100;

            string strGifFilePath = model.GifFilePath;

            // A path that does not exist as given is retried under the Images folder of
            // DefaultWebFolder; if neither exists the result is 0.
            if (!System.IO.File.Exists(strGifFilePath))
            {
                if (!System.IO.File.Exists(ProjectSettingsHandler.DefaultWebFolder + @"\Images\" + strGifFilePath))
                    return 0;
                else
                    strGifFilePath = ProjectSettingsHandler.DefaultWebFolder + @"\Images\" + strGifFilePath;
            }

            // The extension check is case-sensitive, so a name ending in ".GIF" returns 0.
            if (!strGifFilePath.EndsWith(".gif"))
                return 0;

            try
            {
                // The using block disposes the image on every return path, including the early
                // ones inside it.
                using (Image image = Image.FromFile(strGifFilePath))
                {
                    // A file named .gif whose content is not actually GIF is rejected here.
                    if (!image.RawFormat.Equals(ImageFormat.Gif))
                        return 0;

                    int nTotalDelay = 0;

                    if (image.PropertyIdList.Contains(PropertyTagFrameDelay))
                    {
                        PropertyItem delayPropertyItem = image.GetPropertyItem(PropertyTagFrameDelay);
                        byte[] values = delayPropertyItem.Value;

                        // The delay property holds one 4-byte integer per frame; for example 24
                        // bytes means 6 frames.
                        int nFrames = values.Length / 4;
                        int nDelay = 0;

                        for (int i = 0; i < nFrames; i++)
                        {
                            // Each delay is read at offset i * 4 in the machine's byte order and
                            // added to the running total.
                            nDelay = BitConverter.ToInt32(values, i * 4);
                            nTotalDelay += nDelay;
                        }

                        // GIF frame delays are counted in hundredths of a second, so multiplying
                        // by 10 gives milliseconds; three frames of 10 sum to 30 and return 300.
                        return nTotalDelay * 10;
                    }
                    else
                    {
                        // Without a delay tag, an image GDI+ can animate gets a fixed 50, and a
                        // still image gets 0.
                        if (ImageAnimator.CanAnimate(image)) 
                            return 50;
                        else 
                            return 0;
                    }
                }
            }
            catch
            {
                // Any exception while loading or reading the image also yields 0, so 0 stands for
                // both no animation and failure.
                return 0;
            }
        }
    }
}
