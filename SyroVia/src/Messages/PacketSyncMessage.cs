/*
 * Progress report for a packet sync. The constructor sets only the packet type, the completion
 * flag and the sync type; the counters, identifiers and action stay at their defaults until a
 * sender assigns them through the public setters.
 */
using System;
using Dalrinor.Protobuf;

namespace SyroVia.Messages
{
    public class PacketSyncMessage
    {
        /// <summary>
        /// Backs IsImportCompleted, which is the only place it is read or set.
        /// </summary>
        private bool _isCompleted;
        private XPacketType _packetType;
        private bool _contentUpdateRequired;
        private long _downloaded;
        private long _decoded;
        private SyncType _syncType;
        private XAction _actionType;
        private string _identifier;
        private int _totalParts;
        private int _partsProcessed;
        private int _localId;
        private Guid _tempId;

        /// <summary>
        /// Omitting the optional arguments gives an incomplete Import sync, and isCompleted is
        /// stored in IsImportCompleted.
        /// </summary>
        public PacketSyncMessage(XPacketType packetType, bool isCompleted = false, SyncType syncType = SyncType.Import)
        {
            PacketType = packetType;
            IsImportCompleted = isCompleted;
            SyncType = syncType;
        }

        public bool IsImportCompleted
        {
            get => _isCompleted;
            set => _isCompleted = value;
        }

        public XPacketType PacketType
        {
            get => _packetType;
            set => _packetType = value;
        }

        public bool ContentUpdateRequired
        {
            get => _contentUpdateRequired;
            set => _contentUpdateRequired = value;
        }

        /// <summary>
        /// Downloaded and Decoded are 64-bit, while TotalParts and PartsProcessed are 32-bit ints.
        /// All four start at zero.
        /// </summary>
        public long Downloaded
        {
            get => _downloaded;
            set => _downloaded = value;
        }

        public long Decoded
        {
            get => _decoded;
            set => _decoded = value;
        }

        public SyncType SyncType
        {
            get => _syncType;
            set => _syncType = value;
        }

        public XAction ActionType
        {
            get => _actionType;
            set => _actionType = value;
        }

        public string Identifier
        {
            get => _identifier;
            set => _identifier = value;
        }

        public int TotalParts
        {
            get => _totalParts;
            set => _totalParts = value;
        }

        public int PartsProcessed
        {
            get => _partsProcessed;
            set => _partsProcessed = value;
        }

        public int LocalID
        {
            get => _localId;
            set => _localId = value;
        }

        /// <summary>
        /// Starts as Guid.Empty, and Identifier starts as null, until a sender assigns them.
        /// </summary>
        public Guid TempID
        {
            get => _tempId;
            set => _tempId = value;
        }
    }
}
