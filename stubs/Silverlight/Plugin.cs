// Stand-in for the Silverlight plug-in: it starts an application, runs its frames and hands it the
// user's clicks and keys. It draws nothing.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Silverlight
{
    public static class Plugin
    {
        internal static Control focused;

        /// <summary>
        /// Clears what a previous application left, raises Startup and shows the root visual.
        /// </summary>
        public static void Start(Application app) {
            CompositionTarget.Reset();
            Deployment.Current.Dispatcher.Clear();
            focused = null;
            Guard(app.RaiseStartup);
            if (app.RootVisual != null) {
                Show(app.RootVisual);
            }
        }

        /// <summary>
        /// Runs the dispatcher's queued work, then raises CompositionTarget.Rendering.
        /// </summary>
        public static void Frame() {
            Deployment.Current.Dispatcher.RunQueued();
            Guard(CompositionTarget.RaiseRendering);
        }

        public static void Click(Button button) {
            if (button.IsEnabled) {
                Guard(button.RaiseClick);
            }
        }

        public static void KeyDown(Key key) {
            RouteKey(key, true);
        }

        public static void KeyUp(Key key) {
            RouteKey(key, false);
        }

        private static void RouteKey(Key key, bool down) {
            var e = new KeyEventArgs { Key = key };
            for (UIElement element = (UIElement)focused ?? Application.Current.RootVisual; element != null; element = (element as FrameworkElement)?.Parent) {
                UIElement target = element;
                Guard(() => target.RaiseKey(down, e));
            }
        }

        /// <summary>
        /// Runs a handler; what it throws goes to Application.UnhandledException and is thrown on
        /// unless a handler there marks it handled.
        /// </summary>
        internal static void Guard(Action handler) {
            try {
                handler();
            } catch (Exception ex) {
                var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
                Application.Current.RaiseUnhandledException(e);
                if (!e.Handled) {
                    throw;
                }
            }
        }

        /// <summary>
        /// Raises Loaded on an element entering the shown tree, then on its children.
        /// </summary>
        internal static void Show(UIElement element) {
            if (element.shown) {
                return;
            }
            element.shown = true;
            if (element is FrameworkElement framework) {
                Guard(framework.RaiseLoaded);
            }
            foreach (UIElement child in element.VisualChildren.ToList()) {
                Show(child);
            }
        }
    }
}
