/*
 * Internal message that hands imported form data to receivers together with the form's Guid and
 * the record index id, all fixed at construction.
 */
using System;
using SyroVia.Data.Models;

namespace SyroVia.Messages
{
    class FormDataImportedMessage
    {
        private readonly FormData _formData;
        private readonly Guid _formId;
        private readonly int _recordIndexId;

        /// <summary>
        /// The form id comes first, before the data.
        /// </summary>
        public FormDataImportedMessage(Guid formId, FormData data, int recordIndexId)
        {
            _formId = formId;
            _formData = data;
            _recordIndexId = recordIndexId;
        }

        internal FormData Data => _formData;

        internal Guid FormId => _formId;

        internal int RecordIndexId => _recordIndexId;
    }
}
