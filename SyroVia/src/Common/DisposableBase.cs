/*
 * Gives derived classes a Dispose that calls their DisposeImpl at most once, even when Dispose is
 * called repeatedly or from several threads.
 */
using System;

namespace SyroVia.Common
{
    public abstract class DisposableBase : IDisposable
    {
        bool _disposed;

        readonly object _lock = new object();

        protected abstract void DisposeImpl();

        public void Dispose()
        {
            DisposeInternal(true);
            GC.SuppressFinalize(this);
        }

        void DisposeInternal(bool disposing)
        {
            bool callImpl;

            // Only the first caller sees callImpl as true; DisposeImpl then runs outside the lock,
            // so the lock is not held during cleanup.
            lock(_lock)
            {
                callImpl = !_disposed;
                _disposed = true;
            }

            if (!callImpl) return;

            DisposeImpl();
        }
    }
}
