/*
 * Stand-in for the runtime that runs the program's server calls: the bodies behind the "7Ro..."
 * keys are not in the source. Every call answers as an unreachable service would: a completed task
 * holding the default of the type its caller awaits (null, false, 0, a default tuple), so each
 * caller takes its own failure path. Deserialize leaves the values as they are.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

internal sealed class ApiSession
{
}

internal sealed class ApiClient2
{
    /// <summary>
    /// The answer to each call, by key: a completed task holding the default of the type the
    /// caller awaits. A key that is absent answers a plain completed task.
    /// </summary>
    private static readonly Dictionary<string, Func<object>> results = new()
    {
        ["7Rok7/j_fh"] = () => Unreachable<byte[]>(),
        ["7Rok&;F*Q6"] = () => Unreachable<bool>(),
        ["7Rol.<^Au:"] = () => Unreachable<List<GameTitle2>>(),
        ["7RojtYsL]A"] = () => Unreachable<List<GameInfo>>(),
        ["7RolH[6d,E"] = () => Unreachable<Tuple<ResultInfo, System.Net.HttpStatusCode>>(),
        ["7Rol.(d^JR"] = () => Unreachable<System.Collections.ObjectModel.ObservableCollection<System.Windows.Media.Imaging.BitmapSource>>(),
        ["7Roj@gd47l"] = () => Unreachable<bool>(),
        ["7Rok%d6^)a"] = () => Unreachable<App.RecordDetail>(),
        ["7Roj_KL.pi"] = () => Unreachable<(App.RecordInfo, System.Net.HttpStatusCode)>(),
        ["7Roj4Va<X7"] = () => Unreachable<System.Net.HttpStatusCode>(),
        ["7Roi`.mZEd"] = () => Unreachable<bool>(),
        ["7Rojo3C,nr"] = () => Unreachable<bool>(),
        ["7RokjqEdG5"] = () => Unreachable<List<ForumThread>>(),
    };

    private readonly ApiSession session;

    public ApiClient2(ApiSession session)
    {
        this.session = session;
    }

    public object Invoke(object context, string key, object[] arguments) => Unreachable(key);

    public object RequestAsync(object context, string key, object[] arguments) => Unreachable(key);

    public object SendRequest(object context, string key, object[] arguments) => Unreachable(key);

    public void Deserialize(Stream stream, string key, object[] values)
    {
    }

    private static object Unreachable(string key)
    {
        return results.TryGetValue(key, out Func<object> answer) ? answer() : Task.CompletedTask;
    }

    private static Task<T> Unreachable<T>()
    {
        return Task.FromResult(default(T));
    }
}
