// Stand-in for the Silverlight runtime: the HTML bridge. There is no page, so script meant for it
// is written to standard error.
using System;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code) {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
