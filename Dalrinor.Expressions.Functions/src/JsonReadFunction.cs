/*
 * Expression function that runs a JSONPath query (second parameter) against JSON text (first
 * parameter) with Newtonsoft.Json and returns the matches as a string. Text is parsed only when it
 * starts with '{' and ends with '}' (as an object) or starts with '[' and ends with ']' (as an
 * array). Anything else, including text with surrounding whitespace, gives an empty string. Parse
 * and query exceptions go to the error callback and also give an empty string.
 */
using Expressive;
using Expressive.Expressions;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Dalrinor.Expressions.Functions
{
    public class JsonReadFunction : DalrinorFunctionBase
    {
        private readonly Action<Exception> errorLog;

        public JsonReadFunction(Action<Exception> errorLog)
        {
            this.errorLog = errorLog;
        }

        public override object Evaluate(IExpression[] parameters, Context context)
        {
            try
            {
                var json = GetParameter(0, parameters, o => o?.ToString());
                var path = GetParameter(1, parameters, o => o?.ToString());

                IEnumerable<JToken> results = null;

                if (!string.IsNullOrEmpty(json) && json.StartsWith("{") && json.EndsWith("}"))
                {
                    var obj = JObject.Parse(json);
                    if (obj != null)
                    {
                        results = obj.SelectTokens(path);
                    }
                }
                else if (!string.IsNullOrEmpty(json) && json.StartsWith("[") && json.EndsWith("]"))
                {
                    var arr = JArray.Parse(json);
                    if (arr != null)
                    {
                        results = arr.SelectTokens(path);
                    }
                }

                // Matches are gathered into one JArray, and the shape of the return value is
                // chosen from its count.
                if (results != null)
                {
                    var result = new JArray();

                    foreach (var item in results)
                    {
                        result.Add(item);
                    }

                    if (result.Count == 0)
                    {
                        // No match gives an empty string, the same value a failure returns.
                        return string.Empty;
                    }
                    else if (result.Count == 1)
                    {
                        // The test is for the exact type, so a single matched object comes back
                        // wrapped in the array. For example, path $.a on {"a":{"b":1}} gives the
                        // indented text of [{"b":1}], while a single matched array or value is
                        // returned on its own.
                        if (result[0].GetType() == typeof(JObject))
                        {
                            return result.ToString();
                        }
                        else
                        {
                            // A value token returns its plain text. For example, $.a.b on the same
                            // JSON gives 1, and a string value comes back without quotes.
                            return result[0].ToString();
                        }
                    }
                    else
                    {
                        // Two or more matches come back as the indented JSON text of the whole
                        // array.
                        return result.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog?.Invoke(ex);
            }

            return string.Empty;
        }

        public override string Name => "JsonRead";

        public override object ValidateParameters(IExpression[] parameters, Context context)
        {
            if (parameters.Length != 2)
            {
                throw new ArgumentException($"{Name} expects 2 parameters.");
            }

            ValidateParameter(parameters, 0, "json", o => o?.ToString());
            ValidateParameter(parameters, 1, "path", o => o?.ToString());

            return Evaluate(parameters, context);
        }
    }
}
