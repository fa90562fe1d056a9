/*
 * Drives a dialog that shows one media item and reports back through ResultChanged.
 * SetArgumentsAsync takes the item and an optional delete switch, and both Done and Delete end by
 * raising a MediaViewResult. The result list holds the item when it is kept and is empty after a
 * delete.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.FormControls;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyroVia.ViewModels
{
    internal class SingleMediaViewModel : ViewModelBase, IDialogViewModel
    {
        #region Private Variables

        private readonly Command deleteCommand;
        private readonly ICommand doneCommand;
        private EventHandler<EventArgs<IDialogResult>> resultChanged;
        private MediaItem mediaItem;
        /// <summary>
        /// Defaults to true, so the delete button shows unless the arguments turn it off.
        /// </summary>
        private bool showDeleteButton = true;

        #endregion Private Variables

        #region Constructors

        public SingleMediaViewModel()
        {
            deleteCommand = new Command<MediaItem>(DeleteCommandExecuted, CanDeleteMediaItem);
            doneCommand = new Command(DoneCommandExecuted);
        }

        #endregion Constructors

        #region Public Properties

        public MediaItem MediaItem
        {
            get => mediaItem;
            set => SetProperty(ref mediaItem, value);
        }

        public bool ShowDeleteButton => showDeleteButton;

        private void SetShowDeleteButton(bool value) => SetProperty(ref showDeleteButton, value, nameof(ShowDeleteButton));

        public Command DeleteCommand
            => deleteCommand;

        public ICommand DoneCommand
            => doneCommand;

        #endregion Public Properties

        #region Public Methods

        public override Task SetArgumentsAsync(IDictionary<string, object> arguments)
        {
            // MediaItem is a required argument: a missing key throws from the indexer, and a value
            // of another type fails the cast.
            MediaItem = (MediaItem)arguments[ArgumentNames.MediaItem];

            if (arguments.ContainsKey(ArgumentNames.ShowDeleteButton)
                && arguments[ArgumentNames.ShowDeleteButton] is bool showDelete)
            {
                SetShowDeleteButton(showDelete);
                // Raises CanExecuteChanged so bound buttons re-query CanDeleteMediaItem with the
                // new switch value.
                DeleteCommand.ChangeCanExecute();
            }

            return base.SetArgumentsAsync(arguments);
        }

        #endregion Public Methods

        public event EventHandler<EventArgs<IDialogResult>> ResultChanged
        {
            add => resultChanged += value;
            remove => resultChanged -= value;
        }

        #region Private Methods

        private bool CanDeleteMediaItem(MediaItem mediaItem)
        {
            // The parameter is ignored; deletion is allowed purely by the ShowDeleteButton switch.
            return ShowDeleteButton;
        }

        private void DeleteCommandExecuted(MediaItem mediaItem)
        {
            // A null item or a video that is still loading is left alone, so the tap does nothing.
            if (mediaItem == null || (mediaItem.IsVideo && mediaItem.IsLoading))
            {
                return;
            }

            // Playback is paused before the item is dropped, when the video's pause command allows
            // it.
            if (mediaItem.IsVideo && mediaItem.VideoPauseCommand.CanExecute(null))
            {
                mediaItem.VideoPauseCommand.Execute(null);
            }

            // Clearing MediaItem first makes DoneCommandExecuted report an empty list.
            MediaItem = null;
            DoneCommandExecuted();
        }

        private void DoneCommandExecuted()
        {
            var results = new List<MediaItem>();
            if (MediaItem != null)
            {
                results.Add(MediaItem);
            }

            IDialogResult result = new MediaViewResult(results);
            resultChanged?.Invoke(this, new EventArgs<IDialogResult>(result));
        }

        #endregion Private Methods

        #region Internal Classes

        internal static class ArgumentNames
        {
            #region Internal Fields

            internal const string MediaItem = nameof(MediaItem);
            internal const string ShowDeleteButton = nameof(ShowDeleteButton);

            #endregion Internal Fields
        }
        #endregion Internal Classes
    }
}
