namespace NewFileSystem
{
    /// <summary>
    /// One file of a file list: its name (the key), its path relative to the files' root (name
    /// included), its md5 and its length in bytes.
    /// </summary>
    public class FileDetailInfo
    {
        public string fileName;
        public string filePath;
        public string fileMd5;
        public int fileLength;
    }
}
