/*
 * Gets a nullable record index id; temporary setting returns IDisposable.
 */
using System;

namespace SyroVia.FormControls.Expressions
{
    internal interface IRecordIndexIdProvider
    {
        int? GetRecordIndexId();

        IDisposable SetTemporaryRecordIndexId(int? id);
    }
}
