/*
 * Orders two formula values of possibly different runtime types by picking a common type from a
 * fixed ranking and converting one side to it before comparing. CompareUsingMostPreciseType is the
 * entry point. When the common type is string, it compares case-insensitively and ordinally. Other
 * types go to Compare, which falls back through further conversions and ends at 0 when none works.
 */
using Expressive;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SyroVia.FormControls.Expressions.Functions
{
    internal static class Comparison
    {
        /// <summary>
        /// Ranking used when the two types differ: the first entry that matches either side wins,
        /// so an int against a string uses int, and a DateTime against anything uses DateTime.
        /// </summary>
        private static readonly Type[] _typeOrder = new Type[]
        {
            typeof(DateTime),
            typeof(decimal),
            typeof(double),
            typeof(long),
            typeof(int),
            typeof(bool),
            typeof(string)
        };

        internal static int CompareUsingMostPreciseType(object left, object right, Context context)
        {
            Type type = GetMostPreciseType(left?.GetType(), right?.GetType());

            if (type == typeof(string))
            {
                return string.Compare((string) Convert.ChangeType(left, type, CultureInfo.CurrentCulture), (string) Convert.ChangeType(right, type, CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase);
            }

            return Compare(left, right, type, context);
        }

        /// <summary>
        /// A null operand has no type, so with one side null the other side's type is looked up in
        /// the ranking; if it is not ranked, typeLeft is returned, which is then null.
        /// </summary>
        private static Type GetMostPreciseType(Type typeLeft, Type typeRight)
        {
            if (typeLeft == typeRight)
            {
                return typeLeft;
            }

            foreach (Type type in _typeOrder)
            {
                if (typeLeft == type || typeRight == type)
                {
                    return type;
                }
            }

            return typeLeft;
        }

        private static int Compare(object left, object right, Type type, Context context)
        {
            if (left == null && right == null)
            {
                return 0;
            }
            if (left == null)
            {
                return -1;
            }
            if (right == null)
            {
                return 1;
            }

            Type leftType = left.GetType();
            Type rightType = right.GetType();

            if (leftType == rightType)
            {
                return Comparer<object>.Default.Compare(left, right);
            }

            // Comparer<object>.Default cannot compare mixed types, so the side not already of the
            // common type is converted; example: 2 (int) against 2.5 (double) converts 2 to 2.0
            // and returns -1.
            try
            {
                if (leftType == type)
                {
                    right = Convert.ChangeType(right, type, CultureInfo.CurrentCulture);
                }
                else
                {
                    left = Convert.ChangeType(left, type, CultureInfo.CurrentCulture);
                }
                return Comparer<object>.Default.Compare(left, right);
            }
            catch (Exception)
            {

            }

            try
            {
                return Comparer<object>.Default.Compare(left, Convert.ChangeType(right, leftType, CultureInfo.CurrentCulture));
            }
            catch (Exception)
            {

            }

            try
            {
                return Comparer<object>.Default.Compare(left, Convert.ChangeType(right, leftType, CultureInfo.CurrentCulture));
            }
            catch (Exception)
            {

            }


            try
            {
                return string.Compare((string) Convert.ChangeType(left, typeof(string), CultureInfo.CurrentCulture), (string) Convert.ChangeType(right, typeof(string), CultureInfo.CurrentCulture), StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {

            }

            return 0;
        }
    }
}
