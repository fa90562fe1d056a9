namespace SyroVia
{
    /// <summary>
    /// Names used by the form controls: tokens of formula text and links, extraction targets and the
    /// labels read from Kardia PDFs.
    /// </summary>
    internal static partial class Constants
    {
        internal const string NotVisualElement = "The content control must be a View.";

        /// <summary>
        /// A link button caption starting with this is a JSON list of captions.
        /// </summary>
        internal const string LaunchNavigationList = "[";
        internal const string SvgFileExtension = ".svg";

        /// <summary>
        /// Placeholders in a frame's link, replaced by the user's id and the record's server id.
        /// </summary>
        internal const string Contact_ID = "{Contact_ID}";
        internal const string RecordID = "{RecordID}";
        internal const string HttpStart = "http";

        /// <summary>
        /// Labels written in formula text and what they become before parsing: [Form.X] and
        /// [Group.X] read the control X, [Record.X] the record value X, and [Dictionary.X] becomes the
        /// data-source reference [$Dictionary.X], whose value is its own name.
        /// </summary>
        internal const string GroupLabel = "[Group.";
        internal const string ParentControl = "[";
        internal const string FormLabel = "[Form.";
        internal const string ParentForm = "[";
        internal const string DictionaryLabel = "[Dictionary.";
        internal const string DictionaryControl = "[$Dictionary.";
        internal const string RecordLabel = "[Record.";
        internal const string RecordControl = "[";
        internal const string ReferenceDatasourcePrefix = "$";

        /// <summary>
        /// [this] in formula text names the control itself; it is not a dependency.
        /// </summary>
        internal const string Class = "[this]";
        internal const string Reference = "this";

        /// <summary>
        /// Extraction targets are controls whose external id starts with ClaimFormProperty; the
        /// three below receive one cell of the PDF's first page each, the rest its whole text.
        /// </summary>
        internal const string ClaimFormProperty = "CLAIM_";
        internal const string DatePropertyName = "CLAIM_DATE";
        internal const string BookingNumberPropertyName = "CLAIM_BOOKING_NUMBER";
        internal const string TelephonePropertyName = "CLAIM_TELEPHONE";
        internal const string DateText = "Date";
        internal const string BookingNumberText = "Booking number";
        internal const string TelephoneText = "Telephone";
        internal const string Colon = ":";
    }

    internal static class DataConstants
    {
        /// <summary>
        /// Images of a plain check box, ticked and empty.
        /// </summary>
        internal const string OK_CHECKBOX_FILE_NAME = "checkbox_checked.png";
        internal const string EMPTY_CHECKBOX_FILE_NAME = "checkbox_empty.png";
    }

    internal static class AppConstants
    {
        /// <summary>
        /// Separates the parts of an app variable name, e.g. AppQueue-PendingRequests.
        /// </summary>
        internal const string AppSeparator = "-";
    }
}
