/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits. The static constructor creates the lock object and then the single
 * instance, whose constructor subscribes SingletonDomainUnload to both events. AddHandler pushes
 * under the lock, and the unload callback enumerates under the same lock, so registration and
 * execution do not interleave.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace b
{
    internal class ModuleUninitializer : Stack
    {
        private static object @lock;

        internal static ModuleUninitializer _ModuleUninitializer;

        #region Initialization
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool takenLock = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // The ref flag records whether the lock was actually taken, so the finally block
                // exits it only in that case.
                Monitor.Enter(@lock, ref takenLock);
                // Prepares the delegate at registration so it can be invoked during unload without
                // further JIT compilation.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (takenLock)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler eventHandler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += eventHandler;
            // The same handler is attached to both events.
            AppDomain.CurrentDomain.ProcessExit += eventHandler;
        }
        #endregion Initialization

        #region Cleanup
        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool takenLock = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref takenLock);
                // A Stack enumerates from the top, so handlers run in reverse order of
                // registration: the last one added runs first.
                IEnumerator enumerator = GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (takenLock)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
        #endregion Cleanup
    }
}
