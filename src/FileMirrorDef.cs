/// <summary>
/// Groups the file categories for mirrored files with the sync error codes.
/// </summary>
public static class FileMirrorDef
{
    public enum FileCategory
    {
        GDS,
        LOCALE,
        OTHER
    }

    public enum FileSyncErrorCode
    {
        /// <summary>
        /// FATAL_ERROR is fixed at 0, and the codes below count up from 1 to
        /// FILESYSTEM_UNKNOWN_ERROR at 7.
        /// </summary>
        FATAL_ERROR = 0,

        /// Content Descriptor Download
        DOWNLOAD_DESCRIPTOR_FAILED,
        ILLEGAL_DESCRIPTOR_FORMAT,

        /// Content Download
        DOWNLOAD_STORAGE_FAILED,
        INCONSISTENT_STORAGE_SIZE,

        /// File System
        FILESYSTEM_NO_PERMISSION,
        FILESYSTEM_NO_SPACE,
        FILESYSTEM_UNKNOWN_ERROR,
    }
}
