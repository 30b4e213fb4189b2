// STAND-IN, not the real thing: a small in-memory replacement for the NetOffice base types
// (the wrapper base of Outlook's, Word's and Office's object model), written for this project's
// host example and tests. Only what the add-in and the stand-in need.
using System;
using System.Collections.Generic;

namespace NetOffice
{
    /// <summary>Base of the stand-in's objects: Dispose() drops the event handlers added through this object.</summary>
    public abstract class COMObject : IDisposable
    {
        private readonly List<Action> detachers = new List<Action>();

        /// <summary>Remembers how to remove a handler that was added through this object.</summary>
        internal void DetachOnDispose(Action detach)
        {
            lock (detachers)
            {
                detachers.Add(detach);
            }
        }

        public void Dispose()
        {
            Action[] toRun;
            lock (detachers)
            {
                toRun = detachers.ToArray();
                detachers.Clear();
            }
            foreach (var detach in toRun)
            {
                detach();
            }
        }
    }

    /// <summary>
    /// Raises events as a COM host does: every handler is called, and an exception of one handler
    /// stops neither the host nor the other handlers; it is written to standard error.
    /// </summary>
    internal static class StandIn
    {
        internal static void Raise(Delegate handlers, Action<Delegate> invokeOne)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (var handler in handlers.GetInvocationList())
            {
                try
                {
                    invokeOne(handler);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("[stand-in] event handler {0}.{1} threw {2}: {3}",
                        handler.Method.DeclaringType != null ? handler.Method.DeclaringType.Name : "?",
                        handler.Method.Name, ex.GetType().Name, ex.Message);
                }
            }
        }
    }
}
