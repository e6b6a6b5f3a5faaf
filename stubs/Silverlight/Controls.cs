// Stand-in for the Silverlight runtime: the controls and panels that the apps use. It draws
// nothing; Silverlight.Plugin prints the shown tree as text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Keys go to the focused control first and bubble up through its parents. Only a control
        /// on screen takes the focus.
        /// </summary>
        public bool Focus() {
            if (shown) {
                Silverlight.Plugin.focused = this;
            }
            return shown;
        }
    }

    public class ContentControl : Control
    {
        public object Content {
            get { return content; }
            set { SetContent(value); }
        }
    }

    public class UserControl : Control
    {
        public UIElement Content {
            get { return (UIElement)content; }
            set { SetContent(value); }
        }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick() {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class RadioButton : ContentControl
    {
    }

    public class Panel : FrameworkElement
    {
        public Panel() {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }

        internal override IEnumerable<UIElement> VisualChildren => Children;
    }

    public class UIElementCollection : Collection<UIElement>
    {
        private readonly Panel owner;

        internal UIElementCollection(Panel owner) {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item) {
            base.InsertItem(index, item);
            owner.Adopt(item);
        }
    }

    public class Canvas : Panel
    {
        public static void SetLeft(UIElement element, double length) {
            element.left = length;
        }

        public static void SetTop(UIElement element, double length) {
            element.top = length;
        }

        public static double GetLeft(UIElement element) {
            return element.left ?? 0;
        }

        public static double GetTop(UIElement element) {
            return element.top ?? 0;
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// Plays no sound: it only holds its position.
    /// </summary>
    public class MediaElement : FrameworkElement
    {
        public event RoutedEventHandler MediaEnded;

        public TimeSpan Position { get; set; }

        public void Play() {
        }

        public void Stop() {
        }
    }

    /// <summary>
    /// Asks for the file name on the next line of standard input; an empty line cancels.
    /// </summary>
    public sealed class SaveFileDialog
    {
        private string fileName;

        public string Filter { get; set; }

        public bool? ShowDialog() {
            Console.Write("Save as (" + Filter + "): ");
            fileName = Console.ReadLine();
            return !string.IsNullOrEmpty(fileName);
        }

        public Stream OpenFile() {
            return File.Create(fileName);
        }
    }
}
