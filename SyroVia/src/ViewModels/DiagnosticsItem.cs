/*
 * Holds the header, detail and section text of one diagnostics entry, each property stored through
 * the base class's SetProperty.
 */
using SyroVia.Common;

namespace SyroVia.ViewModels
{
    class DiagnosticsItem : NotifyObject
    {
        /// <summary>
        /// Assigning through the properties means SetProperty runs for all three values during
        /// construction.
        /// </summary>
        public DiagnosticsItem(string header, string detail, string section)
        {
            Header = header;
            Detail = detail;
            Section = section;
        }

        string _Detail;
        public string Detail
        {
            get => _Detail;
            set => SetProperty(ref _Detail, value);
        }

        string _Header;
        public string Header
        {
            get => _Header;
            set => SetProperty(ref _Header, value);
        }

        string _Section;
        public string Section
        {
            get => _Section;
            set => SetProperty(ref _Section, value);
        }
    }
}
