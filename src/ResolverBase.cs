using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


internal abstract class ResolverBase
{
    private ResolverRegistry volatileServerList;

    private ContentSource cachePolicy;

    protected abstract object[] GetItems();

    protected abstract bool TryResolve(object name, out ProviderBase address);

    public abstract string GetKey();

    public abstract bool IsReady();

    protected ResolverBase()
    {
        ResolverRegistry registry = new ResolverRegistry();
        registry.producer = new ResolverRegistry.ObjectsProvider(GetItems);
        registry.lookup = new ResolverRegistry.TryLookup(TryResolve);
        volatileServerList = registry;
    }

    internal void Initialize()
    {
        SetContext(CreateContext());
        GetContext().Initialize();
    }

    protected virtual ContentSource CreateContext()
    {
        return new NamedSyncPrimitiveFactory();
    }

    protected virtual void RunOnDispatcher(Action action)
    {
        action();
    }

    internal void Dispatch(object pingEvent)
    {
        RunOnDispatcher(delegate
        {
            ((ManualResetEvent)pingEvent).Set();
        });
    }

    protected static void Require(bool flag, string message)
    {
        if (!flag)
        {
            throw new InvalidOperationException(message);
        }
    }

    private IEnumerable<ProviderBase> ResolveEntries(ResolverRegistry self)
    {
        Dictionary<object, ProviderBase> entries = self.cache;
        object syncRoot = self.syncRoot;
        ResolverRegistry.ObjectsProvider producer = self.producer;
        ResolverRegistry.TryLookup matcher = self.lookup;
        int pendingCount;
        ProviderBase[] result;
        lock (syncRoot)
        {
            object[] items = producer();
            object[] added = items.Except(entries.Keys).ToArray();
            object[] removed = entries.Keys.Except(items).ToArray();
            if (added.Length != 0)
            {
                pendingCount = 0;
                foreach (object item in added)
                {
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        if (matcher(state, out ProviderBase value))
                        {
                            lock (entries)
                            {
                                entries.Add(state, value);
                                TraceLog.Trace(StringTable2.Get(-1980127649), state);
                            }
                        }
                        lock (entries)
                        {
                            pendingCount++;
                            Monitor.Pulse(entries);
                        }
                    }, item);
                }
                lock (entries)
                {
                    while (pendingCount != added.Length)
                    {
                        Monitor.Wait(entries);
                    }
                }
            }
            foreach (object item in removed)
            {
                entries.Remove(item);
                TraceLog.Trace(StringTable2.Get(-1980127624), item);
            }
            result = entries.Values.ToArray();
        }
        return result;
    }

    public IEnumerable<ProviderBase> ResolveEntries(ResolveTargets triggers)
    {
        IEnumerable<ProviderBase> enumerable = Enumerable.Empty<ProviderBase>();
        if ((triggers & ResolveTargets.Registry) != 0)
        {
            enumerable = enumerable.Concat(ResolveEntries(volatileServerList));
        }
        return enumerable;
    }

    public virtual bool SupportsLazyLoad()
    {
        return false;
    }

    public ContentSource GetContext()
    {
        return cachePolicy;
    }

    private void SetContext(ContentSource value)
    {
        cachePolicy = value;
    }

    private sealed class ResolverRegistry
    {
        public ObjectsProvider producer;

        public TryLookup lookup;

        public object syncRoot = new object();

        public Dictionary<object, ProviderBase> cache = new Dictionary<object, ProviderBase>();

        public delegate object[] ObjectsProvider();

        public delegate bool TryLookup(object name, out ProviderBase address);
    }
}
