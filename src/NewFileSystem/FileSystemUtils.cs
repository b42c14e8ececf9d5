using System.IO;

namespace NewFileSystem
{
    public static class FileSystemUtils
    {
        /// <summary>
        /// The folder, under the game's writable folder, that holds the downloaded files and their
        /// list and version records.
        /// </summary>
        public const string ROOT = "Bundle";

        /// <summary>
        /// Where a file goes under the writable folder: a resource file at its path under the
        /// resource folder of the root, a record (the file list, the version) by its name in the
        /// root.
        /// </summary>
        public static string GetFileRelativePath(string fileName, string filePath, bool isResource)
        {
            if (isResource)
            {
                return Path.Combine(Path.Combine(ROOT, "Res"), filePath);
            }
            return Path.Combine(ROOT, fileName);
        }
    }
}
