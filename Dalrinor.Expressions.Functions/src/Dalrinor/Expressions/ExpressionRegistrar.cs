/*
 * Builds the custom expression functions and registers them on an Expressive Context, either as
 * runtime functions or as their design-time validators. Both entry points call GetFunctions, which
 * creates new instances on every call. A runtime context and a design-time context therefore never
 * share function objects, or the Variables set on them. The logError callback goes only to the
 * functions whose constructors take it.
 */
using System;
using System.Collections.Generic;
using Expressive;
using Expressive.Functions;
using Dalrinor.Expressions.Functions;
using Dalrinor.Expressions.Functions.Dates;
using Dalrinor.Expressions.Functions.Distance;
using Dalrinor.Expressions.Functions.Strings;

namespace Dalrinor.Expressions
{
    public static class ExpressionRegistrar
    {
        /// <summary>
        /// Registers each function under its own Name and returns the same context that was passed
        /// in.
        /// </summary>
        public static Context Register(Context context, Action<Exception> logError)
        {
            foreach (var function in GetFunctions(logError))
            {
                context.RegisterFunction(function);
            }

            return context;
        }

        public static Context RegisterDesignTime(Context context, Action<Exception> logError)
        {
            foreach (var function in GetFunctions(logError))
            {
                // Each wrapper reports the wrapped function's Name. An expression that resolves
                // here runs ValidateParameters instead of Evaluate.
                context.RegisterFunction(function.DesignTimeFunction);
            }

            return context;
        }

        private static IEnumerable<DalrinorFunctionBase> GetFunctions(Action<Exception> logError)
        {
            // Sixteen functions are listed, and each call builds a new array of new instances.
            return new DalrinorFunctionBase[] {
                            new DateAndTimeFormatFunction(),
                new DateAndTimeNoSecsFormatFunction(),
                new DateFormatFunction(),
                new WeekDayFunction(logError),
                new FormatFunction(logError),
                new RandomStringFunction(),
                new ReplaceFunction(),
                new ToAsciiFunction(),
                new ToLowerFunction(),
                new ToUpperFunction(),
                new TrimFunction(),
                new DistanceBetweenPointsFunction(logError),
                new DistanceBetweenPostcodesFunction(logError),
                new IsValidPostcodeFunction(),
                new JsonReadFunction(logError),
                new TaskProgressFunction(logError)
            };
        }
    }
}
