// Stand-in for the Silverlight runtime: shapes and the other element types the views name. They
// draw nothing.
using System;
using System.Windows.Controls;

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }

    public class Path : FrameworkElement
    {
    }
}

namespace Microsoft.Expression.Controls
{
    public class PathListBox : Control
    {
    }
}

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Documents
{
    public class Run
    {
    }
}
