// Stand-in for Plugin.Media's device implementation: no camera, and a pick hands back the file CrossMedia.PickedFilePath names.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    class MediaImplementation : IMedia
    {
        /// <summary>
        /// Fixed false in this stub, where the real plugin reports whether the device has a camera.
        /// </summary>
        public bool IsCameraAvailable => false;

        public bool IsTakePhotoSupported => false;

        public bool IsPickPhotoSupported => true;

        public bool IsTakeVideoSupported => false;

        public bool IsPickVideoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Pick());

        public Task<MediaFile> PickVideoAsync() => Task.FromResult(Pick());

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) =>
            throw new NotSupportedException("There is no camera.");

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options) =>
            throw new NotSupportedException("There is no camera.");

        static MediaFile Pick()
        {
            var path = CrossMedia.PickedFilePath;
            return path == null ? null : new MediaFile(path, () => File.OpenRead(path));
        }
    }
}
