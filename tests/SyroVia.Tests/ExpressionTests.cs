/*
 * Evaluates formulas through the expression library, with the app's functions registered by
 * ExpressionRegistrar. The tests check strings, distances, JSON, task progress, dates and
 * parameter-count errors. Evaluate builds a case-insensitive context unless given one, and
 * supplies three variables that the bracketed names resolve to in any case.
 */
using System;
using System.Collections.Generic;
using Dalrinor.Expressions;
using Expressive;
using Xunit;

namespace SyroVia.Tests
{
    public class ExpressionTests
    {
        private static readonly DateTime When = new DateTime(2024, 5, 6, 7, 8, 9);

        // A context built as ExpressionManager.CreateExpressionContext builds it.
        private static Context NewContext() => new Context(ExpressiveOptions.IgnoreCaseForParsing | ExpressiveOptions.IgnoreCaseForEquality);

        /// <summary>
        /// Variables are matched ignoring case: [Form.Age] finds form.Age and [name-x] finds
        /// Name-X.
        /// </summary>
        private static object Evaluate(string formula, Context context = null) =>
            new Expression(formula, context ?? ExpressionRegistrar.Register(NewContext(), e => { }))
                .Evaluate(new Dictionary<string, object> { { "form.Age", 41 }, { "Name-X", "abc" }, { "When", When } });

        [Theory]
        [InlineData("Format('{0}/{1}', [Form.Age], [name-x])", "41/abc")]
        [InlineData("Replace(RandomString('x', 3), \"x\", 'y')", "yyy")]
        [InlineData("ToAscii('AB')", "6566")]
        [InlineData("ToLower('AbC') + '-' + toupper('x') + Trim('  y  ')", "abc-Xy")]
        public void StringFunctionsEvaluateInFormulas(string formula, string expected)
        {
            Assert.Equal(expected, Evaluate(formula));
        }

        [Fact]
        public void DistancesAreInKilometresAndPostcodesMustBeUpperCase()
        {
            // One degree of latitude, then Westminster (SW1A) to Clerkenwell (EC1A).
            Assert.Equal(111.19, (float)Evaluate("DistanceBetweenPoints(51.5, -0.1, 52.5, -0.1)"), 2);
            // The first postcode is lower case and still gives a distance, while IsValidPostcode
            // below rejects that same text.
            Assert.Equal(2.75, (float)Evaluate("DistanceBetweenPostcodes('sw1a 1aa', 'EC1A 1BB')"), 2);
            Assert.Equal(true, Evaluate("IsValidPostcode('SW1A1AA')"));
            // Validity is strict: the upper-case form without a space passes, and the lower-case
            // spaced form fails.
            Assert.Equal(false, Evaluate("IsValidPostcode('sw1a 1aa')"));
        }

        [Theory]
        [InlineData("$.a.b[1]", "2")]
        [InlineData("$.a.c", "")]
        public void JsonReadGivesTheMatchAsText(string path, string expected)
        {
            // Doubled braces are the interpolated string's escapes for literal braces. $.a.b[1] is
            // the second array element, and a path that matches nothing gives an empty string, not
            // null.
            Assert.Equal(expected, Evaluate($"JsonRead('{{\"a\": {{\"b\": [1, 2]}}}}', '{path}')"));
        }

        // Week from Sunday 5 May, today Wednesday 8 May, last completed Tuesday with progress "02",
        // scheduled on Monday and Wednesday (2 + 8).
        [Theory]
        [InlineData(1, 5)]
        [InlineData(2, 2)]
        [InlineData(3, 4)]
        [InlineData(4, 0)]
        public void TaskProgressReadsTheDayFromProgressThenSchedule(int dayIndex, int expected)
        {
            // Seven arguments, the fewest TaskProgress accepts according to its own error message
            // below.
            Assert.Equal(expected, Evaluate($"TaskProgress('2024-05-05 00:00:00', {dayIndex}, '2024-05-01 00:00:00', " +
                                            "'2024-05-07 00:00:00', '02', 10, '2024-05-08 00:00:00')"));
        }

        [Theory]
        [InlineData("DateFormat(#2024-05-06 07:08:09#)", "2024-05-06")]
        [InlineData("DateAndTimeFormat([When])", "2024-05-06 07:08:09")]
        [InlineData("DateAndTimeNoSecsFormat('2024-05-06 07:08:09')", "2024-05-06 07:08")]
        [InlineData("WeekDay([When])", 1)]
        public void DateFunctionsFormatLikeTheDateControls(string formula, object expected)
        {
            Assert.Equal(expected, Evaluate(formula));
        }

        [Theory]
        [InlineData("Replace('a')", "Replace expects 3 parameters.")]
        [InlineData("TaskProgress('a')", "TaskProgress expects between 7 and 8 parameters.")]
        public void WrongParameterCountRaisesTheFunctionsOwnError(string formula, string message)
        {
            // These cases use the design-time registration rather than Register.
            var context = ExpressionRegistrar.RegisterDesignTime(NewContext(), e => { });

            // Assert.Throws requires exactly ArgumentException, not a subclass, and the message
            // must match word for word.
            Assert.Equal(message, Assert.Throws<ArgumentException>(() => Evaluate(formula, context)).Message);
        }
    }
}
