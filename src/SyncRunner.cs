/*
 * Holds a process-wide synchronization provider, created as an ActionRunner on first use, and a
 * dispatcher delegate that by default just invokes its action. RunSynchronously runs the action
 * inline when the provider allows it. Otherwise it passes the action to RunDeferred and rethrows
 * any captured exception wrapped in TargetInvocationException.
 */
using System;

/// <summary>Global synchronization object.</summary>
public static class SyncRunner
{
	private static ISynchronizationContext synchronizationContext;
	private static Action<Action> _invokePump;

	static SyncRunner()
		=> SetDispatcher((a) => a());

	/// <summary>ThreadSynchronization object. ret the lock object</summary>
	public static ISynchronizationContext GetProvider()
	{
		var tmp = synchronizationContext;
		if (tmp == null)
		{
			tmp = new ActionRunner();
			synchronizationContext = tmp;
		}
		return tmp;
	}

	public static void SetProvider(ISynchronizationContext value)
	{
		// Null is refused, so after any SetProvider the lazy ActionRunner fallback no longer
		// applies.
		synchronizationContext = value ?? throw new ArgumentNullException();
	}

	/// <summary>Pump function for the sync object</summary>
	public static Action<Action> GetDispatcher() => _invokePump;

	public static void SetDispatcher(Action<Action> value) => _invokePump = value;

	/// <summary>Helper to run an action in the lock object.</summary>
	public static void RunSynchronously(Action action)
	{
		Exception funcException = null;

		if (GetProvider().CanRun())
		{
			action();
			return;
		}

		GetProvider().RunDeferred(delegate
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				funcException = ex;
			}
		});

		// The captured exception is only seen if the deferred action has already run by the time
		// RunDeferred returns.
		if (funcException != null)
			throw new System.Reflection.TargetInvocationException(Properties.Resources.rsSyncObject, funcException);
	}
}
