/*
 * Fills registered form targets with values pulled from the text of a PDF's first page. Callers
 * register targets under property names starting with Constants.ClaimFormProperty. Extract then
 * reads the stream once and picks a value for each registered name: the date, booking number and
 * telephone names get the text after their label via GetPDFCellValue, and any other name receives
 * the whole page text. Clear drops every registration, after which CanExtract returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Pdf.Parsing;
using SyroVia.Diagnostics;
using SyroVia.FormControls;

namespace SyroVia.DocumentProcessing
{
    internal class KardiaPdfExtractor : IMediaItemExtractor
    {
        #region "Constructors"

        public KardiaPdfExtractor()
        {
            m_targets = new Dictionary<string, IList<IExtractionTarget>>();
        }
        #endregion

        #region IMediaItemExtractor implementation

        public bool CanExtract(MediaItem mediaItem)
        {
            // False for non-PDF media and also whenever no target has been registered.
            return mediaItem.IsPdf && m_targets.Any();
        }

        public void Clear()
        {
            m_targets.Clear();
        }

        public void Extract(MediaItem mediaItem)
        {
            LogService.Debug($"Extracting data from media with id {mediaItem.FileId}");
            string strPdfContent = GetContent(mediaItem.SourceStream);

            foreach (var kvpExtractionTargets in m_targets)
            {
                string extractedValue = strPdfContent;

                // Only the key is upper-cased, so these matches work only if the constants are
                // themselves upper-case.
                if (kvpExtractionTargets.Key.ToUpperInvariant() == Constants.DatePropertyName)
                {
                    extractedValue = GetPDFCellValue(strPdfContent, Constants.DateText, 2);
                }
                else if(kvpExtractionTargets.Key.ToUpperInvariant() == Constants.BookingNumberPropertyName)
                {
                    extractedValue = GetPDFCellValue(strPdfContent, Constants.BookingNumberText, 2);
                }
                else if(kvpExtractionTargets.Key.ToUpperInvariant() == Constants.TelephonePropertyName)
                {
                    extractedValue = GetPDFCellValue(strPdfContent, Constants.TelephoneText, 2);
                }

                foreach (IExtractionTarget extractor in kvpExtractionTargets.Value)
                {
                    // Updates are not suppressed, so the form hears of each extracted value.
                    extractor.SetValue(extractedValue, suppressUpdates: false);
                }
            }
        }

        /// <summary>
        /// Names that fail IsValidPropertyName are ignored silently. Keys are stored as given in a
        /// case-sensitive dictionary, so names that differ only in case get separate lists, though
        /// both still match the same upper-cased constant in Extract.
        /// </summary>
        public void RegisterExtractionTarget(string propertyName, IExtractionTarget target)
        {
            if(!IsValidPropertyName(propertyName))
            {
                return;
            }

            if (!m_targets.ContainsKey(propertyName))
            {
                m_targets.Add(propertyName, new List<IExtractionTarget>());
            }

            m_targets[propertyName].Add(target);
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Returns an empty string for a null stream or a document with no pages; only page 0 is
        /// read.
        /// </summary>
        private static string GetContent(System.IO.Stream fileStream)
        {
            if (fileStream != null)
            {
                PdfLoadedDocument ldDoc = new PdfLoadedDocument(fileStream);

                if (ldDoc.Pages.Count > 0)
                {
                    return ldDoc.Pages[0].ExtractText();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the text from the end of key through two characters past the lines-th
        /// Constants.Colon after it, then removes every Colon. For example, a key ending at index
        /// 10 with colons at 10 and 20 gives Substring(10, 12), covering indices 10 to 21. The
        /// result is empty if the content or key is empty, the key is missing, or too few colons
        /// follow.
        /// </summary>
        private static string GetPDFCellValue(string strPdfContent, string key, int lines)
        {
            string retval = string.Empty;

            if (!string.IsNullOrEmpty(strPdfContent) && !string.IsNullOrEmpty(key))
            {
                int date_pos = strPdfContent.IndexOf(key, StringComparison.OrdinalIgnoreCase);

                if (date_pos >= 0)
                {
                    date_pos += key.Length;
                    int colon_pos = date_pos;
                    for (int ii = 0; ii < lines; ++ii)
                    {
                        colon_pos = strPdfContent.IndexOf(Constants.Colon, colon_pos, StringComparison.OrdinalIgnoreCase);
                        if (colon_pos < 0)
                        {
                            return retval;
                        }
                        // Skips past the colon and one more character before searching again,
                        // without going beyond the end of the content.
                        colon_pos = Math.Min(colon_pos + 2, strPdfContent.Length);
                    }

                    retval = strPdfContent.Substring(date_pos, colon_pos - date_pos);

                    retval = retval.Replace(Constants.Colon, string.Empty);
                }
            }

            return retval;
        }

        private bool IsValidPropertyName(string propertyName)
        {
            return !string.IsNullOrWhiteSpace(propertyName) && propertyName.StartsWith(Constants.ClaimFormProperty,StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region Member Variables

        private readonly IDictionary<string, IList<IExtractionTarget>> m_targets;
        #endregion
    }
}
