/*
 * Supplies the record index id. A temporary override set through SetTemporaryRecordIndexId takes
 * precedence over the constructor value, and the returned handle is built around clearing it.
 */
using System;

namespace SyroVia.FormControls.Expressions
{
    class RecordIndexIdProvider : IRecordIndexIdProvider
    {

        private int? temporaryRecordIndexId;
        private readonly int? recordIndexId;

        public RecordIndexIdProvider(int? id)
        {
            this.recordIndexId = id;
        }

        public int? GetRecordIndexId()
        {
            return this.temporaryRecordIndexId ?? this.recordIndexId;
        }
        public IDisposable SetTemporaryRecordIndexId(int? id)
        {
            this.temporaryRecordIndexId = id;
            return new Common.DisposableAction(this.ClearTemporaryRecordIndexId);
        }
        /// <summary>
        /// Clearing resets the override to null instead of restoring an earlier one, so nested
        /// overrides do not unwind in order.
        /// </summary>
        private void ClearTemporaryRecordIndexId()
        {
            this.temporaryRecordIndexId = null;
        }
    }
}
