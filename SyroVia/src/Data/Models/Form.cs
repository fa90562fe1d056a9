/*
 * Form definition keyed by FormId: its name, active version, multi-track and activity flags,
 * display mode and save options.
 */
using SQLite;
using System;

namespace SyroVia.Data.Models
{
	public class Form
	{
        public int ActiveVersion { get; set; }
        [PrimaryKey]
		public Guid FormId { get; set; }
        public bool IsMultiTrack { get; set; }
        public string Name { get; set; }
        public bool RecordUserActivity { get; set; }

        public FormDataDisplayMode DataDisplayMode { get; set; }

        public FormSaveOptions SaveOptions { get; set; }
    }
}
