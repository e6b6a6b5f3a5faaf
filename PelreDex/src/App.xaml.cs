/*
 * Starts the Silverlight app. The constructor wires the startup, exit and unhandled-exception
 * handlers, loads the XAML and caps rendering at 90 frames per second, and startup makes MainPage
 * the root visual. When no debugger is attached, unhandled exceptions are marked handled and
 * reported to the host page as a thrown JavaScript Error.
 */
namespace PelreDex {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;

    public partial class App : Application {
        public App() {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
            App.Current.Host.Settings.MaxFrameRate = 90;
        }

        private void Application_Startup(object sender, StartupEventArgs e) {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e) {

        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e) {
            if (!Debugger.IsAttached) {
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e) {
            try {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n, so the message
                // stays inside the one-line JavaScript string literal passed to Eval.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

                HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception) {
            }
        }
    }
}
