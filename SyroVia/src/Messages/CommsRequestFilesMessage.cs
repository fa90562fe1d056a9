/*
 * Requests files by name. The names are copied into a new list, which is empty when none are
 * passed and which callers can modify.
 */
using System.Collections.Generic;

namespace SyroVia.Messages
{
    public class CommsRequestFilesMessage
    {
        private readonly List<string> _fileNames;

        public CommsRequestFilesMessage(params string[] fileNames)
        {
            _fileNames = new List<string>(fileNames);
        }

        public List<string> FileNameList => _fileNames;
    }
}
