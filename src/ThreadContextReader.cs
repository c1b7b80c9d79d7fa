/*
 * ThreadContextReader wraps one ThreadEntry and captures its state once, in the constructor. It
 * opens the thread by id, suspends it, reads a full register record into _context, and asks
 * NtQueryInformationThread for the start address, which it stores in _threadEntry. The read-only
 * properties then format those stored values with the invariant culture, and their category and
 * display attributes group them for a property grid. Failures are logged rather than thrown, so an
 * instance can exist with an unset record or a zero entry address. The x86 properties read the
 * same 64-bit fields as the x64 ones.
 */
using App;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using static NativeMethods2;
using static ThreadQueryApi;

public sealed partial class ThreadContextReader : IDisposable
{
    /// <summary>
    /// Thread Entry Address
    /// </summary>
    private long _threadEntry;

    /// <summary>
    /// Win32 CONTEXT Record
    /// </summary>
    private AddressTable _context;

    /// <summary>
    /// Thread Object
    /// </summary>
    private readonly ThreadEntry _threadObj;

    /// <summary>
    /// Thread Handle
    /// </summary>
    private IntPtr _threadHandle;

    /// <summary>
    /// All capture happens here and the properties never query the thread again, so a fresh view of
    /// the registers needs a new instance.
    /// </summary>
    public ThreadContextReader(ThreadEntry pt)
    {
        // _threadObj must be assigned before InitThread runs, because InitThread reads the thread
        // id through GetThreadInfo.
        _threadObj = pt;
        InitThread();
    }

    /// <summary>
    /// Thread ID
    /// </summary>
    [DisplayName("Thread ID")]
    public string ThreadId => _threadObj.Id.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Owner Process ID
    /// </summary>
    [DisplayName("Owner Process ID")]
    public int OwnerProcessId => _threadObj.ProcessId;

    /// <summary>
    /// Kernel Level Based Priority
    /// </summary>
    [DisplayName("Kernel Level Base Priority")]
    public int KernelBasePriority => _threadObj.BasePriority;

    /// <summary>
    /// Thread Entry Address
    /// </summary>
    [DisplayName("Thread Entry Address")]
    public long ThreadEntryAddress
    {
        // The value stays 0 unless NtQueryInformationThread returns status 0 during InitThread.
        get => _threadEntry;
        private set => _threadEntry = value;
    }


    /// <summary>
    /// Eax
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Eax")]
    public string Eax => _context.Rax.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Ebx
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Ebx")]
    public string Ebx => _context.Rbx.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Ecx
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Ecx")]
    public string Ecx => _context.Rcx.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Edx
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Edx")]
    public string Edx => _context.Rdx.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Esi
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Esi")]
    public string Esi => _context.Rsi.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Edi
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Edi")]
    public string Edi => _context.Rdi.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Ebp
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Ebp")]
    public string Ebp => _context.Rbp.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Esp
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Esp")]
    public string Esp => _context.Rsp.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Eip
    /// </summary>
    [CategoryAttribute("x86 Registers"), DisplayName("Eip")]
    public string Eip => _context.Rip.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rax
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rax")]
    public string Rax => _context.Rax.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rbx
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rbx")]
    public string Rbx => _context.Rbx.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rcx
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rcx")]
    public string Rcx => _context.Rcx.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rdx
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rdx")]
    public string Rdx => _context.Rdx.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rsi
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rsi")]
    public string Rsi => _context.Rsi.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rdi
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rdi")]
    public string Rdi => _context.Rdi.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R8
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R8")]
    public string R8 => _context.R8.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R9
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R9")]
    public string R9 => _context.R9.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R10
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R10")]
    public string R10 => _context.R10.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R11
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R11")]
    public string R11 => _context.R11.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R12
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R12")]
    public string R12 => _context.R12.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R13
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R13")]
    public string R13 => _context.R13.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R14
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R14")]
    public string R14 => _context.R14.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// R15
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("R15")]
    public string R15 => _context.R15.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rbp
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rbp")]
    public string Rbp => _context.Rbp.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rsp
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rsp")]
    public string Rsp => _context.Rsp.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Rip
    /// </summary>
    [CategoryAttribute("x64 Registers"), DisplayName("Rip")]
    public string Rip => _context.Rip.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// Thread Context Record
    /// </summary>
    public AddressTable GetRegisters() => _context;

    /// <summary>
    /// SetRegisters replaces the whole record, and every register property reads from whatever
    /// record it last stored.
    /// </summary>
    public void SetRegisters(AddressTable context) => _context = context;

    public ThreadEntry GetThreadInfo() => _threadObj;

    public bool IsThreadHandleEmpty() => _threadHandle == IntPtr.Zero;

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern int ResumeThread(IntPtr hThread);

    private void InitThread()
    {
        // The handle asks only for suspend/resume, get-context and query-information rights, and
        // the thread id is cast to uint for the call.
        _threadHandle = OpenThread(ThreadAccessRights.SuspendResume | ThreadAccessRights.GetContext | ThreadAccessRights.QueryInformation, false, (uint)GetThreadInfo().Id);

        // A zero handle means the open failed, so the method logs it and returns before the try
        // block, leaving both _context and the entry address unset.
        if (_threadHandle == IntPtr.Zero)
        { LogCommands.LogError("Error OpenThread"); return; }

        bool suspended = false;
        try
        {
            // SuspendThread reports failure with the sentinel (DWORD)-1, which is why the result
            // is compared against unchecked(-1).
            if (SuspendThread(_threadHandle) == unchecked(-1))
            {
                // Returning here skips the context read, but the finally block still closes the
                // handle.
                LogCommands.LogError("Error Suspend thread"); return;
            }
            suspended = true;
            // ContextFlags.All requests every register group in a single GetThreadContext call.
            AddressTable context = new AddressTable
            {
                ContextFlags = ContextFlags.All
            };

            // On failure the method logs the last error but does not return, so SetRegisters below
            // still stores the record as the call left it.
            if (!GetThreadContext(_threadHandle, ref context))
            {
                LogCommands.LogError("Error Getting Thread Context. " + DiagnosticHelper.ReturnLastError());
            }

            SetRegisters(context);

            // The variable needs a value before the call because Marshal.SizeOf(basicInformation)
            // reads it as an argument, and arguments are evaluated before the out parameter is
            // written.
            ThreadEntryInfo basicInformation = default;

            // get thread entry address by calling NtQueryInformationThread
            if (NtQueryInformationThread((IntPtr)_threadHandle, ThreadInfoClass.ThreadBasicInformation, out basicInformation, System.Runtime.InteropServices.Marshal.SizeOf(basicInformation), IntPtr.Zero) == 0)
            {
                // A status of 0 means success, and only then is the start address converted to a
                // long; any other status leaves the entry address at 0.
                ThreadEntryAddress = basicInformation.StartAddress.ToInt64();
            }
        }
        catch (Exception ex)
        {
            // Exceptions from the native calls are logged with their message only and then
            // swallowed, so the constructor never throws from here.
            LogCommands.LogError(String.Format("LastError = {0}", ex.Message));
        }
        finally
        {
            // The finally block runs on every path after a successful open, including the early
            // return on a failed suspend, while _threadHandle itself keeps the value of the
            // now-closed handle.
            if (suspended)
            {
                ResumeThread(_threadHandle);
            }
            CloseHandle(_threadHandle);
        }
    }
}
