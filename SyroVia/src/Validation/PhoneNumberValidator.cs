/*
 * Accepts a phone number written only as digits.
 */
using System.Text.RegularExpressions;

namespace SyroVia.Validation
{
    class PhoneNumberValidator : IValueValidator
    {
        public bool Validate(string value)
        {
            // Empty + Null
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            // Requires 9 to 13 digits in total, so a plus sign, spaces or dashes all fail.
            return Regex.IsMatch(value, @"^[0-9]{9,13}$");
        }
    }
}
