/*
 * Registers the valuesAll formula function, handing the shared multi-value base the repository's
 * LoadAllAsync as its loader; valuesLocked differs only in that loader and name.
 */
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal class ControlValuesAllFunction : MultipleControlValuesFunctionBase
    {
        public ControlValuesAllFunction(IFormVersionRepository formVersionRepository, IFormDataRepository formDataRepository, IRecordIndexIdProvider recordIndexIdProvider)
            : base(formVersionRepository, formDataRepository, recordIndexIdProvider, formDataRepository.LoadAllAsync)
        {
        }

        public override string Name => "valuesAll";
    }
}
