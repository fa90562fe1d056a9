namespace SyroVia
{
    /// <summary>
    /// Has no members yet; constructing it does nothing.
    /// </summary>
    public class KeyboardListener
    {
        public KeyboardListener()
        {
        }
    }
}
