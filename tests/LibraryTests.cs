using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using App;
using Xunit;

public class LibraryTests
{
    private static string WriteTrainerFile(byte[] tail)
    {
        string path = Path.Combine(TestEnvironment.Home, Guid.NewGuid() + ".exe");
        byte[] head = Encoding.ASCII.GetBytes("MZ some code");
        File.WriteAllBytes(path, head.Concat(GlobalState.StubNameBytes.ToArray()).Concat(tail).ToArray());
        return path;
    }

    private static byte[] Field(string text, char padding = ' ')
    {
        return Encoding.UTF8.GetBytes(text.PadRight(64, padding));
    }

    [Fact]
    public void A_trainer_file_is_identified_by_the_fields_after_its_embedded_marker()
    {
        string marked = WriteTrainerFile(new byte[39].Concat(Field("Space Game")).Concat(Field("1")).Concat(Field("1234")).ToArray());
        TrainerInfo trainer = new TrainerInfo(new FileInfo(marked));
        Assert.Equal("Space Game", trainer.DisplayName);
        Assert.True(trainer.IsVerified);
        Assert.Equal("1234", trainer.TrainerId);
        Assert.False(trainer.IsUnrecognized);

        TrainerInfo zeroPadded = new TrainerInfo(new FileInfo(WriteTrainerFile(new byte[39].Concat(Field("Space Game", '\0')).Concat(Field("1", '\0')).Concat(Field("1234", '\0')).ToArray())));
        Assert.Equal(("Space Game", true, "1234"), (zeroPadded.DisplayName, zeroPadded.IsVerified, zeroPadded.TrainerId));

        // A marker followed by a zero byte carries no details.
        TrainerInfo empty = new TrainerInfo(new FileInfo(WriteTrainerFile(new byte[39 + 64])));
        Assert.Equal("Unknown Game", empty.DisplayName);
        Assert.Null(empty.TrainerId);
        Assert.False(empty.IsUnrecognized);

        string unmarked = Path.Combine(TestEnvironment.Home, Guid.NewGuid() + ".exe");
        File.WriteAllText(unmarked, "MZ no marker here");
        Assert.True(new TrainerInfo(new FileInfo(unmarked)).IsUnrecognized);
    }

    [Fact]
    public void A_title_gets_a_desktop_shortcut()
    {
        Directory.CreateDirectory(Path.Combine(TestEnvironment.Home, "Desktop"));
        string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        GameTitle2 title = new GameTitle2 { Titleid = 77, Name = "Space Game" };

        title.CreateDesktopShortcutCommand.Execute(null);

        string shortcut = File.ReadAllText(Path.Combine(desktop, "Space Game.url"));
        Assert.Contains("URL=<shortcut-prefix>77", shortcut);

        // Dates a little ahead of this clock, as from a server in a later time zone, read as today.
        title.AddedDate = DateTime.Now.AddHours(2);
        title.DatetimeModified = DateTime.Now.AddHours(2);
        Assert.Equal(("Today", "Today"), (title.LastAddedString, title.LastModified));
    }

    [Fact]
    public async Task The_catalogue_keeps_its_titles_when_the_server_answers_nothing()
    {
        // The stand-in server answers nothing while its catalogue file is set aside.
        string catalogue = Path.Combine(AppContext.BaseDirectory, "server", "games.json");
        File.Move(catalogue, catalogue + ".aside", true);
        try
        {
            GlobalState.AllGamesList.Add(new GameTitle2 { Titleid = 5, Name = "Kept" });

            await GlobalState.LoadAllGamesAsync();

            Assert.Contains(GlobalState.AllGamesList, title => title.Name == "Kept");
        }
        finally
        {
            File.Move(catalogue + ".aside", catalogue, true);
        }
    }

    private static async Task<string[]> ListedTrainers()
    {
        await TrainerFolderWatcher.gate.WaitAsync();
        try
        {
            return GlobalState.GetGameGroups().Select(trainer => trainer.FilePath).OrderBy(path => path).ToArray();
        }
        finally
        {
            TrainerFolderWatcher.gate.Release();
        }
    }

    private static async Task UntilListed(string path)
    {
        for (int i = 0; i < 100 && !(await ListedTrainers()).Contains(path); i++)
        {
            await Task.Delay(50);
        }
    }

    [Fact]
    public async Task The_trainer_folders_list_each_trainer_once_its_content_is_there_and_leave_out_unreadable_files()
    {
        string folder = Directory.CreateDirectory(Path.Combine(TestEnvironment.Home, "trainers")).FullName;
        byte[] marker = GlobalState.StubNameBytes.ToArray();
        byte[] trainer = marker.Concat(new byte[40]).ToArray();
        string listed = Path.Combine(folder, "listed.exe");
        File.WriteAllBytes(listed, trainer);
        // A marker without the 39 bytes that must follow it makes TrainerInfo throw.
        File.WriteAllBytes(Path.Combine(folder, "unreadable.exe"), marker);

        await TrainerFolderWatcher.RefreshAsync(new[] { folder });
        Assert.Equal(new[] { listed }, await ListedTrainers());

        // Events are handled in turn, so once added.exe is listed, late.exe was read while empty.
        string late = Path.Combine(folder, "late.exe");
        File.Create(late).Dispose();
        File.WriteAllBytes(Path.Combine(folder, "unreadable2.exe"), marker);
        string added = Path.Combine(folder, "added.exe");
        File.WriteAllBytes(added, trainer);
        await UntilListed(added);
        File.WriteAllBytes(late, trainer);
        await UntilListed(late);
        await Task.Delay(200);
        Assert.Equal(new[] { added, late, listed }, await ListedTrainers());

        await TrainerFolderWatcher.RefreshAsync(Array.Empty<string>());
    }
}
