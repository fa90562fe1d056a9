/*
 * Notifies that an item of a given packet type was imported, optionally with the action taken and
 * the item id.
 */
using Dalrinor.Protobuf;
using SyroVia.Data.Models;

namespace SyroVia.Messages
{
    public class ItemImportedMessage
    {
        private readonly XPacketType _itemType;
        private XAction _actionType;
        private int _itemId;

        /// <summary>
        /// Leaves ActionType at its default and ItemId at 0, and neither has a setter.
        /// </summary>
        public ItemImportedMessage(XPacketType itemType)
        {
            _itemType = itemType;
        }

        public ItemImportedMessage(XPacketType itemType, XAction actionType, int itemId)
        {
            _itemType = itemType;
            _actionType = actionType;
            _itemId = itemId;
        }

        public XPacketType ItemType => _itemType;

        public XAction ActionType => _actionType;

        public int ItemId => _itemId;
    }
}
