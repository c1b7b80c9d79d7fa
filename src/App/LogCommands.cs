/*
 * Keeps two separate process-wide logs: a list of ErrorReport entries filled by the level-specific
 * Log methods, and a TextBuffer that LogAsync appends to on the UI dispatcher. Each RelayCommand
 * factory works on one of the two stores, and its CanExecute check enables it only while that
 * store is non-empty. LogError also passes the message to GlobalState.WriteLog and queues the
 * error page.
 */
using System;
using System.Text;
using System.Windows;

namespace App;

public static class LogCommands
{
    /// <summary>
    /// Shared by every caller through GetBuffer; LogAsync appends to it, and the clear and copy
    /// commands read it.
    /// </summary>
    private static readonly TextBuffer buffer = new TextBuffer();

    private static readonly EntryList<ErrorReport> entries = new EntryList<ErrorReport>();

    /// <summary>
    /// Each read of this property builds a new RelayCommand, which is enabled while Entries holds
    /// at least one report.
    /// </summary>
    public static RelayCommand ClearLogCommand =>
        new RelayCommand(o => ConcurrentCollectionExtensions.Drain<ErrorReport>(Entries), o => Entries.Count > 0);

    public static RelayCommand CreateClearCommand() => new RelayCommand(o =>
    {
        GetBuffer().ClearText();
    }, o => GetBuffer().Count > 0);

    public static RelayCommand CreateExportCommand() => new RelayCommand(o =>
    {
        var builder = new StringBuilder();
        foreach (ErrorReport entry in Entries)
        {
            // Writes one line per report: its stored timestamp text, then a resource string, then
            // the message.
            builder.AppendLine($"{entry.DateTime}{StringResources.net(-1980117293)}{entry.Message}");
        }
        MessageDisplay.CopyToClipboard(builder.ToString());
    }, o => Entries.Count > 0);

    public static RelayCommand CreateCopyCommand() => new RelayCommand(o =>
    {
        MessageDisplay.CopyToClipboard(GetBuffer().Text);
    }, o => GetBuffer().Count > 0);

    public static RelayCommand CreateNoOpCommand() => new RelayCommand(o =>
    {
    }, o => Entries.Count > 0);

    public static RelayCommand CreateResetCommand() => new RelayCommand(o =>
    {
    }, o => GetBuffer().Count > 0);

    /// <summary>
    /// Takes the local time and formats it with a resource format string, so the stored DateTime is
    /// text rather than a DateTime value.
    /// </summary>
    public static void LogEntry(string message, LogLevel level)
    {
        var node = Entries;
        var data = new ErrorReport();
        data.SetInnerError(level);

        var now = DateTime.Now;
        data.DateTime = now.ToString(StringResources.net(-1980157743));
        data.Message = message;

        ConcurrentCollectionExtensions.AddItem<ErrorReport>(node, data);
    }

    public static void LogInfo(string message)
    {
        var node = Entries;
        var data = new ErrorReport();
        data.SetInnerError(LogLevel.Info);

        var now = DateTime.Now;
        data.DateTime = now.ToString(StringResources.net(-1980157743));
        data.Message = message;

        ConcurrentCollectionExtensions.AddItem<ErrorReport>(node, data);
    }

    public static void LogDebug(string message)
    {
    }

    public static void LogError(string message)
    {
        var node = Entries;
        var data = new ErrorReport();
        data.SetInnerError(LogLevel.Error);

        var now = DateTime.Now;
        data.DateTime = now.ToString(StringResources.net(-1980157743));
        data.Message = message;

        ConcurrentCollectionExtensions.AddItem<ErrorReport>(node, data);

        GlobalState.WriteLog(message);

        var dispatcher = Application.Current.Dispatcher;
        if (dispatcher != null)
        {
            // BeginInvoke queues ShowErrorPage and returns at once, so LogError does not wait for
            // the page. When there is no dispatcher, the page is not shown, but the report is
            // still recorded.
            dispatcher.BeginInvoke(new Action(GlobalState.ShowErrorPage));
        }
    }

    public static void LogTrace(string message)
    {
    }

    public static void LogWarning(string message)
    {
        var node = Entries;
        var data = new ErrorReport();
        data.SetInnerError(LogLevel.Warning);

        var now = DateTime.Now;
        data.DateTime = now.ToString(StringResources.net(-1980157743));
        data.Message = message;

        ConcurrentCollectionExtensions.AddItem<ErrorReport>(node, data);
    }

    public static void LogAsync(string message)
    {
        // The timestamp is read inside the queued action, so it records when the line is appended,
        // not when LogAsync was called. If Dispatcher is null, nothing is appended.
        Application.Current.Dispatcher?.BeginInvoke(new Action(() =>
        {
            var text = GetBuffer();
            var now = DateTime.Now;
            text.AppendLine(now.ToString(StringResources.net(-1980157743)) + StringResources.net(-1980112541) + message);
        }));
    }

    public static void LogFatal(string message)
    {
    }

    public static TextBuffer GetBuffer()
    {
        return buffer;
    }

    public static EntryList<ErrorReport> Entries
    {
        get => entries;
    }
}
