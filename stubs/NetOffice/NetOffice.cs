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

        public bool IsDisposed { get; private set; }

        /// <summary>Remembers how to remove a handler that was added through this object.</summary>
        protected internal void DetachOnDispose(Action detach)
        {
            lock (detachers)
            {
                detachers.Add(detach);
            }
        }

        public virtual void Dispose()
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
            IsDisposed = true;
        }
    }

    /// <summary>
    /// How the stand-in raises events: like a COM host, it calls every handler and does not let an
    /// exception of one handler stop the host or the other handlers. The exceptions are kept here and
    /// written to standard error; set <see cref="RethrowHandlerExceptions"/> to get them thrown instead.
    /// </summary>
    public static class StandIn
    {
        private static readonly List<Exception> handlerExceptions = new List<Exception>();

        public static bool RethrowHandlerExceptions { get; set; }

        /// <summary>Exceptions thrown by event handlers, oldest first.</summary>
        public static IList<Exception> HandlerExceptions
        {
            get
            {
                lock (handlerExceptions)
                {
                    return handlerExceptions.ToArray();
                }
            }
        }

        public static void ClearHandlerExceptions()
        {
            lock (handlerExceptions)
            {
                handlerExceptions.Clear();
            }
        }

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
                    if (RethrowHandlerExceptions)
                    {
                        throw;
                    }
                    lock (handlerExceptions)
                    {
                        handlerExceptions.Add(ex);
                    }
                    Console.Error.WriteLine("[stand-in] event handler {0}.{1} threw {2}: {3}",
                        handler.Method.DeclaringType != null ? handler.Method.DeclaringType.Name : "?",
                        handler.Method.Name, ex.GetType().Name, ex.Message);
                }
            }
        }
    }
}
