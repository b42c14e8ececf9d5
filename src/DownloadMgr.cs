/// <summary>
/// App's holder of the downloader the file systems fetch their files with.
/// </summary>
public class DownloadMgr
{
    private Network.HttpDownloader mHttpDownloader = new Network.HttpDownloader();

    public Network.HttpDownloader HttpDownloader
    {
        get { return mHttpDownloader; }
    }
}
