/*
 * Groups file and folder path fields with a filter, an overwrite flag and a parameter, and nothing
 * here checks which fields are set.
 */
namespace WebAppServerApi.Models
{
    public class FileInfoModel
    {
        public string Path { get; set; }
        public string SourceFileName { get; set; }
        public string DestFileName { get; set; }
        public string SourceDirName { get; set; }
        public string DestDirName { get; set; }
        public string FolderPath { get; set; }
        public string Filter { get; set; }
        public bool Overwrite { get; set; }
        public string Param { get; set; }
    }
}
