/// <summary>
/// Formatted log lines, e.g. Logger.Error("code:{0}", code); they go to DebugLogger.
/// </summary>
public static class Logger
{
    public static void Error(string format, params object[] args)
    {
        DebugLogger.LogError(string.Format(format, args));
    }
}
