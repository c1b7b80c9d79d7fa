using System;
using System.IO;
using System.Linq;
using System.Text;
using App;
using Xunit;

public class UsageDataTests
{
    [Fact]
    public void Usage_is_kept_across_runs_in_its_xored_file()
    {
        UsageData.Load();
        int launched = UsageData.Instance.GamesLaunched;
        TimeSpan upTime = UsageData.Instance.TotalUpTime;
        UsageData.Instance.sessionStart = DateTime.UtcNow.AddMinutes(-90);
        UsageData.Instance.GamesLaunched++;

        UsageData.Save();
        UsageData.Instance.GamesLaunched = 0;
        UsageData.Load();

        Assert.Equal(launched + 1, UsageData.Instance.GamesLaunched);
        Assert.InRange((UsageData.Instance.TotalUpTime - upTime).TotalMinutes, 90, 91);
        Assert.True(UsageData.Instance.LongestSession.TotalMinutes >= 90);

        string file = Directory.GetFiles(TestEnvironment.Home, "*.usr", SearchOption.AllDirectories).Single();
        byte[] bytes = File.ReadAllBytes(file);
        Assert.DoesNotContain("GamesLaunched", Encoding.UTF8.GetString(bytes));
        Assert.Contains("GamesLaunched", Encoding.UTF8.GetString(bytes.Select(b => (byte)(b ^ 0x27)).ToArray()));
    }
}
