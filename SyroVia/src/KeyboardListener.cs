namespace SyroVia
{
    /// <summary>
    /// Sender type of the key-press messages, sent on OnKeyboardInput; constructing it does nothing.
    /// </summary>
    public class KeyboardListener
    {
        internal const string OnKeyboardInput = MessageNames.KeyPress;

        public KeyboardListener()
        {
        }
    }
}
