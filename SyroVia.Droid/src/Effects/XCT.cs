/*
 * Supplies the Android context of the current main page and the device SDK level, caching both in
 * static fields.
 */
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace SyroVia.Droid.Effects
{
    internal static class XCT
    {
        static Context? context;
        static int? sdkInt;

        internal static Context Context
        {
            get
            {
                // Throws if there is no main page. The last context found is kept so it can still
                // be returned when the page has no renderer.
                var renderer = VisualElementExtensions.GetRenderer(Application.Current.MainPage ?? throw new NullReferenceException("MainPage cannot be null"));
                if (renderer?.View.Context is { } appContext)
                {
                    context = appContext;
                }

                return renderer?.View.Context ?? context ?? throw new NullReferenceException("Context cannot be null");
            }
        }

        /// <summary>
        /// Build.VERSION.SdkInt is read on first use only, then served from sdkInt.
        /// </summary>
        internal static int SdkInt => sdkInt ?? (int)(sdkInt = (int)Build.VERSION.SdkInt);
    }
}
