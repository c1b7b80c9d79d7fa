/// <summary>
/// HasEntries opens a reader for the file, returns whether IsNullOrNone is false, and disposes the
/// reader when it finishes.
/// </summary>
internal abstract class ContentSource
{
    internal abstract void Initialize();
    public abstract NamedWorker OpenPack(string file);
    public abstract MutexHandleBase OpenReader(string file);

    public bool HasEntries(string file)
    {
        using MutexHandleBase document = OpenReader(file);
        return document!.IsNullOrNone() == false;
    }
}
