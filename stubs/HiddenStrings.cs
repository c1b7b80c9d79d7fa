/*
 * Stand-in for the program's hidden-string tables (StringTable2, StringResources, ResourceLookup,
 * ResourceTable, cev). The program decodes these texts from data that is not in the source, so
 * every accessor answers with the id's invariant decimal text. The few ids whose result a caller
 * on a job's path must parse to run at all map to a neutral value of that form.
 */
using System.Collections.Generic;
using System.Globalization;

internal static class HiddenStrings
{
    /// <summary>
    /// The blank placeholder image shipped with the program.
    /// </summary>
    internal const string PlaceholderImage = "pack://application:,,,/Images/placeholder.png";

    private static readonly Dictionary<int, string> parsed = new()
    {
        // GlobalState's logo and banner images (absolute URIs).
        [-1980109301] = PlaceholderImage,
        [-1980109255] = PlaceholderImage,
        // The media type of ImageService.EmptyContent.
        [-1980124265] = "text/plain",
        // The prefix of a game's launch address, followed by its launch id (an absolute URI).
        [-1980133349] = "https://launch.invalid/",
    };

    internal static string Text(int id)
    {
        return parsed.TryGetValue(id, out string value) ? value : id.ToString(CultureInfo.InvariantCulture);
    }
}

internal static class StringTable2
{
    public static string Get(int id) => HiddenStrings.Text(id);

    public static string GetString(int id) => HiddenStrings.Text(id);

    public static string net(int id) => HiddenStrings.Text(id);
}

internal static class StringResources
{
    public static string Get(int id) => HiddenStrings.Text(id);

    public static string net(int id) => HiddenStrings.Text(id);
}

internal static class ResourceLookup
{
    public static string GetString(int id) => HiddenStrings.Text(id);

    public static string aadk(int id) => HiddenStrings.Text(id);
}

internal sealed class ResourceTable
{
    public static readonly ResourceTable NotRequiredHttpEmailAddress = new(nameof(NotRequiredHttpEmailAddress));

    public static readonly ResourceTable SeriousSendError = new(nameof(SeriousSendError));

    private readonly string name;

    private ResourceTable(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// The entry has no id, so it answers with its own name.
    /// </summary>
    public string GetText() => name;
}

/// <summary>
/// The program's texts in the user's language; each entry answers with its own name.
/// </summary>
internal sealed class LanguageManager
{
    public static LanguageManager CurrentLanguage { get; } = new LanguageManager();

    public string StandaloneTrainersNotConfiguredShort => nameof(StandaloneTrainersNotConfiguredShort);

    public string AError => nameof(AError);
}

/// <summary>
/// The texts of the program's messages; each answers with its own name.
/// </summary>
internal static class Messages
{
    public const string NewUser1 = nameof(NewUser1);
}

/// <summary>
/// The addresses the home page opens; each answers with its own name.
/// </summary>
internal static class Scripts
{
    internal static class Links
    {
        public const string TrainerUpdates = nameof(TrainerUpdates);

        public const string ReleaseFn = nameof(ReleaseFn);
    }
}
