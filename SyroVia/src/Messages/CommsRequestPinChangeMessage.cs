/*
 * Carries a PIN change as a pair of strings, stored unchecked and returned as the same tuple.
 */
using System;

namespace SyroVia.Messages
{
    public class CommsRequestPinChangeMessage
    {
        private readonly Tuple<string, string> _pin;
        public CommsRequestPinChangeMessage(Tuple<string, string> pin)
        {
            _pin = pin;
        }

        public Tuple<string, string> Pin => _pin;
    }
}
