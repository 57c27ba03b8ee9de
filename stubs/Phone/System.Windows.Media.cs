// Stand-in for the phone's Silverlight runtime, System.Windows.Media and .Media.Imaging: only the members that
// Pro Calculator calls or its XAML sets. Nothing is drawn.
namespace System.Windows.Media
{
    /// <summary>
    /// Has none of Silverlight's Brush members, such as Opacity.
    /// </summary>
    public abstract class Brush
    {
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
    }

    public abstract class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; set; }
    }
}
