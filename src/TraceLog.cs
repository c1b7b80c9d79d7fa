using System.Diagnostics;

public static class TraceLog
{

    private static bool Tracing;

    private static bool Verbose;

    static TraceLog()
    {
        SetVerbose(false);
    }

    internal static void Trace(string line)
    {
        if (IsTracing())
        {
            System.Diagnostics.Trace.WriteLine(line, StringTable2.Get(-1980122101));
        }
    }

    internal static void Trace(string line, object arg0)
    {
        if (IsTracing())
        {
            Trace(string.Format(line, arg0));
        }
    }

    internal static void Trace(string line, object[] args)
    {
        if (IsTracing())
        {
            Trace(string.Format(line, args));
        }
    }

    public static bool IsTracing()
    {
        return Tracing;
    }

    public static void SetTracing(bool tracing)
    {
        Tracing = tracing;
    }

    public static bool IsVerbose()
    {
        return Verbose;
    }

    public static void SetVerbose(bool verbose)
    {
        Verbose = verbose;
    }
}
