/*
 * Holds three pieces used by the Bluetooth screens: a lock-guarded, process-wide buffer of keyed
 * float readings, a status message pairing text with a fixed kind, and a view model for the app's
 * mode settings. The view model builds its option lists in the constructor, loads the stored
 * settings XML in OnAppearing, and writes the edited values back as XML in Done. Done writes into
 * the configuration object that OnAppearing creates, so OnAppearing has to finish before Done
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xamarin.Forms;
using SyroVia;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;

namespace SyroVia.Bluetooth.ViewModels
{
    /// <summary>
    /// Every member takes SyncRoot before touching the queue, so readings can be added and read
    /// from different threads.
    /// </summary>
    internal static class ReadingBuffer
    {
        private static readonly object SyncRoot = new object();
        private static readonly Queue<KeyValuePair<int, float>> Readings = new Queue<KeyValuePair<int, float>>();

        /// <summary>
        /// Duplicate checks compare key and value together: Add(5, 1.5f) twice keeps one entry, but
        /// Add(5, 2f) then adds a second entry with key 5. Contains scans the whole queue, so each
        /// Add costs time in proportion to the buffer size.
        /// </summary>
        internal static void Add(int key, float value)
        {
            var reading = new KeyValuePair<int, float>(key, value);
            lock (SyncRoot) {
                if (!Readings.Contains(reading)) {
                    Readings.Enqueue(reading);
                }
            }
        }

        internal static void Clear()
        {
            lock (SyncRoot) {
                Readings.Clear();
            }
        }

        /// <summary>
        /// The list is copied inside the lock, so callers can enumerate it without holding
        /// SyncRoot. With keys queued as 1, 4, 2, 3 the last three are 4, 2, 3 and the result is 4,
        /// 3, 2; with fewer than three readings Math.Max yields 0 and all are returned, and an
        /// empty buffer gives an empty list.
        /// </summary>
        internal static IList<KeyValuePair<int, float>> GetLatest()
        {
            IList<KeyValuePair<int, float>> result;
            lock (SyncRoot) {
                // Takes the three newest readings in insertion order, then sorts only those by key
                // descending; the queue is never dequeued, so readings stay until Clear is called.
                result = Readings.Skip(Math.Max(0, Readings.Count - 3)).OrderByDescending(reading => reading.Key).ToList();
            }

            return result;
        }
    }

    /// <summary>
    /// The text can change after construction but the kind cannot; the parameterless form starts
    /// with empty text and the Information kind.
    /// </summary>
    internal sealed class StatusMessage
    {
        private string text;
        private readonly StatusKind kind;

        internal StatusMessage()
        {
            SetText(string.Empty);
            kind = StatusKind.Information;
        }

        internal StatusMessage(string text, StatusKind kind)
        {
            SetText(text);
            this.kind = kind;
        }

        public string GetText()
        {
            return text;
        }

        public void SetText(string value)
        {
            text = value;
        }

        public StatusKind GetKind()
        {
            return kind;
        }
    }

    public sealed class MmdcAppModeViewModel : MmdcViewModelBase
    {
        private KeyValuePair<int, string> selectedConnectionMode;
        private KeyValuePair<int, string> selectedRetrievalMode;
        private string mostRecentCount;
        private readonly IConfigurationRepository configurationRepository;
        private MmdcAppConfiguration configuration;
        private ObservableCollection<KeyValuePair<int, string>> connectionModes;
        private ObservableCollection<KeyValuePair<int, string>> retrievalModes;

        /// <summary>
        /// Each option's Key equals its position in its list, which OnAppearing relies on when it
        /// indexes the lists by the stored numbers.
        /// </summary>
        public MmdcAppModeViewModel()
        {
            configurationRepository = new ConfigurationRepository();
            configuration = null;
            AppModes = new ObservableCollection<KeyValuePair<int, string>>();
            SecondaryModes = new ObservableCollection<KeyValuePair<int, string>>();
            AppModes.Clear();
            AppModes.Add(new KeyValuePair<int, string>(0, StringTable.Get(-1123289835)));
            AppModes.Add(new KeyValuePair<int, string>(1, StringTable.Get(-1123289819)));
            SecondaryModes.Clear();
            SecondaryModes.Add(new KeyValuePair<int, string>(0, StringTable.Get(-1123289798)));
            SecondaryModes.Add(new KeyValuePair<int, string>(1, StringTable.Get(-1123317044)));
            SecondaryModes.Add(new KeyValuePair<int, string>(2, StringTable.Get(-1123317026)));
            DoneCommand = new Command(Done);
        }

        /// <summary>
        /// These setters only replace the backing field and raise no change notification, unlike
        /// the selection properties below.
        /// </summary>
        public ObservableCollection<KeyValuePair<int, string>> AppModes
        {
            get { return connectionModes; }
            set { connectionModes = value; }
        }

        public ObservableCollection<KeyValuePair<int, string>> SecondaryModes
        {
            get { return retrievalModes; }
            set { retrievalModes = value; }
        }

        public KeyValuePair<int, string> AppMode
        {
            get { return selectedConnectionMode; }
            set { SetProperty(ref selectedConnectionMode, value, StringTable.Get(-1123291082), null); }
        }

        public KeyValuePair<int, string> SelectedSecondaryMode
        {
            get { return selectedRetrievalMode; }
            set { SetProperty(ref selectedRetrievalMode, value, StringTable.Get(-1123290685), null); }
        }

        public string ModeValue
        {
            get { return mostRecentCount; }
            set { SetProperty(ref mostRecentCount, value, StringTable.Get(-1123290641), null); }
        }

        /// <summary>
        /// A blank or missing stored string gives a fresh MmdcAppConfiguration with its default
        /// values instead of an error.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            string xml = await configurationRepository.GetStringAsync(ConfigurationKey.MmdcAppConfiguration, null);
            if (!string.IsNullOrWhiteSpace(xml)) {
                XmlSerializer serializer = new XmlSerializer(typeof(MmdcAppConfiguration));
                using (TextReader reader = new StringReader(xml)) {
                    configuration = (MmdcAppConfiguration)serializer.Deserialize(reader);
                }
            } else {
                configuration = new MmdcAppConfiguration();
            }

            // AppModes and SecondaryModes are indexed by the stored value, so it must stay
            // within the list built in the constructor (0–1 for connection, 0–2 for retrieval);
            // any other stored value throws here.
            AppMode = AppModes[configuration.ConnectionMode];
            SelectedSecondaryMode = SecondaryModes[configuration.RetrievalMode];
            // The count is shown as text so it can be edited freely; Done converts it back to a
            // number.
            ModeValue = configuration.MostRecentCount.ToString();
        }

        private async void Done()
        {
            ActivityMonitor.Current.NotifyActivity();
            // Done relies on OnAppearing having set configuration first, because it starts as
            // null.
            configuration.ConnectionMode = AppMode.Key;
            configuration.RetrievalMode = SelectedSecondaryMode.Key;
            int count;
            // Text that does not parse falls back to 60: "abc" gives 60, while " 30" gives 30
            // because the default parse accepts leading and trailing spaces, and "-5" gives -5.
            configuration.MostRecentCount = int.TryParse(ModeValue, out count) ? count : 60;
            XmlSerializer serializer = new XmlSerializer(typeof(MmdcAppConfiguration));
            using (var writer = new StringWriter()) {
                serializer.Serialize(writer, configuration);
                await configurationRepository.SaveStringAsync(ConfigurationKey.MmdcAppConfiguration, writer.ToString());
            }

            // The settings are saved on every call, but only the first call while buttons are
            // enabled disables them and dismisses the page, so a repeated tap cannot dismiss
            // twice.
            if (AreButtonsEnabled) {
                AreButtonsEnabled = false;
                Dismiss();
            }
        }
    }
}
