/*
 * An installation of a game, by the folder it is installed in.
 */
public sealed class LaunchProfile
{
    public string InstallDir { get; set; }
}
