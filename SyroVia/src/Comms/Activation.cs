/*
 * Both properties are plain read-write strings with no checks, and each stays null until set,
 * since the empty constructor assigns nothing.
 */
namespace SyroVia.Comms
{
    /// <summary>
    /// Holds a token and a URL.
    /// </summary>
    public class Activation
    {
        private string token;
        private string url;

        public Activation()
        {
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }
    }
}
