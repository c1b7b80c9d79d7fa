/*
 * One game installed on this machine, as the library's installed list shows it.
 */
using App;

public sealed class GameViewModel
{
    public string GameName { get; set; }

    public string GameId { get; set; }

    public DistributionPlatform Distribution { get; set; }

    /// <summary>
    /// The address the shell starts the game from.
    /// </summary>
    public string LaunchUri { get; set; }
}
