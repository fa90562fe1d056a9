/*
 * Keeps an Entry's text to digits: on each text change, text that contains a non-digit is
 * rewritten with those characters removed, while empty or whitespace-only text is left alone.
 */
using System.Linq;
using Xamarin.Forms;

namespace SyroVia.Behaviours
{
    public class NumericValidationBehavior : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            // Unhooking here stops the Entry from filtering after the behavior is removed.
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        /// <summary>
        /// Empty or whitespace-only text is left as entered.
        /// </summary>
        static void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(args.NewTextValue))
            {
                // Example: typing "12a3" sets the text to "123", which raises the handler again
                // and then passes as valid.
                var isValid = args.NewTextValue.ToCharArray().All(x => char.IsDigit(x)); //Make sure all characters are numbers

                ((Entry) sender).Text = isValid ? args.NewTextValue : new string(args.NewTextValue.Where(x => char.IsDigit(x)).ToArray());
            }
        }
    }
}
