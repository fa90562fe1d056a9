namespace SyroVia.FormControls
{
    /// <summary>
    /// Interface to be implemented by Controls requiring the ability to consume files written by other applications
    /// </summary>
    internal interface IExternalFileConsumer : IMediaContainer, IFormControl
    {
        /// <summary>
        /// Checks whether or not the control can consume the MIME type of the file
        /// </summary>
        /// <param name="sourceMimeType">The mime type of the file</param>
        bool CanConsume(string sourceMimeType);

        /// <summary>
        /// Consumes the media item
        /// </summary>
        /// <param name="externalFile">The external file</param>
        void Consume(MediaItem externalFile);
    }
}
