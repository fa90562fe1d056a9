/*
 * Requests a specific form version. Unlike CommsRequestFormMessage, the form id here is a string,
 * paired with an int version.
 */
namespace SyroVia.Messages
{
    public class CommsRequestFormVersionMessage
    {
        private readonly string _formId;
        private readonly int _versionId;
        public CommsRequestFormVersionMessage(string formId, int versionId)
        {
            _formId = formId;
            _versionId = versionId;
        }

        public string FormId => _formId;

        public int VersionId => _versionId;
    }
}
