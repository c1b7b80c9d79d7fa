using System.Linq;
using Xunit;

public class TrainerListTests
{
    [Fact]
    public void A_card_shows_at_most_eight_option_lines_and_the_labels_of_its_stores()
    {
        GameInfo record = new GameInfo
        {
            Features = "one,two,three,four,five,six,seven,eight,nine,ten. More text",
            DistSteam = true,
            DistEpic = 1,
            DistWindows = true,
        };

        TrainerEntry card = new TrainerEntry(record, 12, false);

        Assert.Equal(8, card.TrainerOptions.Count);
        Assert.Equal(new[] { "one", "two", "three", "four", "five", "six", "ten" }, card.TrainerOptions.Take(7));
        Assert.Equal(StringTable2.Get(-1980117843) + "3" + StringTable2.Get(-1980169749), card.TrainerOptions[7]);
        Assert.Equal((StringTable2.Get(-1980169734) + StringTable2.Get(-1980169826) + StringTable2.Get(-1980169888)).TrimEnd(' ', ','), card.Distribution);

        TrainerEntry short_ = new TrainerEntry(new GameInfo { Features = "one,two" }, 12, false);
        Assert.Equal(new[] { "one", "two" }, short_.TrainerOptions);
        Assert.Equal(string.Empty, short_.Distribution);
        // A trainer nobody has rated yet rates 0.
        Assert.Equal(0d, short_.RatingValue);
    }
}
