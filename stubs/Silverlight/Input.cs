// Stand-in for the Silverlight runtime: keyboard input, which Silverlight.Plugin routes to the
// focused control.
namespace System.Windows.Input
{
    public enum Key
    {
        Left,
        Right
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}
