using SyroVia.Compass;

namespace SyroVia.Controls.Compass
{
    /// <summary>
    /// Names and messages of the COMPASS risk report: the prefix of the form fields it reads, the
    /// workbook row of risk bands, the separators of the mapping fields and the logged messages.
    /// </summary>
    internal static class CompassInputs
    {
        /// <summary>
        /// Form fields whose names start with this prefix are the report's inputs; the rest of the
        /// name is the field code, e.g. "Compass_108000000555".
        /// </summary>
        internal const string cßInputs = "Compass_";

        /// <summary>
        /// The row every workbook starts with: the death risks of its bands. Its key is hidden, like
        /// every workbook key.
        /// </summary>
        internal static readonly string cscSheetRiskHeaders = StringTable.Get(1898857555);

        internal const string cscLogoPath = "LogoPath";
        internal const string cscDefaultLogoPath = "compass.png";

        /// <summary>
        /// Mapping fields hold entries such as "PROC22=Hip replacement;PROC23=Knee replacement".
        /// </summary>
        internal const string strCompassKeywordSeparatorArray = ";\r\n";
        internal const string strCompassProcWordSeparatorArray = "=";
        internal const string cstrCompassProc = "PROC";

        /// <summary>
        /// Both risks are percentages.
        /// </summary>
        internal const string cscManualControlFmt = "{0:0.##}%";

        internal const string cscInputProcedure = "The procedure is not a COMPASS procedure.";
        internal const string cscErrorInput = "The COMPASS report could not be read or written.";
        internal const string cscApplicationError = "The COMPASS report could not be created.";

        internal const string cscValidationError = "COMPASS input is not valid";
        internal const string cscInputOutputError = "COMPASS report input/output failed";
        internal const string cscApplicationException = "COMPASS report failed";
        internal const string cscInputInvalidDate = "COMPASS date is not valid: ";
        internal const string cscInputIncompleteData = "COMPASS score is not a number: ";
        internal const string cscInputInvalidInt = "COMPASS number is not valid: ";
        internal const string cstrCompassErrorCompassInvalidMappings = "COMPASS mappings are not valid: ";
    }
}
