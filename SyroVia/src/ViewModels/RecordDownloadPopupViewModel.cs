/*
 * Backs a popup shown while a record is being downloaded. On construction it subscribes to import
 * messages and closes with a result. The result is true when an insert of its own record index
 * arrives, or false when the user chooses to keep working. In that case the server record index is
 * handed to RecordNotifier together with the destination form. Both paths drop the subscription
 * before raising the result.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;
using SyroVia.Comms;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Features;
using SyroVia.Localisation;
using SyroVia.Messages;
using XpacketType = Dalrinor.Protobuf.XPacketType;
using XAction = Dalrinor.Protobuf.XAction;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Result handed back when the popup closes. HasDownloaded is true only when the record's
    /// insert was seen.
    /// </summary>
    public class RecordDownloadPopupResult : IDialogResult
    {
        private readonly bool hasDownloaded;

        public RecordDownloadPopupResult(bool hasDownloaded)
        {
            this.hasDownloaded = hasDownloaded;
        }

        public bool HasDownloaded => hasDownloaded;
    }
    public class RecordDownloadPopupViewModel : DialogViewModelBase
    {
        private readonly RecordIndex recordIndex;

        /// <summary>
        /// Optional form passed on to RecordNotifier when the user keeps working.
        /// </summary>
        private readonly Guid? destinationFormId;

        private readonly string message;

        private readonly ICommand continueWorkingCommand;

        public RecordDownloadPopupViewModel(RecordIndex recordIndex, Guid? destinationFormId)
	    {
            continueWorkingCommand = new Command(() => WaitForNotification());

            this.recordIndex = recordIndex;
            this.destinationFormId = destinationFormId;

            this.message = string.Format(CultureInfo.CurrentCulture, AppResources.UpdatingInformationFor, recordIndex.FullName);

            SetupSubscriptions();
        }

        public string Message => this.message;

        public ICommand ContinueWorkingCommand => this.continueWorkingCommand;

        /// <summary>
        /// Whether the continue-working option is offered comes from a feature flag, not from the
        /// view model's state.
        /// </summary>
        public bool ShowContinueWorking => FeatureSet.RecordDownloadPopup.AllowUserToContinueWorkingDuringRecordDownload;

        private void WaitForNotification()
        {
            // Reading Value requires the record to have a server record index id; a null one
            // throws here.
            RecordNotifier.AddPendingServerRecordIndexId(recordIndex.ServerRecordIndexId.Value, destinationFormId);
            RemoveSubscriptions();
            this.RaiseResultChanged(new RecordDownloadPopupResult(false));
        }

        private void SetupSubscriptions()
        {
            MessagingCenter.Subscribe<ItemImportedMessage>(this, MessageNames.CommsRequestImportMessage, (i) => WaitForNotification(i));
        }

        private void RemoveSubscriptions()
        {
            MessagingCenter.Unsubscribe<ItemImportedMessage>(this, MessageNames.CommsRequestImportMessage);
        }

        private void WaitForNotification(ItemImportedMessage message)
        {
            // Only a Record insert of this popup's own record counts as the download finishing.
            // Other records, imported item types and actions are ignored.
            if (message.ItemType == XpacketType.PtRecordIndex && message.ActionType == XAction.Insert && message.ItemId == recordIndex.RecordIndexId)
            {
                RemoveSubscriptions();
                // The result is raised through the main thread rather than on the thread that
                // delivered the message.
                ThreadHelper.RunOnMainThread(() => NotifyItemHasBeenDownloaded());
            }
        }

        private void NotifyItemHasBeenDownloaded()
        {
            this.RaiseResultChanged(new RecordDownloadPopupResult(true));
        }
    }
}
