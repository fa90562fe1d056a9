/*
 * Listens for an external-file-received message and, on the main thread, passes the session's
 * pending external file to the one registered consumer, storing it as a media item first. A
 * consumer is accepted only under the name "ExternalFileConsumer" (any case) and only while none
 * is registered. Clear drops the consumer so another can register. The pending file is removed
 * from session state only after it has been stored and consumed, and Dispose ends the
 * subscription.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using SyroVia.Messages;

namespace SyroVia.FormControls.Controllers
{
    internal class ExternalFileController : IDisposable
    {
        private IExternalFileConsumer _externalFileConsumer;
        private readonly MediaController _mediaController;

        public ExternalFileController()
        {
            // The subscription starts here, so Dispose must be called to remove it.
            MessagingCenter.Subscribe<ExternalFileReceivedMessage>(this, nameof(ExternalFileReceivedMessage), OnReceiveMessage);
            _mediaController = new MediaController();
        }

        private async void OnReceiveMessage(ExternalFileReceivedMessage obj)
        {
            await Common.ThreadHelper.RunOnMainThreadAsync(async () => await TryConsumeFileAsync());
        }

        public async Task TryConsumeFileAsync()
        {
            var file = SessionStateManager.Current.CurrentExternalFile;

            // The "!= true" test treats both a missing consumer (the null-conditional gives null)
            // and a refusal as "not consumable".
            if (file == null || _externalFileConsumer?.CanConsume(file.Filename) != true)
                return;

            var item = await _mediaController.StoreMediaItemAsync(file.Filename, file.Stream, false, Size.Zero, 0);

            // A null item leaves the file pending in session state, so a later call can try again.
            if (item != null)
            {
                _externalFileConsumer.Consume(item);
                SessionStateManager.Current.ConsumeExternalFile();
            }
        }

        private bool PauseListening()
        {
            // True means a consumer is already held, so RegisterConsumer ignores new registrations
            // until Clear.
            return _externalFileConsumer != null;
        }

        public void Clear()
        {
            _externalFileConsumer = null;
        }

        public void RegisterConsumer(string name, IExternalFileConsumer externalFileConsumer)
        {
            if (PauseListening())
                return;

            if(!string.Equals("ExternalFileConsumer", name, StringComparison.OrdinalIgnoreCase))
                return;
            
            _externalFileConsumer = externalFileConsumer;
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<ExternalFileReceivedMessage>(this, nameof(ExternalFileReceivedMessage));
        }
    }
}
