/*
 * Base class for the custom functions. Each one evaluates normally through Evaluate and also
 * implements ValidateParameters, which DesignTimeValidationFunction calls instead. Parameter reads
 * go through GetParameter, which evaluates against the instance's Variables, so those must be set
 * before either path runs.
 */
using Expressive;
using Expressive.Expressions;
using Expressive.Functions;
using System;
using System.Collections.Generic;

namespace Dalrinor.Expressions.Functions
{
    public abstract class DalrinorFunctionBase : FunctionBase
    {
        public abstract object ValidateParameters(IExpression[] parameters, Context context);

        public IFunction DesignTimeFunction => new DesignTimeValidationFunction(this);

        /// <summary>
        /// A value that already has type TValue is returned unconverted. A null value returns
        /// default(TValue) without calling convert, so converters never see null; for example, null
        /// read as double gives 0.
        /// </summary>
        protected TValue GetParameter<TValue>(int position, IReadOnlyList<IExpression> parameters, Func<object, TValue> convert)
        {
            var value = parameters[position].Evaluate(Variables);
            if (value != null)
            {
                return value is TValue current ? current : convert(value);
            }

            return default(TValue);
        }

        protected void ValidateParameter<TValue>(IExpression[] parameters, int index, string parameterName, Func<object, TValue> convert)
        {
            try
            {
                GetParameter(index, parameters, convert);
            }
            catch
            {
                // Any failure from evaluating or converting the parameter becomes this
                // ArgumentException. The converted value is discarded.
                throw new ArgumentException($"{parameterName} at index {index} expects type: {typeof(TValue)}");
            }
        }
    }
}
