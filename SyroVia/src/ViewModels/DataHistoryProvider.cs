/*
 * Supplies history to chart and form consumers from two sources. One source is stored form
 * records, fetched per external form id and cached. The other is JSON attachment files, parsed
 * into series per chart and cached by file and series layout. Loads run on background tasks, and
 * every SetHistoryItems call is made through the main thread. Messaging-center imports keep things
 * current: an imported record joins the cached list and is pushed to listening consumers and may
 * trigger chart reloads, while an imported file completes any chart load that was waiting for it.
 * The instance must be disposed to cancel loads and end its subscriptions.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.FormControls.Charts;
using SyroVia.Messages;
using Dalrinor.Protobuf;
using Xamarin.Forms;

namespace SyroVia.ViewModels
{
    internal class DataHistoryProvider : IDisposable
    {
        /// <summary>
        /// Cancels the previous LoadFormDataIntoConsumers run when a new one starts; replaced on
        /// every call.
        /// </summary>
        private CancellationTokenSource _cachedDataCancellationTokenSource;
        /// <summary>
        /// Shared by the chart reloads in UpdateChartConsumers and UpdateAttachmentDataInConsumers;
        /// each of those cancels the token handed out by the previous one.
        /// </summary>
        private CancellationTokenSource _cachedAttachmentCancellationTokenSource;
        /// <summary>
        /// Form id from the latest load call; UpdateChartConsumers only reacts to imports of this
        /// form.
        /// </summary>
        private Guid _parentDataFormId;

        /// <summary>
        /// Passed to the form data repository and compared with each imported message's
        /// RecordIndexId, so messages for other records are ignored.
        /// </summary>
        private readonly int _formIndexIdOfRecord;

        private readonly FileRepository _fileRepository = new FileRepository();
        /// <summary>
        /// Form records per form id, filled lazily by GetFormData and extended in place by imported
        /// records; these same list instances are handed to listening consumers. Clear empties it.
        /// </summary>
        private readonly IDictionary<Guid, IList<FormData>> _cachedFormData = new ConcurrentDictionary<Guid, IList<FormData>>();
        /// <summary>
        /// Keyed by file id and the chart's series sources. An entry is never replaced once stored, so a changed file with the
        /// same id keeps serving the first parsed series.
        /// </summary>
        private readonly IDictionary<string, IReadOnlyList<SeriesHistory>> _cachedChartValueHistoriesFromFileIds = new ConcurrentDictionary<string, IReadOnlyList<SeriesHistory>>();
        /// <summary>
        /// One source per attachment load started outside the chart-reload path, kept only so
        /// Dispose can cancel them all.
        /// </summary>
        private readonly ConcurrentBag<CancellationTokenSource> _cancellationTokenSources = new ConcurrentBag<CancellationTokenSource>();
        /// <summary>
        /// Charts registered through LoadAttachmentDataIntoConsumers, with the consumer and config
        /// to refresh when their source data changes.
        /// </summary>
        private readonly IDictionary<BaseChartControlDependency, AttachmentDataLoaderContext> _dependentCharts = new ConcurrentDictionary<BaseChartControlDependency, AttachmentDataLoaderContext>();
        /// <summary>
        /// Chart loads waiting for a file that is not yet present, keyed by file id; OnFileImported
        /// runs and removes them. There is one entry per file id, so a later chart replaces an
        /// earlier one.
        /// </summary>
        private readonly IDictionary<string, AttachmentDataLoaderContext> _newAttachmentAttachmentDataLoaders = new ConcurrentDictionary<string, AttachmentDataLoaderContext>();
        /// <summary>
        /// Consumers that asked to listen for updates, keyed by each external form id they read
        /// from.
        /// </summary>
        private readonly IDictionary<Guid, IList<IDataHistoryConsumer>> _externalFormIdConsumers = new ConcurrentDictionary<Guid, IList<IDataHistoryConsumer>>();

        /// <summary>
        /// Subscribing with this instance as subscriber ties both callbacks to it until Dispose
        /// unsubscribes.
        /// </summary>
        public DataHistoryProvider(int formIndexIdOfRecord)
        {
            _formIndexIdOfRecord = formIndexIdOfRecord;
            MessagingCenter.Subscribe<FileImportedMessage>(this, nameof(FileImportedMessage), OnFileImported);
            MessagingCenter.Subscribe<FormDataImportedMessage>(this, nameof(FormDataImportedMessage), OnFormDataImported);
        }

        /// <summary>
        /// Only the form record cache is dropped; parsed chart series stay cached.
        /// </summary>
        internal void Clear()
        {
            _cachedFormData.Clear();
        }

        /// <summary>
        /// A chart registered with isNewAttachment joins _dependentCharts for later refresh, and
        /// registering the same dependency twice throws ArgumentException from
        /// ConcurrentDictionary's IDictionary.Add. Without a file id the consumer is told directly,
        /// on the calling thread, that there is no history.
        /// </summary>
        internal void LoadAttachmentDataIntoConsumers(Guid formId, BaseChartControlDependency chartControlDependency, string fileId, IDataHistoryConsumer consumer, XChartConfig config, bool isNewAttachment)
        {
            if (consumer == null)
                return;

            _parentDataFormId = formId;

            if (isNewAttachment)
                _dependentCharts.Add(chartControlDependency, new AttachmentDataLoaderContext { Consumer = consumer, Config = config });

            if (fileId.HasContent())
            {
                var cts = new CancellationTokenSource();
                _cancellationTokenSources.Add(cts);

                var cancellationToken = cts.Token;
                // The load runs off the calling thread; its token source sits in the bag so
                // Dispose can stop it.
                Task.Run(() => LoadAndUpdateObservableCollection(fileId, consumer, config, false, cancellationToken), cancellationToken);
            }
            else
                consumer.SetNoHistoryItems();
        }

        /// <summary>
        /// The earlier run is cancelled first, so even a call with no consumers stops stale results
        /// from arriving. Consumers are then served one after another on a single background task.
        /// </summary>
        internal void LoadFormDataIntoConsumers(Guid formId, DateTime? latestCreateDateUtc, ICollection<IDataHistoryConsumer> consumers)
        {
            _cachedDataCancellationTokenSource?.Cancel();
            _cachedDataCancellationTokenSource = null;

            if (consumers == null || !consumers.Any())
                return;

            _parentDataFormId = formId;

            _cachedDataCancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _cachedDataCancellationTokenSource.Token;
            Task.Run(async () =>
            {
                foreach (var consumer in consumers)
                {
                    var externalFormIds = consumer.GetExternalDataSourcesFormIds(formId);
                    if (consumer.ListenForUpdates)
                    {
                        // The first consumer for a form creates the list; later ones are appended
                        // to the existing list. Registration is keyed by the external form ids the
                        // data comes from.
                        foreach (var externalFormId in externalFormIds)
                        {
                            if (!_externalFormIdConsumers.TryGetValue(externalFormId, out var formConsumers))
                                _externalFormIdConsumers[externalFormId] = new List<IDataHistoryConsumer> {consumer};
                            formConsumers?.Add(consumer);
                        }
                    }

                    // Merges the records of all external forms of this consumer, reading from
                    // cache where possible; a cancellation here throws and ends the whole task, so
                    // later consumers get nothing.
                    var formData = await GetFormData(externalFormIds, _formIndexIdOfRecord, cancellationToken);

                    // With latestCreateDateUtc at 10:00, records edited at 09:00 or with the
                    // default edit date are kept, and one edited at 11:00 is dropped.
                    if (latestCreateDateUtc.HasValue)
                        formData = formData.Where(_ => _.LastEditDate == default || _.LastEditDate <= latestCreateDateUtc).ToList();

                    ThreadHelper.RunOnMainThread(() => consumer.SetHistoryItems(formData));
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Returns a new list that concatenates the records of each form id in order; cached lists
        /// are copied in, not returned. A form that cannot be loaded is skipped and not cached, so
        /// it is tried again on the next call.
        /// </summary>
        private async Task<IList<FormData>> GetFormData(IEnumerable<Guid> formIds, int formIndexIdOfRecord, CancellationToken cancellationToken)
        {
            var formData = new List<FormData>();
            var formRepo = new FormRepository();
            var formDataRepo = new FormDataRepository();
            foreach (var formId in formIds)
            {
                IList<FormData> formDataRecords;
                if (!_cachedFormData.TryGetValue(formId, out formDataRecords))
                {
                    var form = await formRepo.LoadAsync(formId);
                    // Checking after each await stops the work once a newer request has cancelled
                    // this one; the exception propagates to the caller's task.
                    cancellationToken.ThrowIfCancellationRequested();

                    if (form == null)
                        continue;

                    var dataForForm = await formDataRepo.ListAsync(form, formIndexIdOfRecord);
                    formDataRecords = dataForForm.ToList();
                    cancellationToken.ThrowIfCancellationRequested();
                    // Cached only after a complete, uncancelled fetch.
                    _cachedFormData[formId] = formDataRecords;
                }

                if (formDataRecords != null)
                    formData.AddRange(formDataRecords);
            }

            return formData;
        }

        /// <summary>
        /// Returns null when the file is missing, has no stream or is not valid JSON; only
        /// JsonException is caught, and other errors propagate. The file must hold a JSON array of
        /// objects, one per row.
        /// </summary>
        private IReadOnlyList<SeriesHistory> LoadAttachmentValueHistoryFromFile(string fileId, XChartConfig config, bool isNewAttachment)
        {
            if (!_fileRepository.Exists(fileId, true))
                return null;

            try
            {
                var stream = _fileRepository.GetFileStream(fileId, isNewAttachment);

                if (stream == null)
                    return null;

                // Disposing the reader also closes the stream.
                using (var reader = new StreamReader(stream))
                    return GetValueHistoryFromJson(JsonConvert.DeserializeObject<IList<JObject>>(reader.ReadToEnd()), config);
            }
            catch (JsonException e)
            {
                LogService.Error($"{nameof(LoadAttachmentValueHistoryFromFile)} error " + fileId + " not is valid data file", e);
                return null;
            }
        }

        /// <summary>
        /// This is used to create history for both exisitng form data histories and new selections of data.
        /// Basically same logic but two different input data sources.
        /// </summary>
        /// <param name="rawData">Read only, collection of each row (of form field values) as a JSON deserialized Object</param>
        /// <param name="config">Details for how to interpret the raw <paramref name="rawData"/></param>
        /// <returns>Read only collection of Series - where each item is a series with a Data Series of data points for that series</returns>
        public static IReadOnlyList<SeriesHistory> GetValueHistoryFromJson(IEnumerable<JObject> rawData, XChartConfig config)
        {
            // OrderedDictionary keeps series in first-seen order. The final sort by series name
            // decides the returned order.
            var valueHistories = new OrderedDictionary();
            // For a series with SourceX "time" and SourceY "temp", rows {time:1,temp:20} and
            // {time:2} give one series "temp" holding the single point (1, 20), because the second
            // row has no y value.
            foreach (var valueDict in rawData)
            {
                foreach (var series in config.Series)
                {
                    JToken seriesX;
                    // The x column is matched ignoring case, while the y lookup below uses the
                    // exact name.
                    if (!valueDict.TryGetValue(series.SourceX, StringComparison.OrdinalIgnoreCase, out seriesX))
                        continue;

                    // A missing y property yields null, and the row is skipped for this series.
                    var yValue = (double?) valueDict[series.SourceY];
                    if (!yValue.HasValue)
                        continue;

                    DataPoint dataPoint;
                    // Date-typed x tokens produce time points; any other token is read as a
                    // number.
                    if (seriesX.Type == JTokenType.Date)
                        dataPoint = new DateTimeDataPoint(seriesX.Value<DateTime>(), yValue.Value);
                    else
                        dataPoint = new NumericalDataPoint(seriesX.Value<double>(), yValue.Value);

                    // Points are grouped by SourceY alone, so two series sharing a y column but
                    // using different x columns merge into one list.
                    if (!valueHistories.Contains(series.SourceY))
                        valueHistories.Add(series.SourceY, new List<DataPoint>());

                    ((IList<DataPoint>) valueHistories[series.SourceY]).Add(dataPoint);
                }
            }

            return valueHistories.Cast<DictionaryEntry>().Select(_ => new SeriesHistory { SeriesName = _.Key.ToString(), DataPoints = ((List<DataPoint>) _.Value).AsReadOnly() }).OrderBy(_ => _.SeriesName).ToList().AsReadOnly();
        }

        /// <summary>
        /// Runs synchronously on the sender's thread, unlike the Task.Run loads elsewhere; the
        /// pending entry is removed only after the load returns.
        /// </summary>
        private void OnFileImported(FileImportedMessage msg)
        {
            AttachmentDataLoaderContext attachmentDataLoader;
            if (!_newAttachmentAttachmentDataLoaders.TryGetValue(msg.FileId, out attachmentDataLoader))
                return;
            var cts = new CancellationTokenSource();
            _cancellationTokenSources.Add(cts);
            var cancellationToken = cts.Token;
            LoadAndUpdateObservableCollection(msg.FileId, attachmentDataLoader.Consumer, attachmentDataLoader.Config, false, cancellationToken);
            _newAttachmentAttachmentDataLoaders.Remove(msg.FileId);
        }

        private void OnFormDataImported(FormDataImportedMessage msg)
        {
            if (msg.RecordIndexId != _formIndexIdOfRecord)
                return;
            UpdateFormDataInConsumers(msg);
            UpdateChartConsumers(msg);
        }

        /// <summary>
        /// Serves from the cache when an entry exists; otherwise parses the file and caches the
        /// result. When parsing yields null the consumer is not notified at all.
        /// </summary>
        private void LoadAndUpdateObservableCollection(string fileId, IDataHistoryConsumer consumer, XChartConfig config, bool isNewAttachment, CancellationToken cancellationToken)
        {
            IReadOnlyList<SeriesHistory> valueHistories;
            var cacheKey = GetChartCacheKey(fileId, config);
            if (_cachedChartValueHistoriesFromFileIds.TryGetValue(cacheKey, out valueHistories))
            {
                LogService.Debug("Using cache for history " + fileId + " and firing history data update through main thread messaging");
                ThreadHelper.RunOnMainThread(() => consumer.SetHistoryItems(valueHistories));
                return;
            }

            valueHistories = LoadAttachmentValueHistoryFromFile(fileId, config, isNewAttachment);
            if (valueHistories == null)
                return;

            LogService.Debug("Valid history from " + fileId + ", cache for this history fileId, and fire history data update through main thread messaging");
            _cachedChartValueHistoriesFromFileIds[cacheKey] = valueHistories;
            ThreadHelper.RunOnMainThread(() => consumer.SetHistoryItems(valueHistories));
        }

        /// <summary>
        /// File "f1" with series (t, temp) and (t, hum) gives "f1|t&gt;temp|t&gt;hum"; listing the
        /// series in another order gives a different key.
        /// </summary>
        private static string GetChartCacheKey(string fileId, XChartConfig config)
        {
            return fileId + "|" + string.Join("|", config.Series.Select(_ => _.SourceX + ">" + _.SourceY));
        }

        /// <summary>
        /// Uses the cached list for the form, creating it with the imported record if absent; the
        /// record is added only when List.Contains, and so the type's Equals, does not find it
        /// already. Listeners of that form get the whole live list, not a copy.
        /// </summary>
        private void UpdateFormDataInConsumers(FormDataImportedMessage msg)
        {
            IList<FormData> formData;
            if (!_cachedFormData.TryGetValue(msg.FormId, out formData))
            {
                formData = new List<FormData> {msg.Data};
                _cachedFormData[msg.FormId] = formData;
            }

            if (formData != null && !formData.Contains(msg.Data))
                formData.Add(msg.Data);

            IList<IDataHistoryConsumer> consumers;
            if (_externalFormIdConsumers.TryGetValue(msg.FormId, out consumers))
            {
                ThreadHelper.RunOnMainThread(() =>
                {
                    foreach (var consumer in consumers)
                        consumer.SetHistoryItems(formData);
                });
            }
        }

        /// <summary>
        /// Reacts only to imports of the form last loaded; a chart reload still running from an
        /// earlier trigger is cancelled even when no chart is registered.
        /// </summary>
        private void UpdateChartConsumers(FormDataImportedMessage msg)
        {
            if (_parentDataFormId != msg.FormId)
                return;

            _cachedAttachmentCancellationTokenSource?.Cancel();

            if (!_dependentCharts.Any())
                return;

            _cachedAttachmentCancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _cachedAttachmentCancellationTokenSource.Token;
            foreach (var pair in _dependentCharts)
            {
                // Only the first file of the first control the chart depends on is used.
                var attachmentData = msg.Data.DataProto.Controls.FirstOrDefault(_ => pair.Key.IsDependentOn(_.ControlID))?.Files.FirstOrDefault()?.FileID;
                // Charts with no file in the imported record keep their current data.
                if (attachmentData.IsNullOrWhiteSpace())
                    continue;

                // A file already present is parsed now; otherwise the chart waits in the pending
                // map until OnFileImported fires for that id.
                if (_fileRepository.Exists(attachmentData, false))
                    Task.Run(() => LoadAndUpdateObservableCollection(attachmentData, pair.Value.Consumer, pair.Value.Config, false, cancellationToken));
                else
                    _newAttachmentAttachmentDataLoaders[attachmentData] = pair.Value;
            }
        }

        /// <summary>
        /// Refreshes only charts that depend on the given field index or row id, loading the same
        /// file for each; the token is cancelled and replaced as in UpdateChartConsumers.
        /// </summary>
        internal void UpdateAttachmentDataInConsumers(int formFieldIndexId, string fileId, string rowDbId)
        {
            _cachedAttachmentCancellationTokenSource?.Cancel();

            if (!_dependentCharts.Any())
                return;

            _cachedAttachmentCancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = _cachedAttachmentCancellationTokenSource.Token;
            var dependentCharts = _dependentCharts.Where(_ => _.Key.IsDependentOn(formFieldIndexId) || _.Key.IsDependentOn(rowDbId));
            foreach (var pair in dependentCharts)
            {
                if (_fileRepository.Exists(fileId, true))
                    Task.Run(() => LoadAndUpdateObservableCollection(fileId, pair.Value.Consumer, pair.Value.Config, true, cancellationToken));
                else
                    _newAttachmentAttachmentDataLoaders[fileId] = pair.Value;
            }
        }

        /// <summary>
        /// Cancels the form load and every bagged attachment load, ends the subscriptions and drops
        /// the registrations; the form and chart caches are left as they are.
        /// </summary>
        public void Dispose()
        {
            _cachedDataCancellationTokenSource?.Cancel();
            _cachedDataCancellationTokenSource = null;

            while (_cancellationTokenSources.TryTake(out var cancellationTokenSource))
                cancellationTokenSource.Cancel();

            MessagingCenter.Unsubscribe<FileImportedMessage>(this, nameof(FileImportedMessage));
            MessagingCenter.Unsubscribe<FormDataImportedMessage>(this, nameof(FormDataImportedMessage));

            _dependentCharts.Clear();
            _newAttachmentAttachmentDataLoaders.Clear();
            _externalFormIdConsumers.Clear();
        }

        /// <summary>
        /// Pairs a consumer with the chart config used to parse its file.
        /// </summary>
        private sealed class AttachmentDataLoaderContext
        {
            public IDataHistoryConsumer Consumer { get; set; }

            public XChartConfig Config { get; set; }
        }
    }
}
