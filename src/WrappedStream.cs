/*
 * An abstract stream that cannot seek, keeps the source provider it was given, and holds two
 * handler lists that can be added to and removed from without locks. Dispose runs the OnDispose
 * hook, which raises the disposing handlers, before base disposal. RaiseClosed is reached through
 * the OnClosing hook. BeginRead and BeginWrite check their arguments and then hand the derived
 * Read or Write to AsyncOperation<int>. Derived classes supply Read, Write, Flush and the
 * timeouts.
 */
using System;
using System.Threading;

public abstract class WrappedStream : System.IO.Stream
{
	private EventHandler _disposing;
	private EventHandler _closed;
	private ProviderBase source;

	public abstract override int ReadTimeout { get; set; }
	public abstract override int WriteTimeout { get; set; }

	protected WrappedStream(ProviderBase source)
	{
		// A null source is rejected here, before it is stored.
		Guards.RequireNotNull<ProviderBase>(Checker.Create(), source);
		SetSource(source);
	}

	/// <summary>Adds a handler that is raised before the stream gets closed.</summary>
	public void AddDisposed(EventHandler handler)
	{
		// Lock-free add: combine onto the value just read, and CompareExchange stores it only if
		// the field still holds that value. Otherwise it retries with the newer list, so
		// concurrent adds are not lost.
		EventHandler current = _disposing;
		EventHandler previous;
		do
		{
			previous = current;
			current = Interlocked.CompareExchange(ref _disposing, (EventHandler)Delegate.Combine(previous, handler), previous);
		} while (current != previous);
	}

	public void RemoveDisposed(EventHandler handler)
	{
		EventHandler current = _disposing;
		EventHandler previous;
		do
		{
			previous = current;
			// Delegate.Remove drops the last matching entry. If the handler is not present, the
			// same list is written back and the loop ends.
			current = Interlocked.CompareExchange(ref _disposing, (EventHandler)Delegate.Remove(previous, handler), previous);
		} while (current != previous);
	}

	/// <summary>Adds a handler that is raised when the stream is closed.</summary>
	public void AddClosed(EventHandler handler)
	{
		EventHandler current = _closed;
		EventHandler previous;
		do
		{
			previous = current;
			current = Interlocked.CompareExchange(ref _closed, (EventHandler)Delegate.Combine(previous, handler), previous);
		} while (current != previous);
	}

	public void RemoveClosed(EventHandler handler)
	{
		EventHandler current = _closed;
		EventHandler previous;
		do
		{
			previous = current;
			current = Interlocked.CompareExchange(ref _closed, (EventHandler)Delegate.Remove(previous, handler), previous);
		} while (current != previous);
	}

	protected override void Dispose(bool disposing)
	{
		// Exceptions from OnDispose are traced and swallowed, so base.Dispose always runs.
		try
		{
			OnDispose();
		}
		catch (Exception e)
		{
			TraceLog.Trace(Properties.Resources.rsStreamCloseFailed, e);
		}
		base.Dispose(disposing);
	}

	public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
	{
		byte[] localbuffer = buffer;
		int localoffset = offset;
		int localcount = count;
		// The range is checked at the Begin call, so a bad offset or count throws here rather than
		// at EndRead.
		Guards.RequireRange<byte>(Checker.Create(), localbuffer, localoffset, localcount);

		// The lambda runs the derived synchronous Read. Its byte count comes back through EndRead.
		AsyncOperation<int>.ResultProducer read = () => this.Read(localbuffer, localoffset, localcount);
		return AsyncOperation<int>.Begin(read, callback, state);
	}

	public override int EndRead(IAsyncResult asyncResult)
		=> AsyncOperation<int>.End(asyncResult);

	public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
	{
		byte[] localbuffer = buffer;
		int localoffset = offset;
		int localcount = count;
		Guards.RequireRange<byte>(Checker.Create(), localbuffer, localoffset, localcount);

		// Write has no result, so the lambda returns 0 to fit AsyncOperation<int>; EndWrite
		// discards it.
		AsyncOperation<int>.ResultProducer write = () => { this.Write(localbuffer, localoffset, localcount); return 0; };
		return AsyncOperation<int>.Begin(write, callback, state);
	}

	public override void EndWrite(IAsyncResult asyncResult)
		=> AsyncOperation<int>.End(asyncResult);

	/// <summary>
	/// Seek, SetLength, Length and Position all throw, matching CanSeek being false.
	/// </summary>
	public override long Seek(long offset, System.IO.SeekOrigin origin)
		=> throw new System.NotSupportedException();

	public override void SetLength(long value)
		=> throw new System.NotSupportedException();

	/// <summary>Overwrite to release resources</summary>
	protected virtual void OnDispose()
		=> RaiseDisposed();

	/// <summary>Gets called before closing</summary>
	protected void RaiseDisposed()
	{
		// Copying to a local means a concurrent remove between the null check and the call cannot
		// null the delegate being invoked.
		var temp = _disposing;
		if (temp != null)
			temp(this, EventArgs.Empty);
	}

	protected internal virtual void OnClosing()
		=> RaiseClosed();

	protected void RaiseClosed()
	{
		var temp = _closed;
		if (temp != null)
			temp(this, EventArgs.Empty);
	}

	public override bool CanRead => true;

	public override bool CanSeek => false;

	public override bool CanWrite => true;

	public override bool CanTimeout => true;

	public ProviderBase GetSource() => source;

	private void SetSource(ProviderBase value) => source = value;

	public override long Length => throw new System.NotSupportedException();

	public override long Position { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }
}
