/*
 * Collects every stored value of one control across the form data records of the current record
 * index. Subclasses supply how form data is fetched through the getFormData delegate. The form is
 * loaded by name and the control found by external id. Each record's value is then picked by the
 * control's numeric id, skipping records without that control or with a null value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Expressive;
using Expressive.Exceptions;
using Expressive.Expressions;
using Expressive.Functions;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;

namespace SyroVia.FormControls.Expressions.Functions
{
  /// <summary>
  /// Retrieves multiple values for one control for a record
  /// </summary>
  internal abstract class MultipleControlValuesFunctionBase : ControlValueFunctionBase
  {
    readonly Func<Guid, int, Task<List<FormData>>> _getFormData;
    protected MultipleControlValuesFunctionBase(IFormVersionRepository formVersionRepository, IFormDataRepository formDataRepository, IRecordIndexIdProvider recordIndexIdProvider,
      Func<Guid, int, Task<List<FormData>>> getFormData)
        : base(formVersionRepository, formDataRepository, recordIndexIdProvider)
    {
      _getFormData = getFormData;
    }

    public override object Evaluate(IExpression[] parameters, Context context)
    {
      // With no current record index the result is an empty list, not null.
      if (!RecordIndexId.HasValue)
        return new List<object>();

      // args[0] is the form name and args[1] the control's external id.
      var args = GetControlNameParts(parameters, 1);

      var task = Task.Run(async () =>
      {
        var form = await FormVersionRepository.LoadFormAsync(args[0]);
        // Only the first view is searched; SingleOrDefault throws if two controls share the id.
        var control = form?.DesignProto.Views[0].Controls.SingleOrDefault(f => f.ExternalID == args[1]);
        if (control == null)
          return null;

        var formDatas = await _getFormData(form.FormId, RecordIndexId.Value);
        var controlId = control.ControlID.ToIntInvariant();
        return formDatas
          .Select(d => d.DataProto.Controls.SingleOrDefault(c => c.ControlID == controlId))
          .Where(c => c != null)
          .Select(c => (object)c.Value)
          .Where(c => c != null)
          .ToList();
      });

      try
      {
        // Blocks until the background task finishes. A failure surfaces wrapped in an
        // AggregateException, which is logged and rethrown unchanged.
        return task.Result;
      }
      catch (Exception ex)
      {
        LogService.Error($"Error getting control value for {parameters[0]}", ex);
        throw;
      }
    }
  }
}
