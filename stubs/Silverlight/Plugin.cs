// Stand-in for the Silverlight plug-in: it starts an application, runs its frames and hands it the
// user's clicks and keys. It draws nothing.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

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
        /// Starts the application and runs its frames at Host.Settings.MaxFrameRate until standard
        /// input ends. Each input line is one user action, done between two frames, and the next
        /// line is read only when it is done: "click NAME", "down KEY" or "up KEY"; any other line
        /// only shows the screen. The screen is printed at the start and after every line.
        /// </summary>
        public static void Run(Application app) {
            Start(app);
            Frame();
            PrintScreen(app);
            TimeSpan period = TimeSpan.FromSeconds(1.0 / app.Host.Settings.MaxFrameRate);
            Stopwatch clock = Stopwatch.StartNew();
            Task<string> line = Task.Run(Console.ReadLine);
            for (long frame = 1; ; frame++) {
                if (line.IsCompleted) {
                    if (line.Result == null) {
                        break;
                    }
                    Act(app, line.Result.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                    PrintScreen(app);
                    line = Task.Run(Console.ReadLine);
                }
                Frame();
                TimeSpan wait = period * frame - clock.Elapsed;
                if (wait > TimeSpan.Zero) {
                    Thread.Sleep(wait);
                }
            }
            Guard(app.RaiseExit);
        }

        private static void Act(Application app, string[] words) {
            if (words.Length != 2) {
                return;
            }
            if (words[0] == "click") {
                Button button = Shown(app.RootVisual).OfType<Button>().FirstOrDefault(b => b.Name == words[1]);
                if (button != null) {
                    Click(button);
                }
            } else if ((words[0] == "down" || words[0] == "up") && Enum.TryParse(words[1], out Key key)) {
                RouteKey(key, words[0] == "down");
            }
        }

        private static IEnumerable<UIElement> Shown(UIElement element) {
            return new[] { element }.Concat(element.VisualChildren.SelectMany(Shown));
        }

        /// <summary>
        /// Prints the shown tree, one element a line, indented: type, x:Name, Canvas left/top when
        /// set, TextBlock text, string Content and Image source.
        /// </summary>
        private static void PrintScreen(Application app) {
            var screen = new StringBuilder();
            AppendElement(screen, app.RootVisual, 0);
            Console.WriteLine(screen);
        }

        private static void AppendElement(StringBuilder screen, UIElement element, int depth) {
            screen.Append(' ', 2 * depth).Append(element.GetType().Name);
            if (element is FrameworkElement named && named.Name != null) {
                screen.Append(' ').Append(named.Name);
            }
            if (element.left != null) {
                screen.Append(" left=").Append(element.left.Value.ToString("0.#", CultureInfo.InvariantCulture));
            }
            if (element.top != null) {
                screen.Append(" top=").Append(element.top.Value.ToString("0.#", CultureInfo.InvariantCulture));
            }
            if (element is TextBlock text) {
                screen.Append(" text=\"").Append(text.Text).Append('"');
            }
            if (element is ContentControl control && control.Content is string content) {
                screen.Append(" content=\"").Append(content).Append('"');
            }
            if (element is Image image && image.Source is BitmapImage bitmap) {
                screen.Append(" source=").Append(bitmap.UriSource);
            }
            screen.AppendLine();
            foreach (UIElement child in element.VisualChildren) {
                AppendElement(screen, child, depth + 1);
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
