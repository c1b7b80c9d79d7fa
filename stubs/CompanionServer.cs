/*
 * Stand-in for the program's companion-app server: its web calls (ApiClient) and its realtime
 * channels (PrimaryListener), which pair the trainer with the companion app on a phone. The server
 * is not here: each web call completes without an answer, and each channel keeps the messages
 * sent to it in its outbox, undelivered, so every send answers false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

internal static class ApiClient
{
    public static Task SendRecordAsync(int profileId, string record)
    {
        return Task.CompletedTask;
    }

    public static Task SendGameRecordAsync(string code, string profileId, string trainerVersion, string trainer)
    {
        return Task.CompletedTask;
    }

    public static Task SendActivationAsync(string code, string profileId, string trainerVersion, bool activated)
    {
        return Task.CompletedTask;
    }

    public static void SendDictionary(string code, string profileId, string trainerVersion)
    {
    }
}

internal static class PrimaryListener
{
    private static readonly object gate = new object();

    private static readonly List<string> primaryOutbox = new List<string>();

    private static readonly List<string> secondaryOutbox = new List<string>();

    /// <summary>
    /// The messages sent over the primary channel, oldest first.
    /// </summary>
    public static IReadOnlyList<string> PrimaryOutbox
    {
        get
        {
            lock (gate)
            {
                return primaryOutbox.ToArray();
            }
        }
    }

    /// <summary>
    /// The messages sent over the secondary channel, oldest first.
    /// </summary>
    public static IReadOnlyList<string> SecondaryOutbox
    {
        get
        {
            lock (gate)
            {
                return secondaryOutbox.ToArray();
            }
        }
    }

    public static void StartPrimaryListener()
    {
    }

    public static void StartSecondaryListener()
    {
    }

    public static Task<bool> SendToPrimaryAsync(string message)
    {
        lock (gate)
        {
            primaryOutbox.Add(message);
        }
        return Task.FromResult(false);
    }

    public static Task<bool> SendToSecondaryAsync(string message)
    {
        lock (gate)
        {
            secondaryOutbox.Add(message);
        }
        return Task.FromResult(false);
    }

    public static void StopListeners()
    {
    }
}
