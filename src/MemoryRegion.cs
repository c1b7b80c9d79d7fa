using System.ComponentModel;

/// <summary>
/// Provides wrapper for memory region.
/// </summary>
public sealed class MemoryRegion
{
    /// <summary>
    /// Provides instance of the region.
    /// </summary>
    private readonly NativeMethods2.MemoryBasicInfo m_memoryRegion;

    /// <summary>
    /// Initializes new instance of region wrapper.
    /// </summary>
    /// <param name="memoryRegion">Instance of the region.</param>
    public MemoryRegion(NativeMethods2.MemoryBasicInfo memoryRegion)
    {
        this.m_memoryRegion = memoryRegion;
    }

    /// <summary>
    /// Gets region base address.
    /// </summary>
    public long GetBaseAddress()
    {
        return this.GetInfo().BaseAddress;
    }

    /// <summary>
    /// Gets the value that indicates the base address of the region.
    /// </summary>
    [DisplayName("Base Address")]
    public string BaseAddressText
    {
        get
        {
            var region = this.GetInfo();

            return region.BaseAddress.ToString("X");
        }
    }

    /// <summary>
    /// Gets region size.
    /// </summary>
    public long GetRegionSize()
    {
        return this.GetInfo().RegionSize;
    }

    /// <summary>
    /// Gets the value that indicates the size of the region.
    /// </summary>
    [DisplayName("Region Size")]
    public string RegionSizeText
    {
        get
        {
            var region = this.GetInfo();

            return region.RegionSize.ToString("X");
        }
    }

    /// <summary>
    /// Gets region end address.
    /// </summary>
    public long GetEndAddress()
    {
        var region = this.GetInfo();

        return region.BaseAddress + region.RegionSize - 1;
    }

    /// <summary>
    /// Gets the value that indicates the end address of the region.
    /// </summary>
    [DisplayName("End Address")]
    public string EndAddressText
    {
        get
        {
            var region = this.GetInfo();

            return (region.BaseAddress + region.RegionSize - 1).ToString("X");
        }
    }

    /// <summary>
    /// Gets the value that indicates the state of the pages in the region.
    /// </summary>
    [DisplayName("State")]
    public NativeMethods2.AllocationState State
    {
        get
        {
            var region = this.GetInfo();

            return region.State;
        }
    }

    /// <summary>
    /// Gets the value that indicates the access protection of the pages in the region.
    /// </summary>
    [DisplayName("Protection")]
    public NativeMethods2.ProtectionType Protection
    {
        get
        {
            var region = this.GetInfo();

            return region.Protect;
        }
    }

    /// <summary>
    /// Gets the value that indicates the allocation type of the pages in the region.
    /// </summary>
    [DisplayName("Allocation Type")]
    public NativeMethods2.AllocationType AllocationType
    {
        get
        {
            var region = this.GetInfo();

            return region.AllocationType;
        }
    }

    /// <summary>
    /// Gets the value that indicates the type of the pages in the region.
    /// </summary>
    [DisplayName("Memory Type")]
    public NativeMethods2.PageType MemoryType
    {
        get
        {
            var region = this.GetInfo();

            return region.Type;
        }
    }

    /// <summary>
    /// Provides extra information to dump.
    /// </summary>
    private string m_extra;

    /// <summary>
    /// Gets extra label message.
    /// </summary>
    [ReadOnly(true)]
    [DisplayName("Extra")]
    public string Extra
    {
        get
        {
            var region = this;

            return region.m_extra;
        }
        set
        {
            this.m_extra = value;
        }
    }

    /// <summary>
    /// Gets the region instance.
    /// </summary>
    public NativeMethods2.MemoryBasicInfo GetInfo()
    {
        var @this = this;

        var info = @this.m_memoryRegion;

        return info;
    }
}
