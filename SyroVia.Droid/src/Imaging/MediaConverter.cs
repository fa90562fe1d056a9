/*
 * Transcodes a video without an .mp4 extension (any case) to MP4 using the transcoder's 960x540
 * preset. The output is written beside the source with the same base name, and its path is
 * returned. The input path is returned unchanged when the extension is already .mp4, the device is
 * older than KitKat, or conversion throws.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Java.IO;
using Xamarin.MP4Transcoder;

namespace SyroVia.Droid.Imaging
{
    public class MediaConverter : SyroVia.Imaging.IMediaConverter
    {
		public async Task<string> ConvertNativeVideoToMp4Async(string inputFilePath)
        {
			if (System.IO.Path.GetExtension(inputFilePath).ToLowerInvariant() != ".mp4" && Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
			{
				try
				{
					var fileName = System.IO.Path.GetFileNameWithoutExtension(inputFilePath);
					var directory = System.IO.Path.GetDirectoryName(inputFilePath);

					var outputFile = new Java.IO.File(System.IO.Path.Combine(directory,  $"{fileName}.mp4"));

					var builder = Transcoder.For960x540Format();

					await builder.ConvertAsync(new Java.IO.File(inputFilePath),
						outputFile);

					return outputFile.Path;
				}
				catch (Exception ex)
				{
					// On failure a short toast shows the exception message, and the caller falls
					// back to the original file.
					Android.Widget.Toast.MakeText(Android.App.Application.Context, "Video Conversion Failed. " + ex.Message, Android.Widget.ToastLength.Short).Show();
					return inputFilePath;
				}
			}
			else
			{
				return inputFilePath;
			}
        }
    }
}
