/*
 * Evaluates a participant's expression against a variable context and can also build a trace of
 * that evaluation. The fluent DumpAlways and DumpOnException calls set flags that are never
 * cleared. While either flag is set, Evaluate records the participant's name, its text, each
 * referenced variable's value and type, and then the result or the exception, and hands that trace
 * to dump. With neither flag set, it evaluates directly.
 */
using System;
using System.Collections.Generic;


namespace SyroVia.FormControls.Expressions
{
  class ExpressionEvaluator
  {
    bool _dumpAlways;
    bool _dumpOnException;

    static void dump(IList<string> s)
    {
      foreach (var line in s) { }
    }

    /// <summary>
    /// This returns true if either flag is set. So the trace is built even when only the exception
    /// path will use it.
    /// </summary>
    bool testAndDump()
    {
      return _dumpAlways || _dumpOnException;
    }

    public ExpressionEvaluator DumpOnException()
    {
      _dumpOnException = true;
      return this;
    }
    public ExpressionEvaluator DumpAlways()
    {
      _dumpAlways = true;
      return this;
    }

    public TValueType Evaluate<TValueType>(ExpressionParticipant p, IDictionary<string, object> context)
    {
      if (testAndDump())
      {
        var logger = new List<string> { "{" + p.Name + "}", "{" + p.ExpressionText + "}" };
        foreach (var v in p.Expression.ReferencedVariables)
        {
          if (!context.ContainsKey(v))
          {
            // A missing variable is logged and skipped instead of read through the indexer, which
            // would throw for an absent key.
            logger.Add(@"{" + v + @"}{unknown variable}");
            continue;
          }

          var n = context[v];
          // Doubled braces render as literal braces. For example, v = "x" holding 5 gives
          // {x}{5}{Int32}, and a null value gives {x}{}{null}.
          logger.Add(string.Format("{{" + "{0}" + "}}" + "{{" + "{1}" + "}}" + "{{" + "{2}" + "}}", v, n, n?.GetType()?.Name ?? @"null"));
        }

        try
        {
          var value = p.Expression.Evaluate<TValueType>(context);
          logger.Add(string.Format("{{" + "{0}" + "}}", value));
          return value;
        }
        catch (Exception ex)
        {
          logger.Add(string.Format("{{" + @"{0}" + @"}}", ex));
          if (_dumpOnException)
          {
            dump(logger);
          }
          // The bare throw rethrows the original exception with its stack trace, after the trace
          // has been logged.
          throw;
        }
        finally
        {
          // This runs on both success and failure. With both flags set, a failing evaluation hands
          // the trace to dump twice.
          if (_dumpAlways)
          {
            dump(logger);
          }
        }
      }

      return p.Expression.Evaluate<TValueType>(context);
    }
  }
}
