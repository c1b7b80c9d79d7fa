/*
 * A thread of the program's forum about a game, as the server lists them.
 */
public sealed class ForumThread
{
    public int ThreadId { get; set; }

    public string Title { get; set; }

    public int PostCount { get; set; }

    /// <summary>
    /// Set on the newest thread of a list.
    /// </summary>
    public bool IsNew { get; set; }
}
