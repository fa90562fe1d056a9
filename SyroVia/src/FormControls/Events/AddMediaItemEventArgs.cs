/*
 * Carries the control state and the limits for a request to add a media item. All values are fixed
 * at construction and exposed only through read-only properties.
 */
using SyroVia.FormControls;
using SyroVia.Media;

namespace SyroVia.FormControls.Events
{
  public class AddMediaItemEventArgs
  {
    readonly ControlState _controlState;
    readonly MediaTypes _allowedMediaTypes;
    readonly AllowedFlashMode _allowedFlashMode;
    readonly int _imageSizeLimit;
    readonly int _fileSizeLimit;
    readonly int _mediaLengthLimit;

    /// <summary>
    /// The three numeric limits default to 0 when omitted. Nothing here checks their range, so any
    /// value, including a negative one, is stored unchanged.
    /// </summary>
    public AddMediaItemEventArgs(ControlState controlState, MediaTypes allowedMediaTypes, AllowedFlashMode allowedFlashMode, int imageSizeLimit = 0, int fileSizeLimit = 0, int mediaLengthLimit = 0)
    {
      _controlState = controlState;
      _allowedMediaTypes = allowedMediaTypes;
      _allowedFlashMode = allowedFlashMode;
      _imageSizeLimit = imageSizeLimit;
      _fileSizeLimit = fileSizeLimit;
      _mediaLengthLimit = mediaLengthLimit;
    }

    public ControlState ControlState => _controlState;
    public MediaTypes AllowedMediaTypes => _allowedMediaTypes;
    public AllowedFlashMode AllowedFlashMode => _allowedFlashMode;
    public int ImageSizeLimit => _imageSizeLimit;
    public int FileSizeLimit => _fileSizeLimit;
    public int MediaLengthLimit => _mediaLengthLimit;
  }
}
