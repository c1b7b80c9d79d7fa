using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using App;
using Xunit;

public class TrainerSessionTests
{
    private static Dictionary<string, string> LastSecondaryMessage()
    {
        return JsonSerializer.Deserialize<Dictionary<string, string>>(PrimaryListener.SecondaryOutbox.Last());
    }

    private static void AssertSharedFields(Dictionary<string, string> message)
    {
        Assert.Equal(TrainerSession.Instance.UniqueID, message["clientuid"]);
        Assert.Equal("c4bde6fe-debd-435c-826b-4c73293926a2", message["appunid"]);
        Assert.Equal(TrainerSession.Instance.GetProfileId(), message["gameid"]);
        Assert.Equal(TrainerSession.Instance.GetTrainerVersion(), message["gamename"]);
    }

    [Fact]
    public async Task The_pairing_code_has_five_digits_and_every_message_carries_the_session_s_fields()
    {
        TrainerSession session = TrainerSession.Instance;
        session.RefreshUniqueIDCommand.Execute(null);
        Assert.Matches("^[1-9][0-9]{4}$", session.UniqueID);

        session.SendConnectionEvent(true);
        Dictionary<string, string> attempt = LastSecondaryMessage();
        Assert.Equal("attempt", attempt["type"]);
        Assert.Equal("true", attempt["logging"]);
        AssertSharedFields(attempt);

        session.SendDiagnosticEvent("Infinite health", false);
        Dictionary<string, string> command = LastSecondaryMessage();
        Assert.Equal("command", command["type"]);
        Assert.Equal("Infinite health|0", command["command"]);
        AssertSharedFields(command);

        session.SendTrainerStartedMessageCommand.Execute(null);
        Dictionary<string, string> started = LastSecondaryMessage();
        Assert.Equal("trainerStarted", started["type"]);
        AssertSharedFields(started);

        // The server is not reached, so the sync is sent but the session does not connect.
        await session.SyncDataAsync();
        Dictionary<string, string> sync = LastSecondaryMessage();
        Assert.Equal("sync", sync["type"]);
        AssertSharedFields(sync);
        Assert.False(session.Connected);
    }
}
