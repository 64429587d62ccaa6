/*
 * Hosts the application: at startup it puts an empty Grid in as the root visual and runs the
 * bootstrapper, which fills that Grid with the shell. When no debugger is attached, unhandled
 * exceptions are marked handled and raised again as a JavaScript error in the hosting page.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Diagnostics;

namespace Core
{
    public partial class App
    {
        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.ApplicationUnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            RootVisual = new Grid();
            var bootstrapper = new Bootstrapper(new Config());
            bootstrapper.KickOff();
        }
        
        private void Application_Exit(object sender, EventArgs e)
        {
        }

        private void ApplicationUnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (!Debugger.IsAttached)
            {
                e.Handled = true;
                Deployment.Current.Dispatcher.BeginInvoke(delegate { ReportErrorToDOM(e); });
            }
        }

        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
            // Escapes the text for a double-quoted JavaScript literal: backslashes are doubled,
            // double quotes become single quotes and every line break is written as \n; for
            // example C:\a"b becomes C:\\a'b.
            errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n").Replace("\r", @"\n");

            HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
        }
    }
}
