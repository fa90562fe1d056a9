namespace SyroVia.FormControls
{
    /// <summary>
    /// Link buttons, plain or with an image, which expressions can enable and point at a record.
    /// </summary>
    internal interface ILinkButtonControl : IFormControl, IExecutable, ITranslatable, IPushNotificationSender
    {
    }
}
