using System;
using System.Collections.Generic;

/// <summary>
/// Error value passed between coroutines: a numeric code and an optional text.
/// </summary>
public class CorError
{
    public int errCode;
    public string description;

    public CorError(int errCode, string description = "")
    {
        this.errCode = errCode;
        this.description = description;
    }
}

public class GDSCorErrorCode
{
    public const int DOWNLOAD_VERSION_CFG = 1;
    public const int PARSE_VERSION_CFG = 2;
    public const int DOWNLOAD_CSV_FILE = 3;
}

/// <summary>
/// Fixed code -1 marks an exception rather than a specific failure.
/// </summary>
public class CorExceptionError : CorError
{
    public CorExceptionError() : base(-1, "Exception occurs!")
    {
    }
}

public class CorResult
{
    private List<object> data = new List<object>();

    public List<object> Data
    {
        get
        {
            return data;
        }
    }

    /// <summary>
    /// Appends the other result's data in order. A null argument is ignored.
    /// </summary>
    public void Merge(CorResult another)
    {
        if (another != null)
        {
            data.AddRange(another.data);
        }
    }
}
