/*
 * Converts doubles to and from two's-complement fixed-point integers, laid out as an integer part
 * that carries the sign followed by a fraction part, with both widths read from a "D.F" format
 * string. The constructor derives the masks and the representable range once. ValueAsDouble
 * converts through AsFixedPoint and AsDouble, while ValueAsFixedPoint stores raw bits. An
 * unparsable format sets Error, and every conversion then returns zero.
 */
using System;

namespace SyroVia.Media
{
    public class FixedPoint
    {
        private readonly int fractionBits,
                    decimalBits,
                    fractionMask,
                    decimalMask,
                    decimalSignMask,
                    wordSize;

        private readonly double minimumAsDouble,
                            maximumAsDouble;

        private readonly bool error;

        /// <summary>
        /// The fixed-point value.
        /// </summary>
        private int fixedPoint;

        /// <summary>
        /// For "4.4" this gives fractionMask 15, decimalMask 7, decimalSignMask 128, wordSize 255
        /// and a range of -8 to 7.9375. A format without exactly one dot, or with a non-integer
        /// part, returns early with the masks left at zero.
        /// </summary>
        public FixedPoint(string format)
        {
            string[] parts = format.Split('.');
            if (parts.Length != 2)
            {
                error = true;
                return;
            }

            if (!Int32.TryParse(parts[0], out decimalBits))
            {
                error = true;
                return;
            }

            if (!Int32.TryParse(parts[1], out fractionBits))
            {
                error = true;
                return;
            }

            for (int bit = 0; bit < fractionBits; ++bit)
            {
                fractionMask = (fractionMask << 1) + 1;
            }

            for (int bit = 0; bit < decimalBits - 1; ++bit)
            {
                decimalMask = (decimalMask << 1) + 1;
            }

            decimalSignMask = 1 << ((decimalBits + fractionBits) - 1);

            for (int bit = 0; bit < (fractionBits + decimalBits); ++bit)
            {
                wordSize = (wordSize << 1) + 1;
            }

            maximumAsDouble = AsDouble((decimalSignMask - 1));

            minimumAsDouble = -(maximumAsDouble + AsDouble(1));
        }

        public bool Error => error;

        public bool IsNegative => (ValueAsFixedPoint & decimalSignMask) != 0;

        /// <summary>
        /// Reads the raw bits, so a negative value gives two's-complement digits: -1.5 in "4.4" is
        /// stored as 232, which gives 6 here and 8 from GetFraction.
        /// </summary>
        public int GetDecimal => ((ValueAsFixedPoint >> fractionBits) & decimalMask);

        public int GetFraction => ValueAsFixedPoint & fractionMask;

        public int ValueAsFixedPoint
        {
            // Bits above the word are dropped: in "4.4", setting 300 stores 44.
            set => fixedPoint = value & wordSize;

            get => fixedPoint;
        }

        public double ValueAsDouble
        {
            set => fixedPoint = AsFixedPoint(value);

            get => AsDouble(fixedPoint);
        }

        #region Private Methods

        private double AsDouble(int fixedPoint)
        {
            if (error)
                return 0d;

            double val;

            if ((fixedPoint & decimalSignMask) == 0)
            {
                val = fixedPoint & (~decimalSignMask);

                for (int i = 0; i < fractionBits; ++i)
                {
                    val = val / 2d;
                }
            }
            else
            {
                // Negates in two's complement within the word, then recurses on the positive
                // result: in "4.4", 232 gives 24, which is returned as -1.5.
                int val3 = (~fixedPoint & wordSize & ~decimalSignMask) + 1;

                // The most negative pattern negates to itself and would recurse forever, so its
                // value is built as the negated sum of the maximum and one step, which is -8 in
                // "4.4".
                if (val3 == decimalSignMask)
                {
                    double val1 =  AsDouble(decimalSignMask - 1),
                           val2 =  AsDouble(1);

                    return -(val1 + val2);
                }
                return -AsDouble(val3);
            }
            return val;
        }

        private int AsFixedPoint(double val)
        {
            if (error)
            {
                return 0;
            }

            // Input outside the range is clamped to the range ends instead of wrapping.
            val = ( val > maximumAsDouble ? maximumAsDouble : val );
            val = ( val <= minimumAsDouble ? minimumAsDouble : val );

            if (val >= 0)
            {
                return AsFieldPointHelp(val);
            }
            else
            {
                // Encodes the magnitude, then negates it within the word: -1.5 encodes as 24 and
                // becomes 232.
                return ~(AsFieldPointHelp(-val) - 1) & wordSize;
            }
        }

        private int AsFieldPointHelp(double val)
        {
            double intergal = Math.Floor(val);
            int result;
            double fraction = val - intergal;
            int binarySplit, bit, guess;

            result = 0;
            binarySplit = 1 << (fractionBits - 1);

            // A binary search from the top fraction bit down keeps each bit that does not
            // overshoot, so the result rounds down: 0.7 with four fraction bits gives 11, which is
            // 0.6875.
            for (bit = 0; bit < fractionBits; ++bit)
            {
                guess = result + binarySplit;
                if (AsDouble(guess) <= fraction)
                {
                    result = guess;
                }
                binarySplit = binarySplit >> 1;
            }

            return (((int)intergal) << fractionBits) + result;
        }

        #endregion
    }
}
