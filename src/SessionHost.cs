/*
 * Creates one shared ApiSession on first use, under the lock that the Synchronized attribute
 * takes, and wraps it in a new ApiClient2 on every call; the data folder is a fixed relative name.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

internal static class SessionHost
{
    private static ApiSession session;

    [ThreadStatic]
    private static Stream stream;

    [MethodImpl(MethodImplOptions.Synchronized)]
    public static ApiClient2 GetSharedInstance()
    {
        if (session == null)
        {
            session = new ApiSession();
        }
        return new ApiClient2(session);
    }

    /// <summary>
    /// The context each call passes to the shared client; callers name it after what the call
    /// is for.
    /// </summary>
    public static object GetContext() => session;

    public static object GetConnection() => session;

    public static object GetSessionToken() => session;

    public static object GetCodeStream() => session;

    public static object GetEndpoint() => session;

    public static object GetVerificationRequestsUrl() => session;

    public static Stream OpenDataStream() => stream;

    public static string GetDataFolder()
    {
        return "Data";
    }
}
