using System;
using System.Windows;
using System.Diagnostics;
using System.Windows.Browser;

namespace fallingBall
{
    public partial class App : Application
    {
        /// <summary>
        /// Handlers are attached before InitializeComponent so that any failure after this point
        /// reaches the unhandled exception handler.
        /// </summary>
        public App() {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e) {
            this.RootVisual = new MainPage();
        }

        private void Application_Exit(object sender, EventArgs e) {
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e) {
            // With a debugger attached the exception is left unhandled, so it breaks there instead
            // of going to the page.
            if (!Debugger.IsAttached) {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                // The report is queued on the dispatcher rather than made inline, so it runs after
                // the current handler returns.
                Deployment.Current.Dispatcher.BeginInvoke(() => ReportErrorToDOM(e));
            }
        }
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e) {
            // Any failure while reporting, for example when no HTML page is present, is swallowed
            // so the report itself can never raise a new unhandled error.
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Double quotes become single quotes and CRLF becomes a literal \n, so the message
                // stays inside one JavaScript string literal in the Eval below.
                errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", "\\n");
                // This throws inside the page's script engine, so the error shows up in the
                // browser's error reporting.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception)
            {
            }
        }
    }
}
