/*
 * Picks which designed layout (XView) to show for a screen. Any display size is first replaced by
 * the app's configured screen size in the matching orientation, and then the largest design
 * resolution that fits is chosen. FindBestDesign normalizes the size, FindBestDesignImpl collects
 * the distinct design sizes, and GetBestViewSizeForDisplaySize walks them in width-then-height
 * order. GetViewSizeForDisplaySize ignores its list argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Dalrinor.Protobuf;

namespace SyroVia.PlatformServices {
  public class DisplayService : IDisplayService {
    /// <summary>
    /// Holds both orientations of the configured screen size, built once when the type initializes.
    /// </summary>
    private static readonly Size[] devSizes = new[] {
      new Size {
        Width = AppSettings.ScreenWidth,
        Height = AppSettings.ScreenHeight
      },
      new Size {
        Width = AppSettings.ScreenHeight,
        Height = AppSettings.ScreenWidth
      }
    };

    public virtual Size[] GetDeviceDisplaySizes() {
      return devSizes;
    }

    public virtual Size GetViewSizeForDisplaySize(Size displaySize, List<Size> ignoredAvailableViewSizes) {
      return NormalizeDisplaySize(displaySize);
    }

    public virtual System.Collections.Generic.IList<Size> GetFormDesignSizes(System.Collections.Generic.IEnumerable<XView> designViews) {
      return designViews.Select(v => new Size(v.ResolutionX, v.ResolutionY)).Distinct().ToList();
    }

    public virtual XView FindBestDesign(Size actualDisplaySize, System.Collections.Generic.ICollection<XView> designViews) {
      var normalizedSize = NormalizeDisplaySize(actualDisplaySize);

      return FindBestDesignImpl(normalizedSize, designViews);
    }

    protected Size GetBestViewSizeForDisplaySize(Size displaySize, IEnumerable<Size> availableViewSizes) {
      // Scaling by 1 leaves the size unchanged, so the limit is the whole display.
      var fullScreenDisplaySize = displaySize * 1d;

      // sort
      var orderedSizes = availableViewSizes.OrderBy(v => v.Width).ThenBy(v => v.Height).ToList();

      // pick the smallest max size
      var prevSize = orderedSizes.First();

      // Keeps the last size that fits in both dimensions. For example, with sizes 320x480 and
      // 640x960 and a display of 375x667, the result is 320x480. If no size fits, the
      // smallest-width size is returned.
      foreach (var viewSize in orderedSizes) {
        if (viewSize.Width <= fullScreenDisplaySize.Width && viewSize.Height <= fullScreenDisplaySize.Height) {
          // keep track of the last matching viewsize
          prevSize = viewSize;
        }

        // An exact match also fits, so stopping here returns it.
        if (viewSize == displaySize) {
          break;
        }
      }

      return prevSize;
    }

    protected XView FindBestDesignImpl(Size displaySize, ICollection<XView> designViews) {
      var formSizes = GetFormDesignSizes(designViews);
      var displaySizeView = GetBestViewSizeForDisplaySize(displaySize, formSizes);

      // displaySizeView always comes from the design sizes, so this finds the first view with that
      // resolution. An empty collection already fails at First in the size search.
      return designViews.First(e => e.ResolutionX == displaySizeView.Width && e.ResolutionY == displaySizeView.Height) ?? designViews.First();
    }

    /// <summary>
    /// Only the input's orientation is used. With settings of 1080x1920, an input of 500x800 gives
    /// 1080x1920 and 800x500 gives 1920x1080. A square input counts as landscape.
    /// </summary>
    private Size NormalizeDisplaySize(Size a) {
      var isPortrait = IsPortrait(a);

      var width = isPortrait
        ? Math.Min(AppSettings.ScreenHeight, AppSettings.ScreenWidth)
        : Math.Max(AppSettings.ScreenHeight, AppSettings.ScreenWidth);

      var height = isPortrait
        ? Math.Max(AppSettings.ScreenHeight, AppSettings.ScreenWidth)
        : Math.Min(AppSettings.ScreenHeight, AppSettings.ScreenWidth);

      return new Size(width , height);
    }

    private bool IsPortrait(Size a) => a.Width < a.Height;
  }
}
