// Stand-in for WpfAnimatedGif, which is not served here. It shows the image as a still
// picture: the animation and its repeat setting are not played.
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static void SetAnimatedSource(Image image, ImageSource source)
        {
            image.Source = source;
        }

        public static void SetRepeatBehavior(Image image, RepeatBehavior repeatBehavior)
        {
        }
    }
}
