/*
 * Base for the app's view models: adds a bindable IsBusy flag and virtual hooks for arguments,
 * lifecycle events, saving and logout that subclasses override as needed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Common;

namespace SyroVia.ViewModels
{
    public abstract class ViewModelBase : NotifyObject
    {
        private bool isBusy;

        protected ViewModelBase()
        {
        }

        internal virtual bool HasChanges => false;

        public bool IsBusy
        {
            get => isBusy;
            set => SetProperty(ref isBusy, value);
        }

        /// <summary>
        /// These defaults report success at once, doing no work, for view models that have nothing
        /// to save or release.
        /// </summary>
        internal virtual Task<bool> PerformLogoutAsync()
        {
            return Task.FromResult(true);
        }

        internal virtual Task<bool> SaveChangesAsync()
        {
            return Task.FromResult(true);
        }

        public virtual Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            return Task.CompletedTask;
        }

        public virtual void OnAppearing()
        {
        }

        public virtual void OnResumeActivity()
        {
        }

        public virtual void OnStopActivity()
        {
        }
    }
}
