/*
 * The program's process-memory interop: the kernel's description of a region of a process's
 * memory (MEMORY_BASIC_INFORMATION, 64-bit) that MemoryRegion wraps, with the enums of its fields.
 */
public static class NativeMethods2
{
    public struct MemoryBasicInfo
    {
        public long BaseAddress;
        public long AllocationBase;
        public AllocationType AllocationType;
        public long RegionSize;
        public AllocationState State;
        public ProtectionType Protect;
        public PageType Type;
    }

    public enum AllocationState : uint
    {
    }

    public enum ProtectionType : uint
    {
    }

    public enum AllocationType : uint
    {
    }

    public enum PageType : uint
    {
    }
}
