/*
 * Implements the value formula function, which reads one saved control's value from one entry of a
 * named form's data for the current record index. The first parameter names the control as
 * FormName.controlName, and the second is the entry's position in the list the repository returns.
 * The async repository calls run on a worker task that is waited on, so the formula engine gets a
 * plain result.
 */
using Expressive.Expressions;
using System;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.ViewModels;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal class ControlValueFunction : ControlValueFunctionBase
    {
        public ControlValueFunction(IFormVersionRepository formVersionRepository, IFormDataRepository formDataRepository, IRecordIndexIdProvider recordIndexIdProvider)
            : base(formVersionRepository, formDataRepository, recordIndexIdProvider)
        {
        }

        public override string Name => "value";

        public override object Evaluate(IExpression[] parameters, Expressive.Context context)
        {
            // With no current record index there is nothing to look up, so the function yields
            // null without checking its parameters.
            if (!RecordIndexId.HasValue)
            {
                return null;
            }

            string[] nameParts = GetControlNameParts(parameters, 2);

            try
            {
                return Task.Run(async () =>
                {
                    Data.Models.FormVersion formVersion = await FormVersionRepository.LoadFormAsync(nameParts[0]);
                    // Only the first view is searched, and only controls whose data is saved; more
                    // than one match throws from SingleOrDefault.
                    Dalrinor.Protobuf.XControl control = formVersion?.DesignProto.Views[0].Controls.SingleOrDefault(c => c.SaveMode != Dalrinor.Protobuf.XSaveMode.NeverSave && c.Name == nameParts[1]);
                    if(control == null)
                    {
                        return null;
                    }
                    System.Collections.Generic.List<Data.Models.FormData> allFormData = await FormDataRepository.LoadAllAsync(formVersion.FormId, RecordIndexId.Value);
                    int index = Convert.ToInt32(parameters[1].Evaluate(Variables));
                    // Valid positions run from 0 to Count - 1; with three entries, index 3 throws.
                    if (index < 0 || index > allFormData.Count - 1)
                    {
                        throw new ArgumentOutOfRangeException(nameof(parameters), string.Format("Index {0} does not exist.", index));
                    }
                    var controlData = allFormData[index].DataProto.Controls.SingleOrDefault(c => c.ControlID == control.ControlID.ToIntInvariant());
                    return controlData == null ? null : FormControlValueConverter.ConvertToExpectedType(control, controlData, false, true);
                }).Result;
            }
            catch (Exception exc)
            {
                // Errors are logged with the control name argument and rethrown; failures inside
                // the task reach here wrapped in an AggregateException by Result.
                LogService.Error(string.Format(AppResources.ErrorMessages.ValueFunctionFailed, parameters[0]), exc);
                throw;
            }
        }
    }
}
