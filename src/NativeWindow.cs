/*
 * Gives a native Win32 window a handle that is created lazily on first request and destroyed on
 * disposal. A subclass supplies CreateHandle and can get a window class from GetClassAtom, which
 * registers one under a fresh GUID name on first use. GetHandle and EnsureHandle create the handle
 * once, and if UsesCustomWindowProc returns true the window procedure is then replaced by
 * WindowProc. Release blocks any further creation, destroys the handle and unregisters the class.
 */
using System;
using System.Runtime.InteropServices;
using HandyControl.Tools.Interop;
#nullable enable

public abstract partial class NativeWindow : DisposableBase
{
	private nint _handle;

	private ushort _classAtom;

	/// <summary>
	/// Keeps the delegate handed to native code referenced, so the garbage collector cannot collect
	/// it while Windows may still call it.
	/// </summary>
	private Delegate? _wndProc;

	/// <summary>
	/// Cleared before the first creation attempt and again on release, so each instance creates a
	/// handle at most once.
	/// </summary>
	private bool _canCreateHandle = true;

	protected abstract nint CreateHandle();

	protected ushort GetClassAtom()
	{
		// Zero means no class is registered yet; RegisterClass also returns zero on failure, so a
		// failed registration is retried on the next call.
		if (_classAtom == 0)
		{
			_classAtom = CreateClassAtom();
		}
		return _classAtom;
	}

	public nint GetHandle()
	{
		EnsureHandle();
		return _handle;
	}

	protected virtual bool UsesCustomWindowProc()
	{
		return false;
	}

	protected virtual ushort CreateClassAtom()
	{
		// A new GUID gives each instance its own class name, so two instances never collide on
		// registration.
		Guid guid = Guid.NewGuid();
		return RegisterWindowClass(guid.ToString());
	}

	protected virtual void ReleaseClassAtom()
	{
		if (_classAtom != 0)
		{
			nint moduleHandle = NativeMethods3.GetModuleHandle(null);
			NativeMethods3.UnregisterClass(new IntPtr(_classAtom), moduleHandle);
			_classAtom = 0;
		}
	}

	protected ushort RegisterWindowClass(string className)
	{
		InteropValues.WNDCLASS wndclx = default;
		wndclx.style = 0;
		wndclx.cbClsExtra = 0;
		wndclx.cbWndExtra = 0;
		wndclx.hInstance = IntPtr.Zero;
		wndclx.hCursor = IntPtr.Zero;
		wndclx.hbrBackground = IntPtr.Zero;
		InteropValues.WndProc wndProc = new InteropValues.WndProc(WindowProc);
		_wndProc = wndProc;
		wndclx.lpfnWndProc = wndProc;
		wndclx.lpszClassName = className;
		wndclx.lpszMenuName = null;
		return NativeMethods3.RegisterClass(ref wndclx);
	}

	private void SubclassWindow()
	{
		_wndProc = new InteropValues.WndProc(WindowProc);
		// Index -4 is the window procedure slot, so after this call the window's messages go to
		// WindowProc.
		NativeMethods3.SetWindowLongPtr(_handle, -4, Marshal.GetFunctionPointerForDelegate(_wndProc));
	}

	protected virtual nint WindowProc(nint hWnd, int msg, nint wParam, nint lParam)
	{
		return NativeMethods3.DefWindowProc(hWnd, msg, wParam, lParam);
	}

	public void EnsureHandle()
	{
		if (_handle != IntPtr.Zero)
		{
			return;
		}
		if (!_canCreateHandle)
		{
			return;
		}
		// Set before CreateHandle runs, so a CreateHandle that throws or returns zero is not
		// retried.
		_canCreateHandle = false;
		_handle = CreateHandle();
		if (UsesCustomWindowProc())
		{
			SubclassWindow();
		}
	}

	protected override void ReleaseUnmanaged()
	{
		// Blocks a later GetHandle from creating a new window after release.
		_canCreateHandle = false;
		DestroyHandle();
		ReleaseClassAtom();
	}
}
