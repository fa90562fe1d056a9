/*
 * Shows a PDF passed in as a MediaItem argument in a dialog. SetArgumentsAsync hands the item to
 * LoadMedia, which works on a background task. A file whose name ends in "sexa" is read as a zip
 * archive, and its first entry ending in "pdf" is unpacked into memory; any other file is checked
 * with PdfLoader and then used as it is. The result appears through PdfStream with change
 * notification, and problems raise alerts on the main thread. DoneCommand records the dismissal as
 * user activity, then closes the dialog.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Syncfusion.Compression.Zip;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.FormControls;
using SyroVia.Localisation;

namespace SyroVia.ViewModels
{
    internal class PdfViewModel : DialogViewModelBase, IDisposable
    {
        /// <summary>
        /// Stays null until LoadMedia finishes, and stays null if no PDF entry is found or
        /// validation fails.
        /// </summary>
        private Stream _pdfStream;
        private bool _isDisposed;
        private readonly ICommand _doneCommand;
        private readonly object _syncRoot = new object();

        public PdfViewModel()
        {
            _doneCommand = new Command(Done);
        }

        public ICommand DoneCommand => _doneCommand;

        public Stream PdfStream
        {
            get => _pdfStream;
            set => SetProperty(ref _pdfStream, value);
        }

        public override Task SetArgumentsAsync(System.Collections.Generic.IDictionary<string, object> arguments)
        {
            if (arguments != null)
            {
                // Without a MediaItem under this key, the view stays empty, but the base
                // implementation still runs.
                if (arguments.ContainsKey(ArgumentNames.MediaItem))
                {
                    if (arguments[ArgumentNames.MediaItem] is MediaItem mediaItem)
                    {
                        LoadMedia(mediaItem);
                    }
                }
            }
            return base.SetArgumentsAsync(arguments);
        }

        private void Done()
        {
            ActivityMonitor.Current.NotifyActivity(UserActivityType.PdfViewDismissed);
            Dismiss();
        }

        private void LoadMedia(MediaItem mediaItem)
        {
            // Not awaited, so SetArgumentsAsync returns before the PDF is ready; the viewer picks
            // it up from the PdfStream change notification, which is raised from the pool thread.
            Task.Run(() =>
            {
                Stream stream = mediaItem.SourceStream;
                // An ordinal, case-sensitive check on the last four characters: "report.sexa"
                // takes the zip branch, while "report.SEXA" is validated as a plain PDF.
                if ("sexa" == mediaItem.Filename.Substring(mediaItem.Filename.Length - 4))
                {
                    ZipArchive zipFile = new ZipArchive(stream, ZipArchiveMode.Read);
                    if (null != zipFile)
                    {
                        using (zipFile)
                        {
                            bool foundPdf = false;
                            ZipArchiveItem currentItem;
                            // Entries are scanned in archive order and the first match wins: with
                            // "a.txt", "b.pdf" and "c.pdf", only b.pdf is shown.
                            for (int i = 0; i < zipFile.Items.Count; ++i)
                            {
                                currentItem = zipFile.Items[i];
                                if ("pdf" == currentItem.Name.Substring(currentItem.Name.Length - 3))
                                {
                                    foundPdf = true;
                                    // The entry is fully decompressed into a memory stream, so it
                                    // stays readable and seekable after the using block disposes
                                    // the archive; this branch skips ValidatePDF.
                                    var contentStream = new MemoryStream(currentItem.GetUncompressedBytes());
                                    PdfStream = contentStream;
                                    break;
                                }
                            }

                            if (!foundPdf)
                            {
                                // The alert is sent to the main thread because this code runs on a
                                // pool thread.
                                ThreadHelper.RunOnMainThread(() => DialogService.DisplayAlert(string.Empty, "Could not find pdf file in container.", AppResources.OK));
                            }
                        }
                    }
                }
                else
                {
                    if (ValidatePDF(stream))
                    {
                        PdfStream = stream;
                    }
                }
            });

        }

        private bool ValidatePDF(Stream pdfStream)
        {
            // The result stays false unless PdfLoader.Open returns without throwing; the opened
            // document is not kept, and each catch shows the same alert.
            var isValid = false;
            try
            {
                // Rewinds before parsing, which requires a seekable stream; the same stream is
                // later handed to the viewer.
                pdfStream.Position = 0;
                PdfLoader.Open(pdfStream);
                isValid = true;

            }
            catch (PdfDocumentException)
            {
                ThreadHelper.RunOnMainThread(() => DialogService.DisplayAlert(string.Empty, "PdfReadFileExternal", AppResources.OK));
            }
            catch (PdfException)
            {
                ThreadHelper.RunOnMainThread(() => DialogService.DisplayAlert(string.Empty, "PdfReadFileExternal", AppResources.OK));
            }
            catch (Exception)
            {
                ThreadHelper.RunOnMainThread(() => DialogService.DisplayAlert(string.Empty, "PdfReadFileExternal", AppResources.OK));
            }
            return isValid;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                _isDisposed = true;
            }
        }

        internal static class ArgumentNames
        {
            /// <summary>
            /// The key callers use to pass the MediaItem in the arguments dictionary.
            /// </summary>
            internal const string MediaItem = "MediaItem";
        }
    }
}
