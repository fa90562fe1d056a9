/*
 * Registers the valuesLocked formula function, handing the shared multi-value base the
 * repository's LoadAllLockedAsync as its loader; valuesAll differs only in that loader and its
 * name.
 */
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal class ControlValuesLockedFunction : MultipleControlValuesFunctionBase
    {
        public ControlValuesLockedFunction(IFormVersionRepository formVersionRepository, IFormDataRepository formDataRepository, IRecordIndexIdProvider recordIndexIdProvider)
            : base(formVersionRepository, formDataRepository, recordIndexIdProvider, formDataRepository.LoadAllLockedAsync)
        {
        }

        public override string Name => "valuesLocked";
    }
}
