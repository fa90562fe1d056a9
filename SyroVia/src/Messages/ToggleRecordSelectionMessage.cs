/*
 * Carries one read-only flag, fixed at construction, for whether record selection should be shown.
 */
namespace SyroVia.Messages
{
    public class ToggleRecordSelectionMessage
    {
        private readonly bool showRecordSelection;
        public ToggleRecordSelectionMessage(bool showRecordSelection)
        {
            this.showRecordSelection = showRecordSelection;
        }

        public bool ShowRecordSelection => this.showRecordSelection;
    }
}
