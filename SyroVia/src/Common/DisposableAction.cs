/*
 * Wraps a delegate as an IDisposable: disposing runs the action, and the base class makes sure it
 * runs only on the first Dispose.
 */
using System;

namespace SyroVia.Common
{
    class DisposableAction : DisposableBase
    {
        private readonly Action _action;

        public DisposableAction(Action action)
        {
            _action = action;
        }

        protected override void DisposeImpl()
        {
            _action();
        }
    }
}
