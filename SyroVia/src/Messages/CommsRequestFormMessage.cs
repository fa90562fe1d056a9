/*
 * Requests one form by its Guid, which is fixed when the message is created.
 */
using System;

namespace SyroVia.Messages
{
    public class CommsRequestFormMessage
    {
        private readonly Guid _formId;

        public CommsRequestFormMessage(Guid formId)
        {
            _formId = formId;
        }

        public Guid FormId => _formId;
    }
}
