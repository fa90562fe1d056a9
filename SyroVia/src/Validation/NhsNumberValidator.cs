/*
 * Checks a ten-character NHS number with the weighted modulus-11 check digit.
 */
using System.Linq;

namespace SyroVia.Validation
{
    class NhsNumberValidator : IValueValidator
    {
        public bool Validate(string value)
        {
            if (string.IsNullOrEmpty(value) || value?.Length != 10)
            {
                return false;
            }

            int sum = 0;
            // The first nine digits are weighted 10 down to 2. Example: 9434765919 gives
            // 90+36+24+28+42+30+20+27+2 = 299, and 299 % 11 = 2, so the check digit is 11 - 2 = 9,
            // which matches the last digit.
            for (int i = 0; i < 9; i++)
            {
                sum += (int) char.GetNumericValue(value[i])*(10 - i);
            }

            var remainder = sum % 11;

            var check = 11 - remainder;

            // A remainder of 0 gives 11, which becomes check digit 0. A remainder of 1 gives 10,
            // and no number with that remainder is valid.
            if (check == 11)
            {
                check = 0;
            }
            else if (check == 10)
            {
                return false;
            }

            if (check != (int) char.GetNumericValue(value.Last()))
            {
                return false;
            }

            return true;
        }
    }
}
