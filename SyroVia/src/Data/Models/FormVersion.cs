using System;
using Google.Protobuf;
using SQLite;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Models
{
    /// <summary>
    /// Stores a form design as serialized bytes together with its version number.
    /// </summary>
    public class FormVersion : EditableEntityBase
    {
        private byte[]? _Design;
        private XFormVersion? _DesignProto;
        private Guid _FormId;
        private int _FormVersionId;
        private int _Version;

        public FormVersion()
        {
        }

        
        /// <summary>
        /// Raw protobuf bytes. This is the column that is stored in the table.
        /// </summary>
        public byte[]? Design
        {
            get => _Design;
            set { _Design = value; _DesignProto = null; }
        }

        /// <summary>
        /// Not stored. Returns null when Design is null. Otherwise it parses Design on first read
        /// and keeps the result until Design is assigned again, so later reads return the same object.
        /// </summary>
        [Ignore]
        public XFormVersion? DesignProto
        {
            get => Design == null ? null : _DesignProto ??= XFormVersion.Parser.ParseFrom(Design);
            // Serializes the message into Design, which is the stored form.
            set => Design = value.ToByteArray();
        }

        public Guid FormId
        {
            get => _FormId;
            set => _FormId = value;
        }

        [PrimaryKey]
        public int FormVersionId
        {
            get => _FormVersionId;
            set => _FormVersionId = value;
        }

        public int Version
        {
            get => _Version;
            set => _Version = value;
        }
    }
}
