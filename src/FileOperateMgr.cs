/*
 * Wraps System.IO calls so callers can pass paths relative to Application.persistentDataPath;
 * Resolve turns each path into a full one before the call. Text defaults to UTF-8 for both reading
 * and writing, and the delete and create helpers skip work that is already done.
 */
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// File work under the game's writable folder: a path is taken under Application.persistentDataPath
/// unless it is absolute (or the absolute flag says so).
/// </summary>
public class FileOperateMgr
{
    public string AbsolutePath(string path)
    {
        // Path.Combine returns path itself when path is rooted, so an absolute path passes through
        // even without the flag.
        return Path.Combine(Application.persistentDataPath, path);
    }

    public bool IsFileExist(string path, bool absolute = false)
    {
        return File.Exists(Resolve(path, absolute));
    }

    public void CreateDirIfNotExist(string path, bool absolute = false)
    {
        string full = Resolve(path, absolute);
        if (!Directory.Exists(full))
        {
            // CreateDirectory also makes any missing parent folders.
            Directory.CreateDirectory(full);
        }
    }

    public string ReadAsText(string path, Encoding encoding = null, bool absolute = false)
    {
        return File.ReadAllText(Resolve(path, absolute), encoding ?? Encoding.UTF8);
    }

    public byte[] ReadAsBinary(string path, bool absolute = false)
    {
        return File.ReadAllBytes(Resolve(path, absolute));
    }

    public FileStream ReadStream(string path, bool absolute = false)
    {
        return File.OpenRead(Resolve(path, absolute));
    }

    public void WriteTextFile(string path, string content, bool absolute = false, Encoding encoding = null)
    {
        // Without an encoding, text is written as UTF-8 with no byte order mark; reading also
        // defaults to UTF-8.
        File.WriteAllText(Resolve(path, absolute), content, encoding ?? new UTF8Encoding(false));
    }

    public void WriteBinaryFile(string path, byte[] content, bool absolute = false)
    {
        File.WriteAllBytes(Resolve(path, absolute), content);
    }

    public void DeleteIfExist(string path, bool absolute = false)
    {
        string full = Resolve(path, absolute);
        if (File.Exists(full))
        {
            File.Delete(full);
        }
    }

    public DirectoryInfo GetDirectoryInfo(string path, bool absolute = false)
    {
        return new DirectoryInfo(Resolve(path, absolute));
    }

    /// <summary>
    /// Deletes everything in the folder and keeps the folder.
    /// </summary>
    public void ClearDirectory(string path, bool absolute = false)
    {
        // GetFiles throws if the folder is missing, so the folder must exist.
        DirectoryInfo dir = GetDirectoryInfo(path, absolute);
        foreach (FileInfo file in dir.GetFiles())
        {
            file.Delete();
        }
        foreach (DirectoryInfo sub in dir.GetDirectories())
        {
            // Passing true deletes each subfolder along with everything it holds.
            sub.Delete(true);
        }
    }

    private string Resolve(string path, bool absolute)
    {
        // With absolute set, path is used unchanged, so a relative path is then taken from the
        // working folder.
        return absolute ? path : AbsolutePath(path);
    }
}
