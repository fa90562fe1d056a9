/*
 * Shows a live preview from the first back-facing camera through the legacy Camera API and
 * captures JPEG photos. Initialise opens the camera and registers the view for surface events.
 * Surface creation attaches the preview, surface changes reapply settings, and surface destruction
 * releases the camera. CaptureImage routes the JPEG back to OnPictureTaken. That method rotates
 * the image on a worker thread, using the device rotation tracked by the orientation listener and
 * the sensor orientation stored by UpdateSettings, then hands the bytes and a timestamped file
 * name to the capture delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Media;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.IO;
using Xamarin.Forms.Platform.Android;
using SyroVia.Diagnostics;
using SyroVia.Droid.Controls.Callbacks;
using SyroVia.Media;
using Camera = Android.Hardware.Camera;

namespace SyroVia.Droid.Controls
{
    public class CameraControlView : SurfaceView, ISurfaceHolderCallback, Camera.IPictureCallback
    {
        private Camera currentCamera;
        private int currentCameraID;
        private int sensorOrientation;
        private SurfaceOrientation deviceOrientation;
        private FlashMode flashMode;
        /// <summary>
        /// Maps each display rotation to a base angle that GetOrientation combines with the sensor
        /// orientation.
        /// </summary>
        private readonly SparseIntArray orientations = new SparseIntArray();
        private readonly Action<byte[], string> onImageCapture;
        private readonly IWindowManager windowManager;
        private readonly OrientationChangedListener orientationChangedListener;

        /// <summary>
        /// Setting a new value reapplies all camera parameters at once, so a flash change restarts
        /// the preview.
        /// </summary>
        public FlashMode FlashMode
        {
            get => flashMode;
            set
            {
                if (flashMode != value)
                {
                    flashMode = value;
                    UpdateSettings();
                }
            }
        }

        protected CameraControlView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// This is the only constructor that sets the window manager, the capture delegate, the
        /// orientation listener and the rotation table, all of which Initialise and capture rely
        /// on.
        /// </summary>
        public CameraControlView(Context context, Action<byte[], string> onImageCapture) : base(context)
        {
            this.windowManager = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            this.onImageCapture = onImageCapture;
            // The listener's callback keeps deviceOrientation current, and the rotation applied at
            // capture time is read from that field.
            orientationChangedListener = new OrientationChangedListener(context, o => deviceOrientation = o);
            orientations.Append((int)SurfaceOrientation.Rotation0, 90);
            orientations.Append((int)SurfaceOrientation.Rotation90, 0);
            orientations.Append((int)SurfaceOrientation.Rotation180, 270);
            orientations.Append((int)SurfaceOrientation.Rotation270, 180);
        }

        public CameraControlView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CameraControlView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
        }

        public CameraControlView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context,
            attrs, defStyleAttr, defStyleRes)
        {
        }

        /// <summary>
        /// Surface callbacks are registered only when a back-facing camera exists, so with no
        /// camera the surface methods never run.
        /// </summary>
        public void Initialise()
        {
            orientationChangedListener.Enable();
            currentCameraID = FindBackFacingCameraID();
            if (currentCameraID < 0)
            {
                return;
            }
            currentCamera = Camera.Open(currentCameraID);
            Holder.AddCallback(this);
        }

        /// <summary>
        /// Runs on size or rotation changes and reapplies orientation and parameters, which also
        /// sets sensorOrientation for later captures.
        /// </summary>
        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
            if (Holder.Surface == null)
            {
                return;
            }

            UpdateSettings();
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            // Reopens the camera by its stored ID when SurfaceDestroyed released it earlier, such
            // as when the view is shown again.
            if (currentCamera == null && currentCameraID >= 0)
            {
                currentCamera = Camera.Open(currentCameraID);
            }
            try
            {
                currentCamera.SetPreviewDisplay(holder);
            }
            catch (Java.IO.IOException exception)
            {
                LogService.Error("Error setting camera preview: " + exception.Message, exception);
            }
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            ReleaseCamera();
            
        }

        /// <summary>
        /// Returns the index of the first back-facing camera, or -1 if there is none.
        /// </summary>
        private int FindBackFacingCameraID()
        {
            int cameraId = -1;
            int numberOfCameras = Camera.NumberOfCameras;
            for (int i = 0; i < numberOfCameras; i++)
            {
                Camera.CameraInfo info = new Camera.CameraInfo();
                Camera.GetCameraInfo(i, info);
                if (info.Facing == CameraFacing.Back)
                {
                    cameraId = i;
                    break;
                }
            }

            return cameraId;
        }

        /// <summary>
        /// Finds the largest power of two that keeps both halved dimensions at or above the
        /// requested size. For example, 4000x3000 with a request of 1000x750 gives 2, then 4, and
        /// stops at 4. The caller passes the image's own size, so the result here is 1.
        /// </summary>
        private int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = height / 2;
                int halfWidth = width / 2;

                while ((halfHeight / inSampleSize) >= reqHeight && (halfWidth / inSampleSize) >= reqWidth)
                {
                    inSampleSize *= 2;
                }
            }
            else
            {
                inSampleSize = 1;
            }
            return inSampleSize;
        }

        /// <summary>
        /// The legacy camera stops its preview after a picture is taken. The preview is restarted
        /// only if this camera is still the current one, not one released in the meantime.
        /// </summary>
        public async void OnPictureTaken(byte[] data, Camera camera)
        {
            using (var dataStream = new MemoryStream(data))
            {
                var resultData = await FixOrientationAndResizeAsync(data, new ExifInterface(dataStream));
                // The file name is the local capture time formatted as yyyyMMddHHmmss with a .jpg
                // extension.
                onImageCapture?.Invoke(resultData, $"{DateTime.Now:yyyyMMddHHmmss}.jpg");
            }

            if (camera.Equals(currentCamera))
                camera.StartPreview();
        }

        public void CaptureImage()
        {
            try
            {
                // Null shutter and raw callbacks mean only the JPEG result is delivered, to
                // OnPictureTaken on this view.
                currentCamera.TakePicture(null, null, this);
            }
            catch (Exception e)
            {
                LogService.Error("Unable to CaptureImage", e);
            }
        }

        /// <summary>
        /// Returns the original bytes unchanged when no rotation is needed, when decoding fails or
        /// when any exception occurs. Otherwise it returns a newly encoded JPEG.
        /// </summary>
        private Task<byte[]> FixOrientationAndResizeAsync(byte[] originalData, ExifInterface exif)
        {
            try
            {
                return Task.Run(() =>
                {
                    Bitmap bitmap = null;
                    try
                    {
                        // Uses the device rotation at the moment the picture arrives, not at the
                        // moment the shutter was pressed.
                        int rotationAngle = GetOrientation((int)deviceOrientation);

                        if (rotationAngle == 0)
                        {
                            return originalData;
                        }

                        var options = new BitmapFactory.Options
                        {
                            InJustDecodeBounds = true
                        };
                        // This first pass reads only the image dimensions and allocates no pixels.
                        BitmapFactory.DecodeByteArray(originalData, 0, originalData.Length, options);

                        int rotatedWidth = options.OutWidth;
                        int rotatedHeight = options.OutHeight;

                        options.InSampleSize = CalculateInSampleSize(options, rotatedWidth, rotatedHeight);
                        options.InJustDecodeBounds = false;

                        bitmap = BitmapFactory.DecodeByteArray(originalData, 0, originalData.Length, options);
                        if (bitmap == null) return originalData;

                        // A quarter turn swaps the output's width and height.
                        if (rotationAngle % 180 == 90)
                        {
                            int temp = rotatedWidth;
                            rotatedWidth = rotatedHeight;
                            rotatedHeight = temp;
                        }

                        exif?.SetAttribute("PixelXDimension", Java.Lang.Integer.ToString(rotatedWidth));
                        exif?.SetAttribute("PixelYDimension", Java.Lang.Integer.ToString(rotatedHeight));

                        if (rotationAngle != 0)
                        {
                            using (Matrix matrix = new Matrix())
                            {
                                matrix.PostRotate(rotationAngle);

                                using (Bitmap finalBitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true))
                                using (var ms = new MemoryStream())
                                {
                                    // Re-encodes at quality 100, so the returned JPEG contains the
                                    // rotated pixels.
                                    finalBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, ms);
                                    finalBitmap.Recycle();

                                    ms.Seek(0, SeekOrigin.Begin);
                                    exif?.SetAttribute("Orientation", Java.Lang.Integer.ToString((int)Orientation.Normal));

                                    return ms.ToArray();
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return originalData;
                    }
                    finally
                    {
                        // Decoded bitmaps hold large native buffers, so they are recycled and a
                        // collection is forced after every attempt.
                        bitmap?.Recycle();
                        bitmap?.Dispose();
                        GC.Collect();
                    }
                    return originalData;
                });
            }
            catch (Exception)
            {
                return Task.FromResult(originalData);
            }
        }

        /// <summary>
        /// Translates the shared flash setting into the legacy parameter string, returning null for
        /// any other value.
        /// </summary>
        private static string GetFlashMode(FlashMode flashMode)
        {
            switch (flashMode)
            {
                case FlashMode.Off:
                    return Camera.Parameters.FlashModeOff;

                case FlashMode.On:
                    return Camera.Parameters.FlashModeOn;

                case FlashMode.Auto:
                    return Camera.Parameters.FlashModeAuto;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Stores the sensor orientation and rotates the preview to match the display. For a back
        /// camera with sensor 90 at Rotation0, the result is (90 - 0 + 360) % 360 = 90.
        /// </summary>
        private void SetOrientation()
        {
            Camera.CameraInfo info = new Camera.CameraInfo();
            Camera.GetCameraInfo(currentCameraID, info);
            sensorOrientation = info.Orientation;

            int degrees;
            switch (windowManager.DefaultDisplay.Rotation)
            {
                case SurfaceOrientation.Rotation0: degrees = 0; break;
                case SurfaceOrientation.Rotation90: degrees = 90; break;
                case SurfaceOrientation.Rotation180: degrees = 180; break;
                case SurfaceOrientation.Rotation270: degrees = 270; break;
                default: degrees = 0; break;
            }

            int displayOrientation;
            if (info.Facing == CameraFacing.Front)
            {
                displayOrientation = (info.Orientation + degrees) % 360;
                // Front cameras are mirrored, so the angle is inverted. For example, sensor 270 at
                // Rotation90 gives (270 + 90) % 360 = 0, and then 0.
                displayOrientation = (360 - displayOrientation) % 360;
            }
            else
            {
                displayOrientation = (info.Orientation - degrees + 360) % 360;
            }

            currentCamera.SetDisplayOrientation(displayOrientation);
        }

        /// <summary>
        /// For example, Rotation0 with sensor 90 gives (90 + 90 + 270) % 360 = 90. Rotation90 with
        /// sensor 90 gives 0, so no rotation happens. Keys missing from the table read as 0.
        /// </summary>
        private int GetOrientation(int rotation)
        {
            return (orientations.Get(rotation) + sensorOrientation + 270) % 360;
        }

        /// <summary>
        /// Parameters are changed with the preview stopped and then restarted. A failure to stop,
        /// such as when the preview was never started, is ignored.
        /// </summary>
        private void UpdateSettings()
        {
            if (currentCamera == null)
            {
                return;
            }

            try
            {
                currentCamera.StopPreview();
            }
            catch (Exception)
            {
            }

            SetOrientation();
            var parameters = currentCamera.GetParameters();

            if (parameters.SupportedFocusModes.Contains(Camera.Parameters.FocusModeContinuousPicture))
                parameters.FocusMode = Camera.Parameters.FocusModeContinuousPicture;
            parameters.WhiteBalance = Camera.Parameters.WhiteBalanceAuto;
            // Flash is set only on devices that report flash modes.
            if (parameters.SupportedFlashModes != null)
                parameters.FlashMode = GetFlashMode(FlashMode);

            GetPictureSize(parameters.SupportedPictureSizes, out var width, out var height);

            // If no size qualifies, the camera keeps its default picture size.
            if (width != 0 && height != 0)
                parameters.SetPictureSize(width, height);
            currentCamera.SetParameters(parameters);

            try
            {
                currentCamera.StartPreview();
            }
            catch (Exception e)
            {
                LogService.Error("Error starting camera preview: " + e.Message, e);
            }
        }

        /// <summary>
        /// Sorts the supported sizes by pixel area in ascending order, keeping the first size seen
        /// for each area. The loop overwrites its result on every qualifying entry, so it ends with
        /// the largest area of at most 8,000,000 pixels. For example, areas of 2M, 8M and 12M
        /// select 8M.
        /// </summary>
        private void GetPictureSize(IList<Camera.Size> pictureSizes, out int width, out int height)
        {
            width = 0;
            height = 0;
            var sizes = new SortedList();

            foreach (var item in pictureSizes)
            {
                int currentSize = item.Width * item.Height;
                if (!sizes.ContainsKey(currentSize))
                {
                    sizes.Add(currentSize, item);
                }
            }
            for (int i = 0; i < sizes.Count; i++)
            {
                if ((int)sizes.GetKey(i) <= 8000000)
                {
                    width = ((Camera.Size)sizes.GetByIndex(i))?.Width ?? 0;
                    height = ((Camera.Size)sizes.GetByIndex(i))?.Height ?? 0;
                }
            }
        }

        private void ReleaseCamera()
        {
            if (currentCamera == null)
            {
                return;
            }
            try
            {
                currentCamera.StopPreview();
            }
            catch (Exception)
            {
            }
            currentCamera.Release();
            // Clearing the field lets SurfaceCreated reopen the camera and makes OnPictureTaken
            // skip restarting the preview.
            currentCamera = null;
        }

        /// <summary>
        /// The camera is released only on explicit disposal, but the orientation listener is
        /// disabled and disposed in both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseCamera();
            }
            base.Dispose(disposing);
            orientationChangedListener.Disable();
            orientationChangedListener.Dispose();
        }
    }
}
