using System.Drawing;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Drag source contract: a bitmap image, its region and its screen location.
    /// </summary>
    public interface IDragControl
    {
        Bitmap AsBitmap { get;}
        Region BitmapRegion { get; }
        Point ScreenLocation { get; }
    }
}
