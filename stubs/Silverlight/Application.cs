// Stand-in for the Silverlight runtime: the application object, its host settings and dispatcher.
// It draws nothing; Silverlight.Plugin starts it and runs its frames.
using System;
using System.Collections.Concurrent;
using System.Windows.Interop;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        public Application() {
            Current = this;
        }

        public static Application Current { get; private set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        /// <summary>
        /// Reads the XAML embedded under the component's URI onto the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator) {
            Silverlight.XamlLoader.Load(component, resourceLocator);
        }

        internal void RaiseStartup() {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal void RaiseExit() {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseUnhandledException(ApplicationUnhandledExceptionEventArgs e) {
            UnhandledException?.Invoke(this, e);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public int MaxFrameRate { get; set; } = 60;
    }
}

namespace System.Windows.Threading
{
    /// <summary>
    /// Work queued here runs on the plug-in's next frame; it may be queued from any thread.
    /// </summary>
    public class Dispatcher
    {
        private readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();

        public void BeginInvoke(Action a) {
            queue.Enqueue(a);
        }

        internal void Clear() {
            queue.Clear();
        }

        /// <summary>
        /// Runs the work queued before this call; work that it queues waits for the next frame.
        /// </summary>
        internal void RunQueued() {
            for (int n = queue.Count; n > 0 && queue.TryDequeue(out Action a); n--) {
                Silverlight.Plugin.Guard(a);
            }
        }
    }
}
