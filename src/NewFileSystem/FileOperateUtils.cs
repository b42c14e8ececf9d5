/*
 * Wraps a file write so that callers get an error code and a message instead of an exception.
 * Permission exceptions map to no permission. An IOException whose HResult low 16 bits equal
 * either disk-full code maps to no space, and any other exception maps to unknown.
 */
using System;
using System.IO;

namespace NewFileSystem
{
    public static class FileOperateUtils
    {
        private const int ERROR_HANDLE_DISK_FULL = 0x27;
        private const int ERROR_DISK_FULL = 0x70;

        /// <summary>
        /// Runs a file write and names how it failed: no permission, no space or unknown; Succeed
        /// when it did not.
        /// </summary>
        public static FileErrorCode TryFileWrite(Action write, out string message)
        {
            message = string.Empty;
            try
            {
                write();
                return FileErrorCode.Succeed;
            }
            catch (UnauthorizedAccessException e)
            {
                message = e.Message;
                return FileErrorCode.WriteFileNoPermission;
            }
            catch (System.Security.SecurityException e)
            {
                message = e.Message;
                return FileErrorCode.WriteFileNoPermission;
            }
            catch (IOException e)
            {
                message = e.Message;
                // For errors built from a Win32 code, the low 16 bits of HResult hold that code,
                // so masking keeps just that part; e.g. 0x80070070 becomes 0x70.
                int code = e.HResult & 0xFFFF;
                return code == ERROR_DISK_FULL || code == ERROR_HANDLE_DISK_FULL ? FileErrorCode.NoSpace : FileErrorCode.Unknown;
            }
            catch (Exception e)
            {
                message = e.Message;
                return FileErrorCode.Unknown;
            }
        }
    }
}
