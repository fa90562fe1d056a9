/*
 * Returns the FormId of the form named by the first argument, or null when the repository finds no
 * such form.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Expressive.Expressions;
using Expressive.Functions;
using SyroVia.Data.Repositories;

namespace SyroVia.FormControls.Expressions.Functions
{
  public class PlateIdFunction : IFunction
  {
    readonly IFormRepository _formRepository;
    IDictionary<string, object> _variables;

    internal PlateIdFunction(IFormRepository formRepository)
    {
      _formRepository = formRepository;
    }

    public string Name => "plateid";

    public IDictionary<string, object> Variables
    {
      get => _variables;
      set => _variables = value;
    }

    public object Evaluate(IExpression[] parameters, Expressive.Context context)
    {
      var formName = parameters[0].Evaluate(Variables).ToString();
      // The asynchronous load runs on the thread pool and Result blocks until it completes, so the
      // synchronous Evaluate can return the loaded form.
      var task = Task.Run(async () => await _formRepository.LoadByNameOrNullAsync(formName));
      var form = task.Result;
      if (form == null)
        return null;
      return form.FormId;
    }
  }
}
