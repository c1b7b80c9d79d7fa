using System;
using System.Threading;

#nullable disable
internal abstract class NamedWorker : IDisposable
{
    private readonly string name;

    public abstract void Dispose();

    public abstract void Start();

    public abstract void Stop();

    public abstract WaitHandle GetWaitHandle();

    protected NamedWorker(string name)
    {
        if (name == null)
            throw new ArgumentNullException();
        this.name = name;
    }

    public string Name
    {
        get
        {
            return this.name;
        }
    }
}
