/// <summary>
/// Counts the files copied out of the packaged assets at first start and shows the count on the
/// loading screen's tip line.
/// </summary>
public class FileCopyUIManager
{
    private static FileCopyUIManager sInstance;

    private int mCurrentCopyFileCount;

    public static FileCopyUIManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new FileCopyUIManager();
            }
            return sInstance;
        }
    }

    public int TotalCopyFileCount { get; set; }

    public int CurrentCopyFileCount
    {
        get { return mCurrentCopyFileCount; }
    }

    public void AddCurrentCopyFileCount()
    {
        ++mCurrentCopyFileCount;
        RefreshUI();
    }

    /// <summary>
    /// Shows "copied/total" while there is something to copy.
    /// </summary>
    public void RefreshUI()
    {
        if (TotalCopyFileCount > 0 && App.EventMgr != null)
        {
            App.EventMgr.Post(EventId.GameLoadingProgressTip, mCurrentCopyFileCount + "/" + TotalCopyFileCount);
        }
    }

    public void Clear()
    {
        TotalCopyFileCount = 0;
        mCurrentCopyFileCount = 0;
    }
}
