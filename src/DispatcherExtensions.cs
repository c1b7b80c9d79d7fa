using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Windows.Threading;

public static class DispatcherExtensions
{
    public static void InvokeOnDispatcher(this Dispatcher dispatcher, Action action)
    {
        if (dispatcher.CheckAccess())
        {
            action();
            return;
        }

        Debugger.NotifyOfCrossThreadDependency();
        ExceptionDispatchInfo capturedException = null;
        dispatcher.Invoke(() =>
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                capturedException = ExceptionDispatchInfo.Capture(ex);
            }
        }, DispatcherPriority.Send);
        capturedException?.Throw();
    }

    public static T InvokeOnDispatcher<T>(this Dispatcher dispatcher, Func<T> function)
    {
        if (dispatcher.CheckAccess())
        {
            return function();
        }

        Debugger.NotifyOfCrossThreadDependency();
        ExceptionDispatchInfo capturedException = null;
        T result = dispatcher.Invoke<T>(() =>
        {
            try
            {
                return function();
            }
            catch (Exception ex)
            {
                capturedException = ExceptionDispatchInfo.Capture(ex);
                return default(T);
            }
        }, DispatcherPriority.Send);
        capturedException?.Throw();
        return result;
    }

    public static IEnumerable<T> EnumerateOnDispatcher<T>(this Dispatcher dispatcher, Func<IEnumerable<T>> enumerableFactory)
    {
        if (dispatcher.CheckAccess())
        {
            foreach (T item in enumerableFactory())
            {
                yield return item;
            }

            yield break;
        }

        Debugger.NotifyOfCrossThreadDependency();
        IEnumerator<T> enumerator = null;
        while (true)
        {
            bool succeeded = false;
            ExceptionDispatchInfo capturedException = null;
            T current = dispatcher.Invoke<T>(() =>
            {
                try
                {
                    if (enumerator == null)
                    {
                        enumerator = enumerableFactory().GetEnumerator();
                    }

                    succeeded = enumerator.MoveNext();
                    return succeeded ? enumerator.Current : default(T);
                }
                catch (Exception ex)
                {
                    succeeded = false;
                    capturedException = ExceptionDispatchInfo.Capture(ex);
                    return default(T);
                }
            }, DispatcherPriority.Send);
            capturedException?.Throw();

            if (!succeeded)
            {
                yield break;
            }

            yield return current;
        }
    }
}
