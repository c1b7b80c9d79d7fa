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
    /// The result type each caller awaits, by key; a key that is absent answers a plain completed
    /// task.
    /// </summary>
    private static readonly Dictionary<string, Type> results = new()
    {
        ["7Rok7/j_fh"] = typeof(byte[]),
        ["7Rok&;F*Q6"] = typeof(bool),
        ["7Rol.<^Au:"] = typeof(List<GameTitle2>),
        ["7RojtYsL]A"] = typeof(List<GameInfo>),
        ["7RolH[6d,E"] = typeof(Tuple<ResultInfo, System.Net.HttpStatusCode>),
        ["7Rol.(d^JR"] = typeof(System.Collections.ObjectModel.ObservableCollection<System.Windows.Media.Imaging.BitmapSource>),
        ["7Roj@gd47l"] = typeof(bool),
        ["7Rok%d6^)a"] = typeof(App.RecordDetail),
        ["7Roj_KL.pi"] = typeof((App.RecordInfo, System.Net.HttpStatusCode)),
        ["7Roj4Va<X7"] = typeof(System.Net.HttpStatusCode),
        ["7Roi`.mZEd"] = typeof(bool),
        ["7Rojo3C,nr"] = typeof(bool),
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
        if (!results.TryGetValue(key, out Type type))
        {
            return Task.CompletedTask;
        }
        object value = type.IsValueType ? Activator.CreateInstance(type) : null;
        return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type).Invoke(null, new[] { value });
    }
}
