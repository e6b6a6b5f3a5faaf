// Stand-in for the Silverlight runtime: frames, transforms, images and storyboards. It draws
// nothing, and storyboards have no clock: a begun storyboard completes on the next frame.
using System;

namespace System.Windows.Media
{
    public static class CompositionTarget
    {
        /// <summary>
        /// Raised once a frame by Silverlight.Plugin.Frame.
        /// </summary>
        public static event EventHandler Rendering;

        internal static void Reset() {
            Rendering = null;
        }

        internal static void RaiseRendering() {
            Rendering?.Invoke(null, EventArgs.Empty);
        }
    }

    public class Transform
    {
    }

    public class CompositeTransform : Transform
    {
        public double Rotation { get; set; }
    }

    public class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) {
            UriSource = uriSource;
        }

        public Uri UriSource { get; }
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
        private int run;

        public event EventHandler Completed;

        /// <summary>
        /// Completes on the next frame unless Stop or another Begin comes first.
        /// </summary>
        public void Begin() {
            int mine = ++run;
            Deployment.Current.Dispatcher.BeginInvoke(() => {
                if (run == mine) {
                    Completed?.Invoke(this, EventArgs.Empty);
                }
            });
        }

        public void Stop() {
            run++;
        }
    }
}
