/// <summary>
/// Where FileMirror keeps its files, as paths under the game's writable folder: the descriptor
/// files (what each name maps to), the stored files, and the unpacked copy of each category.
/// </summary>
public abstract class PathResolver
{
    public abstract string RootPath { get; }

    public string DescriptorPath
    {
        get { return System.IO.Path.Combine(RootPath, "descriptor"); }
    }

    public string StoragePath
    {
        get { return System.IO.Path.Combine(RootPath, "storage"); }
    }

    public string DescriptorFilePath(string name)
    {
        return System.IO.Path.Combine(DescriptorPath, name);
    }

    public string StorageFilePath(string name)
    {
        return System.IO.Path.Combine(StoragePath, name);
    }

    public string RawPath(FileMirrorDef.FileCategory category)
    {
        return System.IO.Path.Combine(System.IO.Path.Combine(RootPath, "raw"), category.ToString().ToLower());
    }
}

/// <summary>
/// The mirror in the folder "mirror".
/// </summary>
public class DefaultPathResolver : PathResolver
{
    public override string RootPath
    {
        get { return "mirror"; }
    }
}
