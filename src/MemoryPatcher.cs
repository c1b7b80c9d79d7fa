/*
 * Searches a target process for the module's byte pattern. Both entry points reset the progress
 * tracker and refresh the module before scanning. ScanAsync collects the memory sections and fills
 * one PatchRange that all section tasks share. It holds the process handle, the address bounds,
 * the pattern and this owner, whose tracker receives the results. An empty pattern finishes at
 * once. A pattern with no wildcards is searched as plain bytes. Any other pattern is handed to
 * ChunkState.ScanSection. Every section runs as its own thread-pool task, and the returned task
 * finishes when all of them do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using App;

/// <summary>
/// Scans the memory regions of the target process for the module's byte pattern.
/// </summary>
internal sealed partial class MemoryPatcher
{
	public ModuleInfo sourceModule = new ModuleInfo();
	public ProgressTracker<long> progress = new ProgressTracker<long>();

	public Task StartPatchAsync()
	{
		progress.Reset();
		sourceModule.Refresh();
		return ScanAsync();
	}

	public void ApplyPatch()
	{
		RunPatch(false);
	}

	/// <summary>
	/// With false the scan is awaited on the caller's context, and with true it is moved to the
	/// thread pool. Being async void, it gives the caller no task to wait on, unlike
	/// StartPatchAsync.
	/// </summary>
	private async void RunPatch(bool runSynchronously)
	{
		progress.Reset();
		sourceModule.Refresh();

		if (runSynchronously)
			await Task.Run(ScanAsync);
		else
			await ScanAsync();
	}

	private Task ScanAsync()
	{
		PatchRange range = new PatchRange();
		range.owner = this;

		RegionCollector.CollectRegions(sourceModule, out List<SectionBuffer> sections);

		range.startAddress = sourceModule.StartAddressRaw;
		range.endAddress = sourceModule.EndAddressRaw;
		range.targetProcess = ProcessScanner.ProcessContext.GetTargetProcessHandle;
		range.pattern = sourceModule.PatternBytes;

		// A finished Task<bool> serves as an already completed Task, so nothing is scanned.
		if (range.pattern.Length == 0)
			return Task.FromResult(true);

		// Without wildcards the pattern can be searched as plain bytes
		if (!range.pattern.Any(b => !b.HasValue))
		{
			byte[] bytes = new byte[range.pattern.Length];
			for (int i = 0; i < range.pattern.Length; i++)
				bytes[i] = range.pattern[i]!.Value;

			return Task.WhenAll(sections.Select(section => Task.Run(() => WriteChunk(section, range, bytes))));
		}

		return Task.WhenAll(sections.Select(range.ScheduleChunk));
	}

	/// <summary>
	/// Allocates the section buffer and pins it so the native read can write into it. The count of
	/// bytes read is discarded. The search then reports matches within startAddress and endAddress
	/// to the owner's progress tracker.
	/// </summary>
	private static unsafe void WriteChunk(SectionBuffer section, PatchRange range, byte[] bytes)
	{
		section.Buffer = new byte[section.Length];
		fixed (void* buffer = &section.Buffer[0])
		{
			NativeMethods2.ReadProcessMemory(range.targetProcess, (void*)(nuint)section.StartOffset, buffer, new IntPtr(section.Length), out nint _);
		}

		PatternSearch.FindPattern(section.Buffer, section.StartOffset, range.owner.progress, bytes, range.startAddress, range.endAddress);
	}

	/// <summary>
	/// Per-scan settings shared by every section task of one ScanAsync call.
	/// </summary>
	private sealed class PatchRange
	{
		public nint targetProcess;
		public MemoryPatcher owner = null!;
		public long startAddress;
		public long endAddress;
		public byte?[] pattern = null!;

		internal Task ScheduleChunk(SectionBuffer section)
		{
			ChunkState state = new ChunkState();
			state.range = this;
			state.section = section;
			return Task.Run(state.ScanSection);
		}
	}

	private sealed partial class ChunkState
	{
		public SectionBuffer section;
		public PatchRange range = null!;
	}
}
