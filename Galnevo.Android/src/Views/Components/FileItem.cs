namespace Galnevo.Android.Views.Components
{
    /// <summary>
    /// One entry of the file list: a file or a folder.
    /// </summary>
    public class FileItem
    {
        public string FileName { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// The type name of the entry: "FileInfo" or "DirectoryInfo".
        /// </summary>
        public string FileType { get; set; }

        public string FileExtension { get; set; }
    }
}
