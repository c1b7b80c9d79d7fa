/*
 * Stand-in for the runtime that runs the program's server calls, and for the server behind it: the
 * bodies behind the "7Ro..." keys are not in the source. It answers from the folder "server"
 * beside the program (stubs/server/ in the repository). A read answers the JSON file named after
 * the caller's purpose, read into the type the caller awaits; where the file is absent it answers
 * as an unreachable server does (the default of that type), so the caller takes its own failure
 * path. A write is accepted while the folder exists and answers as unreachable when it does not;
 * nothing is stored. Deserialize leaves the values as they are.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;

internal sealed class ApiSession
{
}

internal sealed class ApiClient2
{
    /// <summary>
    /// The stand-in server's data: the folder "server" beside the program.
    /// </summary>
    private static readonly string folder = Path.Combine(AppContext.BaseDirectory, "server");

    /// <summary>
    /// The answer to each call, by key, from the call's arguments: a completed task holding a
    /// value of the type the caller awaits. A key that is absent answers a plain completed task.
    /// </summary>
    private static readonly Dictionary<string, Func<object[], object>> results = new()
    {
        ["7Rok7/j_fh"] = arguments => Answer(Bytes(Path.Combine(folder, "files", Path.GetFileName((string)arguments[0])))),
        ["7Rok&;F*Q6"] = _ => Unreachable<bool>(),
        ["7Rol.<^Au:"] = _ => Answer(Read<List<GameTitle2>>("games.json")),
        ["7RojtYsL]A"] = _ => Unreachable<List<GameInfo>>(),
        ["7RolH[6d,E"] = arguments => Answer(Read<ResultInfo>($"trainers-{arguments[0]}.json") is ResultInfo record ? Tuple.Create(record, HttpStatusCode.OK) : Tuple.Create<ResultInfo, HttpStatusCode>(null, HttpStatusCode.NotFound)),
        ["7Rol.(d^JR"] = _ => Answer(Avatars()),
        ["7Roj@gd47l"] = _ => Answer(Directory.Exists(folder)),
        ["7Rok%d6^)a"] = _ => Answer(Read<App.RecordDetail>("requests.json")),
        ["7Roj_KL.pi"] = _ => Answer(Read<App.RecordInfo>("queue.json") is App.RecordInfo queue ? (queue, HttpStatusCode.OK) : default),
        ["7Roj4Va<X7"] = _ => Answer(Directory.Exists(folder) ? HttpStatusCode.OK : default),
        ["7Roi`.mZEd"] = _ => Answer(Directory.Exists(folder)),
        ["7Rojo3C,nr"] = _ => Answer(Directory.Exists(folder)),
        ["7RokjqEdG5"] = arguments => Answer(Read<List<ForumThread>>($"forum-{arguments[0]}.json")),
        ["7Rok>K0hgh"] = _ => Answer(Read<App.HomeDataResponse>("home.json")),
    };

    private readonly ApiSession session;

    public ApiClient2(ApiSession session)
    {
        this.session = session;
    }

    public object Invoke(object context, string key, object[] arguments) => Respond(key, arguments);

    public object RequestAsync(object context, string key, object[] arguments) => Respond(key, arguments);

    public object SendRequest(object context, string key, object[] arguments) => Respond(key, arguments);

    public void Deserialize(Stream stream, string key, object[] values)
    {
    }

    private static object Respond(string key, object[] arguments)
    {
        return results.TryGetValue(key, out Func<object[], object> answer) ? answer(arguments) : Task.CompletedTask;
    }

    /// <summary>
    /// The JSON file of this name in the folder, or the default where it is absent.
    /// </summary>
    private static T Read<T>(string name)
    {
        string path = Path.Combine(folder, name);
        if (!File.Exists(path))
        {
            return default;
        }
        using (FileStream stream = File.OpenRead(path))
        {
            return JsonSerializer.Deserialize<T>(stream);
        }
    }

    private static byte[] Bytes(string path)
    {
        return File.Exists(path) ? File.ReadAllBytes(path) : null;
    }

    private static System.Collections.ObjectModel.ObservableCollection<System.Windows.Media.Imaging.BitmapSource> Avatars()
    {
        string avatars = Path.Combine(folder, "avatars");
        if (!Directory.Exists(avatars))
        {
            return null;
        }
        return new(Directory.GetFiles(avatars).OrderBy(file => file).Select(file => ImageService.DecodeBitmap(File.ReadAllBytes(file))));
    }

    private static Task<T> Answer<T>(T value)
    {
        return Task.FromResult(value);
    }

    private static Task<T> Unreachable<T>()
    {
        return Task.FromResult(default(T));
    }
}
