/*
 * Holds a file path, a path name, text, a line number and an overwrite flag, and Line is zero
 * unless set.
 */
namespace WebAppServerApi.Models
{
    public class ReadWriteModel
    {
        public string FilePath { get; set; }
        public string PathName { get; set; }
        public bool Overwrite { get; set; }
        public int Line { get; set; }
        public string Text { get; set; }
    }
}
