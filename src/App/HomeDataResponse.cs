/*
 * What the server answers for the home page: the trainer statistics, the top games, the latest
 * updates and downloads, the cover image and the messages for the user.
 */
using System.Collections.Generic;

namespace App
{
    public sealed class HomeDataResponse
    {
        public List<TrainerStatistics> Trainers { get; set; }

        public List<CoverArt> TopSixGames { get; set; }

        public List<CoverArt> TopGames { get; set; }

        public List<GameInfo> LatestUpdatedGames { get; set; }

        public List<GameTitle2> TopDownloads { get; set; }

        public List<TitleImage> CoverImage { get; set; }

        public List<LauncherMessage> FirstLaunchMessages { get; set; }
    }

    /// <summary>
    /// The share of trainers that were requested, boosted and funded.
    /// </summary>
    public sealed class TrainerStatistics
    {
        public double Requested { get; set; }

        public double Boosted { get; set; }

        public double Funded { get; set; }
    }

    /// <summary>
    /// A message for the launcher's users; the settings remember the id of the last one read.
    /// </summary>
    public sealed class LauncherMessage
    {
        public string Id { get; set; }
    }
}
