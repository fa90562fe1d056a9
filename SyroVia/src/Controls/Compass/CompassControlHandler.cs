using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Compass;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.FormControls.Media;

namespace SyroVia.Controls.Compass
{
    /// <summary>
    /// Handles the data management within the Compass control.
    /// </summary>
    internal class CompassControlHandler
    {
        /// <summary>
        /// Provides access to the current state of the containing Form.
        /// (Used by the control to obtain the current state of the control fields.)
        /// </summary>
        private readonly IControlStateProvider _csp;
        /// <summary>
        /// Provides access to the containing Form.
        /// (Used by the control to set fields within the containing form.)
        /// </summary>
        private readonly IControlValueSetter _cvs;
        /// <summary>
        /// Handles the retrieval and storage of media.
        /// </summary>
        private readonly MediaController _mc;

        const string ctlCompassComplicationsHeader = "108000000657";
        const string ctlCompassComplicationList = "108000000524";
        const string ctlCompassDepartmentTextCode = "108000000534";

        /// <summary>
        /// Initializes a new instance of the <see cref="CompassControlHandler"/> class.
        /// </summary>
        /// <param name="state">Provides access to the current state of the containing Form.</param>
        /// <param name="valueSet">Provides access to the containing Form.</param>
        public CompassControlHandler(IControlStateProvider state, IControlValueSetter valueSet)
        {
            _csp = state;
            _cvs = valueSet;
            _mc = new MediaController();
        }

        /// <summary>
        /// Regenerates the Compass risk report using the field values found within the form.
        /// </summary>
        /// <param name="fieldName">Name of the field controlled by the CompassControl.</param>
        /// <returns>The generated media item; on error, <c>null</c> is returned.</returns>
        public async Task<MediaItem> GenerateReportAsync(string fieldName)
        {
            try
            {
                // The lookup uses Root scope, so the report is always attached to the root-level
                // control state for this field name.
                var controlState = _csp.GetControlState(fieldName, ControlScope.Root);
                // Old risk values and any earlier error message are cleared first, so a failed run
                // never leaves stale risks on screen next to a new error.
                ClearComplicationRisks();
                // Earlier media is dropped before the new report is built; if generation fails,
                // the control is left with no attached report.
                controlState.MediaItems.Clear();
                // Only fields whose names start with the Compass input prefix are kept, with the
                // prefix removed, so the builder looks up bare field codes. Name matching is
                // case-insensitive; two fields that differ only in case would make ToDictionary
                // throw.
                var fieldValues =
                     _csp.ControlStates.Where(
                         s => s.ControlName.StartsWith(CompassInputs.cßInputs, StringComparison.OrdinalIgnoreCase))
                             .ToDictionary(key => key.ControlName.Substring(CompassInputs.cßInputs.Length),
                                           val => val.ValueString, StringComparer.OrdinalIgnoreCase);
                // obtain the form data needed for the report and check it
                var model = new CompassModelBuilder().ValidateDataAndCreateModel(fieldValues);
                // The engine works out all risks and complication codes from the validated model,
                // and both the PDF and the displayed fields read them.
                var engine = new CompassAlgorithm(model);
                // create the pdf
                using (var stream = CreateReport(model, engine))
                {
                    // Risks are shown only after the PDF has been created, so a PDF failure leaves
                    // the risk fields empty.
                    ShowComplicationRisks(engine);
                    // store the pdf therein
                    var rawMediaItem = await _mc.StoreMediaItemAsync(Controls.Constants.ReportFileName, stream, false, Xamarin.Forms.Size.Zero, 0, null);
                    // The stored item is added to the control state so the form keeps the report
                    // with this field.
                    controlState.MediaItems.Add(rawMediaItem);
                    return rawMediaItem;
                }
            }
            catch (CompassValidationException ex)
            {
                // Validation messages are written straight into the error field, so they must be
                // text a user can read.
                LogService.Error(CompassInputs.cscValidationError, ex);
                ShowComplicationRisksError(ex.Message);
            }
            catch (IOException iox)
            {
                // IO failures get a fixed message, not the exception text.
                LogService.Error(CompassInputs.cscInputOutputError, iox);
                ShowComplicationRisksError(CompassInputs.cscErrorInput);
            }
            catch (ApplicationException apx)
            {
                LogService.Error(CompassInputs.cscApplicationException, apx);
                ShowComplicationRisksError(CompassInputs.cscApplicationError);
            }
            // Reached only after one of the handled exceptions; any other exception type passes
            // out to the caller.
            return null;
        }

        /// <summary>
        /// Both values go through the same format string, one into the header field and one into
        /// the list field.
        /// </summary>
        private void ShowComplicationRisks(CompassAlgorithm engine)
        {
            _cvs.SetValue(ctlCompassComplicationsHeader,
                ControlScope.Root,
                string.Format(CompassInputs.cscManualControlFmt, engine.ComplicationRisk));
            _cvs.SetValue(ctlCompassComplicationList,
                ControlScope.Root,
                string.Format(CompassInputs.cscManualControlFmt, engine.FatalityRisk));
        }

        /// <summary>
        /// Null is written to clear each field, not an empty string.
        /// </summary>
        private void ClearComplicationRisks()
        {
            _cvs.SetValue(ctlCompassComplicationsHeader, ControlScope.Root, null);
            _cvs.SetValue(ctlCompassComplicationList, ControlScope.Root, null);
            ShowComplicationRisksError(null);
        }

        /// <summary>
        /// The error shares one field for both showing and clearing; null clears it.
        /// </summary>
        private void ShowComplicationRisksError(string error)
        {
            _cvs.SetValue(ctlCompassDepartmentTextCode, ControlScope.Root, error);
        }

        /// <summary>
        /// The caller owns the returned stream and disposes of it once the media item has been
        /// stored.
        /// </summary>
        private static Stream CreateReport(CompassModel model, CompassAlgorithm engine)
        {
            var generator = new CompassPdfGenerator(model,
                                                    engine.GeneralComplicationsCodes,
                                                    engine.SpecificComplicationsCodes,
                                                    engine.LateComplicationsCodes,
                                                    engine.ComplicationRisk,
                                                    engine.FatalityRisk,
                                                    engine.LOSEstimate);
            var stream = generator.CreatePdf();
            return stream;
        }
    }
}
