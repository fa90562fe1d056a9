/*
 * Immutable message carrying a form key, a force-refresh flag and a record index id, fixed in the
 * constructor and exposed only through read-only properties.
 */
using System;

namespace SyroVia.Messages
{
    public class ChangeWorkflowMessage
    {
        private readonly Guid _formKey;
        private readonly bool _forceRefresh;
        private readonly int _recordIndexId;

        public ChangeWorkflowMessage(Guid formKey, bool forceRefresh, int recordIndexId)
        {
            _formKey = formKey;
            _forceRefresh = forceRefresh;
            _recordIndexId = recordIndexId;
        }

        public Guid FormKey => _formKey;

        public bool ForceRefresh => _forceRefresh;

        public int RecordIndexId => _recordIndexId;
    }
}
