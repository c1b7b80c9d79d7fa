using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#nullable disable
public sealed class NativeLayout : LayoutBase
{
    private readonly ScopedContext session;

    internal NativeLayout(ScopedContext original)
      : base(original)
    {
        this.session = original;
    }

    public ScopedContext GetSession()
    {
        return this.session;
    }

    [IndexerName("Item")]
    public LayoutItem this[App.LayoutKey key]
    {
        get
        {
            LayoutItem item;
            return this.GetItems().TryGetValue(key, out item) ? item : null;
        }
    }

    public override void LoadNativeLayout()
    {
        NativeHeader2 header = (NativeHeader2) Marshal.PtrToStructure(NativeApi.GetLayoutHeader(), typeof (NativeHeader2));
        int entrySize = Marshal.SizeOf(typeof (NativeLayoutEntry));
        IntPtr entryPtr = header.Entries;
        for (int i = 0; i < header.Count; ++i)
        {
            NativeLayoutEntry entry = (NativeLayoutEntry) Marshal.PtrToStructure(entryPtr, typeof (NativeLayoutEntry));
            this.AddItem(entry.Key, new RectangleF((float) entry.X, (float) entry.Y, (float) entry.Width, (float) entry.Height));
            entryPtr = new IntPtr(entryPtr.ToInt64() + entrySize);
        }
        base.LoadNativeLayout();
    }
}
