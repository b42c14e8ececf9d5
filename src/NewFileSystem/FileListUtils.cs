/*
 * Converts between the text form of a file list and a dictionary keyed by file name; it is used
 * for the packaged, local and server lists. Parsing stops at the first bad line and returns the
 * entries read so far with the error set. Writing emits the four fields in dictionary order.
 */
using System.Collections.Generic;
using System.Text;

namespace NewFileSystem
{
    /// <summary>
    /// A file list as text: a line per file, "name,path,md5,length".
    /// </summary>
    public static class FileListUtils
    {
        /// <summary>
        /// Null is 0: the list parsed.
        /// </summary>
        public enum FileListParseError
        {
            Null,
            WrongFieldCount,
            WrongLength,
            RepeatedName,
        }

        public static Dictionary<string, FileDetailInfo> StringToFileList(string content, out FileListParseError error)
        {
            error = FileListParseError.Null;
            var list = new Dictionary<string, FileDetailInfo>();
            // Each line is trimmed, so both \n and \r\n endings work, and blank lines, including
            // one after a trailing newline, are skipped.
            foreach (string rawLine in content.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                string[] fields = line.Split(',');
                // A line needs exactly four fields; e.g. "a,b,c" fails here, and so does a name
                // that contains a comma.
                if (fields.Length != 4)
                {
                    error = FileListParseError.WrongFieldCount;
                    return list;
                }
                int length;
                // The length must parse as an int; e.g. "12kb" fails here, and so does a value
                // beyond int range.
                if (!int.TryParse(fields[3], out length))
                {
                    error = FileListParseError.WrongLength;
                    return list;
                }
                // A repeated name is treated as an error rather than an overwrite.
                if (list.ContainsKey(fields[0]))
                {
                    error = FileListParseError.RepeatedName;
                    return list;
                }
                list.Add(fields[0], new FileDetailInfo { fileName = fields[0], filePath = fields[1], fileMd5 = fields[2], fileLength = length });
            }
            return list;
        }

        public static string FileListToString(Dictionary<string, FileDetailInfo> list)
        {
            StringBuilder builder = new StringBuilder();
            foreach (FileDetailInfo info in list.Values)
            {
                // Every line, including the last, ends with a newline.
                builder.Append(info.fileName).Append(',').Append(info.filePath).Append(',')
                    .Append(info.fileMd5).Append(',').Append(info.fileLength).Append('\n');
            }
            return builder.ToString();
        }
    }
}
