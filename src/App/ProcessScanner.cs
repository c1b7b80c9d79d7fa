using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace App
{
    public sealed class ProcessScanner : ProcessBoundElement
    {
        private const int ErrorAccessDenied = 5;
        private const int ErrorPartialCopy = 299;
        private const int MaxAttachRetries = 5;
        private const int RetryDelayMilliseconds = 3000;

        public string TargetProcessName => TargetProcess?.ProcessName ?? StringResources.net(-1980150033);
        public nint GetTargetProcessHandle => TargetProcess?.ProcessHandle?.DangerousGetHandle() ?? IntPtr.Zero;


        public void ReleaseResources()
        {
            disposed?.Invoke(this, new EventArgs());
            DisposeComponents();
            GC.SuppressFinalize(this);
        }

        internal void DisposeComponents()
        {
            Attached = false;
            components.ForEach(static (HostBase component) => { component.Dispose(); });
        }

        public bool Attach(Process process, bool flag, bool clientOptionA, bool clientOptionB)
        {
            DisposeComponents();
            int retries = 0;

            try
            {
                try
                {
                    // Get the base address failed occasionally when the process just launched.
                    nint baseAddress = process.MainModule.BaseAddress;
                    baseAddress.ToInt64();
                }
                catch (Exception ex)
                {
                    if (HasErrorCode(ex, ErrorPartialCopy) && retries < MaxAttachRetries)
                    {
                        // Give the process time to initialize if it just launched
                        Thread.Sleep(RetryDelayMilliseconds);
                        retries++;
                        nint baseAddress = process.MainModule.BaseAddress;
                        baseAddress.ToInt64();
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            catch (Win32Exception ex)
            {
                string message = ex.NativeErrorCode == ErrorAccessDenied
                    ? StringResources.net(-1980150252)
                    : StringResources.net(-1980150022) + ex.NativeErrorCode.ToString(StringResources.net(-1980125914)) + StringResources.net(-1980150094);
                LogCommands.LogError(message);
                return false;
            }
            catch (Exception ex)
            {
                var processes = System.Diagnostics.Process.GetProcessesByName(process.ProcessName);
                if (processes.Length > 1)
                {
                    LogCommands.LogWarning($"{StringResources.net(-1980153510)}{processes.Length}{StringResources.net(-1980153489)}{process.ProcessName}{StringResources.net(-1980153588)}");
                }
                else
                {
                    LogCommands.LogError(StringResources.net(-1980153544) + ex.Message + StringResources.net(-1980133518));
                }

                return false;
            }

            try
            {
                try
                {
                    TargetProcess = new ProcessWrapper(process);
                }
                catch (Exception ex)
                {
                    if (HasErrorCode(ex, ErrorPartialCopy) && retries < MaxAttachRetries)
                    {
                        Thread.Sleep(RetryDelayMilliseconds);
                        retries++;
                        TargetProcess = new ProcessWrapper(process);
                    }
                    else
                    {
                        throw;
                    }
                }

                LogCommands.LogInfo(string.Format(Messages.rcf(), process.ProcessName));
                OnPropertyChanged(StringResources.net(-1980153666));
                Attached = true;
            }
            catch (Exception ex)
            {
                TargetProcess = null;
                LogCommands.LogError(string.Format(Messages.qsy(), process.ProcessName, ex.Message));

                return false;
            }

            components.AddRange(new HostBase[]
            {
                Debugger = new HardwareBreakpointSession(),
                Modules = new ModuleCache(),
                SymbolHandler = new SymbolStore(),
                DotNetCollector = new TargetConnector(),
                Mono = new Il2CppRemoteClient(clientOptionA, clientOptionB),
                Speed = new ProcessInjector2(),
                Lua = new LuaChunkHost(),
                ScriptedExceptionHandler = new ExceptionHandlerScript()
            });

            Modules.RefreshAsync();
            OnPropertyChanged(StringResources.net(-1980153770));
            OnPropertyChanged(StringResources.net(-1980153766));
            OnPropertyChanged(StringResources.net(-1980153752));
            OnPropertyChanged(StringResources.net(-1980153852));
            OnPropertyChanged(StringResources.net(-1980153845));
            OnPropertyChanged(StringResources.net(-1980153826));
            OnPropertyChanged(StringResources.net(-1980153804));
            processAttached?.Invoke(null, null);

            return true;
        }

        public static long ParseAddress(string text)
        {
            return string.IsNullOrEmpty(text) ? 0L : ExpressionParser.Evaluate(text.AsSpan());
        }

        public static long ParseAddress(ReadOnlySpan<char> text)
        {
            return text.IsEmpty ? 0L : ExpressionParser.Evaluate(text);
        }

        public static bool TryParseAddress(string text, out long address, out string error)
        {
            error = string.Empty;

            return (address = ExpressionParser.TryEvaluate(text.AsSpan(), ref error)) != 0L;
        }

        public string ResolveAddress(long address, bool includeModules, bool includeSymbols)
        {
            if (address == 0 || address > 0xFFFFFFFFFFFF)
            {
                return StringResources.net(-1980131661);
            }

            string label = null;

            if (Mono?.UsesMono ?? false)
            {
                label = Mono.GetAddressLabel(address);

                if (!string.IsNullOrEmpty(label))
                {
                    return label;
                }
            }

            if (DotNetCollector?.UsesDotNet ?? false)
            {
                label = DotNetCollector.FormatAddress(address);

                if (!string.IsNullOrEmpty(label))
                {
                    return label;
                }
            }

            if (includeSymbols)
            {
                label = SymbolHandler?.GetSymbolName(address);

                if (!string.IsNullOrEmpty(label))
                {
                    return label;
                }
            }

            if (includeModules)
            {
                label = Modules?.FormatAddress(address, true);

                if (!string.IsNullOrEmpty(label))
                {
                    return label;
                }
            }

            if (string.IsNullOrEmpty(label))
            {
                label = address.ToString(StringResources.net(-1980125914));
            }

            return label;
        }

        public void AddDisposedHandler(EventHandler handler)
        {
            EventHandler current = disposed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref disposed, combined, previous);
            } while (current != previous);
        }

        public void RemoveDisposedHandler(EventHandler handler)
        {
            EventHandler current = disposed;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref disposed, remaining, previous);
            } while (current != previous);
        }

        public void AddProcessAttachedHandler(EventHandler handler)
        {
            EventHandler current = processAttached;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref processAttached, combined, previous);
            } while (current != previous);
        }

        public void RemoveProcessAttachedHandler(EventHandler handler)
        {
            EventHandler current = processAttached;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref processAttached, remaining, previous);
            } while (current != previous);
        }

        public ModuleCache Modules
        {
            get { return modules; }
            private set { modules = value; }
        }

        public Il2CppRemoteClient Mono
        {
            get { return mono; }
            private set { mono = value; }
        }

        public TargetConnector DotNetCollector
        {
            get { return dotNetCollector; }
            private set { dotNetCollector = value; }
        }

        public OffsetDumper UnrealEngine
        {
            get { return unrealEngine; }
            private set { unrealEngine = value; }
        }

        public ProcessInjector2 Speed
        {
            get { return speed; }
            private set { speed = value; }
        }

        public SymbolStore SymbolHandler
        {
            get { return symbolHandler; }
            private set { symbolHandler = value; }
        }

        public HardwareBreakpointSession Debugger
        {
            get { return debugger; }
            private set { debugger = value; }
        }

        public LuaChunkHost Lua
        {
            get { return lua; }
            private set { lua = value; }
        }

        public ExceptionHandlerScript ScriptedExceptionHandler
        {
            get { return scriptedExceptionHandler; }
            private set { scriptedExceptionHandler = value; }
        }

        private static ProcessScanner instance;
        public static ProcessScanner Instance => instance ??= 
            new ProcessScanner();

        private EventHandler disposed;

        private EventHandler processAttached;

        private readonly List<HostBase> components = new List<HostBase>();



        internal static bool HasErrorCode(Exception exception, int errorCode)
        {
            Win32Exception win32Exception = exception as Win32Exception;
            if (win32Exception is not null && errorCode == win32Exception.NativeErrorCode)
            {
                return true;
            }

            return exception.InnerException != null && HasErrorCode(exception.InnerException, errorCode);
        }

        private ModuleCache modules;

        private Il2CppRemoteClient mono;

        private TargetConnector dotNetCollector;

        private OffsetDumper unrealEngine;

        private ProcessInjector2 speed;

        private SymbolStore symbolHandler;

        private HardwareBreakpointSession debugger;

        private LuaChunkHost lua;

        private ExceptionHandlerScript scriptedExceptionHandler;
    }
}
