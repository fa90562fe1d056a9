using System.Collections.Generic;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// A group of menu entries under one header; an empty header shows as a thin spacer row.
    /// </summary>
    public class MenuSection : List<MenuItem>
    {
        public MenuSection(string header, IEnumerable<MenuItem> items)
            : base(items)
        {
            Header = header;
        }

        public string Header { get; }
    }
}
