/*
 * Sets up the Silverlight application: it hooks startup, exit and unhandled-exception handlers,
 * then loads the XAML. Startup and exit do nothing. When no debugger is attached, an unhandled
 * exception is marked handled so the app keeps running. Its message and stack trace are then
 * passed to the host page, which throws them as a JavaScript Error.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Core.ScreenStore
{
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.ApplicationUnhandledException;

            // The handlers are attached before InitializeComponent, so they are in place when the
            // XAML is loaded.
            this.InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
        }

        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void ApplicationUnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // With a debugger attached the exception is left unhandled, so the debugger stops on
            // it.
            if (!Debugger.IsAttached)
            {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled.
                e.Handled = true;
                // BeginInvoke queues the report on the dispatcher, so it runs after this handler
                // has returned.
                Deployment.Current.Dispatcher.BeginInvoke(delegate
                {
                    this.ReportErrorToDOM(e);
                });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            var errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
            // Backslashes are doubled first, so the backslashes that the later replacements add
            // are not doubled again. Double quotes become single quotes so they cannot end the
            // JavaScript string literal. "\r\n" is replaced before lone "\r" and "\n", so a
            // Windows line break turns into one escaped \n and not two; for example "a\r\nb"
            // becomes "a\nb" with a literal backslash.
            errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\r", "\\n").Replace("\n", "\\n");

            System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
        }
    }
}
