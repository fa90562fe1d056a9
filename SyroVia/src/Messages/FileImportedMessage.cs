/*
 * Internal message that identifies an imported file by its string id, readable only inside the
 * assembly.
 */
namespace SyroVia.Messages
{
    class FileImportedMessage
    {
        private readonly string _fileId;

        public FileImportedMessage(string fileId)
        {
            _fileId = fileId;
        }

        internal string FileId => _fileId;
    }
}
