// Stand-in for the Silverlight runtime: the base elements of the visual tree. It draws nothing:
// the look-and-layout properties only hold their values.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public class UIElement
    {
        internal double? left;
        internal double? top;
        internal bool shown;

        public double Opacity { get; set; } = 1;

        public Transform RenderTransform { get; set; }

        public event KeyEventHandler KeyDown;

        public event KeyEventHandler KeyUp;

        internal virtual IEnumerable<UIElement> VisualChildren => Array.Empty<UIElement>();

        internal void RaiseKey(bool down, KeyEventArgs e) {
            (down ? KeyDown : KeyUp)?.Invoke(this, e);
        }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();
        internal object content;

        public event RoutedEventHandler Loaded;

        public string Name { get; set; }

        public FrameworkElement Parent { get; private set; }

        public object DataContext { get; set; }

        internal override IEnumerable<UIElement> VisualChildren {
            get { return content is UIElement child ? new[] { child } : Array.Empty<UIElement>(); }
        }

        /// <summary>
        /// Only the component root holds names here. In Silverlight, FindName on any element
        /// searches its whole name scope.
        /// </summary>
        public object FindName(string name) {
            return names.TryGetValue(name, out object found) ? found : null;
        }

        internal void RaiseLoaded() {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        internal void SetContent(object value) {
            content = value;
            Adopt(value as UIElement);
        }

        /// <summary>
        /// Makes this the child's parent; a child added to a shown element is shown too.
        /// </summary>
        internal void Adopt(UIElement child) {
            if (child is FrameworkElement element) {
                element.Parent = this;
            }
            if (child != null && shown) {
                Silverlight.Plugin.Show(child);
            }
        }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }
}
