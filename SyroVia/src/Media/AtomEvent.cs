/*
 * Carries one media atom's name, type flags, total size and data size, fixed at construction, plus
 * a consumed flag that internal code sets with Consume and nothing here clears again.
 */
namespace SyroVia.Media
{
    public class AtomEvent
    {
        private readonly string _name;
        private readonly AtomTypeFlags _flags;
        private readonly long _size;
        private readonly long _dataSize;
        private bool _consumed;

        internal AtomEvent(string atomName, AtomTypeFlags flags, long atomSize, long atomDataSize)
        {
            this._name = atomName;
            this._flags = flags;
            this._size = atomSize;
            this._dataSize = atomDataSize;
        }

        public string Name => this._name;

        public AtomTypeFlags Flags => this._flags;

        public long Size => this._size;

        public long DataSize => this._dataSize;

        public bool Consumed => this._consumed;

        private void SetConsumed(bool value)
        {
            this._consumed = value;
        }

        /// <summary>
        /// Marks the atom as handled; calling it again has no further effect.
        /// </summary>
        internal void Consume()
        {
            this.SetConsumed(true);
        }
    }
}
