/*
 * Saves an error report as an outgoing protobuf entry. When a log is requested, the current log
 * entries are first written as UTF-8 lines into a stored file, and that file's ID goes into the
 * report. Save catches any exception, logs it and returns false.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Google.Protobuf;
using Dalrinor.Protobuf;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Diagnostics;
using SyroVia.IO;
using SyroVia.Data.Models;

namespace SyroVia.Data.Repositories
{
    internal class ErrorReportRepository : RepositoryBase
    {
        private readonly FileRepository _FileRepository;
        private readonly string _StorageDirectory;

        public ErrorReportRepository() : base()
        {
            _FileRepository = new FileRepository();
            // The directory is read once per repository from the platform file-system service, and
            // each log file is stored there.
            _StorageDirectory = DependencyService.Get<IFileSystemService>().GetTemporaryStorageDirectory();
        }

        internal async Task<bool> Save(ErrorReport error, bool isSystemReport, bool includeLog)
        {
            try
            {
                // Without a log, the ID stays empty, so FileID is built from an empty string.
                var logID = string.Empty;
                var filesToKeep = default(string[]);

                if (includeLog)
                {
                    logID = await GetLogAsync().ConfigureAwait(false);
                    // Without a log, filesToKeep stays null when it is passed to the writer.
                    filesToKeep = new[] { logID };
                }

                var report = new XErrorReport()
                {
                    AdditionalContext = error.AdditionalContext.ToProtobuf(),
                    ErrorMessage = error.ErrorMessage.ToProtobuf(),
                    FileID = logID.ToProtobuf(),
                    IsSystemReport = isSystemReport,
                    Timestamp = error.Timestamp.Ticks
                };

                // The entry name is built from the error-report packet type, the Insert action and
                // the timestamp ticks as text.
                OutgoingDataWriter.WriteData(new[] { new Tuple<IMessage, string>(report, OutgoingDataWriter.GetEntryName(XPacketType.PtErrorReport, XAction.Insert, report.Timestamp.ToString())) }, filesToKeep, true);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Exception in ErrorReportRepository.Save - Unable to save error report", ex);
            }

            return false;
        }

        private async Task<string> GetLogAsync()
        {
            var log = await LogService.GetLogAsync().ConfigureAwait(false);

            using (var ms = new MemoryStream())
            using (var sw = new StreamWriter(ms, System.Text.Encoding.UTF8))
            {
                foreach (var entry in log)
                {
                    await sw.WriteLineAsync(entry).ConfigureAwait(false);
                }
                // The flush pushes the writer's buffered text into the memory stream before the
                // stream is rewound and read.
                await sw.FlushAsync().ConfigureAwait(false);

                // Rewinding makes StoreFileAsync read from the first byte rather than from the end
                // of the written data.
                ms.Seek(0, SeekOrigin.Begin);
                var id = await _FileRepository.StoreFileAsync(ms, Constants.LogFileName, _StorageDirectory, Database.KeyOrFallback, false).ConfigureAwait(false);
                return id;
            }
        }
    }
}
