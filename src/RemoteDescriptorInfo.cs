using System;

/// <summary>
/// One descriptor file the server offers for a category: its index name and md5, and how to make
/// the addresses of the descriptor and of each file it names.
/// </summary>
public class RemoteDescriptorInfo
{
    public FileMirrorDef.FileCategory category;
    public string index;
    public string md5;
    public string realmId;

    /// <summary>
    /// The descriptor's address from its index name.
    /// </summary>
    public Func<string, string> descriptorUrlPatcher;
    /// <summary>
    /// A file's address from its name and the storage name the descriptor gives it.
    /// </summary>
    public Func<string, string, string> storageUrlPatcher;

    public RemoteDescriptorInfo(FileMirrorDef.FileCategory category, string index, string md5, string realmId)
    {
        this.category = category;
        this.index = index;
        this.md5 = md5;
        this.realmId = realmId;
    }

    public string url
    {
        get { return descriptorUrlPatcher(index); }
    }
}
