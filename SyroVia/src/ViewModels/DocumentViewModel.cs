namespace SyroVia.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using SyroVia.Data.Models;
    using SyroVia.FormControls;
    using SyroVia.PlatformServices;
    using Xamarin.Forms;

    /// <summary>
    /// Represents the view model used by the document view.
    /// </summary>
    internal class DocumentViewModel : DialogViewModelBase, IDisposable
    {
        /// <summary>
        /// Defines the argument names for navigation arguments provided to the document view.
        /// </summary>
        internal static class ArgumentNames
        {
            /// <summary>
            /// The media item argument name.
            /// </summary>
            internal const string MediaItem = "MediaItem";
        }

        /// <summary>
        /// The isDisposed flag synchronisation object.
        /// </summary>
        private readonly object isDisposedSync = new object();

        /// <summary>
        /// The full text value.
        /// </summary>
        private Stream text;

        /// <summary>
        /// The isDisposed flag.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// The done command.
        /// </summary>
        private readonly ICommand doneCommand;

        /// <summary>
        /// Initialises a new instance of the <see cref="DocumentViewModel" /> class.
        /// </summary>
        public DocumentViewModel()
        {
            this.doneCommand = new Command(this.OnDoneCommand);
        }

        /// <summary>
        /// Gets the done command.
        /// </summary>
        public ICommand DoneCommand => this.doneCommand;

        /// <summary>
        /// Gets or sets the full text.
        /// </summary>
        public Stream Text
        {
            get => this.text;
            set => this.SetProperty(ref this.text, value);
        }

        /// <summary>
        /// Called by the navigation service to set the arguments provided to the view model.
        /// </summary>
        /// <param name="arguments">The navigation arguments.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // Text is loaded only when the media item argument is present and of type MediaItem;
            // otherwise Text stays null.
            if (arguments != null)
            {
                if (arguments.ContainsKey(ArgumentNames.MediaItem))
                {
                    if (arguments[ArgumentNames.MediaItem] is MediaItem mediaItem)
                    {
                        this.OnSetText(mediaItem);
                    }
                }
            }

            return base.SetArgumentsAsync(arguments);
        }

        /// <summary>
        /// Called when the done command is executed.
        /// </summary>
        private void OnDoneCommand()
        {
            ActivityMonitor.Current.NotifyActivity(UserActivityType.DocumentViewDismissed);
            this.Dismiss();
        }

        /// <summary>
        /// Called when text content has been supplied.
        /// </summary>
        /// <param name="mediaItem">The media item.</param>
        private void OnSetText(MediaItem mediaItem)
        {
            // Opening runs on a pool thread so the caller is not blocked; Text is then assigned
            // from that thread, and SetArgumentsAsync completes before the stream is set.
            Task.Run(
                () =>
                    {
                        // The stream is handed straight to the binding, and this view
                        // model does not dispose it.
                        this.Text = mediaItem.SourceStream;
                    });
        }

        /// <summary>
        /// Called to dispose of the view model.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called to dispose of the view model.
        /// </summary>
        /// <param name="disposing">A value indicating whether the method is called from the
        /// <see cref="Dispose()" /> method.</param>
        private void Dispose(bool disposing)
        {
            // Only the flag is set here; there are no subscriptions to release, and the stream is
            // not closed.
            lock (this.isDisposedSync)
            {
                this.isDisposed = true;
            }
        }
    }
}
