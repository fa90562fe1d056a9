/*
 * Checks that a single non-blank string has the shape of an email address.
 */
using System.Text.RegularExpressions;

namespace SyroVia.Validation
{
    public class EmailAddressValidator : IValueValidator
    {
        private bool _allowMultipleValues;

        public bool Validate(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            if (_allowMultipleValues)
            {
                return false;
            }
            return Regex.IsMatch(value, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\z", RegexOptions.IgnoreCase);
        }
    }
}
