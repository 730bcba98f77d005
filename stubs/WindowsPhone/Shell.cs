// Stand-in of the Windows Phone platform: the app's lifecycle, app bar, tiles, browser task and bitmaps.
using System.Collections;
using System.Windows;
using Microsoft.Phone.Shell;
using SkiaSharp;

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    /// <summary>The app's lifecycle; the emulator raises its events.</summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }
        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;
        internal void Launch() => Launching?.Invoke(this, new LaunchingEventArgs());
        internal void Activate() => Activated?.Invoke(this, new ActivatedEventArgs());
        internal void Deactivate() => Deactivated?.Invoke(this, new DeactivatedEventArgs());
        internal void Close() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class ApplicationBar
    {
        public IList Buttons { get; } = new List<object>();
        public IList MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public bool IsEnabled { get; set; } = true;
        public event EventHandler Click;
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
        public Uri IconUri { get; set; }
    }

    public class StandardTileData
    {
        public Uri BackgroundImage { get; set; }
    }

    /// <summary>The tiles pinned on the Start screen, which outlive the app.</summary>
    public class ShellTile
    {
        private static readonly List<ShellTile> tiles = new();
        public static IEnumerable<ShellTile> ActiveTiles => tiles.ToList();
        public Uri NavigationUri { get; private set; }
        internal StandardTileData Data { get; private set; }

        public static void Create(Uri navigationUri, StandardTileData initialData)
        {
            if (tiles.Any(t => t.NavigationUri == navigationUri))
                throw new InvalidOperationException("A tile for " + navigationUri + " is already pinned.");
            tiles.Add(new ShellTile { NavigationUri = navigationUri, Data = initialData });
        }

        public void Delete() => tiles.Remove(this);
    }
}

namespace Microsoft.Phone.Tasks
{
    public class WebBrowserTask
    {
        /// <summary>The address the browser shows; null while it is closed.</summary>
        internal static string Open;
        public string URL { get; set; }

        /// <summary>Opens the browser, which sends the app to the background.</summary>
        public void Show()
        {
            Open = URL;
            PhoneApplicationService.Current.Deactivate();
        }
    }
}

namespace System.Windows.Media.Imaging
{
    /// <summary>A bitmap of a size; Render draws nothing into it.</summary>
    public class WriteableBitmap
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight) { }
        public void Render(UIElement element, System.Windows.Media.Transform transform) { }
        public void Invalidate() { }
    }

    public static class Extensions
    {
        /// <summary>Writes the bitmap as a JPEG of the asked size and quality.</summary>
        public static void SaveJpeg(this WriteableBitmap bitmap, Stream targetStream, int targetWidth, int targetHeight, int orientation, int quality)
        {
            using var image = new SKBitmap(targetWidth, targetHeight);
            image.Erase(SKColors.Black);
            using var data = image.Encode(SKEncodedImageFormat.Jpeg, quality);
            data.SaveTo(targetStream);
        }
    }
}
