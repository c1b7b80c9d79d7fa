using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App;
using Xunit;

public class LogTests
{
    [Fact]
    public void Info_and_warning_entries_are_kept_and_the_lower_and_fatal_levels_are_not()
    {
        LogCommands.ClearLogCommand.Execute(null);

        LogCommands.LogInfo("info");
        LogCommands.LogWarning("warning");
        LogCommands.LogDebug("debug");
        LogCommands.LogTrace("trace");
        LogCommands.LogFatal("fatal");

        Assert.Equal(new[] { "info", "warning" }, LogCommands.Entries.Select(entry => entry.Message));
        Assert.Equal(new[] { LogLevel.Info, LogLevel.Warning }, LogCommands.Entries.Select(entry => entry.GetInnerError()));
    }

    [Fact]
    public void Clearing_empties_the_entries_and_is_offered_only_while_there_are_some()
    {
        LogCommands.ClearLogCommand.Execute(null);
        Assert.False(LogCommands.ClearLogCommand.CanExecute(null));

        LogCommands.LogEntry("entry", LogLevel.Error);
        Assert.True(LogCommands.ClearLogCommand.CanExecute(null));
        Assert.True(LogCommands.CreateExportCommand().CanExecute(null));

        LogCommands.ClearLogCommand.Execute(null);
        Assert.Empty(LogCommands.Entries);
    }

    [Fact]
    public async Task The_entries_tell_their_views_of_each_new_entry_and_of_the_clear()
    {
        LogCommands.ClearLogCommand.Execute(null);
        SemaphoreSlim heard = new SemaphoreSlim(0);
        NotifyCollectionChangedEventHandler view = (sender, e) => heard.Release();
        LogCommands.Entries.CollectionChanged += view;

        LogCommands.LogInfo("seen");
        Assert.True(await heard.WaitAsync(TimeSpan.FromSeconds(10)));
        LogCommands.ClearLogCommand.Execute(null);
        Assert.True(await heard.WaitAsync(TimeSpan.FromSeconds(10)));

        LogCommands.Entries.CollectionChanged -= view;
    }

    [Fact]
    public void WriteLog_appends_its_line_to_the_log_file()
    {
        string message = "line " + Guid.NewGuid();

        GlobalState.WriteLog(message);

        Assert.EndsWith(message, File.ReadLines(GlobalState.LogPath).Last());
    }
}
