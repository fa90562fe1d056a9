/*
 * Request for server records, held in two lists that are created with the object. The lists are
 * never null, and callers add to them directly. Each constructor with an id chains to the one-id
 * constructor, so it starts with exactly one entry in ServerRecordIds.
 */
using System;
using System.Collections.Generic;

namespace SyroVia.Messages
{
    public class CommsRequestRecordsMessage
    {
        private readonly Guid? _formId;
        private bool _isUrgent;
        private readonly bool _notifyOnceDownloaded;
        private readonly IList<int> _serverRecordIds = new List<int>();
        private readonly IList<int> _lightServerRecordIds = new List<int>();

        /// <summary>
        /// Leaves both lists empty, IsUrgent false and FormId null.
        /// </summary>
        public CommsRequestRecordsMessage()
        {
        }

        public CommsRequestRecordsMessage(int serverRecordIndexId)
        {
            ServerRecordIds.Add(serverRecordIndexId);
        }

        public CommsRequestRecordsMessage(int serverRecordIndexId, bool isUrgent)
            : this(serverRecordIndexId)
        {
            IsUrgent = isUrgent;
        }

        /// <summary>
        /// NotifyOnceDownloaded and FormId can only be set here, while IsUrgent can still change
        /// later.
        /// </summary>
        public CommsRequestRecordsMessage(int serverRecordIndexId, bool isUrgent, bool notifyOnceDownloaded, Guid? formId)
            : this(serverRecordIndexId, isUrgent)
        {
            _notifyOnceDownloaded = notifyOnceDownloaded;
            _formId = formId;
        }

        public Guid? FormId => _formId;

        public bool IsUrgent
        {
            get => _isUrgent;
            set => _isUrgent = value;
        }

        public bool NotifyOnceDownloaded => _notifyOnceDownloaded;

        public IList<int> ServerRecordIds => _serverRecordIds;

        public IList<int> LightServerRecordIds => _lightServerRecordIds;
    }
}
