/// <summary>
/// Holder of one tag's running statistics: unsigned 64-bit min, max, total and sum of squares plus
/// an int count, all starting at zero, exposed through lowercase properties whose names are those
/// used when serialized.
/// </summary>
public class StatisticsMetrics
{
    private ulong nMin = 0;
    private ulong nMax = 0;
    private ulong nTotal = 0;
    private int nCount = 0;
    private ulong nSumOfSquares = 0;

    public ulong min
    {
        get { return nMin; }
        set { nMin = value; }
    }

    public ulong max
    {
        get { return nMax; }
        set { nMax = value; }
    }

    public ulong total
    {
        get { return nTotal; }
        set { nTotal = value; }
    }

    public int count
    {
        get { return nCount; }
        set { nCount = value; }
    }

    public ulong sum_of_squares
    {
        get { return nSumOfSquares; }
        set { nSumOfSquares = value; }
    }
}
